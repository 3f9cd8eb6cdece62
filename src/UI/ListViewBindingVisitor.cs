/*
 * Builds a list view's rows as each subscription accepts this visitor. Every Visit method passes
 * AddRow a resource key for the type column, an address and the subscription itself, and AddRow
 * appends one item.
 */
using System.Windows.Forms;
using RALSATOR.AmtSpecific;

namespace RALSATOR.UI
{
    /// <summary>
    /// Adds one row per visited subscription to a list view: its type, then its address. The row's
    /// Tag holds the subscription.
    /// </summary>
    public class ListViewBindingVisitor : RalsaTorAlertSubscriptionVisitor
    {
        private ListView _listView;

        public ListViewBindingVisitor(ListView listView)
        {
            _listView = listView;
        }

        public void VisitSoapSubscription(AmtAlertSoapSubscription soapAlertSubscription)
        {
            AddRow("RALSATOR_UI_ListViewBindingVisitor_TypeSoap", soapAlertSubscription.Address, soapAlertSubscription);
        }

        public void VisitSnmpSubscription(AmtAlertSnmpSubscription snmpAlertSubscription)
        {
            AddRow("RALSATOR_UI_ListViewBindingVisitor_TypeSnmp", snmpAlertSubscription.Address, snmpAlertSubscription);
        }

        public void VisitSubscription(AmtAlertSubscription alertSubscription)
        {
            AddRow("RALSATOR_UI_ListViewBindingVisitor_TypeSnmp", alertSubscription.Subscription.Destination, alertSubscription);
        }

        private void AddRow(string typeKey, string address, AmtAlertSubscriptionBase subscription)
        {
            // The localized type text becomes the item's own text, which is the first column, and
            // the address follows as its first sub-item.
            ListViewItem item = new ListViewItem(WinFormsResourceProxy.Instance.GetResourceString(typeKey));
            item.SubItems.Add(address);
            item.Tag = subscription;
            // Items are only appended, never cleared, so a second pass over the same subscriptions
            // lists each of them twice unless the caller empties the list first.
            _listView.Items.Add(item);
        }
    }
}
