/*
 * Runs a multi-step alert change behind a modal progress dialog and reports the outcome to the
 * user. ChangeAlert builds a tree of commands and shows the dialog, and the dialog's handle
 * creation starts a worker thread. The worker executes the tree, rolls it back when needed, then
 * closes the dialog. When ShowDialog returns on the UI thread, FinishAlertChanging reads the
 * result fields the worker wrote and picks a message, and the parent is refreshed if it is an
 * EventFilters form. Dialog buttons reach the running command through the suspend, resume and
 * cancel handlers.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RALSATOR.AmtSpecific.Command;
using RALSATOR.UI;
using Intel.Manageability;
using Intel.Manageability.ACL;

namespace RALSATOR.AmtSpecific
{
    public class ChangeAlertManager
    {
        private ChangeAlertProgressDialog _changeAlertProgressDialog;

        private RALSATOR.AmtSpecific.Command.ChangeAlertCommand _changeAlertCommand;

        private Form _parentForm;

        /// <summary>
        /// Worker that runs PerformAlertChange; it starts only once the dialog's window handle
        /// exists.
        /// </summary>
        private Thread _changeAlertThread;

        private object _locker = new object();

        private Alert _oldAlert;

        private byte _newAlertSubscriptionId;

        private AmtModel _amtModel;

        /// <summary>
        /// Set by the cancel handlers on the UI thread and read by the worker; access it only
        /// through RollbackRequired.
        /// </summary>
        private bool _rollbackRequired = false;

        /// <summary>
        /// This field and _commandResult are written by the worker before it closes the dialog, and
        /// FinishAlertChanging reads them after ShowDialog returns, so the close orders the
        /// hand-off.
        /// </summary>
        private CommandStatus _rollbackResult;

        private CommandStatus _commandResult;

        private CommandLogListener _commandLogListener;

        /// <summary>
        /// Becomes true once the worker decides to roll back, which tells FinishAlertChanging to
        /// report the rollback outcome instead of the command outcome.
        /// </summary>
        private bool _rollbackEnabled = false;

        private uint _handle;
        #region Constructors (1) 

        public ChangeAlertManager( Form parentForm, AmtModel amtModel, uint handle)
        {
            _parentForm = parentForm;

            _amtModel = amtModel;

            _handle = handle;
        }

        #endregion Constructors 

        #region Methods (4) 

        // Public Methods (1) 

        public void ChangeAlert(Alert oldAlert, byte newAlertSubscriptionId)
        {
            _oldAlert = oldAlert;

            _newAlertSubscriptionId = newAlertSubscriptionId;

            // A fresh dialog and command tree are built on every call, so the fields always refer
            // to the current change.
            _changeAlertProgressDialog = new ChangeAlertProgressDialog(_handle);

            _changeAlertProgressDialog.CancelWithoutRollback += CancelWithoutRollbackHandler;

            _changeAlertProgressDialog.CancelWithRollback += CancelWithRollbackHandler;

            _changeAlertProgressDialog.Suspend += SuspendHandler;

            _changeAlertProgressDialog.Resume += ResumeHandler;

            AmtCommandStateListener commandStateListener = new AmtCommandStateListener();

            // The dialog follows progress through this listener's state-change events.
            commandStateListener.CommandStateChanged += _changeAlertProgressDialog.CommandStateChanged;

            _commandLogListener = new CommandLogListener();

            // Children are added in this order: check alert, process filters, then process
            // subscriptions, which itself holds the old-API step followed by the general
            // subscription step.
            _changeAlertCommand
                = new ChangeAlertCommand(commandStateListener, _commandLogListener, _newAlertSubscriptionId, _amtModel);

            _changeAlertCommand.AddCommand(new CheckAlertCommand(commandStateListener, _commandLogListener,
                                                                _newAlertSubscriptionId, _amtModel));

            _changeAlertCommand.AddCommand(new ProcessFiltersCommand(commandStateListener, _commandLogListener,
                                                                _newAlertSubscriptionId, _amtModel));

            ProcessSubscriptionsCommand processSubscriptoinsCommand
                    = new ProcessSubscriptionsCommand(commandStateListener, _commandLogListener, _newAlertSubscriptionId, _amtModel);

            processSubscriptoinsCommand.AddCommand(new ProcessOldApiSubscriptionsCommand(commandStateListener, _commandLogListener, 
                                                                _newAlertSubscriptionId, _amtModel));

            processSubscriptoinsCommand.AddCommand(new ProcessGeneralSubscriptionsCommand(commandStateListener, _commandLogListener, 
                                                                _newAlertSubscriptionId, _amtModel));


            _changeAlertCommand.AddCommand(processSubscriptoinsCommand);
            
            // Starting the worker from HandleCreated ensures the dialog exists before the worker
            // can close it through Invoke.
            _changeAlertProgressDialog.HandleCreated += ChangeAlertProgressDialogHandleCreated;

            // Blocks until the dialog closes, which the worker triggers when it finishes; only
            // then are the result fields read.
            _changeAlertProgressDialog.ShowDialog(_parentForm);

            FinishAlertChanging();

            RefreshAmtModel();
        }

        private void RefreshAmtModel()
        {
            // The refresh happens only when the parent form is an EventFilters; any other form is
            // left as it is.
            EventFilters eventFilters = _parentForm as EventFilters;

            if (eventFilters != null)
                eventFilters.RefreshAmtModel();
        }

        // Private Methods (5) 

        void SuspendHandler(object sender, EventArgs e)
        {
            _changeAlertCommand.Suspend();
        }

        void ResumeHandler(object sender, EventArgs e)
        {
            _changeAlertCommand.Resume();
        }

        void CancelWithRollbackHandler(object sender, EventArgs e)
        {
            RollbackRequired = true;

            // Sets the flag before cancelling, so the worker sees it when Execute returns
            // Canceled.
            _changeAlertCommand.Cancel();
        }

        void CancelWithoutRollbackHandler(object sender, EventArgs e)
        {
           RollbackRequired = false;

           _changeAlertCommand.Cancel();

           // CancelRallback is called as well; with the flag false, a Canceled result does not
           // start a rollback.
           _changeAlertCommand.CancelRallback();
        }

        private void ChangeAlertProgressDialogHandleCreated(object sender, EventArgs e)
        {
            _changeAlertThread = new Thread(PerformAlertChange);

            _changeAlertThread.Start();
        }

        private void PerformAlertChange()
        {
            // Both results start as Failed, so an exception thrown by Execute or Rollback leaves
            // Failed in place for FinishAlertChanging.
            _rollbackResult = CommandStatus.Failed;
            _commandResult = CommandStatus.Failed;

            try
            {
                _commandResult = _changeAlertCommand.Execute(new AmtMemento(new AlertChangeState(_oldAlert, _newAlertSubscriptionId)));

                // && binds tighter than ||, so rollback runs for Failed, or for Canceled only when
                // RollbackRequired is true; for example, Canceled with the flag false skips
                // rollback and leaves _rollbackEnabled false.
                if
                    (_commandResult != CommandStatus.Succeeded ) 
                        if(_commandResult == CommandStatus.Canceled && RollbackRequired ||
                            _commandResult == CommandStatus.Failed)
                        {
                            _rollbackEnabled = true;

                            _rollbackResult = _changeAlertCommand.Rollback();
                        }
            }
            catch (Exception ex)
            {
                CalteRixLogWriter.Instance.WriteLog(ex);
            }
            finally
            {
                // Close runs on the UI thread through the parent form's Invoke, because controls
                // must be used from the thread that created them; the disposal check avoids
                // invoking on a dialog already torn down.
                if(!_changeAlertProgressDialog.IsDisposed && !_changeAlertProgressDialog.Disposing)
                    _parentForm.Invoke((MethodInvoker)(delegate()
                            {
                                _changeAlertProgressDialog.Close();
                            }));
            }
        }

        /// <summary>
        /// Reports in this order. Success gets a success message. If a rollback ran, the user sees
        /// a rolled-back message on success, the command's error text for NotAvailable, or the log
        /// in a detailed dialog otherwise. If no rollback ran, a cancel shows the log and anything
        /// else shows the command's error text.
        /// </summary>
        private void FinishAlertChanging()
        {
            ErrorMessagesResourceProxy resources = ErrorMessagesResourceProxy.Instance;

            if (_commandResult == CommandStatus.Succeeded)
            {
                _parentForm.Invoke(((MethodInvoker)(delegate() { MessageBox.Show(_parentForm,
                                                                resources.GetResourceString("RALSATOR_ChangeAlert_RenamedSuccessfully"),

                                                                ResourceFormatHelper.
                                                                TryFormat(
                                                                resources.GetResourceString("AMTConsole_errCaption"),
                                                                AmtConsole.GetBrand(_handle)),

                                                                    MessageBoxButtons.OK, MessageBoxIcon.Information); })));

                return;
            }

            // Checked before the cancel case, so a cancel that was rolled back reports the
            // rollback result instead.
            if (_rollbackEnabled)
            {
                if (_rollbackResult == CommandStatus.Succeeded)
                {
                    _parentForm.Invoke(((MethodInvoker)(delegate() { MessageBox.Show(_parentForm, 
                                                                    resources.GetResourceString("RALSATOR_ChangeAlert_FailedToRenamesfully"),
                                                                    ResourceFormatHelper.TryFormat(
                                                                        resources.GetResourceString("AMTConsole_errCaption"),
                                                                        AmtConsole.GetBrand(_handle)),
                                                                    MessageBoxButtons.OK, MessageBoxIcon.Information); })));

                    return;
                }
                else
                {
                    // NotAvailable shows the command's own error text instead of the full log.
                    if (_rollbackResult == CommandStatus.NotAvailable)
                    {
                        _parentForm.Invoke(((MethodInvoker)(delegate()
                                                                {
                                                                MessageBox.Show(
                                                                _changeAlertCommand.CommandErrorMessage,
                                                                ResourceFormatHelper.TryFormat(
                                                                resources.GetResourceString("AMTConsole_errCaption"),
                                                                AmtConsole.GetBrand(_handle)), MessageBoxButtons.OK,
                                                                MessageBoxIcon.Error);
                                                                })));

                        return;
                    }
                    
                    _parentForm.Invoke(((MethodInvoker)(delegate()
                    {
                        DetailedErrorDialog detailedErrorDialog = new DetailedErrorDialog(_commandLogListener.Log, _handle);

                        detailedErrorDialog.ShowDialog(_parentForm);
                    })));
                }

                return;
            }

            // Reached only when no rollback ran: a cancel without rollback shows the command log,
            // while any other result, such as Failed after Execute threw, shows the error message.
            if (_commandResult == CommandStatus.Canceled)
            {
                DetailedErrorDialog detailedErrorDialog = new DetailedErrorDialog(_commandLogListener.Log, _handle);

                detailedErrorDialog.ShowDialog(_parentForm);
            }
            else
                _parentForm.Invoke(((MethodInvoker)(delegate()
                                                        {
                                                        MessageBox.Show(_changeAlertCommand.CommandErrorMessage,
                                                        ResourceFormatHelper.TryFormat(
                                                        resources.GetResourceString("AMTConsole_errCaption"),
                                                        AmtConsole.GetBrand(_handle)), MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
                                                        })));
                
        }

        /// <summary>
        /// Guarded by a lock because the UI thread writes it from the cancel handlers while the
        /// worker reads it after Execute.
        /// </summary>
        private bool RollbackRequired
        {
            get
            {
                lock (_locker)
                {
                    return _rollbackRequired;
                }
            }
            set
            {
                lock (_locker)
                {
                    _rollbackRequired = value;
                }
            }
        }

        #endregion Methods 
    }
}
