/*
 * Shows a console window for one remote managed system, with a remote-control tab that hosts a
 * TerminalControl and an event viewer tab that lists entries from the system's event log. OnLoad
 * wires the handlers, sets up the progress monitor and starts a background job that loads events;
 * each event-viewer action (load, refresh, save, remove) runs as a job through _progressManager,
 * and its callback shows an error box unless disposal was requested. Results from job threads
 * reach the list view through Invoke into UpdateEventList. The status strip is rebuilt whenever
 * the tab changes or the event-log status changes, and each rebuild ends by re-adding the secure
 * or unsecure padlock. Closing goes ahead only if both the progress manager and the terminal agree
 * to be disposed; it then unhooks handlers, saves and unloads the settings, and FormClosed ends
 * the thread's message loop.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

using RALSATOR;
using RALSATOR.AmtSpecific;
using RALSATOR.Jobs;
using RALSATOR.RemoteStack;
using RALSATOR.RemoteStack.PET;
using Intel.Manageability.ACL;
using Intel.Manageability.Exceptions;
using Intel.Manageability.Redirection;
using RALSATOR.Settings;
using RALSATOR.CustomCommand;



namespace RALSATOR.UI
{
    /// <summary>
    /// AMT Console UI
    /// </summary>
    public class AmtConsoleControl : Form
    {
        /// <summary>
        /// Handle given to the constructor and exposed as ControlHandle; it keys the settings, the
        /// theme renderers, the brand text in captions and the dialogs this form opens.
        /// </summary>
        private uint _consoleHandle;
        private readonly AmtSystem _amtSystem;
        /// <summary>
        /// Created in OnLoad and set to null by the closing handler; every event-viewer job runs
        /// through it, and the job callbacks ask it whether disposal was requested before they show
        /// an error.
        /// </summary>
        private ProgressManager _progressManager;
        private IProgressControl _progressControlEvents;
        /// <summary>
        /// Links the event progress control, the event toolstrip, the top toolstrip panel and the
        /// refresh button to the jobs run with it, so those controls reflect a job that is in
        /// progress.
        /// </summary>
        private ProgressMonitor _progressMonitorEvents;
        /// <summary>
        /// Set true when closing begins and again in OnClosed; the SOL, IDE and power handlers
        /// check it before they marshal to the UI thread.
        /// </summary>
        private bool _closingConsole = false;
        private readonly AmtModel _amtModel;
        /// <summary>
        /// Created in OnLoad, not in the constructor, so any member that uses it relies on OnLoad
        /// having run first.
        /// </summary>
        private TerminalControl _terminalControl;
        /// <summary>
        /// The SOL, IDE and power labels are built in OnLoad and LocalizeControls, kept for the
        /// life of the form, and placed on the status strip only while the remote-control tab is
        /// selected.
        /// </summary>
        private ToolStripItem _tslSOL;
        private ToolStripItem _tslIDERedirection;
        private ToolStripItem _tslPower;
        /// <summary>
        /// Right-aligned separator that UpdateConnectionIndicator adds after the padlock on every
        /// rebuild.
        /// </summary>
        private ToolStripSeparator _toolStripSeparatorConnection = null;

        public delegate void AsyncEventListRefresh();
        public delegate DialogResult AsyncDialogInvoker(Form parent);

        #region Members
        /// <summary>
        /// Record counts cached from the last status event, so that MainTabControlSelected can
        /// rebuild the status text after a tab switch without querying the system again.
        /// </summary>
        private uint _numberOfFreeRecords = 0;
        private uint _numberOfRecords = 0;
        private string _solEnabled;
        private string _solDisabled;
        private string _ideEnabled;
        private string _ideDisabled;
        /// <summary>
        /// Composite format whose first argument is the used record count and whose second is the
        /// total; for 40 used and 60 free records the arguments are 40 and 100.
        /// </summary>
        private string _eventLogStatusString;
        private string _xmlConfigPath;
        /// <summary>
        /// The custom-command items that were last generated and placed at the front of
        /// m_ToolStripRemoteControl; they are kept so the next regeneration can remove them first.
        /// </summary>
        private ToolStripItem[] m_tsCustomizeMenuItems;
        private IContainer components;
        private SaveFileDialog _saveFileDialog;
        private TabControl _mainTabControl;
        private TabPage _tabRemoteControl;
        private TabPage _tabEventViewer;
        private GroupBox _groupEventDetails;
        private TableLayoutPanel _tableEventDetails;
        private Label _lblEventSeverityName;
        private Label _lblEventSensorTypeName;
        private Label _lblEventTypeName;
        private Label _lblEventOffsetName;
        private Label _lblSensorDeviceName;
        private Label _lblTimestampName;
        private Label _lblTimeStamp;
        private Label _lblEventSeverity;
        private Label _lblSensorType;
        private Label _lblEventType;
        private Label _lblEventOffset;
        private Label _lblEventSourceType;
        private ListView _listEvents;
        private ColumnHeader _columnSeverity;
        private ColumnHeader _columnTime;
        private ColumnHeader _columnEntity;
        private ColumnHeader _columnDescription;
        private Panel _panelTabEventsHeader;
        private Label _lblTitle;
        private Panel _panelTabListView;
        private Label _lblEventSourceTypeName;
        private Label _lblSensorNumberName;
        private Label _lblEntityName;
        private Label _lblEntityInstanceName;
        private Label _lblEventDataName;
        private Label _lblSensorDevice;
        private Label _lblSensorNumber;
        private Label _lblEntity;
        private Label _lblEntityInstance;
        private Label _lblEventData;
        private Panel _panelTabEventsTitle;
        private Panel _panelTabEventsProgress;
        private Panel _panelTabTerminalArea;
        private StatusStrip _statusStrip;
        private ImageList _imageList;
        private ToolStripStatusLabel _toolStripStatusLabelSecure;
        private ToolStripStatusLabel _toolStripStatusLabelUnsecure;
        private ToolStripContainer _tsContainer;
        private ToolStrip _tsRemoteControl;
        private ToolStrip _tsEventViewer;
        private ToolStripButton _tsbRefresh;
        private ToolStripButton _tsbRemoveAll;
        private ToolStripButton _tsbFilters;
        private ToolStripButton _tsbSaveToFile;
        private ToolStripButton _toolStripButtonIDESettings;
        private ToolStripButton _toolStripButtonAMTConsoleSettings;
        private ToolStripSplitButton _toolStripButtonPower;
        private ToolStripMenuItem _powerOn;
        private ToolStripMenuItem _powerOff;
        private ToolStripMenuItem _cyclePowerOffAndOn;
        private ToolStripSplitButton _toolStripButtonRemoteControl;
        private ToolStripMenuItem _normalRebootWithSOL;
        private ToolStripMenuItem _rebootToBIOSWithSOL;
        private ToolStripMenuItem _bootFromRemoteFloppyWithSOL;
        private ToolStripMenuItem _bootFromRemoteCDWithSOL;
        private ToolStripSplitButton _toolStripButtonExecuteCommand;
        private ToolStripMenuItem _normalReboot;
        private ToolStripMenuItem _bootFromRemoteFloppy;
        private ToolStripMenuItem _bootFromRemoteCDROM;
        private ToolStripMenuItem _SendCommand;
        private ToolStripDropDownButton _toolStripButtonCustomCommand;
        private ToolStrip _tsRemoteControlCustomize;
        /// <summary>
        /// Replaced at the end of the constructor by _tsRemoteControlCustomize; after that it is
        /// the strip that _mainTabControl_Selected puts in the top panel for the remote-control
        /// tab.
        /// </summary>
        private ToolStrip m_ToolStripRemoteControl = new ToolStrip();
        private ToolStripDropDownButton _toolStripBtCustomCmd;
        private ToolStripMenuItem _toolStripMenuItemSendCmd;
        private ToolStripMenuItem _toolStripMenuItemCustomize;
        private ToolStripButton _toolStripBtIDERSettings;
        private ToolStripButton _toolStripBtConsoleSettings;
        #endregion

       
        #region Methods

          /// <summary>
          /// Shows the customization dialog modally; any command it sends while open runs through
          /// _CommandEditor_SendCommand. Once the dialog closes, the custom items are regenerated
          /// and placed ahead of the strip's fixed items.
          /// </summary>
          private void CustomizationToolStripMenuItem_Click(object sender, EventArgs e)
          {
              DlgMenuCustomization dlgMenuCustomization = new DlgMenuCustomization(null, _consoleHandle);
              dlgMenuCustomization.SendCommand += new EventHandler<CustomCommandEventArgs>(_CommandEditor_SendCommand);
              dlgMenuCustomization.ShowDialog(this);
              // Removing the old custom items first leaves only the fixed items in the copy below;
              // without this step every customization would stack another full set of commands
              // onto the strip.
              foreach (ToolStripItem item in m_tsCustomizeMenuItems)
              {
                  m_ToolStripRemoteControl.Items.Remove(item);
              }
              // Each generated item goes to SendCustomCommandMenuClick, which runs only items
              // whose Tag is an XmlNodeCmd.
              m_tsCustomizeMenuItems = CommandManager.Instance.CreateCustomMenu(new EventHandler(this.SendCustomCommandMenuClick));
              // AddRange only appends, so the fixed items are copied out and the strip is cleared;
              // the custom items are added next and the fixed items after them, which puts the
              // custom commands first.
              ToolStripItem[] items = new ToolStripItem[m_ToolStripRemoteControl.Items.Count];
              m_ToolStripRemoteControl.Items.CopyTo(items, 0);
              m_ToolStripRemoteControl.Items.Clear();
              m_ToolStripRemoteControl.Items.AddRange(m_tsCustomizeMenuItems);
              m_ToolStripRemoteControl.Items.AddRange(items);
              // The strip already sits in its panel, which does not size it to the new items.
              m_ToolStripRemoteControl.Size = m_ToolStripRemoteControl.PreferredSize;
              // A form shown with ShowDialog is not disposed when it closes, so it is disposed
              // here after its results have been used.
              dlgMenuCustomization.Dispose();
          }

          /// <summary>
          /// The dialog receives the system's boot capabilities and the console handle; its
          /// SendCommand events run through the same handler as the customization dialog's.
          /// </summary>
          private void SendCustomCommandToolStripMenuItem_Click(object sender, EventArgs e)
          {
              DlgSendCustomCmd dlgSendCustomCmd = new DlgSendCustomCmd(_amtSystem.BootCapabilities, _consoleHandle);
              dlgSendCustomCmd.SendCommand += new EventHandler<CustomCommandEventArgs>(_CommandEditor_SendCommand);
              dlgSendCustomCmd.ShowDialog(this);
              dlgSendCustomCmd.Dispose();
          }

          /// <summary>
          /// Takes the command node from whichever of the two dialog types raised the event and
          /// ignores any other sender. It runs the command through the terminal, writes the CD and
          /// floppy paths that come back into the event args so the dialog can read them, and
          /// closes the dialog only when the command succeeded.
          /// </summary>
          private void _CommandEditor_SendCommand(object sender, CustomCommandEventArgs e)
          {
              XmlNodeCmd xmlNodeCmd;
              if (sender is DlgSendCustomCmd)
              {
                  xmlNodeCmd = (sender as DlgSendCustomCmd)._xmlnode;
              }
              else if (sender is DlgMenuCustomization)
              {
                  xmlNodeCmd = (sender as DlgMenuCustomization).XmlCommandNode;

              }
              else
              {
                  return;
              }

              string newCdPath;
              string newFloppyPath;
              // The sending dialog is passed as the owning form, so anything the terminal shows
              // for this command sits above that dialog.
              bool result = _terminalControl.CustomCommand(sender as Form, xmlNodeCmd, e.CommandName, out newCdPath, out newFloppyPath);
              e.UpdatedFloppyPath = newFloppyPath;
              e.UpdatedCdPath = newCdPath;

              // A failed command leaves the dialog open so the user can change it and try again.
              Form form = sender as Form;
              if (result && form != null)
                  form.Close();
          }

          /// <summary>
          /// Click handler for the generated custom-command items; it gives up on any sender that
          /// is not a ToolStripItem carrying an XmlNodeCmd tag, and it ignores both the result and
          /// the returned paths.
          /// </summary>
          private void SendCustomCommandMenuClick(object sender, EventArgs e)
          {
              if (sender == null || !(sender is ToolStripItem))
                  return;
              ToolStripItem tsItem = sender as ToolStripItem;

              if (tsItem.Tag == null || !(tsItem.Tag is XmlNodeCmd))
                  return;
              XmlNodeCmd xmlNodeCmd = tsItem.Tag as XmlNodeCmd;
              string newCdPath;
              string newFloppyPath;
              // The item's Name is passed as the command name; this form is the owner because no
              // dialog is involved here.
              _terminalControl.CustomCommand(this, xmlNodeCmd, tsItem.Name, out newCdPath, out newFloppyPath);
          }

         #endregion        

        #region AMTConsoleControl
         
        /// <summary>
        /// The order of steps matters: the configuration path goes to CommandManager before OnLoad
        /// calls CreateCustomMenu, and InitializeComponent must run before any control receives a
        /// renderer or a name.
        /// </summary>
        public AmtConsoleControl(uint handle, string xmlConfigPath,AmtSystem amtSystem)
        {
            _consoleHandle = handle;
            _xmlConfigPath = xmlConfigPath;
            _amtSystem = amtSystem;
            _amtModel = new AmtModel(_amtSystem);
            CommandManager.ConfigFilePath = _xmlConfigPath;
            InitializeComponent();
            _tsContainer.ContentPanel.Name = "_contentPanel";
            this.FormClosed += new FormClosedEventHandler(AmtConsoleControl_FormClosed);
            // Each strip gets a renderer chosen for this console's handle, so consoles with
            // different handles can carry different themes.
            _tsContainer.TopToolStripPanel.Renderer = ThemeManager.Instance.GetToolStripRenderer(ControlHandle);
            _tsRemoteControl.Renderer = ThemeManager.Instance.GetToolStripRenderer(ControlHandle);
            _tsEventViewer.Renderer = ThemeManager.Instance.GetToolStripRenderer(ControlHandle);
            _tsRemoteControlCustomize.Renderer = ThemeManager.Instance.GetToolStripRenderer(ControlHandle);
            m_ToolStripRemoteControl.Renderer = ThemeManager.Instance.GetToolStripRenderer(ControlHandle);
            // ThemeManager.Instance is shared, so ThemeChanged filters its events by console
            // handle.
            ThemeManager.Instance.ThemeChanged += new EventHandler<ThemeChangedEventArgs>(this.ThemeChanged);
            //Support Arabic on Windows  Vista/Windows 7
            WinFormsResourceProxy.Instance.SetRTL(this);

            // From here on, every use of m_ToolStripRemoteControl, including the custom-menu
            // rebuilds, acts on the third strip that InitializeComponent places in the top panel.
            m_ToolStripRemoteControl = _tsRemoteControlCustomize;

        }
        
        /// <summary>
        /// Tied to FormClosed, which comes after the Closing handler has already allowed the close.
        /// </summary>
        void AmtConsoleControl_FormClosed(object sender, FormClosedEventArgs e)
        { 
            /** 
             * Close the haplet thread by forcing natural return from Application.Run(). There should
             * only be one message loop per thread - in case of multiple winforms apps hosted on 
             * one thread by the console browser, attempting to show or initialize another form will 
             * cause a messege loop error in the console browser. 
            */
            Application.ExitThread();
        }

        private void LoadSettings()
        {
            // a configuration file must be set to perform the load
            if ((_xmlConfigPath ?? String.Empty).Length > 0)
            {
                // The settings are stored under ControlHandle; SaveSettings and the Unload call in
                // the closing handler use the same key.
                XmlSettingsProvider.Instance.Load(ControlHandle, _xmlConfigPath);
            }
        }

        /// <summary>
        /// Writes the settings back only when something changed and a path exists; a null or empty
        /// path skips the write even if there are changes.
        /// </summary>
        private void SaveSettings()
        {
            // only perform the save if the settings have changed
            if (!XmlSettingsProvider.Instance.Settings(ControlHandle).HasChanges)
                return;

            // a configuration file must be set to perform the save
            if ((_xmlConfigPath ?? String.Empty).Length > 0)
            {
                XmlSettingsProvider.Instance.Save(ControlHandle, _xmlConfigPath);
            }
        }

        /// <summary>
        /// This constructor creates no controls and sets no system; every field keeps its default
        /// value.
        /// </summary>
        public AmtConsoleControl()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// OnLoad registers this panel with the progress monitor, so the top toolbars are disabled
        /// together while an event job runs.
        /// </summary>
        public Control TsContainer
        {
            get
            {
                return _tsContainer.TopToolStripPanel;
            }
        }

        #endregion
        
        #region Form overides
        /// <summary>
        /// Called when loading the UI
        /// </summary>
        /// <param name="e">Form loading</param>
        protected override void OnLoad(EventArgs e)
        {
            // Any exception during setup is logged and the form is closed; base.OnLoad still runs
            // after the catch.
            try
            {
                // Use the same image list for both the imageList and the stateImageList
                _listEvents.StateImageList = _imageList;

                _closingConsole = false;
                LoadSettings();
                // Attached here rather than in the constructor, and removed again at the end of
                // the handler itself.
                this.Closing += new CancelEventHandler(this.AmtConsoleControl_Closing);
                _amtModel.EventLogStatusChanged += new EventHandler<EventLogStatusChangedEventArgs>(EventLogStatusChanged);
                _progressManager = new ProgressManager(this);
                // The progress control's exposed control sits in the narrow right-hand panel of
                // the event tab header.
                _progressControlEvents = ProgressControlProvider.Instance.CreateProgressControl();
                _panelTabEventsProgress.Controls.Add(_progressControlEvents.ExposedControl);
                _toolStripSeparatorConnection = new ToolStripSeparator();
                // Right alignment keeps the padlock and its separator at the right-hand end of the
                // status strip, clear of the status text that UpdateConnectionIndicator and its
                // callers add.
                _toolStripSeparatorConnection.Alignment = ToolStripItemAlignment.Right;
                _toolStripStatusLabelSecure.Alignment = ToolStripItemAlignment.Right;
                _toolStripStatusLabelUnsecure.Alignment = ToolStripItemAlignment.Right;
                _toolStripStatusLabelSecure.Visible = false;
                _toolStripStatusLabelUnsecure.Visible = false;
                _terminalControl = new TerminalControl(_amtModel, ControlHandle, this);
                _terminalControl.Dock = DockStyle.Fill;
                _panelTabTerminalArea.Controls.Add(_terminalControl);
                // The state poller's power and IDE events, and the terminal's SOL event, drive the
                // three remote-tab status labels; all three handlers are removed again in the
                // closing handler.
                _terminalControl.StatePoller.PowerStateChanged += new EventHandler<PowerStateChangedEventArgs>(this.PowerStateChanged);
                _terminalControl.StatePoller.IDEStatsChanged += new EventHandler<IDEStatsChangedEventArgs>(this.IDEStatsChanged);
                _terminalControl.SOLStateChanged += new TerminalControl.SOLStateChangedHandler(this.SOLStateChanged);

                // A second Selected handler, next to the _mainTabControl_Selected handler that
                // InitializeComponent attaches: this one rebuilds the status strip, while that one
                // swaps the top toolstrip.
                _mainTabControl.Selected += new TabControlEventHandler(this.MainTabControlSelected);

                // Must come before the two labels below, because it fills _solDisabled and
                // _ideDisabled and creates _tslPower; it must also come before EnableTabs, which
                // may add all three labels to the status strip.
                LocalizeControls();
                _tslSOL = new ToolStripLabel(_solDisabled);
                _tslIDERedirection = new ToolStripLabel(_ideDisabled);

                // Selects the starting tab, which builds the status strip and the top toolstrip
                // for it.
                EnableTabs();

                _progressMonitorEvents = ProgressMonitor.NewInstance();
                _progressMonitorEvents.AddProgressControl(_progressControlEvents);
                _progressMonitorEvents.AddUIControl(_tsEventViewer);
                //disable status strip too when there is event ongoing
                _progressMonitorEvents.AddUIControl(this.TsContainer);
                _progressMonitorEvents.AddItemControl(_tsbRefresh);
                // The custom commands are placed in front of the fixed items by copying, clearing
                // and re-adding, the same steps the customization handler uses.
                m_tsCustomizeMenuItems = CommandManager.Instance.CreateCustomMenu(new EventHandler(this.SendCustomCommandMenuClick));
                ToolStripItem[] items = new ToolStripItem[m_ToolStripRemoteControl.Items.Count];
                m_ToolStripRemoteControl.Items.CopyTo(items, 0);
                m_ToolStripRemoteControl.Items.Clear();
                m_ToolStripRemoteControl.Items.AddRange(m_tsCustomizeMenuItems);
                m_ToolStripRemoteControl.Items.AddRange(items);
                // Both settings buttons forward their clicks straight to the terminal control's
                // handlers.
                _toolStripBtConsoleSettings.Click += new EventHandler(_terminalControl.AmtConsoleSettingsHandler);
                _toolStripBtIDERSettings.Click += new EventHandler(_terminalControl.IDESettingsHandler);
                // Without either event realm no load job starts, and the event list stays empty.
                if (_amtSystem.IsRealmPresented(Realm.EventLogReaderRealm) || _amtSystem.IsRealmPresented(Realm.EventManagerRealm))
                {
                    // Load events to view in background thread
                    IJob eventLoadJob = JobCreator.CreateJob(new MethodInvoker(LoadAmtEvents), new JobFinishCallback(this.LoadAmtEventsCallback));
                    // LoadAmtEvents runs as the job's work and LoadAmtEventsCallback receives its
                    // outcome; the monitor disables the event toolbars until the job ends.
                    this._progressManager.ExecuteJob(eventLoadJob, this._progressMonitorEvents);
                }
            }
            catch (Exception o)
            {
                CalteRixLogWriter.Instance.WriteLog(o);
                this.Close();
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Enables each tab from the realms the system presents, then selects the event viewer if
        /// it is enabled and the remote-control tab otherwise.
        /// </summary>
        private void EnableTabs()
        {
            // Both tabs start disabled, so a system that presents none of the three realms ends
            // with both tabs disabled.
            _tabRemoteControl.Enabled = false;
            _tabEventViewer.Enabled = false;

            bool eventLogReaderRealmPresented = _amtSystem.IsRealmPresented(Realm.EventLogReaderRealm);
            bool eventManagerRealmPresented = _amtSystem.IsRealmPresented(Realm.EventManagerRealm);
            // Either event realm enables the viewer tab and the filter button; for example, with
            // only EventManagerRealm both stay enabled and the remove-all button keeps its enabled
            // state.
            if (eventManagerRealmPresented || eventLogReaderRealmPresented)
            {
                // Fill events tab
                _tabEventViewer.Enabled = true;
                _tsbFilters.Enabled = true;

            }
            // With only EventLogReaderRealm the log can be read but not managed, so the filter and
            // remove-all buttons are disabled again.
            if (eventLogReaderRealmPresented && !eventManagerRealmPresented)
            {
                _tsbFilters.Enabled = false;
                _tsbRemoveAll.Enabled = false;
            }
            if (_amtSystem.IsRealmPresented(Realm.RemoteControlRealm))
            {
                _tabRemoteControl.Enabled = true;

            }

            if (_tabEventViewer.Enabled)
            {
                _mainTabControl.SelectedTab = _tabEventViewer;
            }
            else
            {
                // The remote-control tab is index 0, already selected by InitializeComponent, so
                // setting SelectedTab causes no change; both Selected handlers are therefore
                // called directly to build the status strip and the top toolstrip for it.
                _mainTabControl.SelectedTab = _tabRemoteControl;
                MainTabControlSelected(this, null);
                // The index passed here is 0, which tells _mainTabControl_Selected to show the
                // remote-control strip and to copy that tab's Enabled state onto it.
                _mainTabControl_Selected(this, new TabControlEventArgs(_tabRemoteControl, 0, TabControlAction.Selected));

            }
        }
        /// <summary>
        /// A successful load needs no action, because UpdateEventList has already filled the list.
        /// On failure, and only if the form is not being disposed, it shows a generic message or,
        /// for an AmtSystemException, a detailed one that includes the call status.
        /// </summary>
        private void LoadAmtEventsCallback(Object result, Exception exception)
        {
            if (exception == null)
            {
                return;
            }

            if (_progressManager.DisposeRequested) return;

            ErrorMessagesResourceProxy r = ErrorMessagesResourceProxy.Instance;
            String errorMessage = r.GetResourceString("AMTConsoleControl_errRetrieveLog");
            String errorCaption = ResourceFormatHelper.TryFormat(r.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_consoleHandle));

            AmtSystemException amtException = exception as AmtSystemException;
            if (amtException != null)
            {
                errorMessage = ResourceFormatHelper.TryFormat(r.GetResourceString("AMTConsoleControl_errRetrieveLogDetailed"), amtException.CallStatus);
            }

            // Invoke shows the box on this form's UI thread, with the form as its owner.
            this.Invoke(new MethodInvoker(() =>
            {
                MessageBox.Show(this, errorMessage, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }));
        }

        #endregion

        /// <summary>
        /// Marshals to the UI thread and rebuilds the status text only while the event viewer tab
        /// is selected; the counts are cached only then, so a later tab switch shows the values
        /// from the last status event received on that tab.
        /// </summary>
        private void EventLogStatusChanged(object sender, EventLogStatusChangedEventArgs e)
        {
            ControlHelper.SafeInvoke(this, new MethodInvoker(() =>
            {
                _statusStrip.SuspendLayout();
                // The strip is hidden and its layout suspended while items are cleared and
                // re-added, so no intermediate state is painted; the finally block shows it again
                // even after a format error.
                _statusStrip.Visible = false;
                try
                {
                    if (_mainTabControl.SelectedTab == _tabEventViewer)
                    {
                        _numberOfFreeRecords = e.NumberOfFreeRecords;
                        _numberOfRecords = e.NumberOfRecords;
                        _statusStrip.Items.Clear();

                        // For 40 records with 60 free, the label receives 40 and 40 + 60 = 100 as
                        // its two arguments.
                        ToolStripLabel status = new ToolStripLabel(String.Format(_eventLogStatusString, _numberOfRecords, _numberOfFreeRecords + _numberOfRecords));
                        _statusStrip.Items.Add(status);
                        // Items.Clear above also removed the padlock, so it has to be added back.
                        UpdateConnectionIndicator();
                    }
                }
                catch (FormatException ex) // exception thrown if the localized resources do not contain ({0} and {1} placeholders
                {
                    CalteRixLogWriter.Instance.WriteLog(ex);
                }
                finally
                {
                    _statusStrip.Visible = true;
                    _statusStrip.ResumeLayout();
                    _statusStrip.PerformLayout();
                }
            }));
        }

        /// <summary>
        /// Returns at once on a disposed form; otherwise it takes out both padlock labels and the
        /// separator, then adds back the padlock that matches IsConnectionSecure followed by the
        /// separator.
        /// </summary>
        private void UpdateConnectionIndicator()
        {
            if (this.IsDisposed || this.Disposing)
                return;

            _statusStrip.SuspendLayout();
            _statusStrip.Visible = false;
            try
            {
                // Show padlock icon if the connection is through a secure channel
                _statusStrip.Items.Remove(_toolStripStatusLabelSecure);
                // Removing every item before adding means repeated calls leave one padlock and one
                // separator, whichever padlock an earlier call added.
                _statusStrip.Items.Remove(_toolStripStatusLabelUnsecure);
                _statusStrip.Items.Remove(_toolStripSeparatorConnection);
                _toolStripStatusLabelSecure.Visible = false;
                _toolStripStatusLabelUnsecure.Visible = false;
                if (_amtSystem.IsConnectionSecure)
                {
                    _statusStrip.Items.Add(_toolStripStatusLabelSecure);
                    _toolStripStatusLabelSecure.Visible = true;
                }
                else
                {
                    _statusStrip.Items.Add(_toolStripStatusLabelUnsecure);
                    _toolStripStatusLabelUnsecure.Visible = true;
                }
                _statusStrip.Items.Add(_toolStripSeparatorConnection);
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
            }
            finally
            {
                _statusStrip.Visible = true;
                _statusStrip.ResumeLayout();
                // Mono sizes the re-added padlock only on an explicit layout, here and where the
                // event log status rebuilds the strip around this call.
                _statusStrip.PerformLayout();
            }
        }

        /// <summary>
        /// The close is cancelled if the progress manager or the terminal refuses disposal, and the
        /// rest of the cleanup runs only after both agree.
        /// </summary>
        private void AmtConsoleControl_Closing(object sender, CancelEventArgs e)
        {
            if (!_progressManager.RequestDispose())
            {
                e.Cancel = true;
                return;
            }

            if (!_terminalControl.RequestDispose())
            {
                e.Cancel = true;
                return;
            }

            // Removing with a new delegate works because delegates compare equal when they have
            // the same target and method.
            _amtModel.EventLogStatusChanged -= new EventHandler<EventLogStatusChangedEventArgs>(EventLogStatusChanged);

            if (_terminalControl != null)
            {
                // Set before the terminal is disposed, so state events raised during disposal do
                // not Invoke onto a form that is closing.
                _closingConsole = true;

                _terminalControl.DisposeTerminal();
                _terminalControl.StatePoller.PowerStateChanged -= new EventHandler<PowerStateChangedEventArgs>(this.PowerStateChanged);
                _terminalControl.StatePoller.IDEStatsChanged -= new EventHandler<IDEStatsChangedEventArgs>(this.IDEStatsChanged);
                _terminalControl.SOLStateChanged -= new TerminalControl.SOLStateChangedHandler(this.SOLStateChanged);
            }

            _mainTabControl.Selected -= new TabControlEventHandler(this.MainTabControlSelected);

            _progressManager = null;
            // Saving must happen before Unload, because both work through the settings stored
            // under ControlHandle.
            SaveSettings();
            XmlSettingsProvider.Instance.Unload(ControlHandle);
            // The handler unhooks itself, so a later Closing does not repeat the cleanup.
            this.Closing -= new CancelEventHandler(this.AmtConsoleControl_Closing);
        }

        /// <summary>
        /// Builds the window title from the form's resource, the host name and either the user name
        /// or the current-user text, then loads every label, column, status format and toolstrip
        /// text from resources.
        /// </summary>
        private void LocalizeControls()
        {
            WinFormsResourceProxy rpWinForms = WinFormsResourceProxy.Instance;
            StringBuilder titleSB = new StringBuilder();
            titleSB.Append(rpWinForms.GetResourceString(this));
            // A current-user Kerberos login stores no user name, so the title shows the
            // current-user text instead. Either way the title reads "<title> - <host> / <user>".
            if (0 < (_amtSystem.AuthenticationFlags & AmtAuthFlags.RALSATOR_KERBEROS_CURRENT_USER))
            {
                titleSB.Append(" - ");
                titleSB.Append(_amtSystem.HostName);
                titleSB.Append(" / ");
                titleSB.Append(rpWinForms.GetResourceString("RALSATOR_AmtConsoleControl_CurrentUser"));
            }
            else
            {
                titleSB.Append(" - ");
                titleSB.Append(_amtSystem.HostName);
                titleSB.Append(" / ");
                titleSB.Append(_amtSystem.UserName);
            }
            this.Text = titleSB.ToString();
            // SetString localizes the control that is passed in, one call per tab, title, group
            // box and field-name label.
            rpWinForms.SetString(_tabEventViewer);
            rpWinForms.SetString(_tabRemoteControl);
            rpWinForms.SetString(_lblTitle);
            rpWinForms.SetString(_groupEventDetails);
            rpWinForms.SetString(_lblEventSeverityName);
            rpWinForms.SetString(_lblTimestampName);
            rpWinForms.SetString(_lblEventSourceTypeName);
            rpWinForms.SetString(_lblEventOffsetName);
            rpWinForms.SetString(_lblEventSensorTypeName);
            rpWinForms.SetString(_lblEventTypeName);
            rpWinForms.SetString(_lblSensorDeviceName);
            rpWinForms.SetString(_lblSensorNumberName);
            rpWinForms.SetString(_lblEntityName);
            rpWinForms.SetString(_lblEntityInstanceName);
            rpWinForms.SetString(_lblEventDataName);

            // Set this strictly from the static resource file, since the status strip may be disposed to save screen space
            _solEnabled = rpWinForms.GetResourceString("SOLEnabled");
            _solDisabled = rpWinForms.GetResourceString("SOLDisabled");
            _ideEnabled = rpWinForms.GetResourceString("IDERedirectionEnabled");
            _ideDisabled = rpWinForms.GetResourceString("IDERedirectionDisabled");

            // The status format comes from the status strip's own resources and is used by both
            // EventLogStatusChanged and MainTabControlSelected.
            _eventLogStatusString = rpWinForms.GetResourceString(this._statusStrip, "EventLogStatusString");

            _columnSeverity.Text = rpWinForms.GetResourceString("EventLogColumn_Severity");
            _columnTime.Text = rpWinForms.GetResourceString("EventLogColumn_Time");
            _columnEntity.Text = rpWinForms.GetResourceString("EventLogColumn_Entity");
            _columnDescription.Text = rpWinForms.GetResourceString("EventLogColumn_Description");

            AmtPowerStatesResource powerResource = AmtResourceProxy.Instance.PowerStatesResource;
            // The power label starts with power-state resource 0 and keeps that text until the
            // first PowerStateChanged event replaces it.
            _tslPower = new ToolStripLabel(rpWinForms.GetResourceString("PowerStateString") + powerResource.GetResource(0));

            // Toolstrip
            _toolStripBtCustomCmd.Text = rpWinForms.GetResourceString("RALSATOR_UI_TerminalControl_toolStripButtonCustomCommand");
            _toolStripMenuItemSendCmd.Text = rpWinForms.GetResourceString("RALSATOR_UI_TerminalControl_SendCommand");
            _toolStripMenuItemCustomize.Text = rpWinForms.GetResourceString("RALSATOR_UI_TerminalControl_Customize");
            _toolStripBtIDERSettings.Text = rpWinForms.GetResourceString("RALSATOR_UI_TerminalControl_toolStripButtonIDESettings");
            // The brand for this console handle is formatted into the console settings button
            // text.
            _toolStripBtConsoleSettings.Text = ResourceFormatHelper.TryFormat(rpWinForms.GetResourceString("RALSATOR_UI_TerminalControl_toolStripButtonAMTConsoleSettings"), AmtConsole.GetBrand(_consoleHandle));

            // Event viewer toolstrip
            _tsbFilters.Text = rpWinForms.GetResourceString("RALSATOR_UI_AmtConsoleControl_tsbFilters");
            _tsbRefresh.Text = rpWinForms.GetResourceString("RALSATOR_UI_AmtConsoleControl_tsbRefresh");
            _tsbRemoveAll.Text = rpWinForms.GetResourceString("RALSATOR_UI_AmtConsoleControl_tsbRemoveAll");
            _tsbSaveToFile.Text = rpWinForms.GetResourceString("RALSATOR_UI_AmtConsoleControl_tsbSaveToFile");
        }

        /// <summary>
        /// Invoke blocks until the UI thread has updated the label; once closing has begun the
        /// update is skipped.
        /// </summary>
        private void SOLStateChanged(object sender, SOLStateChangedEventArgs args)
        {
            if (!_closingConsole)
            {
                this.Invoke(new MethodInvoker(() => _tslSOL.Text = args.SOLEnabled ? _solEnabled : _solDisabled));
            }
        }

        /// <summary>
        /// Text is chosen before the closing check, so the check guards only the Invoke, not the
        /// formatting.
        /// </summary>
        private void IDEStatsChanged(object sender, IDEStatsChangedEventArgs args)
        {
            String text;
            AmtSystem.AmtIDERStateStats stats = args.Stats;
            WinFormsResourceProxy.Instance.GetResourceString("");
            // Only a connected state with statistics present shows the enabled text; a null value
            // or any other state shows the disabled text.
            if (stats != null && stats.Stats != null && stats.State == IDERState.Connected)
            {
                text = _ideEnabled;
                // The sent and received counts fill the enabled text's first and second arguments
                // through TryFormat.
                text = ResourceFormatHelper.TryFormat(text, new object[] { args.Stats.Stats.DataSent, args.Stats.Stats.DataReceived }); //ide sent and received
            }
            else
            {
                text = _ideDisabled;
            }

            if (!_closingConsole)
            {
                this.Invoke(new MethodInvoker(() => _tslIDERedirection.Text = text));
            }
        }

        /// <summary>
        /// Builds the text from the power prefix and the state text, then, for a readable state on
        /// a system that supports battery, adds ", " and the DC or AC text according to
        /// BatteryPower. Null args are ignored.
        /// </summary>
        private void PowerStateChanged(object sender, PowerStateChangedEventArgs args)
        {
            if (args != null)
            {
                AmtPowerStatesResource powerResource = AmtResourceProxy.Instance.PowerStatesResource;
                WinFormsResourceProxy resources = WinFormsResourceProxy.Instance;
                StringBuilder sb = new StringBuilder();
                sb.Append(resources.GetResourceString("PowerStateString"));
                // The state's enum value is used as the index into the power-state resource.
                sb.Append(powerResource.GetResource((int)args.PowerState));
                //support battery info
                if (args.PowerState != AmtPowerStates.ERROR_GETTING_STATE && this._amtSystem.IsSupportBattery)
                {
                    if (args.BatteryPower)
                    {
                        sb.Append(", ");
                        sb.Append(resources.GetResourceString("PowerStateString_BatteryPowerDC"));
                    }
                    else
                    {
                        sb.Append(", ");
                        sb.Append(resources.GetResourceString("PowerStateString_BatteryPowerAC"));
                    }
                }

                if (!_closingConsole)
                {
                    // Perform the invoke using ControlHelper to preserve the MainForm owner handle for MessageBox support
                    ControlHelper.SafeInvoke(this, new MethodInvoker(() => _tslPower.Text = sb.ToString()));
                }
            }
        }        

        /// <summary>
        /// Sets the flag after the base close as well, for any state event that arrives without the
        /// Closing handler having run.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _closingConsole = true;
        }

        /// <summary>
        /// Completion callback for the save-and-remove job; it only logs, so a failure there shows
        /// no message box.
        /// </summary>
        private void BackgroundJobFinished(Object result, Exception ex)
        {
            if (ex != null)
            {
                CalteRixLogWriter.Instance.WriteLog(ex);
            }
        }



        #region AMTEvents

        public delegate void AsyncUpdateEventList(List<AmtEvent> events);

        /// <summary>
        /// Runs as the load job's work on the job thread; Invoke is synchronous, so the job ends
        /// only after UpdateEventList has filled the list.
        /// </summary>
        public void LoadAmtEvents()
        {
            List<AmtEvent> events=_amtModel.GetEvents();
            this.Invoke(new AsyncUpdateEventList(this.UpdateEventList),events);
        }

        /// <summary>
        /// Rebuilds the list from scratch with one row of severity, time, entity and description
        /// per event, unless the form is disposed or disposing.
        /// </summary>
        public void UpdateEventList(List<AmtEvent> events)
        {
            if (this.IsDisposed || this.Disposing)
                return;
            _listEvents.SuspendLayout();
            _listEvents.Visible = false;
            try
            {
                _listEvents.Items.Clear();
                for (int index = 0; index < events.Count; index++)
                {
                    // add event item
                    ListViewItem eventItem = new ListViewItem(events[index].EventSeverityStr, BuildImageIndex(events[index].EventSeverity));
                    // The Tag holds the position in this list, and Events_SelectedIndexChanged
                    // uses it to index GetEventLog(false), so both lists must be in the same
                    // order.
                    eventItem.Tag = index;
                    eventItem.SubItems.Add(events[index].TimeStamp.ToString(AmtResourceProxy.Instance.CultureInfo));
                    // Entity 0 shows the resource's Unknown text instead of the entity type
                    // string.
                    eventItem.SubItems.Add(events[index].Entity == 0 ? AmtResourceProxy.Instance.EntityTypesResource.Unknown : events[index].EntityTypeStr);
                    eventItem.SubItems.Add(events[index].EventDesciption);
                    _listEvents.Items.Add(eventItem);
                }
            }
            catch (Exception e)
            {
                // An exception from one event is logged and the rows added before it stay; the
                // finally block makes the list visible again.
                CalteRixLogWriter.Instance.WriteLog(e);
            }
            finally
            {
                _listEvents.Visible = true;
                _listEvents.ResumeLayout();
            }
        }

        /// <summary>
        /// Maps a severity byte to an image in _imageList: values 0, 1 and 2 map to images 0 to 2,
        /// and the single-bit values 0x04 to 0x20 map to images 3 to 6. Any other value, such as
        /// 0x06, maps to 0, like 0 itself.
        /// </summary>
        private int BuildImageIndex(byte severity)
        {
            int imageIndex;
            switch (severity)
            {
                case 0: imageIndex = 0; break;
                case 1: imageIndex = 1; break;
                case 2: imageIndex = 2; break;
                case 0x04: imageIndex = 3; break;
                case 0x08: imageIndex = 4; break;
                case 0x10: imageIndex = 5; break;
                case 0x20: imageIndex = 6; break;
                default: imageIndex = 0; break;
            }
            return imageIndex;
        }

        #region Button Click Handlers

        /// <summary>
        /// Shows the filters dialog modally for the same model and handle, then disposes of it.
        /// </summary>
        private void btnFilters_Click(object sender, EventArgs e)
        {
            EventFilters eventsFiltersList = new EventFilters(_amtModel,this.ControlHandle);
            eventsFiltersList.ShowDialog(this);
            eventsFiltersList.Dispose();
        }

        private void RefreshEventsList()
        {
            // GetEvents is evaluated on the calling thread before Invoke runs, so only the list
            // update happens on the UI thread.
            this.Invoke(new AsyncUpdateEventList(this.UpdateEventList), _amtModel.GetEvents());
        }

        /// <summary>
        /// Invoke runs the body on the UI thread, the thread that raises a click, so it completes
        /// before the handler returns; the job itself then calls RefreshEventsList.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                IJob refreshEventsJob = JobCreator.CreateJob(new MethodInvoker(RefreshEventsList), new JobFinishCallback(this.RefreshActionCallback));
                this._progressManager.ExecuteJob(refreshEventsJob, this._progressMonitorEvents);

            }));
        }

        /// <summary>
        /// Same pattern as the load callback: success returns, a pending disposal suppresses the
        /// box, and any other failure shows the refresh error on the UI thread.
        /// </summary>
        private void RefreshActionCallback(Object result, Exception exception)
        {
            if (exception == null)
            {
                return;
            }

            if (_progressManager.DisposeRequested) return;

            ErrorMessagesResourceProxy r = ErrorMessagesResourceProxy.Instance;
            String errorMessage = r.GetResourceString("AMTConsoleControl_errRefreshFailed");
            String errorCaption = ResourceFormatHelper.TryFormat(r.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_consoleHandle));

            this.Invoke(new MethodInvoker(() =>
            {
                MessageBox.Show(this, errorMessage, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }));
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected; when the selection is cleared the
        /// count is 0 and the detail labels keep their last values.
        /// </summary>
        private void Events_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_listEvents.SelectedIndices.Count > 0)
            {
                try
                {
                    ListViewItem item = _listEvents.Items[_listEvents.SelectedIndices[0]];
                    // Indexes a fresh GetEventLog(false) list with the row's Tag; an out-of-range
                    // index from a changed log is caught below and logged, which leaves the labels
                    // unchanged.
                    AmtEvent AMTEvent = _amtSystem.Events.GetEventLog(false)[(int)item.Tag];
                    _lblTimeStamp.Text = AMTEvent.TimeStamp.ToString(AmtResourceProxy.Instance.CultureInfo);
                    _lblEventSeverity.Text = AMTEvent.EventSeverityStr;
                    _lblSensorType.Text = AMTEvent.EventSensorTypeStr;
                    _lblEventType.Text = AMTEvent.EventTypesStr;
                    _lblEventOffset.Text = AMTEvent.EventOffsetStr;
                    _lblEventSourceType.Text = AMTEvent.EventSourceTypeStr;
                    _lblSensorDevice.Text = AMTEvent.SensorDeviceStr;
                    _lblSensorNumber.Text = AMTEvent.SensorNumberStr;
                    _lblEntity.Text = AMTEvent.EntityTypeStr;
                    _lblEntityInstance.Text = AMTEvent.EntityInstanceStr;
                    _lblEventData.Text = AMTEvent.EventDataStr;
                }
                catch (IndexOutOfRangeException o)
                {
                    CalteRixLogWriter.Instance.WriteLog(o);
                }
                catch (ArgumentOutOfRangeException r)
                {
                    CalteRixLogWriter.Instance.WriteLog(r);
                }
            }
        }

        /// <summary>
        /// The file is chosen on the UI thread and written by a job; the job reads the name back
        /// from the same _saveFileDialog.
        /// </summary>
        private void btnSaveToFile_Click(object sender, EventArgs e)
        {
            if (_saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                IJob saveEventsJob = JobCreator.CreateJob(new MethodInvoker(() => SaveEventsToFile()), new JobFinishCallback(this.SaveEventsToFileCallback));
                this._progressManager.ExecuteJob(saveEventsJob, this._progressMonitorEvents);
            }
        }

        /// <summary>
        /// Shows the save error, or a distinct message when the exception is
        /// UnauthorizedAccessException; errors from opening the file reach here too, because
        /// OpenFile runs inside the job.
        /// </summary>
        private void SaveEventsToFileCallback(Object result, Exception exception) 
        {
            if (exception == null)
            {
                return;
            }

            if (_progressManager.DisposeRequested) return;

            ErrorMessagesResourceProxy r = ErrorMessagesResourceProxy.Instance;
            String errorMessage = r.GetResourceString("AMTConsoleControl_errSaveEventList");
            String errorCaption = ResourceFormatHelper.TryFormat(r.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_consoleHandle));

            if (exception is UnauthorizedAccessException)
            {
                errorMessage = r.GetResourceString("AMTConsoleControl_errSaveEventListUnauthorizedAccess");
            }

            this.Invoke(new MethodInvoker(() =>
            {
                MessageBox.Show(this, errorMessage, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }));
        }

        /// <summary>
        /// Selects when EscapeString wraps a field in quotes: every field, no field, or only fields
        /// holding a delimiter, a quote or a line break.
        /// </summary>
        enum QuoteMethod
        {
            QuoteAll,
            DontQuote,
            IfRequired
        }

        /// <summary>
        /// True when the events were written, that is for a .txt or .csv file name.
        /// </summary>
        private bool SaveEventsToFile()
        {
            // The file is opened before its name is checked, and the finally block closes the
            // stream on every return path.
            Stream stream = _saveFileDialog.OpenFile();
            if (stream != null)
            {
                try
                {
                    if (_saveFileDialog.FileName == null)
                        return false;
                    // Lower-casing makes the extension test case-insensitive, so "Events.CSV" is
                    // written as CSV; any other extension writes nothing and returns false.
                    String path = _saveFileDialog.FileName.ToLower();
                    if (path.EndsWith(".txt"))
                    {
                        SaveTextFile(stream);
                        return true;
                    }
                    else if (path.EndsWith(".csv"))
                    {
                        SaveCsvFile(stream);
                        return true;
                    }
                }
                finally
                {
                    stream.Close();
                }
            }
            return false;
        }

        private void SaveTextFile(Stream stream)
        {
            // Text export uses tab separators and leaves every field unquoted.
            SaveDelimetedFile(stream, "\t", QuoteMethod.DontQuote);
        }

        private void SaveCsvFile(Stream stream)
        {
            // CSV export uses ';' and quotes only the fields that need it.
            SaveDelimetedFile(stream, ";", QuoteMethod.IfRequired);
        }

        /// <summary>
        /// Null, or DontQuote, returns the input unchanged. Otherwise a field is wrapped when
        /// QuoteAll is chosen or when it holds a quote, comma, semicolon, CR or LF, with inner
        /// quotes doubled: a;b becomes "a;b", and say "hi" becomes "say ""hi""".
        /// </summary>
        private static string EscapeString(string input, QuoteMethod quote)
        {
            string result = input;
            if (result == null || quote == QuoteMethod.DontQuote)
                return result;
            if (QuoteMethod.QuoteAll == quote  ||  (result.IndexOfAny("\",;\n\r".ToCharArray()) > -1))
                result = "\"" + result.Replace("\"", "\"\"") + "\"";
            return result;
        }

        /// <summary>
        /// Writes a header of twelve localized column names, then one twelve-field row per event
        /// from GetEventLog(false), in that list's order. Disposing the StreamWriter also closes
        /// the stream the caller passed in.
        /// </summary>
        private void SaveDelimetedFile(Stream stream, String delimeter, QuoteMethod quote)
        {
            using (StreamWriter sw = new StreamWriter(stream))
            {
                // AutoFlush pushes each line to the stream as it is written.
                sw.AutoFlush = true;
                WinFormsResourceProxy wfrp = WinFormsResourceProxy.Instance;
                StringBuilder headingText = new StringBuilder();
                // The header cells go through the same escaping as the data, so a localized
                // heading that contains the delimiter stays in one cell.
                headingText.Append(EscapeString(wfrp.GetResourceString("EventLogExport_Severity"), quote));
                headingText.Append(delimeter);
                headingText.Append(EscapeString(wfrp.GetResourceString("EventLogExport_Time"), quote));
                headingText.Append(delimeter);
                headingText.Append(EscapeString(wfrp.GetResourceString("EventLogExport_Entity"), quote));
                headingText.Append(delimeter);
                headingText.Append(EscapeString(wfrp.GetResourceString("EventLogExport_Description"), quote));
                headingText.Append(delimeter);
                headingText.Append(EscapeString(wfrp.GetResourceString("EventLogExport_SensorType"), quote));
                headingText.Append(delimeter);
                headingText.Append(EscapeString(wfrp.GetResourceString("EventLogExport_EventType"), quote));
                headingText.Append(delimeter);
                headingText.Append(EscapeString(wfrp.GetResourceString("EventLogExport_EventOffset"), quote));
                headingText.Append(delimeter);
                headingText.Append(EscapeString(wfrp.GetResourceString("EventLogExport_EventSourceType"), quote));
                headingText.Append(delimeter);
                headingText.Append(EscapeString(wfrp.GetResourceString("EventLogExport_SensorDevice"), quote));
                headingText.Append(delimeter);
                headingText.Append(EscapeString(wfrp.GetResourceString("EventLogExport_SensorNumber"), quote));
                headingText.Append(delimeter);
                headingText.Append(EscapeString(wfrp.GetResourceString("EventLogExport_EntityInstance"), quote));
                headingText.Append(delimeter);
                headingText.Append(EscapeString(wfrp.GetResourceString("EventLogExport_EventData"), quote));
                sw.WriteLine(headingText.ToString());
                List<AmtEvent> elist = _amtSystem.Events.GetEventLog(false);
                int count = 0;
                foreach (AmtEvent e in elist)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(EscapeString(e.EventSeverityStr, quote));
                    sb.Append(delimeter);
                    // The timestamp uses the same culture as the list view, so the file shows the
                    // times as they appear on screen.
                    sb.Append(EscapeString(e.TimeStamp.ToString(AmtResourceProxy.Instance.CultureInfo), quote));
                    sb.Append(delimeter);
                    // Unlike the list view, entity 0 is not replaced with the Unknown text here.
                    sb.Append(EscapeString(e.EntityTypeStr, quote));
                    sb.Append(delimeter);
                    sb.Append(EscapeString(e.EventDesciption, quote));
                    sb.Append(delimeter);
                    sb.Append(EscapeString(e.EventSensorTypeStr, quote));
                    sb.Append(delimeter);
                    sb.Append(EscapeString(e.EventTypesStr, quote));
                    sb.Append(delimeter);
                    sb.Append(EscapeString(e.EventOffsetStr, quote));
                    sb.Append(delimeter);
                    sb.Append(EscapeString(e.EventSourceTypeStr, quote));
                    sb.Append(delimeter);
                    sb.Append(EscapeString(e.SensorDeviceStr, quote));
                    sb.Append(delimeter);
                    sb.Append(EscapeString(e.SensorNumberStr, quote));
                    sb.Append(delimeter);
                    sb.Append(EscapeString(e.EntityInstanceStr, quote));
                    sb.Append(delimeter);
                    sb.Append(EscapeString(e.EventDataStr, quote));
                    sw.WriteLine(sb.ToString());
                    count++;
                }
            }
        }

        /// <summary>
        /// The remove dialog has three outcomes: Cancel does nothing, Yes saves the events and then
        /// removes them, and any other result clears the log in a job without saving.
        /// </summary>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            RemoveEventsDialog re = new RemoveEventsDialog(_consoleHandle);
            DialogResult retVal = re.ShowDialog(this);
            if (retVal == DialogResult.Cancel)
                return;

            if (retVal == DialogResult.Yes)
            {
                SaveAndRemoveEvents();
                return;
            }

            IJob job = JobCreator.CreateJob(new MethodInvoker(this.RemoveEvents), new JobFinishCallback(this.RemoveAllCallback));
            this._progressManager.ExecuteJob(job, this._progressMonitorEvents);        
        }

        /// <summary>
        /// Uses the refresh-failed message in general and the write-limit message when the call
        /// status is FLASH_WRITE_LIMIT_EXCEEDED; a pending disposal suppresses the box.
        /// </summary>
        private void RemoveAllCallback(Object result, Exception exception)
        {
            if (exception == null)
            {
                return;
            }

            if (_progressManager.DisposeRequested) return;

            ErrorMessagesResourceProxy r = ErrorMessagesResourceProxy.Instance;
            String errorMessage = r.GetResourceString("AMTConsoleControl_errRefreshFailed");
            String errorCaption = ResourceFormatHelper.TryFormat(r.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_consoleHandle));

            AmtSystemException amtException = exception as AmtSystemException;
            if (amtException != null && amtException.CallStatus == AmtCallStatus.FLASH_WRITE_LIMIT_EXCEEDED)
            {
                errorMessage = r.GetResourceString("EventFilters_errWriteLimitReached");
            }

            this.Invoke(new MethodInvoker(() =>
            {
                MessageBox.Show(this, errorMessage, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }));
        }

        /// <summary>
        /// Runs on the job thread; only a SUCCESS status reloads the list, and any other status
        /// leaves it unchanged and raises no exception, so the callback shows nothing.
        /// </summary>
        private void RemoveEvents()
        {
            AmtCallStatus callStatus = _amtSystem.Events.ClearLog();
            if (callStatus == AmtCallStatus.SUCCESS)
            {
                RefreshEventsList();
            }
        }

        /// <summary>
        /// Cancelling the file dialog removes nothing; otherwise a job saves the events and clears
        /// the log only when the save returned true, that is for a .txt or .csv name.
        /// </summary>
        private void SaveAndRemoveEvents()
        {
            if (_saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                IJob saveAndRemoveEventsJob = JobCreator.CreateJob(new MethodInvoker(() =>
                {
                    if (SaveEventsToFile())
                        RemoveEvents();
                }), new JobFinishCallback(this.BackgroundJobFinished));
                this._progressManager.ExecuteJob(saveAndRemoveEventsJob, this._progressMonitorEvents);
            }
        }    

        #endregion Button Click Handlers
        #endregion AMTEvents
        
        #region EventHandlers

        /// <summary>
        /// Rebuilds the status strip for the selected tab: the remote-control tab shows the SOL,
        /// IDE and power labels with new separators between them, and the event tab shows the
        /// cached record counts. Both then add the padlock back.
        /// </summary>
        private void MainTabControlSelected(object sender, EventArgs e)
        {
            // Update the status strip
            ControlHelper.SafeInvoke(this, new MethodInvoker(() =>
            {
                // Clearing also removes the padlock and its separator, which is why
                // UpdateConnectionIndicator runs at the end.
                _statusStrip.Items.Clear();
                if (_mainTabControl.SelectedTab == _tabRemoteControl)
                {
                    _statusStrip.Items.Add(_tslSOL);
                    _statusStrip.Items.Add(new ToolStripSeparator());
                    _statusStrip.Items.Add(_tslIDERedirection);
                    _statusStrip.Items.Add(new ToolStripSeparator());
                    _statusStrip.Items.Add(_tslPower);
                }
                else
                {
                    try
                    {
						ToolStripLabel status = new ToolStripLabel(String.Format(_eventLogStatusString, _numberOfRecords, _numberOfFreeRecords + _numberOfRecords));
                        _statusStrip.Items.Add(status);
                    }
                    catch (FormatException ex) // exception thrown if the localized resources do not contain ({0} and {1} placeholders
                    {
                        CalteRixLogWriter.Instance.WriteLog(ex);
                    }
                }
                UpdateConnectionIndicator();
            }));
        }

        /// <summary>
        /// Keys reach the terminal only while the remote-control tab is selected; on the event tab
        /// they are not forwarded.
        /// </summary>
        private void ControlKeyDown(object sender, KeyEventArgs e)
        {
            if (_mainTabControl.SelectedTab == _tabRemoteControl)
            {
               _terminalControl.TerminalControl_KeyDown(sender, e);
            }
        }

        private void ControlKeyPress(object sender, KeyPressEventArgs e)
        {
            if (_mainTabControl.SelectedTab == _tabRemoteControl)
            {
                _terminalControl.TerminalControl_KeyPress(sender, e);
            }
        }

        /// <summary>
        /// On the remote control tab, Tab is a key for the terminal, not a move to the next control.
        /// </summary>
        private void ControlPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            e.IsInputKey = e.KeyCode == Keys.Tab && _mainTabControl.SelectedTab == _tabRemoteControl;
        }

        /// <summary>
        /// The same handle the constructor received, used as the key for settings, themes and
        /// resource lookups.
        /// </summary>
        public uint ControlHandle
        {
            get
            {
                return _consoleHandle;
            }
        }

        #endregion EventHandlers

        /// <summary>
        /// Component dispose implementation
        /// </summary>
        /// <param name="disposing">Disposing indicator</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes of the components container that InitializeComponent creates, which holds
            // the image list.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

          #region Windows Form Designer generated code
          
          /// <summary>
        /// Initialize the control
        /// </summary>
        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmtConsoleControl));
          this._toolStripButtonCustomCommand = new System.Windows.Forms.ToolStripDropDownButton();
          this._SendCommand = new System.Windows.Forms.ToolStripMenuItem();
          this._saveFileDialog = new System.Windows.Forms.SaveFileDialog();
          this._mainTabControl = new System.Windows.Forms.TabControl();
          this._tabRemoteControl = new System.Windows.Forms.TabPage();
          this._panelTabTerminalArea = new System.Windows.Forms.Panel();
          this._tabEventViewer = new System.Windows.Forms.TabPage();
          this._panelTabListView = new System.Windows.Forms.Panel();
          this._listEvents = new System.Windows.Forms.ListView();
          this._columnSeverity = new System.Windows.Forms.ColumnHeader();
          this._columnTime = new System.Windows.Forms.ColumnHeader();
          this._columnEntity = new System.Windows.Forms.ColumnHeader();
          this._columnDescription = new System.Windows.Forms.ColumnHeader();
          this._imageList = new System.Windows.Forms.ImageList(this.components);
          this._panelTabEventsHeader = new System.Windows.Forms.Panel();
          this._panelTabEventsProgress = new System.Windows.Forms.Panel();
          this._panelTabEventsTitle = new System.Windows.Forms.Panel();
          this._lblTitle = new System.Windows.Forms.Label();
          this._groupEventDetails = new System.Windows.Forms.GroupBox();
          this._tableEventDetails = new System.Windows.Forms.TableLayoutPanel();
          this._lblEventSeverityName = new System.Windows.Forms.Label();
          this._lblEventSensorTypeName = new System.Windows.Forms.Label();
          this._lblEventTypeName = new System.Windows.Forms.Label();
          this._lblEventOffsetName = new System.Windows.Forms.Label();
          this._lblTimestampName = new System.Windows.Forms.Label();
          this._lblTimeStamp = new System.Windows.Forms.Label();
          this._lblEventSeverity = new System.Windows.Forms.Label();
          this._lblSensorType = new System.Windows.Forms.Label();
          this._lblEventType = new System.Windows.Forms.Label();
          this._lblEventOffset = new System.Windows.Forms.Label();
          this._lblEventSourceType = new System.Windows.Forms.Label();
          this._lblSensorDeviceName = new System.Windows.Forms.Label();
          this._lblSensorNumberName = new System.Windows.Forms.Label();
          this._lblEntityName = new System.Windows.Forms.Label();
          this._lblEntityInstanceName = new System.Windows.Forms.Label();
          this._lblEventDataName = new System.Windows.Forms.Label();
          this._lblSensorDevice = new System.Windows.Forms.Label();
          this._lblEventSourceTypeName = new System.Windows.Forms.Label();
          this._lblSensorNumber = new System.Windows.Forms.Label();
          this._lblEntity = new System.Windows.Forms.Label();
          this._lblEntityInstance = new System.Windows.Forms.Label();
          this._lblEventData = new System.Windows.Forms.Label();
          this._statusStrip = new System.Windows.Forms.StatusStrip();
          this._toolStripStatusLabelSecure = new System.Windows.Forms.ToolStripStatusLabel();
          this._toolStripStatusLabelUnsecure = new System.Windows.Forms.ToolStripStatusLabel();
          this._tsContainer = new System.Windows.Forms.ToolStripContainer();
          this._tsRemoteControl = new System.Windows.Forms.ToolStrip();
          this._toolStripButtonRemoteControl = new System.Windows.Forms.ToolStripSplitButton();
          this._normalRebootWithSOL = new System.Windows.Forms.ToolStripMenuItem();
          this._rebootToBIOSWithSOL = new System.Windows.Forms.ToolStripMenuItem();
          this._bootFromRemoteFloppyWithSOL = new System.Windows.Forms.ToolStripMenuItem();
          this._bootFromRemoteCDWithSOL = new System.Windows.Forms.ToolStripMenuItem();
          this._toolStripButtonExecuteCommand = new System.Windows.Forms.ToolStripSplitButton();
          this._normalReboot = new System.Windows.Forms.ToolStripMenuItem();
          this._bootFromRemoteFloppy = new System.Windows.Forms.ToolStripMenuItem();
          this._bootFromRemoteCDROM = new System.Windows.Forms.ToolStripMenuItem();
          this._toolStripButtonPower = new System.Windows.Forms.ToolStripSplitButton();
          this._powerOn = new System.Windows.Forms.ToolStripMenuItem();
          this._powerOff = new System.Windows.Forms.ToolStripMenuItem();
          this._cyclePowerOffAndOn = new System.Windows.Forms.ToolStripMenuItem();
          this._toolStripButtonIDESettings = new System.Windows.Forms.ToolStripButton();
          this._toolStripButtonAMTConsoleSettings = new System.Windows.Forms.ToolStripButton();
          this._tsEventViewer = new System.Windows.Forms.ToolStrip();
          this._tsbRefresh = new System.Windows.Forms.ToolStripButton();
          this._tsbRemoveAll = new System.Windows.Forms.ToolStripButton();
          this._tsbFilters = new System.Windows.Forms.ToolStripButton();
          this._tsbSaveToFile = new System.Windows.Forms.ToolStripButton();
          this._tsRemoteControlCustomize = new System.Windows.Forms.ToolStrip();
          this._toolStripBtCustomCmd = new System.Windows.Forms.ToolStripDropDownButton();
          this._toolStripMenuItemSendCmd = new System.Windows.Forms.ToolStripMenuItem();
          this._toolStripMenuItemCustomize = new System.Windows.Forms.ToolStripMenuItem();
          this._toolStripBtIDERSettings = new System.Windows.Forms.ToolStripButton();
          this._toolStripBtConsoleSettings = new System.Windows.Forms.ToolStripButton();
          this._mainTabControl.SuspendLayout();
          this._tabRemoteControl.SuspendLayout();
          this._tabEventViewer.SuspendLayout();
          this._panelTabListView.SuspendLayout();
          this._panelTabEventsHeader.SuspendLayout();
          this._panelTabEventsTitle.SuspendLayout();
          this._groupEventDetails.SuspendLayout();
          this._tableEventDetails.SuspendLayout();
          this._statusStrip.SuspendLayout();
          this._tsContainer.ContentPanel.SuspendLayout();
          this._tsContainer.TopToolStripPanel.SuspendLayout();
          this._tsContainer.SuspendLayout();
          this._tsRemoteControl.SuspendLayout();
          this._tsEventViewer.SuspendLayout();
          this._tsRemoteControlCustomize.SuspendLayout();
          this.SuspendLayout();
          // 
          // _toolStripButtonCustomCommand
          // 
          this._toolStripButtonCustomCommand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
          this._toolStripButtonCustomCommand.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._SendCommand});
          this._toolStripButtonCustomCommand.Image = ((System.Drawing.Image)(resources.GetObject("_toolStripButtonCustomCommand.Image")));
          this._toolStripButtonCustomCommand.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._toolStripButtonCustomCommand.Name = "_toolStripButtonCustomCommand";
          this._toolStripButtonCustomCommand.Size = new System.Drawing.Size(112, 22);
          this._toolStripButtonCustomCommand.Text = "Custom Command1";
          // 
          // _SendCommand
          // 
          this._SendCommand.Name = "_SendCommand";
          this._SendCommand.Size = new System.Drawing.Size(165, 22);
          this._SendCommand.Text = "Send Command1";
          this._SendCommand.Click += new System.EventHandler(this.SendCustomCommandToolStripMenuItem_Click);
          // 
          // _saveFileDialog
          // 
          this._saveFileDialog.Filter = "Text files|*.txt|CSV files|*.csv";
          // 
          // _mainTabControl
          // 
          this._mainTabControl.Controls.Add(this._tabRemoteControl);
          this._mainTabControl.Controls.Add(this._tabEventViewer);
          this._mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
          this._mainTabControl.Location = new System.Drawing.Point(0, 0);
          this._mainTabControl.Name = "_mainTabControl";
          this._mainTabControl.SelectedIndex = 0;
          this._mainTabControl.Size = new System.Drawing.Size(922, 590);
          this._mainTabControl.TabIndex = 0;
          this._mainTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this._mainTabControl_Selected);
          this._mainTabControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ControlKeyPress);
          this._mainTabControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ControlKeyDown);
          this._mainTabControl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ControlPreviewKeyDown);
          // 
          // _tabRemoteControl
          // 
          this._tabRemoteControl.Controls.Add(this._panelTabTerminalArea);
          this._tabRemoteControl.Location = new System.Drawing.Point(4, 22);
          this._tabRemoteControl.Name = "_tabRemoteControl";
          this._tabRemoteControl.Padding = new System.Windows.Forms.Padding(3);
          this._tabRemoteControl.Size = new System.Drawing.Size(914, 564);
          this._tabRemoteControl.TabIndex = 0;
          this._tabRemoteControl.Text = "Remote Control1";
          this._tabRemoteControl.UseVisualStyleBackColor = true;
          // 
          // _panelTabTerminalArea
          // 
          this._panelTabTerminalArea.BackColor = System.Drawing.SystemColors.Control;
          this._panelTabTerminalArea.Dock = System.Windows.Forms.DockStyle.Fill;
          this._panelTabTerminalArea.Location = new System.Drawing.Point(3, 3);
          this._panelTabTerminalArea.Name = "_panelTabTerminalArea";
          this._panelTabTerminalArea.Size = new System.Drawing.Size(908, 558);
          this._panelTabTerminalArea.TabIndex = 0;
          // 
          // _tabEventViewer
          // 
          this._tabEventViewer.Controls.Add(this._panelTabListView);
          this._tabEventViewer.Controls.Add(this._panelTabEventsHeader);
          this._tabEventViewer.Controls.Add(this._groupEventDetails);
          this._tabEventViewer.Location = new System.Drawing.Point(4, 22);
          this._tabEventViewer.Name = "_tabEventViewer";
          this._tabEventViewer.Padding = new System.Windows.Forms.Padding(3);
          this._tabEventViewer.Size = new System.Drawing.Size(914, 564);
          this._tabEventViewer.TabIndex = 1;
          this._tabEventViewer.Text = "Event Viewer1";
          this._tabEventViewer.UseVisualStyleBackColor = true;
          // 
          // _panelTabListView
          // 
          this._panelTabListView.Controls.Add(this._listEvents);
          this._panelTabListView.Dock = System.Windows.Forms.DockStyle.Fill;
          this._panelTabListView.Location = new System.Drawing.Point(3, 28);
          this._panelTabListView.Name = "_panelTabListView";
          this._panelTabListView.Size = new System.Drawing.Size(908, 416);
          this._panelTabListView.TabIndex = 10;
          // 
          // _listEvents
          // 
          this._listEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._columnSeverity,
            this._columnTime,
            this._columnEntity,
            this._columnDescription});
          this._listEvents.Dock = System.Windows.Forms.DockStyle.Fill;
          this._listEvents.FullRowSelect = true;
          this._listEvents.HideSelection = false;
          this._listEvents.LabelWrap = false;
          this._listEvents.Location = new System.Drawing.Point(0, 0);
          this._listEvents.MultiSelect = false;
          this._listEvents.Name = "_listEvents";
          this._listEvents.Size = new System.Drawing.Size(908, 416);
          this._listEvents.SmallImageList = this._imageList;
          this._listEvents.TabIndex = 0;
          this._listEvents.UseCompatibleStateImageBehavior = false;
          this._listEvents.View = System.Windows.Forms.View.Details;
          this._listEvents.SelectedIndexChanged += new System.EventHandler(this.Events_SelectedIndexChanged);
          // 
          // _columnSeverity
          // 
          this._columnSeverity.Text = "Severity1";
          this._columnSeverity.Width = 150;
          // 
          // _columnTime
          // 
          this._columnTime.Text = "Time1";
          this._columnTime.Width = 150;
          // 
          // _columnEntity
          // 
          this._columnEntity.Text = "Entity1";
          this._columnEntity.Width = 200;
          // 
          // _columnDescription
          // 
          this._columnDescription.Text = "Description1";
          this._columnDescription.Width = 200;
          // 
          // _imageList
          // 
          this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
          this._imageList.TransparentColor = System.Drawing.Color.Transparent;
          this._imageList.Images.SetKeyName(0, "Unspecified.ico");
          this._imageList.Images.SetKeyName(1, "Monitor.ico");
          this._imageList.Images.SetKeyName(2, "Info.ico");
          this._imageList.Images.SetKeyName(3, "OK.ico");
          this._imageList.Images.SetKeyName(4, "Warning.ico");
          this._imageList.Images.SetKeyName(5, "Critical.ico");
          this._imageList.Images.SetKeyName(6, "Nonrecover.ico");
          // 
          // _panelTabEventsHeader
          // 
          this._panelTabEventsHeader.Controls.Add(this._panelTabEventsProgress);
          this._panelTabEventsHeader.Controls.Add(this._panelTabEventsTitle);
          this._panelTabEventsHeader.Dock = System.Windows.Forms.DockStyle.Top;
          this._panelTabEventsHeader.Location = new System.Drawing.Point(3, 3);
          this._panelTabEventsHeader.Name = "_panelTabEventsHeader";
          this._panelTabEventsHeader.Size = new System.Drawing.Size(908, 25);
          this._panelTabEventsHeader.TabIndex = 9;
          // 
          // _panelTabEventsProgress
          // 
          this._panelTabEventsProgress.Dock = System.Windows.Forms.DockStyle.Right;
          this._panelTabEventsProgress.Location = new System.Drawing.Point(880, 0);
          this._panelTabEventsProgress.Name = "_panelTabEventsProgress";
          this._panelTabEventsProgress.Size = new System.Drawing.Size(28, 25);
          this._panelTabEventsProgress.TabIndex = 1;
          // 
          // _panelTabEventsTitle
          // 
          this._panelTabEventsTitle.Controls.Add(this._lblTitle);
          this._panelTabEventsTitle.Dock = System.Windows.Forms.DockStyle.Left;
          this._panelTabEventsTitle.Location = new System.Drawing.Point(0, 0);
          this._panelTabEventsTitle.Name = "_panelTabEventsTitle";
          this._panelTabEventsTitle.Size = new System.Drawing.Size(619, 25);
          this._panelTabEventsTitle.TabIndex = 0;
          // 
          // _lblTitle
          // 
          this._lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this._lblTitle.AutoSize = true;
          this._lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this._lblTitle.Location = new System.Drawing.Point(0, 5);
          this._lblTitle.Name = "_lblTitle";
          this._lblTitle.Size = new System.Drawing.Size(163, 17);
          this._lblTitle.TabIndex = 0;
          this._lblTitle.Text = "Intel AMT Event Log1";
          // 
          // _groupEventDetails
          // 
          this._groupEventDetails.AutoSize = true;
          this._groupEventDetails.Controls.Add(this._tableEventDetails);
          this._groupEventDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
          this._groupEventDetails.Location = new System.Drawing.Point(3, 444);
          this._groupEventDetails.Name = "_groupEventDetails";
          this._groupEventDetails.Size = new System.Drawing.Size(908, 117);
          this._groupEventDetails.TabIndex = 1;
          this._groupEventDetails.TabStop = false;
          this._groupEventDetails.Text = "Event Details";
          // 
          // _tableEventDetails
          // 
          this._tableEventDetails.AutoSize = true;
          this._tableEventDetails.ColumnCount = 4;
          this._tableEventDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.23809F));
          this._tableEventDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.7619F));
          this._tableEventDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.23809F));
          this._tableEventDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.7619F));
          this._tableEventDetails.Controls.Add(this._lblEventSeverityName, 0, 1);
          this._tableEventDetails.Controls.Add(this._lblEventSensorTypeName, 0, 2);
          this._tableEventDetails.Controls.Add(this._lblEventTypeName, 0, 3);
          this._tableEventDetails.Controls.Add(this._lblEventOffsetName, 0, 4);
          this._tableEventDetails.Controls.Add(this._lblTimestampName, 0, 0);
          this._tableEventDetails.Controls.Add(this._lblTimeStamp, 1, 0);
          this._tableEventDetails.Controls.Add(this._lblEventSeverity, 1, 1);
          this._tableEventDetails.Controls.Add(this._lblSensorType, 1, 2);
          this._tableEventDetails.Controls.Add(this._lblEventType, 1, 3);
          this._tableEventDetails.Controls.Add(this._lblEventOffset, 1, 4);
          this._tableEventDetails.Controls.Add(this._lblEventSourceType, 1, 5);
          this._tableEventDetails.Controls.Add(this._lblSensorDeviceName, 2, 0);
          this._tableEventDetails.Controls.Add(this._lblSensorNumberName, 2, 1);
          this._tableEventDetails.Controls.Add(this._lblEntityName, 2, 2);
          this._tableEventDetails.Controls.Add(this._lblEntityInstanceName, 2, 3);
          this._tableEventDetails.Controls.Add(this._lblEventDataName, 2, 4);
          this._tableEventDetails.Controls.Add(this._lblSensorDevice, 3, 0);
          this._tableEventDetails.Controls.Add(this._lblEventSourceTypeName, 0, 5);
          this._tableEventDetails.Controls.Add(this._lblSensorNumber, 3, 1);
          this._tableEventDetails.Controls.Add(this._lblEntity, 3, 2);
          this._tableEventDetails.Controls.Add(this._lblEntityInstance, 3, 3);
          this._tableEventDetails.Controls.Add(this._lblEventData, 3, 4);
          this._tableEventDetails.Dock = System.Windows.Forms.DockStyle.Top;
          this._tableEventDetails.Location = new System.Drawing.Point(3, 16);
          this._tableEventDetails.Margin = new System.Windows.Forms.Padding(0);
          this._tableEventDetails.Name = "_tableEventDetails";
          this._tableEventDetails.RowCount = 7;
          this._tableEventDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this._tableEventDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this._tableEventDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this._tableEventDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this._tableEventDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this._tableEventDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this._tableEventDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
          this._tableEventDetails.Size = new System.Drawing.Size(902, 98);
          this._tableEventDetails.TabIndex = 0;
          // 
          // _lblEventSeverityName
          // 
          this._lblEventSeverityName.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this._lblEventSeverityName.AutoSize = true;
          this._lblEventSeverityName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this._lblEventSeverityName.Location = new System.Drawing.Point(78, 13);
          this._lblEventSeverityName.Name = "_lblEventSeverityName";
          this._lblEventSeverityName.Size = new System.Drawing.Size(101, 13);
          this._lblEventSeverityName.TabIndex = 2;
          this._lblEventSeverityName.Text = "Event Severity:1";
          // 
          // _lblEventSensorTypeName
          // 
          this._lblEventSensorTypeName.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this._lblEventSensorTypeName.AutoSize = true;
          this._lblEventSensorTypeName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this._lblEventSensorTypeName.Location = new System.Drawing.Point(53, 26);
          this._lblEventSensorTypeName.Name = "_lblEventSensorTypeName";
          this._lblEventSensorTypeName.Size = new System.Drawing.Size(126, 13);
          this._lblEventSensorTypeName.TabIndex = 4;
          this._lblEventSensorTypeName.Text = "Event Sensor Type:1";
          // 
          // _lblEventTypeName
          // 
          this._lblEventTypeName.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this._lblEventTypeName.AutoSize = true;
          this._lblEventTypeName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this._lblEventTypeName.Location = new System.Drawing.Point(100, 39);
          this._lblEventTypeName.Name = "_lblEventTypeName";
          this._lblEventTypeName.Size = new System.Drawing.Size(79, 13);
          this._lblEventTypeName.TabIndex = 6;
          this._lblEventTypeName.Text = "Event Type1";
          // 
          // _lblEventOffsetName
          // 
          this._lblEventOffsetName.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this._lblEventOffsetName.AutoSize = true;
          this._lblEventOffsetName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this._lblEventOffsetName.Location = new System.Drawing.Point(90, 52);
          this._lblEventOffsetName.Name = "_lblEventOffsetName";
          this._lblEventOffsetName.Size = new System.Drawing.Size(89, 13);
          this._lblEventOffsetName.TabIndex = 8;
          this._lblEventOffsetName.Text = "Event Offset:1";
          // 
          // _lblTimestampName
          // 
          this._lblTimestampName.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this._lblTimestampName.AutoSize = true;
          this._lblTimestampName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this._lblTimestampName.Location = new System.Drawing.Point(101, 0);
          this._lblTimestampName.Name = "_lblTimestampName";
          this._lblTimestampName.Size = new System.Drawing.Size(78, 13);
          this._lblTimestampName.TabIndex = 0;
          this._lblTimestampName.Text = "Timestamp:1";
          // 
          // _lblTimeStamp
          // 
          this._lblTimeStamp.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this._lblTimeStamp.AutoSize = true;
          this._lblTimeStamp.Location = new System.Drawing.Point(185, 0);
          this._lblTimeStamp.Name = "_lblTimeStamp";
          this._lblTimeStamp.Size = new System.Drawing.Size(0, 13);
          this._lblTimeStamp.TabIndex = 1;
          // 
          // _lblEventSeverity
          // 
          this._lblEventSeverity.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this._lblEventSeverity.AutoSize = true;
          this._lblEventSeverity.Location = new System.Drawing.Point(185, 13);
          this._lblEventSeverity.Name = "_lblEventSeverity";
          this._lblEventSeverity.Size = new System.Drawing.Size(0, 13);
          this._lblEventSeverity.TabIndex = 3;
          // 
          // _lblSensorType
          // 
          this._lblSensorType.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this._lblSensorType.AutoSize = true;
          this._lblSensorType.Location = new System.Drawing.Point(185, 26);
          this._lblSensorType.Name = "_lblSensorType";
          this._lblSensorType.Size = new System.Drawing.Size(0, 13);
          this._lblSensorType.TabIndex = 5;
          // 
          // _lblEventType
          // 
          this._lblEventType.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this._lblEventType.AutoSize = true;
          this._lblEventType.Location = new System.Drawing.Point(185, 39);
          this._lblEventType.Name = "_lblEventType";
          this._lblEventType.Size = new System.Drawing.Size(0, 13);
          this._lblEventType.TabIndex = 7;
          // 
          // _lblEventOffset
          // 
          this._lblEventOffset.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this._lblEventOffset.AutoSize = true;
          this._lblEventOffset.Location = new System.Drawing.Point(185, 52);
          this._lblEventOffset.Name = "_lblEventOffset";
          this._lblEventOffset.Size = new System.Drawing.Size(0, 13);
          this._lblEventOffset.TabIndex = 9;
          // 
          // _lblEventSourceType
          // 
          this._lblEventSourceType.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this._lblEventSourceType.AutoSize = true;
          this._lblEventSourceType.Location = new System.Drawing.Point(185, 65);
          this._lblEventSourceType.Name = "_lblEventSourceType";
          this._lblEventSourceType.Size = new System.Drawing.Size(0, 13);
          this._lblEventSourceType.TabIndex = 11;
          // 
          // _lblSensorDeviceName
          // 
          this._lblSensorDeviceName.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this._lblSensorDeviceName.AutoSize = true;
          this._lblSensorDeviceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this._lblSensorDeviceName.Location = new System.Drawing.Point(528, 0);
          this._lblSensorDeviceName.Name = "_lblSensorDeviceName";
          this._lblSensorDeviceName.Size = new System.Drawing.Size(101, 13);
          this._lblSensorDeviceName.TabIndex = 12;
          this._lblSensorDeviceName.Text = "Sensor Device:1";
          // 
          // _lblSensorNumberName
          // 
          this._lblSensorNumberName.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this._lblSensorNumberName.AutoSize = true;
          this._lblSensorNumberName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this._lblSensorNumberName.Location = new System.Drawing.Point(525, 13);
          this._lblSensorNumberName.Name = "_lblSensorNumberName";
          this._lblSensorNumberName.Size = new System.Drawing.Size(104, 13);
          this._lblSensorNumberName.TabIndex = 14;
          this._lblSensorNumberName.Text = "Sensor Number:1";
          // 
          // _lblEntityName
          // 
          this._lblEntityName.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this._lblEntityName.AutoSize = true;
          this._lblEntityName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this._lblEntityName.Location = new System.Drawing.Point(579, 26);
          this._lblEntityName.Name = "_lblEntityName";
          this._lblEntityName.Size = new System.Drawing.Size(50, 13);
          this._lblEntityName.TabIndex = 16;
          this._lblEntityName.Text = "Entity1:";
          // 
          // _lblEntityInstanceName
          // 
          this._lblEntityInstanceName.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this._lblEntityInstanceName.AutoSize = true;
          this._lblEntityInstanceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this._lblEntityInstanceName.Location = new System.Drawing.Point(526, 39);
          this._lblEntityInstanceName.Name = "_lblEntityInstanceName";
          this._lblEntityInstanceName.Size = new System.Drawing.Size(103, 13);
          this._lblEntityInstanceName.TabIndex = 18;
          this._lblEntityInstanceName.Text = "Entity Instance:1";
          // 
          // _lblEventDataName
          // 
          this._lblEventDataName.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this._lblEventDataName.AutoSize = true;
          this._lblEventDataName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this._lblEventDataName.Location = new System.Drawing.Point(547, 52);
          this._lblEventDataName.Name = "_lblEventDataName";
          this._lblEventDataName.Size = new System.Drawing.Size(82, 13);
          this._lblEventDataName.TabIndex = 20;
          this._lblEventDataName.Text = "Event Data:1";
          // 
          // _lblSensorDevice
          // 
          this._lblSensorDevice.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this._lblSensorDevice.AutoSize = true;
          this._lblSensorDevice.Location = new System.Drawing.Point(635, 0);
          this._lblSensorDevice.Name = "_lblSensorDevice";
          this._lblSensorDevice.Size = new System.Drawing.Size(0, 13);
          this._lblSensorDevice.TabIndex = 13;
          // 
          // _lblEventSourceTypeName
          // 
          this._lblEventSourceTypeName.Anchor = System.Windows.Forms.AnchorStyles.Right;
          this._lblEventSourceTypeName.AutoSize = true;
          this._lblEventSourceTypeName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
          this._lblEventSourceTypeName.Location = new System.Drawing.Point(52, 65);
          this._lblEventSourceTypeName.Name = "_lblEventSourceTypeName";
          this._lblEventSourceTypeName.Size = new System.Drawing.Size(127, 13);
          this._lblEventSourceTypeName.TabIndex = 10;
          this._lblEventSourceTypeName.Text = "Event Source Type:1";
          // 
          // _lblSensorNumber
          // 
          this._lblSensorNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this._lblSensorNumber.AutoSize = true;
          this._lblSensorNumber.Location = new System.Drawing.Point(635, 13);
          this._lblSensorNumber.Name = "_lblSensorNumber";
          this._lblSensorNumber.Size = new System.Drawing.Size(0, 13);
          this._lblSensorNumber.TabIndex = 15;
          // 
          // _lblEntity
          // 
          this._lblEntity.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this._lblEntity.AutoSize = true;
          this._lblEntity.Location = new System.Drawing.Point(635, 26);
          this._lblEntity.Name = "_lblEntity";
          this._lblEntity.Size = new System.Drawing.Size(0, 13);
          this._lblEntity.TabIndex = 17;
          // 
          // _lblEntityInstance
          // 
          this._lblEntityInstance.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this._lblEntityInstance.AutoSize = true;
          this._lblEntityInstance.Location = new System.Drawing.Point(635, 39);
          this._lblEntityInstance.Name = "_lblEntityInstance";
          this._lblEntityInstance.Size = new System.Drawing.Size(0, 13);
          this._lblEntityInstance.TabIndex = 19;
          // 
          // _lblEventData
          // 
          this._lblEventData.Anchor = System.Windows.Forms.AnchorStyles.Left;
          this._lblEventData.AutoSize = true;
          this._lblEventData.Location = new System.Drawing.Point(635, 52);
          this._lblEventData.Name = "_lblEventData";
          this._lblEventData.Size = new System.Drawing.Size(0, 13);
          this._lblEventData.TabIndex = 21;
          // 
          // _statusStrip
          // 
          this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripStatusLabelSecure,
            this._toolStripStatusLabelUnsecure});
          this._statusStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
          this._statusStrip.Location = new System.Drawing.Point(0, 667);
          this._statusStrip.Name = "_statusStrip";
          this._statusStrip.Size = new System.Drawing.Size(924, 22);
          this._statusStrip.TabIndex = 0;
          // 
          // _toolStripStatusLabelSecure
          // 
          this._toolStripStatusLabelSecure.Image = global::RALSATOR.Properties.Resources.TLSsecure;
          this._toolStripStatusLabelSecure.Name = "_toolStripStatusLabelSecure";
          this._toolStripStatusLabelSecure.Size = new System.Drawing.Size(16, 17);
          this._toolStripStatusLabelSecure.ToolTipText = "Secure connection";
          this._toolStripStatusLabelSecure.Click += new System.EventHandler(this._toolStripStatusLabelSecure_Click);
          // 
          // _toolStripStatusLabelUnsecure
          // 
          this._toolStripStatusLabelUnsecure.Image = global::RALSATOR.Properties.Resources.TLSUnSec;
          this._toolStripStatusLabelUnsecure.Name = "_toolStripStatusLabelUnsecure";
          this._toolStripStatusLabelUnsecure.Size = new System.Drawing.Size(16, 17);
          this._toolStripStatusLabelUnsecure.ToolTipText = "Unsecure connection";
          // 
          // _tsContainer
          // 
          // 
          // _tsContainer.BottomToolStripPanel
          // 
          this._tsContainer.BottomToolStripPanelVisible = false;
          // 
          // _tsContainer.ContentPanel
          // 
          this._tsContainer.ContentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this._tsContainer.ContentPanel.Controls.Add(this._mainTabControl);
          this._tsContainer.ContentPanel.Size = new System.Drawing.Size(924, 592);
          this._tsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
          // 
          // _tsContainer.LeftToolStripPanel
          // 
          this._tsContainer.LeftToolStripPanelVisible = false;
          this._tsContainer.Location = new System.Drawing.Point(0, 0);
          this._tsContainer.Name = "_tsContainer";
          // 
          // _tsContainer.RightToolStripPanel
          // 
          this._tsContainer.RightToolStripPanelVisible = false;
          this._tsContainer.Size = new System.Drawing.Size(924, 667);
          this._tsContainer.TabIndex = 1;
          // 
          // _tsContainer.TopToolStripPanel
          // 
          this._tsContainer.TopToolStripPanel.Controls.Add(this._tsRemoteControl);
          this._tsContainer.TopToolStripPanel.Controls.Add(this._tsEventViewer);
          this._tsContainer.TopToolStripPanel.Controls.Add(this._tsRemoteControlCustomize);
          // 
          // _tsRemoteControl
          // 
          this._tsRemoteControl.Dock = System.Windows.Forms.DockStyle.None;
          this._tsRemoteControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripButtonRemoteControl,
            this._toolStripButtonExecuteCommand,
            this._toolStripButtonPower,
            this._toolStripButtonCustomCommand,
            this._toolStripButtonIDESettings,
            this._toolStripButtonAMTConsoleSettings});
          this._tsRemoteControl.Location = new System.Drawing.Point(3, 0);
          this._tsRemoteControl.Name = "_tsRemoteControl";
          this._tsRemoteControl.Size = new System.Drawing.Size(499, 25);
          this._tsRemoteControl.TabIndex = 0;
          // 
          // _toolStripButtonRemoteControl
          // 
          this._toolStripButtonRemoteControl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._normalRebootWithSOL,
            this._rebootToBIOSWithSOL,
            this._bootFromRemoteFloppyWithSOL,
            this._bootFromRemoteCDWithSOL});
          this._toolStripButtonRemoteControl.Image = global::RALSATOR.Properties.Resources.RemControl;
          this._toolStripButtonRemoteControl.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._toolStripButtonRemoteControl.Name = "_toolStripButtonRemoteControl";
          this._toolStripButtonRemoteControl.Size = new System.Drawing.Size(120, 22);
          this._toolStripButtonRemoteControl.Text = "Remote Control1";
          // 
          // _normalRebootWithSOL
          // 
          this._normalRebootWithSOL.Name = "_normalRebootWithSOL";
          this._normalRebootWithSOL.Size = new System.Drawing.Size(208, 22);
          this._normalRebootWithSOL.Text = "Normal Reboot1";
          // 
          // _rebootToBIOSWithSOL
          // 
          this._rebootToBIOSWithSOL.Name = "_rebootToBIOSWithSOL";
          this._rebootToBIOSWithSOL.Size = new System.Drawing.Size(208, 22);
          this._rebootToBIOSWithSOL.Text = "Reboot to BIOS1";
          // 
          // _bootFromRemoteFloppyWithSOL
          // 
          this._bootFromRemoteFloppyWithSOL.Name = "_bootFromRemoteFloppyWithSOL";
          this._bootFromRemoteFloppyWithSOL.Size = new System.Drawing.Size(208, 22);
          this._bootFromRemoteFloppyWithSOL.Text = "Boot from remote floppy1";
          // 
          // _bootFromRemoteCDWithSOL
          // 
          this._bootFromRemoteCDWithSOL.Name = "_bootFromRemoteCDWithSOL";
          this._bootFromRemoteCDWithSOL.Size = new System.Drawing.Size(208, 22);
          this._bootFromRemoteCDWithSOL.Text = "Boot from remote CD1";
          // 
          // _toolStripButtonExecuteCommand
          // 
          this._toolStripButtonExecuteCommand.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._normalReboot,
            this._bootFromRemoteFloppy,
            this._bootFromRemoteCDROM});
          this._toolStripButtonExecuteCommand.Image = global::RALSATOR.Properties.Resources.Execute;
          this._toolStripButtonExecuteCommand.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._toolStripButtonExecuteCommand.Name = "_toolStripButtonExecuteCommand";
          this._toolStripButtonExecuteCommand.Size = new System.Drawing.Size(134, 22);
          this._toolStripButtonExecuteCommand.Text = "Execute Command1";
          // 
          // _normalReboot
          // 
          this._normalReboot.Name = "_normalReboot";
          this._normalReboot.Size = new System.Drawing.Size(215, 22);
          this._normalReboot.Text = "Normal Reboot1";
          // 
          // _bootFromRemoteFloppy
          // 
          this._bootFromRemoteFloppy.Name = "_bootFromRemoteFloppy";
          this._bootFromRemoteFloppy.Size = new System.Drawing.Size(215, 22);
          this._bootFromRemoteFloppy.Text = "Boot from remote floppy1";
          // 
          // _bootFromRemoteCDROM
          // 
          this._bootFromRemoteCDROM.Name = "_bootFromRemoteCDROM";
          this._bootFromRemoteCDROM.Size = new System.Drawing.Size(215, 22);
          this._bootFromRemoteCDROM.Text = "Boot from remote CDROM1";
          // 
          // _toolStripButtonPower
          // 
          this._toolStripButtonPower.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._powerOn,
            this._powerOff,
            this._cyclePowerOffAndOn});
          this._toolStripButtonPower.Image = global::RALSATOR.Properties.Resources.Power;
          this._toolStripButtonPower.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._toolStripButtonPower.Name = "_toolStripButtonPower";
          this._toolStripButtonPower.Size = new System.Drawing.Size(75, 22);
          this._toolStripButtonPower.Text = "Power1";
          // 
          // _powerOn
          // 
          this._powerOn.Name = "_powerOn";
          this._powerOn.Size = new System.Drawing.Size(203, 22);
          this._powerOn.Text = "Power On1";
          // 
          // _powerOff
          // 
          this._powerOff.Name = "_powerOff";
          this._powerOff.Size = new System.Drawing.Size(203, 22);
          this._powerOff.Text = "Power Off1";
          // 
          // _cyclePowerOffAndOn
          // 
          this._cyclePowerOffAndOn.Name = "_cyclePowerOffAndOn";
          this._cyclePowerOffAndOn.Size = new System.Drawing.Size(203, 22);
          this._cyclePowerOffAndOn.Text = "Cycle power off and on1";
          // 
          // _toolStripButtonIDESettings
          // 
          this._toolStripButtonIDESettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this._toolStripButtonIDESettings.Image = global::RALSATOR.Properties.Resources.IDEredir;
          this._toolStripButtonIDESettings.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._toolStripButtonIDESettings.Name = "_toolStripButtonIDESettings";
          this._toolStripButtonIDESettings.Size = new System.Drawing.Size(23, 22);
          // 
          // _toolStripButtonAMTConsoleSettings
          // 
          this._toolStripButtonAMTConsoleSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this._toolStripButtonAMTConsoleSettings.Image = global::RALSATOR.Properties.Resources.ConsolSet;
          this._toolStripButtonAMTConsoleSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._toolStripButtonAMTConsoleSettings.Name = "_toolStripButtonAMTConsoleSettings";
          this._toolStripButtonAMTConsoleSettings.Size = new System.Drawing.Size(23, 22);
          // 
          // _tsEventViewer
          // 
          this._tsEventViewer.Dock = System.Windows.Forms.DockStyle.None;
          this._tsEventViewer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsbRefresh,
            this._tsbRemoveAll,
            this._tsbFilters,
            this._tsbSaveToFile});
          this._tsEventViewer.Location = new System.Drawing.Point(3, 25);
          this._tsEventViewer.Name = "_tsEventViewer";
          this._tsEventViewer.Size = new System.Drawing.Size(399, 25);
          this._tsEventViewer.TabIndex = 1;
          // 
          // _tsbRefresh
          // 
          this._tsbRefresh.Image = global::RALSATOR.Properties.Resources.Refresh;
          this._tsbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._tsbRefresh.Name = "_tsbRefresh";
          this._tsbRefresh.Size = new System.Drawing.Size(71, 22);
          this._tsbRefresh.Text = "Refresh1";
          this._tsbRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
          // 
          // _tsbRemoveAll
          // 
          this._tsbRemoveAll.Image = global::RALSATOR.Properties.Resources.Remove;
          this._tsbRemoveAll.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._tsbRemoveAll.Name = "_tsbRemoveAll";
          this._tsbRemoveAll.Size = new System.Drawing.Size(83, 22);
          this._tsbRemoveAll.Text = "RemoveAll1";
          this._tsbRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
          // 
          // _tsbFilters
          // 
          this._tsbFilters.Image = global::RALSATOR.Properties.Resources.funnel_preferences16x16;
          this._tsbFilters.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._tsbFilters.Name = "_tsbFilters";
          this._tsbFilters.Size = new System.Drawing.Size(144, 22);
          this._tsbFilters.Text = "Filter and Subscriptions1";
          this._tsbFilters.Click += new System.EventHandler(this.btnFilters_Click);
          this._tsbFilters.Enabled = false;
          // 
          // _tsbSaveToFile
          // 
          this._tsbSaveToFile.Image = global::RALSATOR.Properties.Resources.save_as16x16;
          this._tsbSaveToFile.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._tsbSaveToFile.Name = "_tsbSaveToFile";
          this._tsbSaveToFile.Size = new System.Drawing.Size(89, 22);
          this._tsbSaveToFile.Text = "Save to File1";
          this._tsbSaveToFile.Click += new System.EventHandler(this.btnSaveToFile_Click);
          // 
          // _tsRemoteControlCustomize
          // 
          this._tsRemoteControlCustomize.Dock = System.Windows.Forms.DockStyle.None;
          this._tsRemoteControlCustomize.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripBtCustomCmd,
            this._toolStripBtIDERSettings,
            this._toolStripBtConsoleSettings});
          this._tsRemoteControlCustomize.Location = new System.Drawing.Point(3, 50);
          this._tsRemoteControlCustomize.Name = "_tsRemoteControlCustomize";
          this._tsRemoteControlCustomize.Size = new System.Drawing.Size(201, 25);
          this._tsRemoteControlCustomize.TabIndex = 2;
          // 
          // _toolStripBtCustomCmd
          // 
          this._toolStripBtCustomCmd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
          this._toolStripBtCustomCmd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripMenuItemSendCmd,
            this._toolStripMenuItemCustomize});
          this._toolStripBtCustomCmd.Image = ((System.Drawing.Image)(resources.GetObject("_toolStripBtCustomCmd.Image")));
          this._toolStripBtCustomCmd.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._toolStripBtCustomCmd.Name = "_toolStripBtCustomCmd";
          this._toolStripBtCustomCmd.Size = new System.Drawing.Size(112, 22);
          this._toolStripBtCustomCmd.Text = "Custom Command1";
          // 
          // _toolStripMenuItemSendCmd
          // 
          this._toolStripMenuItemSendCmd.Name = "_toolStripMenuItemSendCmd";
          this._toolStripMenuItemSendCmd.Size = new System.Drawing.Size(165, 22);
          this._toolStripMenuItemSendCmd.Text = "Send Command1";
          this._toolStripMenuItemSendCmd.Click += new System.EventHandler(this.SendCustomCommandToolStripMenuItem_Click);
          // 
          // _toolStripMenuItemCustomize
          // 
          this._toolStripMenuItemCustomize.Name = "_toolStripMenuItemCustomize";
          this._toolStripMenuItemCustomize.Size = new System.Drawing.Size(165, 22);
          this._toolStripMenuItemCustomize.Text = "Customize1";
          this._toolStripMenuItemCustomize.Click += new System.EventHandler(this.CustomizationToolStripMenuItem_Click);
          // 
          // _toolStripBtIDERSettings
          // 
          this._toolStripBtIDERSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this._toolStripBtIDERSettings.Image = global::RALSATOR.Properties.Resources.IDEredir;
          this._toolStripBtIDERSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._toolStripBtIDERSettings.Name = "_toolStripBtIDERSettings";
          this._toolStripBtIDERSettings.Size = new System.Drawing.Size(23, 22);
          // 
          // _toolStripBtConsoleSettings
          // 
          this._toolStripBtConsoleSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this._toolStripBtConsoleSettings.Image = global::RALSATOR.Properties.Resources.ConsolSet;
          this._toolStripBtConsoleSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
          this._toolStripBtConsoleSettings.Name = "_toolStripBtConsoleSettings";
          this._toolStripBtConsoleSettings.Size = new System.Drawing.Size(23, 22);
          // 
          // AmtConsoleControl
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
          this.ClientSize = new System.Drawing.Size(924, 689);
          this.Controls.Add(this._tsContainer);
          this.Controls.Add(this._statusStrip);
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.MinimumSize = new System.Drawing.Size(800, 600);
          this.Name = "AmtConsoleControl";
          this.RightToLeft = System.Windows.Forms.RightToLeft.No;
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
          this._mainTabControl.ResumeLayout(false);
          this._tabRemoteControl.ResumeLayout(false);
          this._tabEventViewer.ResumeLayout(false);
          this._tabEventViewer.PerformLayout();
          this._panelTabListView.ResumeLayout(false);
          this._panelTabEventsHeader.ResumeLayout(false);
          this._panelTabEventsTitle.ResumeLayout(false);
          this._panelTabEventsTitle.PerformLayout();
          this._groupEventDetails.ResumeLayout(false);
          this._groupEventDetails.PerformLayout();
          this._tableEventDetails.ResumeLayout(false);
          this._tableEventDetails.PerformLayout();
          this._statusStrip.ResumeLayout(false);
          this._statusStrip.PerformLayout();
          this._tsContainer.ContentPanel.ResumeLayout(false);
          this._tsContainer.TopToolStripPanel.ResumeLayout(false);
          this._tsContainer.TopToolStripPanel.PerformLayout();
          this._tsContainer.ResumeLayout(false);
          this._tsContainer.PerformLayout();
          this._tsRemoteControl.ResumeLayout(false);
          this._tsRemoteControl.PerformLayout();
          this._tsEventViewer.ResumeLayout(false);
          this._tsEventViewer.PerformLayout();
          this._tsRemoteControlCustomize.ResumeLayout(false);
          this._tsRemoteControlCustomize.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();

        }
        
        #endregion WinForms Designer generated code

        /// <summary>
        /// Shows one strip in the top panel: for tab index 0 the remote-control strip, otherwise
        /// the event viewer strip. The shown strip's Enabled state follows its tab's, as set by
        /// EnableTabs.
        /// </summary>
        private void _mainTabControl_Selected(object sender, TabControlEventArgs e)
        {
            // Update the top controls on the tool strip.
            _tsContainer.SuspendLayout();
            if (e.TabPageIndex == 0)
            {
                // Clearing the panel first keeps only one strip visible at a time.
                _tsContainer.TopToolStripPanel.Controls.Clear();
                // The strip keeps the place it had among the three designer strips (the third
                // row), which the one-row panel does not show; it goes back to the first row.
                m_ToolStripRemoteControl.Location = new Point(3, 0);
                    _tsContainer.TopToolStripPanel.Controls.Add(m_ToolStripRemoteControl);
                 
                // A disabled remote-control tab, for a system without that realm, also disables
                // its strip, so no command can be sent.
                m_ToolStripRemoteControl.Enabled = e.TabPage.Enabled;
                
            }
            else
            {
                _tsContainer.TopToolStripPanel.Controls.Clear();
                _tsContainer.TopToolStripPanel.Controls.Add(_tsEventViewer);
                _tsEventViewer.Enabled = e.TabPage.Enabled;
            }
            _tsContainer.ResumeLayout();
        }

        /// <summary>
        /// Applies a theme change only for this console's handle; the panel takes the renderer from
        /// the event args, while the two strips fetch it again from ThemeManager.
        /// </summary>
        private void ThemeChanged(object sender, ThemeChangedEventArgs e)
        {
            if (e.ConsoleHandle == this.ControlHandle)
            {
                this._tsContainer.TopToolStripPanel.Renderer = e.Renderer;
                m_ToolStripRemoteControl.Renderer = ThemeManager.Instance.GetToolStripRenderer(this.ControlHandle);
                this._tsEventViewer.Renderer = ThemeManager.Instance.GetToolStripRenderer(this.ControlHandle);
            }
        }

        /// <summary>
        /// Only the secure padlock has a click handler; with no server certificate the click does
        /// nothing, and otherwise the certificate dialog opens owned by this form's window.
        /// </summary>
        private void _toolStripStatusLabelSecure_Click(object sender, EventArgs e)
        {
            // Show certificate detail dialog if the padlock icon is clicked...
            if (_amtSystem.ServerCertificate != null)
                {
                // Refresh the status strip to revert it to a sane state befofre displaying the cert dialog, otherwise 
                // (in the IaBrowserControl) we will get no backgroud paint of the appliication (where either the cert
                // dialog falls or it is busy being painted) outside of the cert dialog window (when it is not busy being painted)

                ToolStrip toolStripStatus = (sender as ToolStripItem).Owner;
                // Turning the strip off and on resets its state before the certificate dialog
                // opens.
                toolStripStatus.Enabled = false;
                toolStripStatus.Enabled = true;

                // This causes the status strip buttons to lose their setting after each display... but that is okay
                // as long as it does not cause the lockup that occurs when two transaction are problematically waiting  
                // for each other (due to display of this list).
                X509Certificate2UI.DisplayCertificate(_amtSystem.ServerCertificate, this.FindForm().Handle);
            }
            
             
        }


    }
}
