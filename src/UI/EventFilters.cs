/*
 * Lets the user browse and edit an AMT system's alerts and their event filters in a three-level
 * tree: the root stands for the system, its children are alerts, and their children are filters.
 * Selecting a node shows one of three detail controls stacked in the right panel and sets which
 * toolbar buttons work. Edits go through the shared AmtModel, whose events update the tree and the
 * detail controls. Refresh, save and remove run as jobs through ProgressManager and
 * ProgressMonitor, and their callbacks show errors on the UI thread. Handlers attached in OnLoad
 * are detached again in the Closing handler, so the two lists must be changed together.
 */
namespace RALSATOR.UI
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using RALSATOR.RemoteStack;
	using RALSATOR.AmtSpecific;
	using RALSATOR.Jobs;

	/// <summary>
	/// AMT Event Filters main class.
	/// </summary>
	public class EventFilters : Form
	{
		private AmtSystem _amtSystem;
		private EventFiltersTreeView _tvFilters;
		private SystemInformationControl _systemInformationControl;
		private EventFilterPropertiesControl _eventFilterPropertiesControl;
		private AlertSubscriptionsControl _alertSubscriptionsControl;
		/// <summary>
		/// Runs the refresh, save and remove jobs; each job is started with _progressMonitor.
		/// </summary>
		private ProgressManager _progressManager;
		private ProgressMonitor _progressMonitor;
		/// <summary>
		/// Shared model behind the tree and every detail control; its events drive most UI updates
		/// after a job finishes.
		/// </summary>
		private AmtModel _amtModel;
		private System.Windows.Forms.Button _btnClose;
		private System.Windows.Forms.Panel _panelFooter;
		private System.Windows.Forms.Panel _panelLeft;
		private System.Windows.Forms.ToolStrip _toolStripEventFilters;
		private System.Windows.Forms.ToolStripButton _toolStripButtonAddFilter;
		private System.Windows.Forms.ToolStripButton _toolStripButtonRemoveFilter;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton _toolStripButtonRefresh;
		private System.Windows.Forms.Panel _panelRight;
		private System.Windows.Forms.Panel _panelTreeView;
		/// <summary>
		/// Tree node under the mouse, captured while a filter has unsaved changes; it is reselected
		/// after a successful save that was started from the save prompt.
		/// </summary>
		private TreeNode _consumedNode;
		/// <summary>
		/// True while a save started from the save prompt is running; while it is set, BeforeSelect
		/// cancels every selection change.
		/// </summary>
		private bool _isConsumeSelectionEvent;
		/// <summary>
		/// Identifies this console to the theme, resource and brand helpers, so that this form only
		/// reacts to its own console's theme changes.
		/// </summary>
		private uint _consoleHandle;
		private System.Windows.Forms.Button _btnApply;
		private System.Windows.Forms.ToolStripButton _toolStripButtonAddAlert;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// EventFilters constructor.
		/// </summary>
		/// <param name="amtModel">AMT model object</param>
		/// <param name="consoleHandle">console handle</param>
		public EventFilters(AmtModel amtModel, uint consoleHandle)
		{
			_amtModel = amtModel;
			_amtSystem = _amtModel.AmtSystem;
			_consoleHandle = consoleHandle;
            
			// Must run before the lines below, because they add controls to panels that
			// InitializeComponent creates.
			InitializeComponent();
			// The tree view is built here rather than in the designer because it needs the console
			// handle; it fills _panelTreeView.
			this._tvFilters = new EventFiltersTreeView(_consoleHandle);
			this._tvFilters.Dock = DockStyle.Fill;
			this._panelTreeView.Controls.Add(_tvFilters);
			// The three detail controls share _panelRight and all dock to Fill;
			// FiltersTree_AfterSelect keeps only one of them visible at a time.
			_systemInformationControl = new SystemInformationControl(_amtModel, _consoleHandle);
			_eventFilterPropertiesControl = new EventFilterPropertiesControl(_amtModel);
			_alertSubscriptionsControl = new AlertSubscriptionsControl(_amtModel, _consoleHandle);

			_progressManager = new ProgressManager(this);
			_progressMonitor = ProgressMonitor.NewInstance();

			_panelRight.Controls.Add(_eventFilterPropertiesControl);
			this._eventFilterPropertiesControl.Dock = DockStyle.Fill;
			_panelRight.Controls.Add(_systemInformationControl);
			this._systemInformationControl.Dock = DockStyle.Fill;
			_panelRight.Controls.Add(_alertSubscriptionsControl);
			this._alertSubscriptionsControl.Dock = DockStyle.Fill;

			// Gives the toolbar the current theme renderer now; ThemeChanged replaces it when this
			// console's theme changes.
			this._toolStripEventFilters.Renderer = ThemeManager.Instance.GetToolStripRenderer(_consoleHandle);
			ThemeManager.Instance.ThemeChanged += ThemeChanged;

			Closing += new System.ComponentModel.CancelEventHandler(EventFilters_Closing);

			WinFormsResourceProxy.Instance.SetRTL(this);
		}

		private void ThemeChanged(object sender, ThemeChangedEventArgs e)
		{
			// ThemeManager is a single shared instance, so events raised for other consoles are
			// ignored here.
			if (e.ConsoleHandle == _consoleHandle)
			{
				this._toolStripEventFilters.Renderer = e.Renderer;
			}
		}

		/// <summary>
		/// Detaches the handlers that OnLoad attached, in the same groups, so that model and
		/// progress events no longer reach this form's controls after it closes. Finally it unhooks
		/// itself.
		/// </summary>
		private void EventFilters_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_progressMonitor.AfterJobHandler -= _eventFilterPropertiesControl.OnProgressJobDone;

			_tvFilters.AfterSelect -= FiltersTree_AfterSelect;
			_tvFilters.AlertChanged -= FiltersTree_ChangeAlert;
			_tvFilters.AlertAdded -= FiltersTree_AlerAdded;
			_tvFilters.BeforeSelect -= FiltersTree_BeforeSelect;
			_tvFilters.MouseDown -= FiltersTree_MouseDown;
			_tvFilters.VisibleChanged -= EventFiltersTree_VisibleChanged;

			_eventFilterPropertiesControl.ControlHasChanges -= FilterPropertiesControlHasChanges;

			_systemInformationControl.BackgroundWorkStarted -= InformationControl_BackgroundWorkStarted;
			_systemInformationControl.BackgroundWorkFinished -= InformationControl_BackgroundWorkFinished;
			_alertSubscriptionsControl.BackgroundWorkStarted -= InformationControl_BackgroundWorkStarted;
			_alertSubscriptionsControl.BackgroundWorkFinished -= InformationControl_BackgroundWorkFinished;
			_eventFilterPropertiesControl.BackgroundWorkStarted -= InformationControl_BackgroundWorkStarted;
			_eventFilterPropertiesControl.BackgroundWorkFinished -= InformationControl_BackgroundWorkFinished;

			_amtModel.AlertsRefreshed -= _tvFilters.AlertsRefreshed;
			_amtModel.AlertsRefreshed -= _eventFilterPropertiesControl.AlertsRefreshed;

			_amtModel.FilterCreated -= _tvFilters.FilterCreated;
			_amtModel.FilterCreated -= _eventFilterPropertiesControl.FilterCreated;
			_amtModel.FilterRemoved -= _eventFilterPropertiesControl.FilterRemoved;

			_amtModel.CommunityStringRefreshed -= _systemInformationControl.CommunityStringRefreshed;
			_amtModel.CommunityStringRefreshed -= _alertSubscriptionsControl.CommunityStringRefreshed;
			_amtModel.SensorsRefreshed -= _systemInformationControl.SensorsRefreshed;
			_amtModel.SubscriptionsRefreshed -= _alertSubscriptionsControl.SubscriptionsRefreshed;

			_amtModel.FilterChangesSaved -= _eventFilterPropertiesControl.FilterChangesSaved;
			_amtModel.FilterChangesSaved -= _tvFilters.FilterChangesSaved;
			_amtModel.FilterChangesCanceled -= _eventFilterPropertiesControl.FilterChangesCanceled;
			_amtModel.FilterChangesCanceled -= _tvFilters.FilterChangesCanceled;
			Closing -= EventFilters_Closing;
		}

		private void FiltersTree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// A save from the prompt is still running, so any selection change is dropped; the
			// node the user clicked is restored when the save succeeds.
			if (_isConsumeSelectionEvent)
			{
				e.Cancel = true;
				return;
			}

			// Leaving a filter with unsaved edits always cancels the selection. The user chooses
			// between saving and discarding; after a save, SaveFilterCallback reselects the node
			// captured by FiltersTree_MouseDown.
			if (_eventFilterPropertiesControl.FilterHasChanges)
			{
				SaveFilterActionWithConfirmation(_eventFilterPropertiesControl.GetChangedFilter());
				e.Cancel = true;
			}
		}

		private void SaveFilterActionWithConfirmation(AmtEventFilter filter)
		{
			WinFormsResourceProxy resources = WinFormsResourceProxy.Instance;
			System.Windows.Forms.DialogResult result = MessageBox.Show(
				resources.GetResourceString("RALSATOR_UI_EventFilters_SaveFilterDialog_Message"),
				resources.GetResourceString("RALSATOR_UI_EventFilters_SaveFilterDialog_Caption"),
				MessageBoxButtons.YesNo,
                MessageBoxIcon.Asterisk);

			// Yes saves without allowing selection, which makes BeforeSelect consume clicks until
			// the save callback runs. No discards the edits through the model, whose
			// FilterChangesCanceled event resets the tree and the properties control.
			if (result == DialogResult.Yes)
			{
				SaveFilterAction(filter, false);
			}
			else if (result == DialogResult.No)
			{
				_amtModel.CancelFilterChanges(filter);
			}
		}

		private void FiltersTree_AlerAdded(object sender, EventFiltersTreeViewEventArgs args)
		{
			// The tree raises AlertAdded with the new alert's ID, and the model creates the alert
			// from it.
			_amtModel.AddAlert(args.NewAlertID);
		}

		private void FiltersTree_ChangeAlert(object sender, EventFiltersTreeViewEventArgs args)
		{
			ErrorMessagesResourceProxy resources = ErrorMessagesResourceProxy.Instance;
			const string message = "EventFilters_ConfirmRenameAlert";
			// Asks for confirmation before an alert is changed, and returns with no change on No.
			if (MessageBox.Show(this,
				resources.GetResourceString(message),
                ResourceFormatHelper.TryFormat(resources.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_consoleHandle)),
			   MessageBoxButtons.YesNo,
			   MessageBoxIcon.Asterisk) == DialogResult.No)
			{
				return;
			}

			// ChangeAlertManager moves the alert held in the edited node's Tag to the new alert
			// ID.
			ChangeAlertManager changeManager = new ChangeAlertManager(this, _amtModel, _consoleHandle);
			changeManager.ChangeAlert(args.Node.Tag as Alert, args.NewAlertID);
		}

		private void InformationControl_BackgroundWorkFinished(object sender, InformationControlBase.InformationControlBaseEventArgs args)
		{
			// Background work may finish on a worker thread, so the controls are re-enabled
			// through Invoke, which waits until the UI thread has run the delegate.
			MethodInvoker mi = new MethodInvoker(() =>
			{
				this._tvFilters.Enabled = true;
				this._toolStripEventFilters.Enabled = true;
			});
			this.Invoke(mi);
		}

		private void InformationControl_BackgroundWorkStarted(object sender, InformationControlBase.InformationControlBaseEventArgs args)
		{
			// Disables the tree and toolbar while a detail control works in the background, so the
			// selection and actions cannot change underneath it.
			MethodInvoker mi = new MethodInvoker(() =>
			{
				this._tvFilters.Enabled = false;
				this._toolStripEventFilters.Enabled = false;
			});

			this.Invoke(mi);
		}

		private void FiltersTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Guards calls that could arrive before the properties control exists.
			if (_eventFilterPropertiesControl == null)
			{
				return;
			}

			MethodInvoker mi;
			// Level 0 is the root (system information, Add Alert only), level 1 an alert
			// (subscriptions, Add Filter and Remove), and level 2 a filter (properties, Remove,
			// Apply shown). Any deeper level throws.
			switch (e.Node.Level)
			{
				case 0:
					mi = new MethodInvoker(() =>
					{
						_systemInformationControl.Visible = true;
						_alertSubscriptionsControl.Visible = false;
						_eventFilterPropertiesControl.Visible = false;
						_toolStripButtonAddAlert.Enabled = true;
						_toolStripButtonRemoveFilter.Enabled = false;
						_toolStripButtonAddFilter.Enabled = false;
						_btnApply.Visible = false;
					});
					break;
				case 1:
					mi = new MethodInvoker(() =>
					{
						_systemInformationControl.Visible = false;
						_alertSubscriptionsControl.Visible = true;
						_eventFilterPropertiesControl.Visible = false;
						// Reads the tree's current SelectedNode rather than e.Node, so the
						// selection must already be this node when the delegate runs.
						_alertSubscriptionsControl.CurrentAlert = _tvFilters.SelectedNode.Tag as Alert;
						_toolStripButtonAddAlert.Enabled = false;
						_toolStripButtonRemoveFilter.Enabled = true;
						_toolStripButtonAddFilter.Enabled = true;
						_btnApply.Visible = false;
					});
					break;
				case 2:
					mi = new MethodInvoker(() =>
					{
						_systemInformationControl.Visible = false;
						_alertSubscriptionsControl.Visible = false;
						_eventFilterPropertiesControl.Visible = true;
						_eventFilterPropertiesControl.CurrentFilter = _tvFilters.SelectedNode.Tag as AmtEventFilter;
						_toolStripButtonAddAlert.Enabled = false;
						_toolStripButtonRemoveFilter.Enabled = true;
						_toolStripButtonAddFilter.Enabled = false;
						_btnApply.Visible = true;
					});
					break;
				default:
					// The tree is expected to hold only three levels, so a deeper node is treated
					// as a programming error.
					throw new IndexOutOfRangeException("Unable find action for Node Level: " + e.Node.Level.ToString());
			}
			ControlHelper.SafeInvoke(this, mi);
		}

		/// <summary>
		/// Sets up the filters tree, event subscriptions and localized texts when the form loads.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// Names the root node and gives each level its context menu before any handlers are
			// attached.
			SetRootNodeName(_tvFilters);
			this._tvFilters.RootNodeMenu = _contextMenuRootNode;
			this._tvFilters.AlertNodeMenu = _contextMenuAlertNode;
			this._tvFilters.FilterNodeMenu = _contextMenuFilterNode;
            
			// Each subscription in OnLoad has a matching removal in EventFilters_Closing; add or
			// remove them in pairs.
			_tvFilters.AfterSelect += FiltersTree_AfterSelect;
			_tvFilters.AlertChanged += FiltersTree_ChangeAlert;
			_tvFilters.AlertAdded += FiltersTree_AlerAdded;
			_tvFilters.BeforeSelect += FiltersTree_BeforeSelect;
			_tvFilters.MouseDown += FiltersTree_MouseDown;
			_tvFilters.VisibleChanged += EventFiltersTree_VisibleChanged;

			_eventFilterPropertiesControl.ControlHasChanges += FilterPropertiesControlHasChanges;

			_systemInformationControl.BackgroundWorkStarted += InformationControl_BackgroundWorkStarted;
			_systemInformationControl.BackgroundWorkFinished += InformationControl_BackgroundWorkFinished;
			_alertSubscriptionsControl.BackgroundWorkStarted += InformationControl_BackgroundWorkStarted;
			_alertSubscriptionsControl.BackgroundWorkFinished += InformationControl_BackgroundWorkFinished;
			_eventFilterPropertiesControl.BackgroundWorkStarted += InformationControl_BackgroundWorkStarted;
			_eventFilterPropertiesControl.BackgroundWorkFinished += InformationControl_BackgroundWorkFinished;

			// Registers controls with the progress monitor that is passed to every job this form
			// starts.
			_progressMonitor.AddUIControl(_tvFilters);
			_progressMonitor.AddUIControl(_eventFilterPropertiesControl);
			_progressMonitor.AddUIControl(_alertSubscriptionsControl);
			_progressMonitor.AddUIControl(_systemInformationControl);
			_progressMonitor.AddUIControl(_toolStripEventFilters);
			_progressMonitor.AddUIControl(_btnApply);
			_progressMonitor.AddUIControl(_btnClose);

			_progressMonitor.AddItemControl(_toolStripButtonRefresh);

            _progressMonitor.AddProgressControl(_eventFilterPropertiesControl.ProgressControl);
            _progressMonitor.AddProgressControl(_alertSubscriptionsControl.ProgressControl);
            _progressMonitor.AddProgressControl(_systemInformationControl.ProgressControl);

			// Lets the properties control react whenever a monitored job finishes.
			_progressMonitor.AfterJobHandler += _eventFilterPropertiesControl.OnProgressJobDone;

			// Several controls listen to the same model events, so one model change updates the
			// tree and the detail view together.
			_amtModel.AlertsRefreshed += _tvFilters.AlertsRefreshed;
			_amtModel.AlertsRefreshed += _eventFilterPropertiesControl.AlertsRefreshed;

			_amtModel.FilterCreated += _tvFilters.FilterCreated;
			_amtModel.FilterCreated += _eventFilterPropertiesControl.FilterCreated;
			_amtModel.FilterRemoved += _eventFilterPropertiesControl.FilterRemoved;

			_amtModel.CommunityStringRefreshed += _systemInformationControl.CommunityStringRefreshed;
			_amtModel.CommunityStringRefreshed += _alertSubscriptionsControl.CommunityStringRefreshed;
			_amtModel.SensorsRefreshed += _systemInformationControl.SensorsRefreshed;
			_amtModel.SubscriptionsRefreshed += _alertSubscriptionsControl.SubscriptionsRefreshed;

			_amtModel.FilterChangesSaved += _eventFilterPropertiesControl.FilterChangesSaved;
			_amtModel.FilterChangesSaved += _tvFilters.FilterChangesSaved;
			_amtModel.FilterChangesCanceled += _eventFilterPropertiesControl.FilterChangesCanceled;
			_amtModel.FilterChangesCanceled += _tvFilters.FilterChangesCanceled;

			// Texts are localized first, and then the root selection is simulated so the right
			// panel and toolbar start in the root state even before the user clicks.
			LocalizeControls();
			FiltersTree_AfterSelect(_tvFilters, new TreeViewEventArgs(_tvFilters.RootNode));
		}

		private void LocalizeControls()
		{
			WinFormsResourceProxy resources = WinFormsResourceProxy.Instance;
			resources.SetString(this);
			resources.SetString(_btnApply);
			resources.SetString(_btnClose);

			_toolStripButtonAddAlert.Text = resources.GetResourceString("RALSATOR_UI_EventFilters_toolStripButtonAddAlert");
			_toolStripButtonAddFilter.Text = resources.GetResourceString("RALSATOR_UI_EventFilters_toolStripButtonAddFilter");
			_toolStripButtonRefresh.Text = resources.GetResourceString("RALSATOR_UI_EventFilters_toolStripButtonRefresh");
			_toolStripButtonRemoveFilter.Text = resources.GetResourceString("RALSATOR_UI_EventFilters_toolStripButtonRemoveFilter");

			_addAlertToolStripMenuItem.Text = resources.GetResourceString("RALSATOR_UI_EventFilters_addAlertToolStripMenuItem");
			_refreshToolStripMenuItem.Text = resources.GetResourceString("RALSATOR_UI_EventFilters_refreshToolStripMenuItem");
			_addFilterToolStripMenuItem.Text = resources.GetResourceString("RALSATOR_UI_EventFilters_addFilterToolStripMenuItem");
			_removeAlertToolStripMenuItem.Text = resources.GetResourceString("RALSATOR_UI_EventFilters_removeAlertToolStripMenuItem");
			_refreshAlertNodeToolStripMenuItem.Text = resources.GetResourceString("RALSATOR_UI_EventFilters_refreshAlertNodeToolStripMenuItem");
			_removeFilterToolStripMenuItem.Text = resources.GetResourceString("RALSATOR_UI_EventFilters_removeFilterToolStripMenuItem");
			_refreshFilterToolStripMenuItem.Text = resources.GetResourceString("RALSATOR_UI_EventFilters_refreshFilterToolStripMenuItem");
		}

		/// <summary>
		/// Loads the model the first time the tree's visibility changes.
		/// </summary>
		private void EventFiltersTree_VisibleChanged(object sender, EventArgs e)
		{
			try
			{
				this._amtModel.LoadModel();
			}
			catch (Exception ex)
			{
				// A load failure is only logged; the form stays open with whatever the tree holds.
				CalteRixLogWriter.Instance.WriteLog(ex);
			}

			// Unsubscribes itself whether or not the load succeeded, so the load runs at most once
			// per form.
			_tvFilters.VisibleChanged -= EventFiltersTree_VisibleChanged;
		}

		private void FiltersTree_MouseDown(object sender, MouseEventArgs e)
		{
			// Captured only while edits are pending. GetNodeAt returns null when the click misses
			// a node, and SaveFilterCallback skips the restore in that case.
			if (_eventFilterPropertiesControl.FilterHasChanges)
			{
				this._consumedNode = _tvFilters.GetNodeAt(e.Location);
			}
		}

		private void FilterPropertiesControlHasChanges(object sender, ControlHasChangesEventArgs e)
		{
			// The properties control may report changes from another thread, so Apply's enabled
			// state is set through Invoke.
			this.Invoke(new MethodInvoker(() =>
			{
				_btnApply.Enabled = e.HasChanges;
			}));
		}

		private void SetRootNodeName(EventFiltersTreeView filters)
		{
			WinFormsResourceProxy resources = WinFormsResourceProxy.Instance;
			// Root text is the resource string plus a space and the host name, for example "Root"
			// and "host1" give "Root host1".
			string str = resources.GetResourceString("EventFiltersAlertsTree_RootNodeName");
			str += " " + this._amtSystem.HostName;
			filters.RootNode.Text = str;
		}
		#region Toolstrip event handlers

		private void AddAlertAction(object sender, EventArgs e)
		{
			_tvFilters.AddAlert();
		}

		private void RefreshAction(object sender, EventArgs e)
		{
			// Pending edits on the current filter are discarded before the reload, so a refresh
			// never triggers the save prompt.
			if (_eventFilterPropertiesControl.FilterHasChanges)
			{
				_amtModel.CancelFilterChanges(_eventFilterPropertiesControl.CurrentFilter);
			}

			RefreshAmtModel();
		}

		/// <summary>
		/// Refresh the filters tree model asynchroniously and equalize the model with
		/// AMT system.
		/// </summary>
		public void RefreshAmtModel()
		{
			// The job body only calls RefreshModel; the model's refreshed events update the
			// controls, and the callback handles only failure.
			IJob job = JobCreator.CreateJob(new MethodInvoker(() =>
			{
				this._amtModel.RefreshModel();
			}), RefreshFiltersTreeCallback);

			_progressManager.ExecuteJob(job, _progressMonitor);
		}

		private void RefreshFiltersTreeCallback(object result, Exception exception)
		{
			// On success nothing is done here. On failure a localized error is shown through
			// Invoke, because the callback may run off the UI thread.
			if (exception != null)
			{
				ErrorMessagesResourceProxy resources = ErrorMessagesResourceProxy.Instance;
				const string message = "EventFilters_errRefreshFailed";
				string errorMessage = resources.GetResourceString(message);
                string caption = ResourceFormatHelper.TryFormat(resources.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_consoleHandle));
				this.Invoke(new MethodInvoker(() =>
				{
					MessageBox.Show(this, errorMessage, caption,
						   MessageBoxButtons.OK, MessageBoxIcon.Error);
				}));
			}
		}


		private void ToolStripButtonRemoveAction(object sender, EventArgs e)
		{
			// Starts at -1 so that no selection falls through both branches below and does
			// nothing; the level is read on the UI thread through Invoke.
			int selectedLevel = -1;

			this.Invoke(new MethodInvoker(() =>
			{
				if (_tvFilters.SelectedNode == null)
				{
					selectedLevel = -1;
					return;
				}

				selectedLevel = _tvFilters.SelectedNode.Level;
			}));

			// The single Remove toolbar button serves both alerts (level 1) and filters (level 2).
			if (selectedLevel == 1)
			{
				RemoveAlertAction(sender, e);
			}
			else if (selectedLevel == 2)
			{
				RemoveFilterAction(sender, e);
			}
		}

		#endregion

		#region Context menu event handlers

		private void RemoveFilterAction(object sender, EventArgs e)
		{
			WinFormsResourceProxy resources = WinFormsResourceProxy.Instance;
			if (MessageBox.Show(
				resources.GetResourceString("RALSATOR_UI_EventFilters_RemoveFilter_Message"),
				resources.GetResourceString("RALSATOR_UI_EventFilters_RemoveFilter_Caption"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Removal runs as a job after the user confirms; No leaves everything as it is.
				IJob job = JobCreator.CreateJob(new MethodInvoker(RemoveFilter), RemoveFilterCallback);
				_progressManager.ExecuteJob(job, _progressMonitor);
			}
		}

		/// <summary>
		/// Only a failure is reported here; a successful removal updates the view through model
		/// events.
		/// </summary>
		private void RemoveFilterCallback(object result, Exception exception)
		{
			ErrorMessagesResourceProxy resources;
			string errorMessage;
			string caption;

			if (exception != null)
			{
				resources = ErrorMessagesResourceProxy.Instance;
				errorMessage = resources.GetResourceString("EventFilter_errFilterRemoveError");
				caption = ResourceFormatHelper.TryFormat(resources.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_consoleHandle));

				ControlHelper.SafeInvoke(this, new MethodInvoker(() =>
				{
					MessageBox.Show(this, errorMessage, caption,
						   MessageBoxButtons.OK, MessageBoxIcon.Error);
				}));
			}
		}

		private void RemoveFilter()
		{
			AmtEventFilter filter = null;
			// The job body may run off the UI thread, so the selected filter is read through
			// SafeInvoke and the model call is made afterwards.
			ControlHelper.SafeInvoke(this, new MethodInvoker(() =>
			{
				if (this._tvFilters.SelectedNode == null)
				{
					return;
				}
				if (this._tvFilters.SelectedNode.Level != 2)
				{
					return;
				}

				filter = _tvFilters.SelectedNode.Tag as AmtEventFilter;
			}));
			// Stays null when nothing is selected or the selection is not a filter node, so the
			// job then does nothing.
			if (filter != null)
			{
				_amtModel.RemoveFilter(filter);
			}
		}

		private void RemoveAlertAction(object sender, EventArgs e)
		{
			WinFormsResourceProxy resources =
				WinFormsResourceProxy.Instance;
			if (MessageBox.Show(resources.GetResourceString("RALSATOR_UI_EventFilters_RemoveAlert_Message"),
				resources.GetResourceString("RALSATOR_UI_EventFilters_RemoveAlert_Caption"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Same confirm-then-job pattern as filter removal, with RemoveAlert as the job
				// body.
				IJob job = JobCreator.CreateJob(new MethodInvoker(RemoveAlert), RemoveAlertCallback);
				_progressManager.ExecuteJob(job, _progressMonitor);
			}
		}

		private void RemoveAlertCallback(object result, Exception exception)
		{
			ErrorMessagesResourceProxy resources;
			string errorMessage;
			string caption;

			if (exception != null)
			{
				resources = ErrorMessagesResourceProxy.Instance;
				errorMessage = resources.GetResourceString("EventFilter_errAlertRemoveError");
				caption = ResourceFormatHelper.TryFormat(resources.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_consoleHandle));

				ControlHelper.SafeInvoke(this, new MethodInvoker(() =>
				{
					MessageBox.Show(this, errorMessage, caption,
						   MessageBoxButtons.OK, MessageBoxIcon.Error);
				}));
			}
		}

		private void RemoveAlert()
		{
			// Acts only when an alert node (level 1) is selected; otherwise the job ends without
			// changes.
			if (this._tvFilters.SelectedNode == null)
			{
				return;
			}
			if (this._tvFilters.SelectedNode.Level != 1)
			{
				return;
			}

			_amtModel.RemoveAlert(_tvFilters.SelectedNode.Tag as Alert);
		}

		private void Apply_Click(object sender, EventArgs e)
		{
			// Passing true allows selection changes during the save, because Apply is pressed
			// while the user stays on the same filter.
			SaveFilterAction(_eventFilterPropertiesControl.GetChangedFilter(), true);
		}

		#endregion
		/// <summary>
		/// The flag is set before the job starts, so BeforeSelect already sees it if the job runs
		/// or finishes quickly.
		/// </summary>
		private void SaveFilterAction(AmtEventFilter filter, bool allowSelction)
		{
			IJob job = JobCreator.CreateJob(
				new MethodInvoker(() => { _amtModel.SaveFilter(filter); }),
				SaveFilterCallback);
			_isConsumeSelectionEvent = !allowSelction;
			_progressManager.ExecuteJob(job, _progressMonitor);
		}

		private void SaveFilterCallback(object result, Exception exception)
		{
			if (exception == null)
			{
				// A save from the prompt succeeded: the flag is cleared, and the node the user
				// clicked earlier is selected through the tree's RestoreNode, keeping its expanded
				// state.
				if (_isConsumeSelectionEvent)
				{
					_isConsumeSelectionEvent = false;
					this.Invoke(new MethodInvoker(() =>
					{
						if (_consumedNode != null)
						{
							_tvFilters.RestoreNode(_consumedNode.Tag, _consumedNode.IsExpanded);
						}
						_consumedNode = null;
					}));
				}

				return;
			}
			else
			{
				// Clears the flag on failure too, otherwise every later selection would stay
				// blocked.
				_isConsumeSelectionEvent = false;
				ErrorMessagesResourceProxy resources = ErrorMessagesResourceProxy.Instance;
				string errorMessage = "";

				AmtSystemException amtSysExc = exception as AmtSystemException;
				if (amtSysExc != null)
				{
					// Known AMT call statuses map to specific messages; for any other status the
					// status value is formatted into the generic filter-error text.
					switch (amtSysExc.CallStatus)
					{
						case AmtCallStatus.DUPLICATE:
							errorMessage = resources.GetResourceString("EventFilters_errFilterPolicyDublicate");
							break;
						case AmtCallStatus.MAX_LIMIT_REACHED:
							errorMessage = resources.GetResourceString("EventFilters_errFilterPolicyLimitReached");
							break;
						case AmtCallStatus.FLASH_WRITE_LIMIT_EXCEEDED:
							errorMessage = resources.GetResourceString("EventFilters_errWriteLimitReached");
							break;
						default:
							errorMessage = ResourceFormatHelper.TryFormat(
                                resources.GetResourceString("EventFilter_errFilterError"),
								amtSysExc.CallStatus);
							break;
					}
				}
				else
				{
					// Exceptions that do not carry an AMT call status are logged and reported with
					// a generic message.
					CalteRixLogWriter.Instance.WriteLog(exception);
					errorMessage = resources.GetResourceString("EventFilter_errFilterErrorUnknown");
				}

				this.Invoke(new MethodInvoker(() =>
				{
					MessageBox.Show(this, errorMessage, ResourceFormatHelper.TryFormat(resources.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_consoleHandle)),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}));
			}
		}
		#region Context Menus

		private void AddFilterAction(object sender, EventArgs e)
		{
			// Adds a filter only when an alert node is selected; the model's FilterCreated event
			// then adds the node to the tree and the properties control.
			if (this._tvFilters.SelectedNode == null)
			{
				return;
			}
			if (this._tvFilters.SelectedNode.Level != 1)
			{
				return;
			}

			_amtModel.CreateFilter(_tvFilters.SelectedNode.Tag as Alert);
		}
		#endregion

		#region Dispose & InitializeComponent

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's container, which owns the three context menus, before the
			// base form disposes its controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventFilters));
            this._btnClose = new System.Windows.Forms.Button();
            this._panelFooter = new System.Windows.Forms.Panel();
            this._btnApply = new System.Windows.Forms.Button();
            this._panelLeft = new System.Windows.Forms.Panel();
            this._panelTreeView = new System.Windows.Forms.Panel();
            this._toolStripEventFilters = new System.Windows.Forms.ToolStrip();
            this._toolStripButtonAddAlert = new System.Windows.Forms.ToolStripButton();
            this._toolStripButtonAddFilter = new System.Windows.Forms.ToolStripButton();
            this._toolStripButtonRemoveFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this._panelRight = new System.Windows.Forms.Panel();
            this._contextMenuRootNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._addAlertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._contextMenuAlertNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._addFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._removeAlertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._refreshAlertNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._contextMenuFilterNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._removeFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._refreshFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._panelFooter.SuspendLayout();
            this._panelLeft.SuspendLayout();
            this._toolStripEventFilters.SuspendLayout();
            this._contextMenuRootNode.SuspendLayout();
            this._contextMenuAlertNode.SuspendLayout();
            this._contextMenuFilterNode.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnClose
            // 
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Location = new System.Drawing.Point(742, 10);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 1;
            this._btnClose.Text = "Close";
            this._btnClose.UseVisualStyleBackColor = true;
            // 
            // _panelFooter
            // 
            this._panelFooter.Controls.Add(this._btnApply);
            this._panelFooter.Controls.Add(this._btnClose);
            this._panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelFooter.Location = new System.Drawing.Point(0, 488);
            this._panelFooter.Name = "_panelFooter";
            this._panelFooter.Size = new System.Drawing.Size(829, 45);
            this._panelFooter.TabIndex = 2;
            // 
            // _btnApply
            // 
            this._btnApply.Enabled = false;
            this._btnApply.Location = new System.Drawing.Point(661, 10);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new System.Drawing.Size(75, 23);
            this._btnApply.TabIndex = 2;
            this._btnApply.Text = "Apply";
            this._btnApply.UseVisualStyleBackColor = true;
            this._btnApply.Visible = false;
            this._btnApply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // _panelLeft
            // 
            this._panelLeft.Controls.Add(this._panelTreeView);
            this._panelLeft.Controls.Add(this._toolStripEventFilters);
            this._panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._panelLeft.Location = new System.Drawing.Point(0, 0);
            this._panelLeft.Name = "_panelLeft";
            this._panelLeft.Size = new System.Drawing.Size(412, 488);
            this._panelLeft.TabIndex = 3;
            // 
            // _panelTreeView
            // 
            this._panelTreeView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelTreeView.Location = new System.Drawing.Point(0, 27);
            this._panelTreeView.Name = "_panelTreeView";
            this._panelTreeView.Size = new System.Drawing.Size(412, 461);
            this._panelTreeView.TabIndex = 1;
            // 
            // _toolStripEventFilters
            // 
            this._toolStripEventFilters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripButtonAddAlert,
            this._toolStripButtonAddFilter,
            this._toolStripButtonRemoveFilter,
            this.toolStripSeparator1,
            this._toolStripButtonRefresh});
            this._toolStripEventFilters.Location = new System.Drawing.Point(0, 0);
            this._toolStripEventFilters.Name = "_toolStripEventFilters";
            this._toolStripEventFilters.Size = new System.Drawing.Size(412, 25);
            this._toolStripEventFilters.TabIndex = 0;
            // 
            // _toolStripButtonAddAlert
            // 
            this._toolStripButtonAddAlert.Image = ((System.Drawing.Image)(resources.GetObject("_toolStripButtonAddAlert.Image")));
            this._toolStripButtonAddAlert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._toolStripButtonAddAlert.Name = "_toolStripButtonAddAlert";
            this._toolStripButtonAddAlert.Size = new System.Drawing.Size(78, 22);
            this._toolStripButtonAddAlert.Text = "Add Alert1";
            this._toolStripButtonAddAlert.Click += new System.EventHandler(this.AddAlertAction);
            // 
            // _toolStripButtonAddFilter
            // 
            this._toolStripButtonAddFilter.Image = global::RALSATOR.Properties.Resources.AddFilter;
            this._toolStripButtonAddFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._toolStripButtonAddFilter.Name = "_toolStripButtonAddFilter";
            this._toolStripButtonAddFilter.Size = new System.Drawing.Size(79, 22);
            this._toolStripButtonAddFilter.Text = "Add Filter1";
            this._toolStripButtonAddFilter.Click += new System.EventHandler(this.AddFilterAction);
            // 
            // _toolStripButtonRemoveFilter
            // 
            this._toolStripButtonRemoveFilter.Image = global::RALSATOR.Properties.Resources.Remove;
            this._toolStripButtonRemoveFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._toolStripButtonRemoveFilter.Name = "_toolStripButtonRemoveFilter";
            this._toolStripButtonRemoveFilter.Size = new System.Drawing.Size(72, 22);
            this._toolStripButtonRemoveFilter.Text = "Remove1";
            this._toolStripButtonRemoveFilter.Click += new System.EventHandler(this.ToolStripButtonRemoveAction);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // _toolStripButtonRefresh
            // 
            this._toolStripButtonRefresh.Image = global::RALSATOR.Properties.Resources.Refresh;
            this._toolStripButtonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._toolStripButtonRefresh.Name = "_toolStripButtonRefresh";
            this._toolStripButtonRefresh.Size = new System.Drawing.Size(71, 22);
            this._toolStripButtonRefresh.Text = "Refresh1";
            this._toolStripButtonRefresh.Click += new System.EventHandler(this.RefreshAction);
            // 
            // _panelRight
            // 
            this._panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._panelRight.Location = new System.Drawing.Point(418, 0);
            this._panelRight.Name = "_panelRight";
            this._panelRight.Size = new System.Drawing.Size(411, 488);
            this._panelRight.TabIndex = 4;
            // 
            // _contextMenuRootNode
            // 
            this._contextMenuRootNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._addAlertToolStripMenuItem,
            this._refreshToolStripMenuItem});
            this._contextMenuRootNode.Name = "_contextMenuRootNode";
            this._contextMenuRootNode.Size = new System.Drawing.Size(120, 48);
            // 
            // _addAlertToolStripMenuItem
            // 
            this._addAlertToolStripMenuItem.Name = "_addAlertToolStripMenuItem";
            this._addAlertToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this._addAlertToolStripMenuItem.Text = "Add Alert";
            this._addAlertToolStripMenuItem.Click += new System.EventHandler(this.AddAlertAction);
            // 
            // _refreshToolStripMenuItem
            // 
            this._refreshToolStripMenuItem.Name = "_refreshToolStripMenuItem";
            this._refreshToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this._refreshToolStripMenuItem.Text = "Refresh";
            this._refreshToolStripMenuItem.Click += new System.EventHandler(this.RefreshAction);
            // 
            // _contextMenuAlertNode
            // 
            this._contextMenuAlertNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._addFilterToolStripMenuItem,
            this._removeAlertToolStripMenuItem,
            this._refreshAlertNodeToolStripMenuItem});
            this._contextMenuAlertNode.Name = "_contextMenuRootNode";
            this._contextMenuAlertNode.Size = new System.Drawing.Size(140, 70);
            // 
            // _addFilterToolStripMenuItem
            // 
            this._addFilterToolStripMenuItem.Name = "_addFilterToolStripMenuItem";
            this._addFilterToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this._addFilterToolStripMenuItem.Text = "Add Filter";
            this._addFilterToolStripMenuItem.Click += new System.EventHandler(this.AddFilterAction);
            // 
            // _removeAlertToolStripMenuItem
            // 
            this._removeAlertToolStripMenuItem.Name = "_removeAlertToolStripMenuItem";
            this._removeAlertToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this._removeAlertToolStripMenuItem.Text = "Remove Alert";
            this._removeAlertToolStripMenuItem.Click += new System.EventHandler(this.RemoveAlertAction);
            // 
            // _refreshAlertNodeToolStripMenuItem
            // 
            this._refreshAlertNodeToolStripMenuItem.Name = "_refreshAlertNodeToolStripMenuItem";
            this._refreshAlertNodeToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this._refreshAlertNodeToolStripMenuItem.Text = "Refresh";
            this._refreshAlertNodeToolStripMenuItem.Click += new System.EventHandler(this.RefreshAction);
            // 
            // _contextMenuFilterNode
            // 
            this._contextMenuFilterNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._removeFilterToolStripMenuItem,
            this._refreshFilterToolStripMenuItem});
            this._contextMenuFilterNode.Name = "_contextMenuRootNode";
            this._contextMenuFilterNode.Size = new System.Drawing.Size(141, 48);
            // 
            // _removeFilterToolStripMenuItem
            // 
            this._removeFilterToolStripMenuItem.Name = "_removeFilterToolStripMenuItem";
            this._removeFilterToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this._removeFilterToolStripMenuItem.Text = "Remove Filter";
            this._removeFilterToolStripMenuItem.Click += new System.EventHandler(this.RemoveFilterAction);
            // 
            // _refreshFilterToolStripMenuItem
            // 
            this._refreshFilterToolStripMenuItem.Name = "_refreshFilterToolStripMenuItem";
            this._refreshFilterToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this._refreshFilterToolStripMenuItem.Text = "Refresh";
            this._refreshFilterToolStripMenuItem.Click += new System.EventHandler(this.RefreshAction);
            // 
            // EventFilters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 533);
            this.Controls.Add(this._panelRight);
            this.Controls.Add(this._panelLeft);
            this.Controls.Add(this._panelFooter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventFilters";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Event Filters1";
            this._panelFooter.ResumeLayout(false);
            this._panelLeft.ResumeLayout(false);
            this._panelLeft.PerformLayout();
            this._toolStripEventFilters.ResumeLayout(false);
            this._toolStripEventFilters.PerformLayout();
            this._contextMenuRootNode.ResumeLayout(false);
            this._contextMenuAlertNode.ResumeLayout(false);
            this._contextMenuFilterNode.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

        /// <summary>
        /// Context menus for the root, alert and filter nodes, handed to the tree in OnLoad; their
        /// items share the toolbar's action handlers.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip _contextMenuRootNode;
        private System.Windows.Forms.ToolStripMenuItem _addAlertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _refreshToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip _contextMenuAlertNode;
        private System.Windows.Forms.ToolStripMenuItem _addFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _refreshAlertNodeToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip _contextMenuFilterNode;
        private System.Windows.Forms.ToolStripMenuItem _removeFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _refreshFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _removeAlertToolStripMenuItem;
	}
}
