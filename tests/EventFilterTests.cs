/*
 * Exercises the alert, filter and subscription model and its dialogs against the device that each
 * test starts through DeviceFixture. Connect opens a fresh admin session, Open also loads the
 * model, and OnDevice reads an alert's subscriptions through yet another session, so assertions
 * see what the device stored rather than what a model cached. Rename drives ChangeAlertManager
 * inside a shown EventFilters dialog. A queued call hooks the progress dialog so a button is
 * clicked at a chosen step, an Application.Idle handler captures and closes the outcome box, and a
 * polling loop waits for the tree to be enabled again after its refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Intel.Manageability.Events;
using Intel.Manageability.Exceptions;
using RALSATOR.AmtSpecific;
using RALSATOR.RemoteStack;
using RALSATOR.UI;
using Xunit;
using static RALSATOR.Tests.TerminalTests;

namespace RALSATOR.Tests
{
    /// <summary>
    /// The filters, alerts and subscriptions dialog, from viewing alerts and sensors to renaming an
    /// alert and editing filters, against the device stand-in, whose alert 1 (chassis intrusion,
    /// sent and logged, community "public") and alert 2 (critical temperature, sent only,
    /// community "alerts") each have one subscription of 127.0.0.1. A new session (Open) reads
    /// what the device holds after each change.
    /// </summary>
    public class EventFilterTests
    {
        public EventFilterTests()
        {
            // Only the construction is needed; the object is not kept.
            new ResourceInitializer();
        }

        /// <summary>
        /// Asserts that the connection succeeds, so a test that cannot reach the device fails here
        /// instead of at a later call; the returned exception is ignored.
        /// </summary>
        private static AmtModel Connect()
        {
            AmtSystem system = new AmtSystem(1);
            Exception exception;
            Assert.True(system.Connect(DeviceFixture.AdminUser, DeviceFixture.AdminPassword, "127.0.0.1", null, 0, out exception));
            return new AmtModel(system);
        }

        /// <summary>
        /// LoadModel runs before returning, so Alerts and CommunityString are already filled in for
        /// the caller.
        /// </summary>
        private static AmtModel Open()
        {
            AmtModel model = Connect();
            model.LoadModel();
            return model;
        }

        /// <summary>
        /// Returns null when the model lists no alert with that id, for example after the alert was
        /// removed.
        /// </summary>
        private static Alert AlertOf(AmtModel model, byte id)
        {
            return model.Alerts.FirstOrDefault(a => a.AlertSubscriptionID == id);
        }

        /// <summary>The subscriptions the device holds for an alert.</summary>
        private static PETSubscription[] OnDevice(byte id)
        {
            // A new session on each call keeps the result independent of any model the test is
            // changing; the Cast throws if the device returns subscriptions of another type.
            return Connect().AmtSystem.Events.GetAlertSubscriptions(id, true).Cast<AmtAlertSubscription>().Select(s => s.Subscription).ToArray();
        }

        private static AmtEventFilter FilterOf(Alert alert)
        {
            // Single throws unless the alert holds exactly one filter, so each use also checks
            // that count.
            return ((IEnumerable<AmtEventFilter>)alert).Single();
        }

        /// <summary>The filter Add Filter gets from the model for an alert.</summary>
        private static AmtEventFilter CreateFilter(AmtModel model, byte id)
        {
            AmtEventFilter created = null;
            // The model hands the new filter out through FilterCreated; the captured value is set
            // only if the event is raised before CreateFilter returns, and otherwise null is
            // returned.
            model.FilterCreated += (sender, e) => created = e.Filter;
            model.CreateFilter(AlertOf(model, id));
            return created;
        }

        /// <summary>
        /// Renames alert 2 to 7 in a shown filters dialog as the dialog does: ChangeAlertManager with
        /// the alert of the tree's node, behind its progress dialog, whose button is clicked when it
        /// shows the step, if one is named. Returns the outcome box's message once the dialog has
        /// refreshed its tree, and the alerts the tree then shows. The session is the model's, if
        /// one is given.
        /// </summary>
        private static string Rename(string step, string button, out string[] alerts, AmtModel model = null)
        {
            // Reusing the caller's model lets a test keep working in the session that ran the
            // rename.
            model = model ?? Connect();
            using (EventFilters filters = new EventFilters(model, 1))
            {
                filters.Show();
                // The tree is a private field of the dialog, read by reflection under the name
                // _tvFilters.
                EventFiltersTreeView tree = (EventFiltersTreeView)typeof(EventFilters).GetField("_tvFilters", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(filters);
                // With no step, no button is clicked and the rename runs to its end.
                if (step != null)
                {
                    // Queued before the change starts, so it runs in the progress dialog's loop before
                    // the worker's steps reach the dialog.
                    filters.BeginInvoke(new MethodInvoker(() =>
                    {
                        // Single requires exactly one progress dialog to be open when this queued
                        // call runs.
                        ChangeAlertProgressDialog progress = Application.OpenForms.OfType<ChangeAlertProgressDialog>().Single();
                        Label state = Find<Label>(progress, "_lblState");
                        state.TextChanged += delegate
                        {
                            // The step is a resource key and is compared with the label through
                            // its localized text, so the match follows the current resource
                            // culture.
                            if (state.Text == WinFormsResourceProxy.Instance.GetResourceString(step))
                            {
                                Find<Button>(progress, button).PerformClick();
                            }
                        };
                    }));
                }
                string message = null;
                EventHandler answer = null;
                // ChangeAlert is called synchronously on this thread, so this handler can only run
                // while messages are pumped during the change; on each idle it looks for the first
                // visible message box or detailed error dialog.
                answer = delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && (f.GetType().Name == "MessageBoxForm" || f is DetailedErrorDialog));
                    if (box != null)
                    {
                        // Detaching before closing means that one outcome box is captured per
                        // rename.
                        Application.Idle -= answer;
                        // Mono's message box is a form that draws its text itself; the log dialog is named.
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        // For the error dialog the returned message is its type name,
                        // DetailedErrorDialog, rather than a text.
                        message = text != null ? (string)text.GetValue(box) : box.GetType().Name;
                        box.Close();
                    }
                };
                Application.Idle += answer;
                // The alert is taken from the tree node named 2, the same object the dialog would
                // pass, and is renamed to id 7.
                new ChangeAlertManager(filters, model, 1).ChangeAlert((Alert)tree.RootNode.Nodes["2"].Tag, 7);
                // Removing the handler again covers the case where no box appeared; removing a
                // handler that is not attached changes nothing.
                Application.Idle -= answer;

                // The refresh runs in the background with the tree disabled.
                for (int i = 0; i < 500 && !tree.Enabled; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                // Node names are alert ids as text, which the tests compare with strings such as 1
                // and 7.
                alerts = tree.RootNode.Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();
                filters.Close();
                return message;
            }
        }

        #region Jobs

        [Fact]
        public void OpenShowsTheDevicesAlertsWithTheirFilterTextAndIcon()
        {
            using (new DeviceFixture())
            using (EventFiltersTreeView tree = new EventFiltersTreeView(1))
            {
                // Reading Handle creates the tree's window handle; the value itself is not used.
                IntPtr handle = tree.Handle;
                AmtModel model = Connect();
                // Attached before LoadModel so that the load's refresh reaches the tree.
                model.AlertsRefreshed += tree.AlertsRefreshed;
                model.LoadModel();

                TreeNode[] alerts = tree.RootNode.Nodes.Cast<TreeNode>().ToArray();
                Assert.Equal(new[] { "1", "2" }, alerts.Select(n => n.Name));
                TreeNode filter = alerts[0].Nodes.Cast<TreeNode>().Single();
                // A filter node is named after the device handle of its alert's subscription, here
                // the first one of alert 1.
                Assert.Equal("filter:" + OnDevice(1)[0].Handle, filter.Name);
                // The node text ends with the filter string, preceded by a space.
                Assert.EndsWith(" " + ((AmtEventFilter)filter.Tag).GetFilterString(), filter.Text);
                // Alert 1 sends and logs, alert 2 only sends.
                Assert.Equal(5, filter.ImageIndex);
                Assert.Equal(2, alerts[1].Nodes[0].ImageIndex);
            }
        }

        [Fact]
        public void SystemInformationListsTheSensorsAndShowsOnesDetails()
        {
            using (new DeviceFixture())
            using (Form form = new Form())
            {
                AmtModel model = Connect();
                SystemInformationControl control = new SystemInformationControl(model, 1);
                form.Controls.Add(control);
                form.Show();
                model.SensorsRefreshed += control.SensorsRefreshed;
                model.LoadModel();
                // DoEvents lets the control process the refresh before the grid is read.
                Application.DoEvents();

                DataGridView grid = (DataGridView)control.Controls.Find("_dgvSensors", true)[0];
                Assert.Equal(4, grid.Rows.Count);
                // Moving the current cell to row 2 updates the detail labels, which then show the
                // third sensor, with its sensor number in hex.
                grid.CurrentCell = grid.Rows[2].Cells[0];
                Assert.Equal("0x3", control.Controls.Find("_lblSensorNumber", true)[0].Text);
                Assert.Equal(model.Sensors[2].EventSeverityStr, control.Controls.Find("_lblEventSeverity", true)[0].Text);
                Assert.Equal(model.Sensors[2].EntityStr, grid.Rows[2].Cells[0].Value);
            }
        }

        [Fact]
        public void CommunityStringChangesOnTheDeviceAndAnEmptyOrInvalidOneIsRefused()
        {
            using (new DeviceFixture())
            {
                AmtModel model = Open();
                Assert.Equal("public", model.CommunityString);
                // The change is written to the device and is checked below through a fresh
                // session.
                model.ChangeCommunityString("secret");

                Assert.Equal("secret", Open().CommunityString);
                // Alert 2's subscription keeps its own community string, alerts.
                Assert.Equal("alerts", OnDevice(2)[0].CommunityString);
                // An empty string and one with a non-ASCII character are both refused by the
                // device with INVALID_PARAMETER.
                foreach (string refused in new[] { "", "caf\u00e9" })
                {
                    AmtSystemException e = Assert.Throws<AmtSystemException>(() => model.ChangeCommunityString(refused));
                    Assert.Equal(AmtCallStatus.INVALID_PARAMETER, e.CallStatus);
                }
            }
        }

        [Fact]
        public void AnAddedAlertIsKeptEmptyAndADuplicateIsIgnored()
        {
            using (new DeviceFixture())
            {
                AmtModel model = Open();
                // Alert 5 is new and empty; alert 1 already exists, so the second call leaves it
                // with its one filter.
                model.AddAlert(5);
                model.AddAlert(1);

                // The alerts come back in id order, 1, 2, 5.
                Assert.Equal(new byte[] { 1, 2, 5 }, model.Alerts.Select(a => a.AlertSubscriptionID));
                Assert.Empty(AlertOf(model, 5).Subscriptions);
                Assert.Single((IEnumerable<AmtEventFilter>)AlertOf(model, 1));
            }
        }

        [Fact]
        public void RenamingAnAlertMovesItsFilterAndSubscriptionsOnTheDevice()
        {
            using (new DeviceFixture())
            {
                string[] alerts;
                // No step is given, so the rename runs through and the outcome box carries the
                // success text.
                Assert.Equal(ErrorMessagesResourceProxy.Instance["RALSATOR_ChangeAlert_RenamedSuccessfully"], Rename(null, null, out alerts));

                // The refreshed tree lists alert 7 in place of alert 2.
                Assert.Equal(new[] { "1", "7" }, alerts);
                Assert.Empty(OnDevice(2));
                PETSubscription moved = OnDevice(7).Single();
                // The moved subscription keeps its destination and community string, takes policy
                // id 7, and keeps sensor type 0x01 and severity 0x10 from alert 2's filter.
                Assert.Equal(new object[] { "127.0.0.1", "alerts", (byte)7, (byte)0x01, (byte)0x10 },
                    new object[] { moved.Destination, moved.CommunityString, moved.Filter.PolicyID, moved.Filter.EventSensorType, moved.Filter.EventSeverity });
            }
        }

        [Fact]
        public void ACancelledRenameIsRolledBack()
        {
            using (new DeviceFixture())
            {
                string[] alerts;
                // The model is kept so that the subscription below is made in the same session
                // that ran the rollback.
                AmtModel model = Connect();
                // Cancelled with rollback once the filters have moved, as the subscriptions start.
                Assert.Equal(ErrorMessagesResourceProxy.Instance["RALSATOR_ChangeAlert_FailedToRenamesfully"],
                    Rename("RALSATOR_ChangeAlert_ProcessOldApiSubscriptionsCommand_DescriptionProgress", "_btnCancelWithRollback", out alerts, model));

                // After the rollback the tree shows alert 2 again, and alert 7 has nothing on the
                // device.
                Assert.Equal(new[] { "1", "2" }, alerts);
                Assert.Empty(OnDevice(7));
                PETSubscription restored = OnDevice(2).Single();
                Assert.Equal(new object[] { "alerts", (byte)0x01, (byte)0x10 },
                    new object[] { restored.CommunityString, restored.Filter.EventSensorType, restored.Filter.EventSeverity });

                // A later subscription of alert 7 in that session gets the device's filter; an alert
                // 7 that has a subscription takes alert 2's filter in the rename and, at the
                // rollback, the filter that matches every event.
                uint handle;
                // handle receives the new subscription's handle; its value is not checked.
                model.AmtSystem.Events.SubscribeForAlert(IPAddress.Parse("10.0.0.7"), 7, out handle);
                Assert.Equal((byte)0xFF, OnDevice(7).Single().Filter.EventSensorType);
                Rename("RALSATOR_ChangeAlert_ProcessOldApiSubscriptionsCommand_DescriptionProgress", "_btnCancelWithRollback", out alerts);
                Assert.Equal((byte)0xFF, OnDevice(7).Single().Filter.EventSensorType);
            }
        }

        [Fact]
        public void RemovingAnAlertRemovesItAndASubscriptionAddedSinceFromTheDevice()
        {
            using (new DeviceFixture())
            {
                AmtModel model = Open();
                Alert shown = AlertOf(model, 1);
                model.SubscribeForGeneralAlert(shown, IPAddress.Parse("10.0.0.5"), null);
                model.RemoveAlert(shown);

                Assert.Equal(new byte[] { 2 }, Open().Alerts.Select(a => a.AlertSubscriptionID));
            }
        }

        [Fact]
        public void AnAlertsSubscriptionsAreListedWithTypeAndAddress()
        {
            using (new DeviceFixture())
            {
                AmtModel model = Open();
                AlertSubscriptionsControl control = new AlertSubscriptionsControl(model, 1);
                // Reading Handle creates the control's handle before the alert is set; the value
                // is not used.
                IntPtr handle = control.Handle;
                // Setting CurrentAlert fills the subscriber list for alert 2, whose single
                // subscription is to 127.0.0.1.
                control.CurrentAlert = AlertOf(model, 2);

                ListViewItem row = ((ListView)control.Controls.Find("_lvSubscribers", true)[0]).Items.Cast<ListViewItem>().Single();
                // The first column shows the localized text for the subscription's type.
                Assert.Equal(WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_UI_ListViewBindingVisitor_TypeSnmp"), row.Text);
                Assert.Equal("127.0.0.1", row.SubItems[1].Text);
                // Tag holds the very subscription object of the model's alert, not a copy.
                Assert.Same(AlertOf(model, 2).Subscriptions[0], row.Tag);
            }
        }

        [Fact]
        public void AnAddedSubscriptionJoinsItsAlertWithTheAlertsFilter()
        {
            using (new DeviceFixture())
            {
                AmtModel model = Open();
                model.SubscribeForGeneralAlert(AlertOf(model, 1), IPAddress.Parse("10.0.0.5"), "custom");
                Assert.Throws<PETEventsManageabilityException>(() => model.SubscribeForGeneralAlert(AlertOf(model, 1), IPAddress.Parse("10.0.0.5"), null));

                // The device lists alert 1, alert 2, then alert 1 again: both join one alert with one filter.
                Alert alert = AlertOf(Open(), 1);
                Assert.Equal(new[] { "127.0.0.1", "10.0.0.5" }, alert.Subscriptions.Cast<AmtAlertSubscription>().Select(s => s.Address.ToString()));
                Assert.Single((IEnumerable<AmtEventFilter>)alert);
                // The second subscription of alert 1 on the device is the added one, with its own
                // community string and with the sensor type 0x05 and logging of alert 1's filter.
                PETSubscription added = OnDevice(1)[1];
                Assert.Equal(new object[] { "custom", (byte)0x05, true }, new object[] { added.CommunityString, added.Filter.EventSensorType, added.Filter.LogOnEvent });
            }
        }

        [Fact]
        public void RemovedSubscriptionsLeaveTheDeviceAndTheAlertStaysEmpty()
        {
            using (new DeviceFixture())
            {
                AmtModel model = Open();
                Alert alert = AlertOf(model, 1);
                // Removes all of alert 1's subscriptions in one call.
                model.RemoveSubscriptions(alert, alert.Subscriptions.ToList());

                Assert.Empty(OnDevice(1));
                // The model still lists alert 1, now with no subscriptions.
                Assert.Empty(AlertOf(model, 1).Subscriptions);
                // Removing again with the alert object held from before is refused by the device
                // with INVALID_PARAMETER.
                AmtSystemException e = Assert.Throws<AmtSystemException>(() => model.RemoveSubscriptions(alert, alert.Subscriptions.ToList()));
                Assert.Equal(AmtCallStatus.INVALID_PARAMETER, e.CallStatus);
            }
        }

        [Fact]
        public void AnAddedAndThenEditedFilterIsOnTheDevice()
        {
            using (new DeviceFixture())
            {
                AmtModel model = Open();
                // The new filter is taken from the FilterCreated event; edits are made on a clone,
                // which is then handed to SaveFilter.
                AmtEventFilter created = CreateFilter(model, 2);
                AmtEventFilter changed = created.Clone();
                changed.Filter.AlertSubscriptionPolicyID = 2;
                changed.Filter.EventSensorType = 0x04;
                changed.Filter.EventSeverity = 0x08;
                model.SaveFilter(changed);

                // After saving, the clone carries the handle of alert 2's subscription on the
                // device.
                Assert.Equal(OnDevice(2)[0].Handle, changed.Handle);
                model = Open();
                AmtEventFilter saved = FilterOf(AlertOf(model, 2)).Clone();
                Assert.Equal(new byte[] { 0x04, 0x08 }, new[] { saved.Filter.EventSensorType, saved.Filter.EventSeverity });
                // A second edit in a new session changes only Entity; the device then holds entity
                // 0x1D and still has sensor type 0x04 from the first save.
                saved.Filter.Entity = 0x1D;
                model.SaveFilter(saved);

                Filter onDevice = OnDevice(2)[0].Filter;
                Assert.Equal(new byte[] { 0x1D, 0x04 }, new[] { onDevice.Entity, onDevice.EventSensorType });
            }
        }

        [Fact]
        public void AFilterOfANewAlertKeepsItsIdThroughEachApplyAndReachesTheDeviceWithItsSubscription()
        {
            using (new DeviceFixture())
            {
                AmtModel model = Open();
                // Alert 9 is new and has no subscription yet.
                model.AddAlert(9);
                AmtEventFilter created = CreateFilter(model, 9);
                model.SaveFilter(created.Clone());

                // Applied again as the dialog shows it now: the alert keeps one filter, the last one.
                AmtEventFilter saved = FilterOf(AlertOf(model, 9));
                // The saved filter keeps alert id 9.
                Assert.Equal(9, saved.AlertID);
                AmtEventFilter changed = saved.Clone();
                // Action 0x80 is saved over the first save, and FilterOf confirms that the alert
                // still holds exactly one filter.
                changed.Filter.FilterAction = 0x80;
                model.SaveFilter(changed);
                Assert.Equal(0x80, FilterOf(AlertOf(model, 9)).Filter.FilterAction);

                model.SubscribeForAlert(AlertOf(model, 9), IPAddress.Parse("10.1.2.3"));
                // The new subscription takes the alert's filter, which logs the event but does not
                // send it.
                Filter onDevice = OnDevice(9).Single().Filter;
                Assert.True(onDevice.LogOnEvent);
                Assert.False(onDevice.SendAlert);

                // Adding another alert shows the tree again: alert 9 still has its filter.
                IList<Alert> shown = null;
                // AddAlert raises AlertsRefreshed with the whole list, which is captured here to
                // check alert 9 in what the tree would show.
                model.AlertsRefreshed += (sender, e) => shown = e.Alerts;
                model.AddAlert(251);
                Assert.Equal(0x80, FilterOf(shown.Single(a => a.AlertSubscriptionID == 9)).Filter.FilterAction);
            }
        }

        [Fact]
        public void ARemovedFilterLeavesItsAlertMatchingEveryEvent()
        {
            using (new DeviceFixture())
            {
                AmtModel model = Open();
                // Removing alert 2's filter keeps its subscription; a reload shows a filter with
                // sensor type 255, severity 0 and offset 15 in its place.
                model.RemoveFilter(FilterOf(AlertOf(model, 2)));

                EventFilterType filter = FilterOf(AlertOf(Open(), 2)).Filter;
                Assert.Equal(new byte[] { 255, 0, 15 }, new[] { filter.EventSensorType, filter.EventSeverity, filter.EventOffset });
                Assert.Single(OnDevice(2));

                // The filter of an alert without subscriptions leaves it, and its next subscription
                // does not take the removed values.
                model.AddAlert(8);
                AmtEventFilter created = CreateFilter(model, 8);
                // A filter with severity 16 is saved for the empty alert 8 and then removed,
                // leaving the alert with no filter; its later subscription gets severity 0.
                created.Filter.EventSeverity = 16;
                model.SaveFilter(created.Clone());
                model.RemoveFilter(FilterOf(AlertOf(model, 8)));
                Assert.False(((IEnumerable<AmtEventFilter>)AlertOf(model, 8)).Any());
                model.SubscribeForAlert(AlertOf(model, 8), IPAddress.Parse("10.8.0.8"));
                Assert.Equal(0, OnDevice(8).Single().Filter.EventSeverity);
            }
        }

        [Fact]
        public void RefreshShowsWhatAnotherSessionChanged()
        {
            using (new DeviceFixture())
            {
                AmtModel model = Open();
                AmtModel other = Open();
                // The other session removes alert 1 while model still holds its loaded list, until
                // RefreshModel raises AlertsRefreshed with the device's current alerts.
                other.RemoveAlert(AlertOf(other, 1));
                IList<Alert> shown = null;
                model.AlertsRefreshed += (sender, e) => shown = e.Alerts;
                model.RefreshModel();

                Assert.Equal(new byte[] { 2 }, shown.Select(a => a.AlertSubscriptionID));
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void RenamingAnAlertWithTooManySubscriptionsFailsOnVersion25AndLater()
        {
            using (new DeviceFixture())
            {
                AmtModel model = Open();
                // Seventeen more subscriptions on top of the existing one give alert 2 eighteen.
                for (int i = 1; i <= 17; i++)
                {
                    model.SubscribeForGeneralAlert(AlertOf(model, 2), IPAddress.Parse("10.0.0." + i), null);
                }
                string[] alerts;
                // The rename is refused with the subscription count error, and the device still
                // holds all 18 subscriptions on alert 2.
                Assert.Equal(WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_CheckAlertCommand_ErrorSubscriptionsCount"), Rename(null, null, out alerts));
                Assert.Equal(18, OnDevice(2).Length);
            }
        }

        [Fact]
        public void AFiltersIconFollowsItsEnabledBitAndActions()
        {
            using (EventFiltersTreeView tree = new EventFiltersTreeView(1))
            {
                IntPtr handle = tree.Handle;
                Alert alert = new Alert(3);
                // Each row is a pair of filter configuration and filter action, for filters 1 to
                // 3.
                byte[,] configurationAndAction = { { 0x00, 0x81 }, { 0x80, 0x80 }, { 0x80, 0x00 } };
                for (int i = 0; i < 3; i++)
                {
                    // Handles 1 to 3, each with policy id 3 to match the alert, and event type and
                    // sensor type 255.
                    alert.AddFilter(new AmtEventFilter((uint)i + 1, new EventFilterType
                    {
                        AlertSubscriptionPolicyID = 3, FilterConfiguration = configurationAndAction[i, 0], FilterAction = configurationAndAction[i, 1],
                        EventType = 255, EventSensorType = 255
                    }));
                }
                // Calls the tree's handler directly, with no model or device behind it; the
                // remaining arguments are null.
                tree.AlertsRefreshed(this, new AlertsRefreshedEventArgs(new[] { alert }, null, null, null));

                // Disabled whatever the actions, log only, and neither action.
                Assert.Equal(new[] { 3, 4, 3 }, tree.RootNode.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));
            }
        }

        #endregion
    }
}
