using RALSATOR.UI;
using PSTaskDialog;
using System;
using System.Windows.Forms;

namespace RALSATOR.UI
{
    /// <summary>
    /// This class creates an error dialog
    /// </summary>
    internal class ErrorDialog
    {
        public string Title;
        public string Message;
        public string Content;
        /// <summary>
        /// The details of the Error message will be shown when the User clicks the Details button.
        /// </summary>
        public string Details;
        /// <summary>
        /// The Action that is displayed on the Dialog
        /// </summary>
        public string ActionText;
        /// <summary>
        /// The Event that triggers what happens after the Action has happened to this dialog
        /// </summary>
        public EventHandler OnAction;


        public void Show(IWin32Window owner)
        {
            WinFormsResourceProxy wrm = WinFormsResourceProxy.Instance;
            // Null fields become empty strings, so the task dialog never receives a null text.
            string strTitle = Title ?? "";
            string strMessage = Message ?? "";
            string strContent = Content ?? "";
            string strDetails = Details ?? "";
            string strCommandText = wrm.GetResourceString("RALSATOR_UI_ErrorDialog_Close");

            if (ActionText != null)
            {
                // The '|' separates command entries: the action comes first, then Close.
                strCommandText = ActionText + "|" + strCommandText;
            }

            // Without content, two line breaks are appended to the message instead.
            if (strContent == "")
            {
                strMessage = strMessage + "\r\n\r\n";
            }

            // These cTaskDialog settings are static and shared by every dialog, so they are set
            // again on each Show before the dialog opens.
            cTaskDialog.ForceEmulationMode = true;
            cTaskDialog.HideDetailsText = wrm.GetResourceString("RALSATOR_UI_ErrorDialog_HideDetails");
            cTaskDialog.ShowDetailsText = wrm.GetResourceString("RALSATOR_UI_ErrorDialog_ShowDetails");
            cTaskDialog.ShowTaskDialogBox(
                OnAction,
                owner,
                strTitle,
                strMessage,
                strContent,
                strDetails,
                string.Empty,
                string.Empty,
                string.Empty,
                strCommandText,
                eTaskDialogButtons.None,
                eSysIcons.Error,
                eSysIcons.Error,
                false);
        }
    }
}
