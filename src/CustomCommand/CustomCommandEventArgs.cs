using System;

namespace RALSATOR.CustomCommand
{
    /// <summary>
    /// Raised by the command dialogs when the user sends a command. The handler hands back the
    /// IDE-R paths the command used; a null path leaves the dialog's path as it is.
    /// </summary>
    public class CustomCommandEventArgs : EventArgs
    {
        private string _commandName;
        private string _updatedCdPath;
        private string _updatedFloppyPath;

        /// <summary>
        /// Name of the command sent, passed on to the command run.
        /// </summary>
        public string CommandName
        {
            get { return _commandName; }
            set { _commandName = value; }
        }

        /// <summary>
        /// CD path used by the command.
        /// </summary>
        public string UpdatedCdPath
        {
            get { return _updatedCdPath; }
            set { _updatedCdPath = value; }
        }

        /// <summary>
        /// Floppy path used by the command.
        /// </summary>
        public string UpdatedFloppyPath
        {
            get { return _updatedFloppyPath; }
            set { _updatedFloppyPath = value; }
        }
    }
}
