/*
 * Shows the alert subscriptions of the selected Alert in a list and lets the user add or remove
 * SNMP subscribers through _amtModel. Setting CurrentAlert fetches the subscriptions, and
 * UpdateForm rebinds the list on the UI thread. SubscriptionsRefreshed calls UpdateForm again when
 * the model reports changes for the same alert. The Add and Remove clicks each wrap a worker
 * method in a job that bt runs with the progress monitor, and those methods read the checkbox and
 * the list selection through Invoke. The community string box can only be edited when the checkbox
 * is both enabled, which needs platform version 2.5 or later, and checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;

using RALSATOR.RemoteStack;
using System.Collections.Generic;
using RALSATOR.AmtSpecific;

namespace RALSATOR.UI
{
	public class AlertSubscriptionsControl : InformationControlBase
	{
		public delegate void EventFiltersListHandler(object sender, AlertSubscriptionsControlEventArgs args);

		/// <summary>
		/// Holds the alert whose subscriptions are listed. It is null until CurrentAlert is set,
		/// and UpdateForm does nothing while it is null.
		/// </summary>
		private Alert _currentAlert = null;
		/// <summary>
		/// Used only to get the brand name for the error dialog caption.
		/// </summary>
		private uint _handle;
		
		private System.ComponentModel.IContainer components = null;

		#region Windows Designer
		private System.Windows.Forms.Panel _panelHeader = null;
		private System.Windows.Forms.Panel _panelCurrentSubscribers = null;
		private System.Windows.Forms.Panel _panelAddSubscriber = null;
		private System.Windows.Forms.GroupBox _groupBoxCurrentSubscriptions = null;
		private System.Windows.Forms.GroupBox _groupBoxAddSubscriber = null;
		private System.Windows.Forms.TextBox _tbIPAddress = null;
		private System.Windows.Forms.Label _lblIPAddress = null;
		private System.Windows.Forms.ListView _lvSubscribers = null;
		private System.Windows.Forms.Button _btnAdd = null;
		private System.Windows.Forms.Button _btnRemove = null;

		private System.Windows.Forms.TableLayoutPanel _panelHeaderLayout = null;
		private System.Windows.Forms.Label _lblHeader = null;
		private System.Windows.Forms.Panel _panelProgress = null;

		private System.Windows.Forms.CheckBox _checkBoxCustomCommunityString = null;
		private System.Windows.Forms.Label _lblCommunityString = null;
		private System.Windows.Forms.TextBox _tbCommunityString = null;
		#endregion

		#region Windows Methods
		/// <summary>
		/// Does nothing unless both the model and the current alert are set. Invoke blocks until
		/// the list is cleared and refilled on the UI thread, and each subscription adds its own
		/// rows through the visitor.
		/// </summary>
		private void UpdateForm(AmtAlertSubscriptionBase[] subscriptions)
		{
			if (_amtModel != null && _currentAlert != null)
			{
				Invoke(new MethodInvoker(delegate
				{
					// clear list view
					_lvSubscribers.Items.Clear();

					// Populate list with supplied subscriptions
					ListViewBindingVisitor listViewVisitor = new ListViewBindingVisitor(_lvSubscribers);

					foreach (AmtAlertSubscriptionBase subscription in subscriptions)
					{
						subscription.Accept(listViewVisitor);
					}

					// refresh
					_lvSubscribers.Update();
				}));

				
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			LocalizeControls();

			// Custom community string can be used only with AMT 2.5 and higher
			if ((_amtModel.AmtSystem.PlatformVersion.Major > 2) ||
				(_amtModel.AmtSystem.PlatformVersion.Major == 2 && _amtModel.AmtSystem.PlatformVersion.Minor >= 5))
			{
				// Taken for any 3.x or later version by the first clause, or for 2.5 and later by
				// the second. A 2.1 platform goes to the else branch, where the checkbox stays
				// disabled and only the default string can be used.
				_checkBoxCustomCommunityString.Checked = false;
				_checkBoxCustomCommunityString.Enabled = true;
				_tbCommunityString.Enabled = false;
			}
			else
			{
				_checkBoxCustomCommunityString.Checked = false;
				_checkBoxCustomCommunityString.Enabled = false;
				_tbCommunityString.Enabled = false;
			}
			
			//Init value of CommunityString in UI
			_tbCommunityString.Text = _amtModel.CommunityString;
		}

		/// <summary>
		/// Localize controls
		/// </summary>
		private void LocalizeControls()
		{
			WinFormsResourceProxy rm = WinFormsResourceProxy.Instance;

			rm.SetString(_lblHeader);
			rm.SetString(_groupBoxCurrentSubscriptions);
			rm.SetString(_btnRemove);
			rm.SetString(_groupBoxAddSubscriber);
			rm.SetString(_lblIPAddress);
			rm.SetString(_btnAdd);
			rm.SetString(_lblCommunityString);
			rm.SetString(_checkBoxCustomCommunityString);
		}
		#endregion

		/// <summary>
		/// The column headers are built here rather than in InitializeComponent so that their text
		/// comes from the localized resources.
		/// </summary>
		public AlertSubscriptionsControl(AmtModel amtModel, uint handle) : base(amtModel)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_handle = handle;

			// init list view columns
			ColumnHeader columnHeader = new ColumnHeader();
			
			columnHeader.Text = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_UI_EventFilters_panelRight_AlertSubscriptionsControl_ListView_HeaderType");
			columnHeader.TextAlign = HorizontalAlignment.Left;
			_lvSubscribers.Columns.Add(columnHeader);

			ColumnHeader columnHeader2 = new ColumnHeader();
			columnHeader2.Text = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_UI_EventFilters_panelRight_AlertSubscriptionsControl_ListView_HeaderSubscribers");
			columnHeader2.TextAlign = HorizontalAlignment.Left;
			// The second column fills the width the first column leaves, e.g. 376 - 60 = 316 with
			// the header's default width of 60.
			columnHeader2.Width = _lvSubscribers.Width - columnHeader.Width;
			_lvSubscribers.Columns.Add(columnHeader2);

			// set up the progress
			_panelProgress.Controls.Add(_progressControl.ExposedControl);

			// add notification handler for checkbox
			_checkBoxCustomCommunityString.CheckedChanged += new EventHandler(CheckBoxCustomCommunityString_CheckedChanged);
		}

		#region event handlers
		private void CheckBoxCustomCommunityString_CheckedChanged(object sender, EventArgs e)
		{
			// Runs on every toggle, so unchecking the box greys out the text box again.
			_tbCommunityString.Enabled = _checkBoxCustomCommunityString.Checked;
		}
		#endregion

		public Alert CurrentAlert
		{
			get { return _currentAlert; }

			set
			{
				// Assigning the alert that is already shown does not query the model again.
				// Assigning null still calls the model, but UpdateForm then leaves the list as it
				// is.
				if (value != _currentAlert)
				{
					_currentAlert = value;
					AmtAlertSubscriptionBase[] subscriptions = _amtModel.GetConcreteSubscriptions(_currentAlert);
					UpdateForm(subscriptions);
				}
			}
		}

		/// <summary>
		/// Add alert subscription
		/// </summary>
		private void Add_Click(object sender, System.EventArgs e)
		{
			// SubscribeForAlert runs as a background job, and AddSubscriptionCallback receives any
			// exception it throws.
			MethodInvoker del = new MethodInvoker(SubscribeForAlert);
			RALSATOR.Jobs.IJob job = RALSATOR.Jobs.JobCreator.CreateJob(del, AddSubscriptionCallback);
			this.bt.ExecuteJob(job, this._progressMonitor);
		}

		/// <summary>
		/// Add subscription callback - called by job mechanism
		/// </summary>
		void AddSubscriptionCallback(object result, Exception exception)
		{
			// On success only the end of background work is reported, and the list is not touched
			// here.
			if (exception == null)
			{
				OnBackgroundWorkFinished(null);
				return;
			}

			// else
			ErrorMessagesResourceProxy erm = ErrorMessagesResourceProxy.Instance;

			string errorMessage = erm.GetResourceString("EventFilter_errSubscriptionError");

			// Only this exception type adds its own message to the generic text, so any other
			// failure, such as a bad IP address, shows just the resource string.
			Intel.Manageability.Exceptions.PETEventsManageabilityException petEventsManageabilityException = exception as Intel.Manageability.Exceptions.PETEventsManageabilityException;

			if (petEventsManageabilityException != null)
			{
				errorMessage += "\n";
				errorMessage += petEventsManageabilityException.Message;
			}

			this.Invoke(new MethodInvoker(delegate
			{
				MessageBox.Show(this, errorMessage,
				ResourceFormatHelper.TryFormat(erm.GetResourceString("AMTConsole_errCaption"), new object[] { AmtConsole.GetBrand(_handle) }),
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			}));

			// Because Invoke waits for the dialog, the work is reported finished only after the
			// user closes the message box.
			OnBackgroundWorkFinished(null);

		}

		// Method executed in background worker
		private void SubscribeForAlert()
		{
			// The start is reported before the alert check, so it is signaled even when the method
			// returns without subscribing.
			OnBackgroundWorkStarted(null);

			if (null == _currentAlert)
			{
				// no subscription to add
				return;
			}

			// get IP
			IPAddress IP = IPAddress.Parse(_tbIPAddress.Text);
			// IPAddress.Parse has already thrown FormatException if the text is not an address.
			// The checkbox is read on the UI thread, and the model gets null as the community
			// string when the box is unchecked.
			bool useCustomCommunityString = false;
			this.Invoke(new MethodInvoker(delegate { useCustomCommunityString = _checkBoxCustomCommunityString.Checked; }));

			// inform the model that we are subscribing
			_amtModel.SubscribeForGeneralAlert(_currentAlert, IP,
				useCustomCommunityString ? _tbCommunityString.Text : null);
		}

		// Remove alert subscriptions
		private void _btnRemove_Click(object sender, System.EventArgs e)
		{
			// are selected items present
			if (_lvSubscribers.SelectedItems.Count > 0)
			{
				// Clicking with nothing selected starts no job.
				MethodInvoker del = new MethodInvoker(RemoveSubscriptions);
				RALSATOR.Jobs.IJob job = RALSATOR.Jobs.JobCreator.CreateJob(del, BackgroundWorkFinishedCallback);
				bt.ExecuteJob(job, _progressMonitor);
			}
		}

		// Method executed in background worker
		private void RemoveSubscriptions()
		{
			// Stays null if the selection was cleared before the job ran, and it is then passed to
			// the model as it is.
			List<AmtAlertSubscriptionBase> removedSubscriptions = null;

			this.Invoke(new MethodInvoker(delegate
			{
				if (_lvSubscribers.SelectedItems.Count > 0)
				{
					// The start is reported only when there are rows to remove, and it happens on
					// the UI thread.
					OnBackgroundWorkStarted(null);
					removedSubscriptions = new List<AmtAlertSubscriptionBase>(_lvSubscribers.SelectedItems.Count);

					foreach (ListViewItem item in _lvSubscribers.SelectedItems)
					{
						// The Tag is cast with as, so a row whose Tag is not a subscription adds a
						// null entry.
						AmtAlertSubscriptionBase subscription =
							item.Tag as AmtAlertSubscriptionBase;

						removedSubscriptions.Add(subscription);
					}

				}
			}));

			// inform model
			_amtModel.RemoveSubscriptions(_currentAlert, removedSubscriptions);
		}

		#region AmtModel.AmtEventSubscriptionsChanged handler
		/// <summary>
		/// Matching on AlertSubscriptionID ignores refreshes for other alerts. This handler reads
		/// _currentAlert without a null check, so it expects CurrentAlert to be set first.
		/// </summary>
		public void SubscriptionsRefreshed(object sender, SubscriptionsRefreshedEventArgs args)
		{
			// only refresh subscriptions for this particular alert
			// to minimize the number of requests
			if (args.Alert.AlertSubscriptionID == _currentAlert.AlertSubscriptionID)
			{
				UpdateForm(args.Subscriptions);
			}
		}

		/// <summary>
		/// Community string refreshed event handler
		/// </summary>
		public void CommunityStringRefreshed(object sender, CommunityStringRefreshedEventArgs e)
		{
			_tbCommunityString.Text = e.CommunityString;
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here, and the base class handles everything
			// else.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._panelHeader = new System.Windows.Forms.Panel();
			this._panelHeaderLayout = new System.Windows.Forms.TableLayoutPanel();
			this._lblHeader = new System.Windows.Forms.Label();
			this._panelProgress = new System.Windows.Forms.Panel();
			this._panelCurrentSubscribers = new System.Windows.Forms.Panel();
			this._groupBoxCurrentSubscriptions = new System.Windows.Forms.GroupBox();
			this._btnRemove = new System.Windows.Forms.Button();
			this._lvSubscribers = new System.Windows.Forms.ListView();
			this._panelAddSubscriber = new System.Windows.Forms.Panel();
			this._groupBoxAddSubscriber = new System.Windows.Forms.GroupBox();
			this._lblCommunityString = new System.Windows.Forms.Label();
			this._tbCommunityString = new System.Windows.Forms.TextBox();
			this._checkBoxCustomCommunityString = new System.Windows.Forms.CheckBox();
			this._btnAdd = new System.Windows.Forms.Button();
			this._tbIPAddress = new System.Windows.Forms.TextBox();
			this._lblIPAddress = new System.Windows.Forms.Label();
			this._panelHeader.SuspendLayout();
			this._panelHeaderLayout.SuspendLayout();
			this._panelCurrentSubscribers.SuspendLayout();
			this._groupBoxCurrentSubscriptions.SuspendLayout();
			this._panelAddSubscriber.SuspendLayout();
			this._groupBoxAddSubscriber.SuspendLayout();
			this.SuspendLayout();
			// 
			// _panelHeader
			// 
			this._panelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._panelHeader.Controls.Add(this._panelHeaderLayout);
			this._panelHeader.Location = new System.Drawing.Point(11, 0);
			this._panelHeader.Name = "_panelHeader";
			this._panelHeader.Size = new System.Drawing.Size(404, 35);
			this._panelHeader.TabIndex = 1;
			// 
			// _panelHeaderLayout
			// 
			this._panelHeaderLayout.ColumnCount = 2;
			this._panelHeaderLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90.47619F));
			this._panelHeaderLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.523809F));
			this._panelHeaderLayout.Controls.Add(this._lblHeader, 0, 0);
			this._panelHeaderLayout.Controls.Add(this._panelProgress, 1, 0);
			this._panelHeaderLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelHeaderLayout.Location = new System.Drawing.Point(0, 0);
			this._panelHeaderLayout.Name = "_panelHeaderLayout";
			this._panelHeaderLayout.RowCount = 1;
			this._panelHeaderLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._panelHeaderLayout.Size = new System.Drawing.Size(404, 35);
			this._panelHeaderLayout.TabIndex = 1;
			// 
			// _lblHeader
			// 
			this._lblHeader.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._lblHeader.AutoSize = true;
			this._lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._lblHeader.Location = new System.Drawing.Point(3, 8);
			this._lblHeader.Name = "_lblHeader";
			this._lblHeader.Size = new System.Drawing.Size(159, 18);
			this._lblHeader.TabIndex = 0;
			this._lblHeader.Text = "Alert Subscriptions1";
			// 
			// _panelProgress
			// 
			this._panelProgress.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelProgress.Location = new System.Drawing.Point(368, 3);
			this._panelProgress.Name = "_panelProgress";
			this._panelProgress.Size = new System.Drawing.Size(33, 29);
			this._panelProgress.TabIndex = 1;
			// 
			// _panelCurrentSubscribers
			// 
			this._panelCurrentSubscribers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._panelCurrentSubscribers.Controls.Add(this._groupBoxCurrentSubscriptions);
			this._panelCurrentSubscribers.Location = new System.Drawing.Point(11, 41);
			this._panelCurrentSubscribers.Name = "_panelCurrentSubscribers";
			this._panelCurrentSubscribers.Size = new System.Drawing.Size(404, 345);
			this._panelCurrentSubscribers.TabIndex = 2;
			// 
			// _groupBoxCurrentSubscriptions
			// 
			this._groupBoxCurrentSubscriptions.Controls.Add(this._btnRemove);
			this._groupBoxCurrentSubscriptions.Controls.Add(this._lvSubscribers);
			this._groupBoxCurrentSubscriptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this._groupBoxCurrentSubscriptions.Location = new System.Drawing.Point(0, 0);
			this._groupBoxCurrentSubscriptions.Name = "_groupBoxCurrentSubscriptions";
			this._groupBoxCurrentSubscriptions.Size = new System.Drawing.Size(404, 345);
			this._groupBoxCurrentSubscriptions.TabIndex = 0;
			this._groupBoxCurrentSubscriptions.TabStop = false;
			this._groupBoxCurrentSubscriptions.Text = "Current subscribers1";
			// 
			// _btnRemove
			// 
			this._btnRemove.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this._btnRemove.Location = new System.Drawing.Point(304, 308);
			this._btnRemove.Name = "_btnRemove";
			this._btnRemove.Size = new System.Drawing.Size(85, 23);
			this._btnRemove.TabIndex = 3;
			this._btnRemove.Text = "Remove1";
			this._btnRemove.UseVisualStyleBackColor = true;
			this._btnRemove.Click += new System.EventHandler(this._btnRemove_Click);
			// 
			// _lvSubscribers
			// 
			this._lvSubscribers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._lvSubscribers.FullRowSelect = true;
			this._lvSubscribers.GridLines = true;
			this._lvSubscribers.Location = new System.Drawing.Point(13, 23);
			this._lvSubscribers.Name = "_lvSubscribers";
			this._lvSubscribers.Size = new System.Drawing.Size(376, 273);
			this._lvSubscribers.TabIndex = 1;
			this._lvSubscribers.UseCompatibleStateImageBehavior = false;
			this._lvSubscribers.View = System.Windows.Forms.View.Details;
			// 
			// _panelAddSubscriber
			// 
			this._panelAddSubscriber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._panelAddSubscriber.Controls.Add(this._groupBoxAddSubscriber);
			this._panelAddSubscriber.Location = new System.Drawing.Point(11, 392);
			this._panelAddSubscriber.Name = "_panelAddSubscriber";
			this._panelAddSubscriber.Size = new System.Drawing.Size(404, 147);
			this._panelAddSubscriber.TabIndex = 3;
			// 
			// _groupBoxAddSubscriber
			// 
			this._groupBoxAddSubscriber.Controls.Add(this._lblCommunityString);
			this._groupBoxAddSubscriber.Controls.Add(this._tbCommunityString);
			this._groupBoxAddSubscriber.Controls.Add(this._checkBoxCustomCommunityString);
			this._groupBoxAddSubscriber.Controls.Add(this._btnAdd);
			this._groupBoxAddSubscriber.Controls.Add(this._tbIPAddress);
			this._groupBoxAddSubscriber.Controls.Add(this._lblIPAddress);
			this._groupBoxAddSubscriber.Dock = System.Windows.Forms.DockStyle.Fill;
			this._groupBoxAddSubscriber.Location = new System.Drawing.Point(0, 0);
			this._groupBoxAddSubscriber.Name = "_groupBoxAddSubscriber";
			this._groupBoxAddSubscriber.Size = new System.Drawing.Size(404, 147);
			this._groupBoxAddSubscriber.TabIndex = 0;
			this._groupBoxAddSubscriber.TabStop = false;
			this._groupBoxAddSubscriber.Text = "Add SNMP Subscribtion1";
			// 
			// _lblCommunityString
			// 
			this._lblCommunityString.Location = new System.Drawing.Point(9, 84);
			this._lblCommunityString.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
			this._lblCommunityString.Name = "_lblCommunityString";
			this._lblCommunityString.Size = new System.Drawing.Size(117, 26);
			this._lblCommunityString.TabIndex = 5;
			this._lblCommunityString.Text = "Community string:1";
			// 
			// _tbCommunityString
			// 
			this._tbCommunityString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._tbCommunityString.Location = new System.Drawing.Point(132, 81);
			this._tbCommunityString.Name = "_tbCommunityString";
			this._tbCommunityString.Size = new System.Drawing.Size(257, 20);
			this._tbCommunityString.TabIndex = 4;
			// 
			// _checkBoxCustomCommunityString
			// 
			this._checkBoxCustomCommunityString.AutoSize = true;
			this._checkBoxCustomCommunityString.Location = new System.Drawing.Point(13, 55);
			this._checkBoxCustomCommunityString.Name = "_checkBoxCustomCommunityString";
			this._checkBoxCustomCommunityString.Size = new System.Drawing.Size(169, 17);
			this._checkBoxCustomCommunityString.TabIndex = 3;
			this._checkBoxCustomCommunityString.Text = "Use custom community string1";
			this._checkBoxCustomCommunityString.UseVisualStyleBackColor = true;
			// 
			// _btnAdd
			// 
			this._btnAdd.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this._btnAdd.Location = new System.Drawing.Point(321, 111);
			this._btnAdd.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
			this._btnAdd.Name = "_btnAdd";
			this._btnAdd.Size = new System.Drawing.Size(68, 23);
			this._btnAdd.TabIndex = 2;
			this._btnAdd.Text = "Add1";
			this._btnAdd.UseVisualStyleBackColor = true;
			this._btnAdd.Click += new System.EventHandler(this.Add_Click);
			// 
			// _tbIPAddress
			// 
			this._tbIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._tbIPAddress.Location = new System.Drawing.Point(101, 25);
			this._tbIPAddress.Name = "_tbIPAddress";
			this._tbIPAddress.Size = new System.Drawing.Size(288, 20);
			this._tbIPAddress.TabIndex = 1;
			// 
			// _lblIPAddress
			// 
			this._lblIPAddress.Location = new System.Drawing.Point(9, 27);
			this._lblIPAddress.Name = "_lblIPAddress";
			this._lblIPAddress.Size = new System.Drawing.Size(86, 25);
			this._lblIPAddress.TabIndex = 0;
			this._lblIPAddress.Text = "IP Address:1";
			// 
			// AlertSubscriptionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this._panelAddSubscriber);
			this.Controls.Add(this._panelCurrentSubscribers);
			this.Controls.Add(this._panelHeader);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "AlertSubscriptionsControl";
			this.Padding = new System.Windows.Forms.Padding(11, 0, 11, 0);
			this.Size = new System.Drawing.Size(426, 540);
			this._panelHeader.ResumeLayout(false);
			this._panelHeaderLayout.ResumeLayout(false);
			this._panelHeaderLayout.PerformLayout();
			this._panelCurrentSubscribers.ResumeLayout(false);
			this._groupBoxCurrentSubscriptions.ResumeLayout(false);
			this._panelAddSubscriber.ResumeLayout(false);
			this._groupBoxAddSubscriber.ResumeLayout(false);
			this._groupBoxAddSubscriber.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
