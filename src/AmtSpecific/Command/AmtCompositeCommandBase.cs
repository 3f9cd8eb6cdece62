/*
 * Runs child commands in the order they were added and rolls them back in reverse. Execute polls
 * for cancel before each child and records the running child as CurrentCommand, so cancel, suspend
 * and resume reach it. Each child that can roll back is pushed onto a stack, and the first child
 * that does not succeed stops the run and passes on its error message. Rollback pops the stack,
 * continuing past failures and keeping the last failure's message.
 */
using System.Collections.Generic;
using RALSATOR.AmtSpecific;
using RALSATOR.UI;

namespace RALSATOR.AmtSpecific.Command
{
    public abstract class AmtCompositeCommandBase : AmtCommandBase, ICompositeCommand<AlertChangeState>
    {
        #region protected members
        /// <summary>
        /// Children that ran and can roll back, popped last-in first-out so they are undone in
        /// reverse order.
        /// </summary>
        protected Stack<ICommand<AlertChangeState>> _completedCommands = new Stack<ICommand<AlertChangeState>>();
        protected List<ICommand<AlertChangeState>> _commands = new List<ICommand<AlertChangeState>>();
        /// <summary>
        /// Guards _currentCommand between the thread running Execute and callers of Cancel, Suspend
        /// and Resume.
        /// </summary>
        private object _commandsLocker = new object();

        protected ICommand<AlertChangeState> CurrentCommand
        {
            get
            {
                lock (_commandsLocker)
                {
                    return _currentCommand;
                }
            }
            set
            {
                lock (_commandsLocker)
                {
                    _currentCommand = value;
                }
            }
        }
        #endregion

        #region private members
        private ICommand<AlertChangeState> _currentCommand;
        #endregion

        #region constructor
        protected AmtCompositeCommandBase(RalsaTorCommandStateListener commandStateListener,
            ICommandLogListener logListener, byte newSubscriptionID, AmtModel amtModel)
            : base(commandStateListener, logListener, newSubscriptionID, amtModel)
        {
        }
        #endregion

        #region ICompositeCommand<Tmemento> Members

        public virtual void AddCommand(ICommand<AlertChangeState> command)
        {
            _commands.Add(command);
        }

        #endregion

        #region ICommand<Tmemento> Members

        public override CommandStatus Execute(IMemento<AlertChangeState> memento)
        {
            foreach (ICommand<AlertChangeState> command in _commands)
            {
                if (IsCanceled)
                {
                    return CommandStatus.Canceled;
                }

                CurrentCommand = command;

                CommandStatus result = command.Execute(memento);
                // A child is pushed before its result is checked, so a failed step that reports it
                // can roll back is still undone.
                if (command.CanRallback)
                {
                    _completedCommands.Push(command);
                }

                if (result != CommandStatus.Succeeded)
                {
                    _commandErrorMessage = command.CommandErrorMessage;
                    return result;
                }
            }

            return CommandStatus.Succeeded;
        }

        public override CommandStatus Rollback()
        {
            _commandStateListener.RollbackStarted(this);

            // An empty stack returns NotAvailable, even though the rollback-started notice has
            // already gone out.
            if (_completedCommands.Count == 0)
            {
                return CommandStatus.NotAvailable;
            }

            CommandStatus status = CommandStatus.Succeeded;
            while (_completedCommands.Count > 0)
            {
                if (IsRollbackCanceled)
                {
                    return CommandStatus.Canceled;
                }

                ICommand<AlertChangeState> completedCommand = _completedCommands.Pop();
                // A failed child rollback does not stop the loop, and a later failure overwrites
                // the message. A child returning Canceled is not counted as failed.
                if (completedCommand.Rollback() == CommandStatus.Failed)
                {
                    _rollbackErrorMessage = completedCommand.RollbackErrorMessage;
                    status = CommandStatus.Failed;
                }
            }

            return status;
        }

        #endregion

        #region overriden methods

        /// <summary>
        /// Runs inside the base lock and forwards to whichever child is running; between children
        /// it does nothing.
        /// </summary>
        protected override void CancelInternal()
        {
            lock (_commandsLocker)
            {
                if (CurrentCommand != null)
                {
                    CurrentCommand.Cancel();
                }
            }
        }

        protected override void SuspendInternal()
        {
            lock (_commandsLocker)
            {
                if (CurrentCommand != null)
                {
                    CurrentCommand.Suspend();
                }
            }
        }

        protected override void ResumeInternal()
        {
            lock (_commandsLocker)
            {
                if (CurrentCommand != null)
                {
                    CurrentCommand.Resume();
                }
            }
        }
        #endregion
    }
}
