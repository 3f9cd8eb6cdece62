/*
 * Base for commands that change AMT alerts, with cooperative cancel, suspend and resume. Cancel,
 * CancelRallback, Suspend and Resume set flags or a wait handle under one lock. A subclass's
 * Execute or Rollback polls IsCanceled or IsRollbackCanceled, which blocks on the wait handle
 * while suspended and logs a message when the flag is set. Subclasses supply Execute and Rollback
 * plus the Internal hooks that pass cancel, suspend and resume on.
 */
using System.Threading;
using RALSATOR.AmtSpecific;
using RALSATOR.UI;

namespace RALSATOR.AmtSpecific.Command
{
    public abstract class AmtCommandBase : ICommand<AlertChangeState>
    {
        protected abstract void CancelInternal();
        protected abstract void SuspendInternal();
        protected abstract void ResumeInternal();
        public abstract CommandStatus Execute(IMemento<AlertChangeState> memento);
        public abstract CommandStatus Rollback();

        #region protected members
        /// <summary>
        /// Set by subclasses. The composite base pushes a finished child onto its rollback stack
        /// only when this is true.
        /// </summary>
        protected bool _canRallback;
        protected string _commandErrorMessage;
        protected string _rollbackErrorMessage;
        protected bool _isCanceled;
        protected bool _isRollbackCanceled;

        private object _locker = new object();
        /// <summary>
        /// Non-null only while suspended. Suspend creates it unsignalled; Cancel, CancelRallback
        /// and Resume signal it and clear it so that a waiting poll can continue.
        /// </summary>
        private EventWaitHandle _suspendHandle;

        protected string _commandDescription;
        protected string _rollbalckDescription;
                        
        protected RalsaTorCommandStateListener _commandStateListener;
        protected ICommandLogListener _logListener;

        protected byte _newSubscriptionID;
        protected AmtModel _amtModel;

        #endregion

        #region constructor/destructor
        public AmtCommandBase(RalsaTorCommandStateListener commandStateListener,
            ICommandLogListener logListener, 
            byte newSubscriptionID, AmtModel amtModel)
        {
            _commandStateListener = commandStateListener;
            _logListener = logListener;
            _newSubscriptionID = newSubscriptionID;
            _amtModel = amtModel;
        }
        #endregion

        #region ICommand<typeparamref name="AlertChangeState"/> Members

        /// <summary>
        /// The handle is signalled before the lock is taken, because a suspended worker waits
        /// inside IsCanceled while holding that same lock, and locking first would block forever.
        /// The poll that wakes may still return false; the flag is seen on the next poll.
        /// </summary>
        public void Cancel()
        {
            if (_suspendHandle != null)
            {
                _suspendHandle.Set();
            }

            lock (_locker)
            {
                _isCanceled = true;
                _suspendHandle = null;
                CancelInternal();
            }            
        }

        public void CancelRallback()
        {
            if (_suspendHandle != null)
            {
                _suspendHandle.Set();
            }

            lock (_locker)
            {
                _isRollbackCanceled = true;
                _suspendHandle = null;
            }
        }

        /// <summary>
        /// Only creates the handle and forwards to SuspendInternal. The worker actually stops at
        /// its next IsCanceled or IsRollbackCanceled poll.
        /// </summary>
        public void Suspend()
        {
            lock (_locker)
            {
                _suspendHandle = new EventWaitHandle(false,
                    EventResetMode.AutoReset);
                SuspendInternal();
            }
        }

        /// <summary>
        /// Signals outside the lock for the same reason as Cancel. The AutoReset handle releases a
        /// single waiting poll.
        /// </summary>
        public void Resume()
        {
            if (_suspendHandle != null)
            {
                _suspendHandle.Set();
            }

            lock (_locker)
            {
                _suspendHandle = null;
                ResumeInternal();
            }
        }

        public bool CanRallback
        {
            get
            {
                return _canRallback;
            }
        }        

        public string CommandErrorMessage
        {
            get
            {
                return _commandErrorMessage;
            }
        }

        public string RollbackErrorMessage
        {
            get
            {
                return _rollbackErrorMessage;
            }
        }

        /// <summary>
        /// Polling point for Execute. It blocks while suspended, and logs the cancel message each
        /// time it returns true.
        /// </summary>
        protected bool IsCanceled
        {
            get
            {
                lock (_locker)
                {
                    if (_suspendHandle != null)
                    {
                        _suspendHandle.WaitOne();
                    }

                    if (_isCanceled)
                    {
                        _logListener.AddLogMessage(WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_CancelCommand"));
                    }
                    return _isCanceled;
                }
            }
        }

        /// <summary>
        /// Same polling rules as IsCanceled, but for Rollback and its own flag and message.
        /// </summary>
        protected bool IsRollbackCanceled
        {
            get
            {
                lock (_locker)
                {
                    if (_suspendHandle != null)
                    {
                        _suspendHandle.WaitOne();
                    }

                    if (_isRollbackCanceled)
                    {
                        _logListener.AddLogMessage(WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_RollbackCancelCommand"));

                    }
                    return _isRollbackCanceled;
                }
            }
        }

        public string CommandDescription
        {
            get
            {
                return _commandDescription;
            }
        }

        public string RollbackDescription
        {
            get
            {
                return _rollbalckDescription;
            }
        }
        #endregion        
    }
}
