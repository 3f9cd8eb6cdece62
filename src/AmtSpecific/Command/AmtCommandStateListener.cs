/*
 * Turns command-start and rollback-start notices into a CommandStateChanged event carrying the
 * command's description text. A null command raises nothing.
 */
using System;

namespace RALSATOR.AmtSpecific.Command
{
    public class AmtCommandStateListener : RalsaTorCommandStateListener
    {
        #region Events
        public EventHandler<CommandStateChangedArgs> CommandStateChanged;
        #endregion

        #region EventDispatchers
        private void OnCommandStateChanged(string message)
        {
            if (CommandStateChanged != null)
            {
                CommandStateChanged(this, new CommandStateChangedArgs(message));
            }
        }
        #endregion

        #region RalsaTorCommandStateListener Members

        public void CommandStarted(AmtCommandBase command)
        {
            if (command != null)
            {
                OnCommandStateChanged(command.CommandDescription);
            }
        }

        /// <summary>
        /// Called by AmtCompositeCommandBase.Rollback before it checks whether anything can be
        /// rolled back.
        /// </summary>
        public void RollbackStarted(AmtCommandBase command)
        {
            if (command != null)
            {
                OnCommandStateChanged(command.RollbackDescription);
            }
        }
        #endregion

    }

    public class CommandStateChangedArgs : EventArgs
    {
        private string _message;

        public CommandStateChangedArgs(string message)
        {
            _message = message;
        }

        public string Message
        {
            get { return _message; }
        }

    }
}
