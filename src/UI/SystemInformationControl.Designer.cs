namespace RALSATOR.UI
{
    partial class SystemInformationControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl _tcSystemInformation;
        private System.Windows.Forms.TabPage _tpSystemSensors;
        private System.Windows.Forms.DataGridView _dgvSensors;
        private System.Windows.Forms.GroupBox _groupBoxSensorsInformation;
        private System.Windows.Forms.TabPage _tpAlertSettings;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel _panelGrid;
        private System.Windows.Forms.Panel _panelHeader;
        private System.Windows.Forms.Label _lblHeader;
        private System.Windows.Forms.Panel _panelBody;
        private System.Windows.Forms.Panel _panelGroup;
        private System.Windows.Forms.TableLayoutPanel _tableLayout;
        private System.Windows.Forms.Label _lblRowSensorNumber;
        private System.Windows.Forms.Label _lblRowEventSeverity;
        private System.Windows.Forms.Label _lblRowEventSourceType;
        private System.Windows.Forms.Label _lblRowEventOffset;
        private System.Windows.Forms.Label _lblRowEventType;
        private System.Windows.Forms.Label _lblRowEventSensorType;
        private System.Windows.Forms.Label _lblRowSensorName;
        private System.Windows.Forms.Label _lblSensorNumber;
        private System.Windows.Forms.Label _lblEventSeverity;
        private System.Windows.Forms.Label _lblEventSourceType;
        private System.Windows.Forms.Label _lblEventOffset;
        private System.Windows.Forms.Label _lblEventType;
        private System.Windows.Forms.Label _lblSensorName;
        private System.Windows.Forms.Label _lblEventSensorType;
        private System.Windows.Forms.Panel _panelSNMPSettings;
        private System.Windows.Forms.GroupBox _groupBoxSNMPSettings;
        private System.Windows.Forms.TextBox _tbCommunityString;
        private System.Windows.Forms.Button _btnChange;
        private System.Windows.Forms.Label _lblCommunityString;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutSNMP;
        private System.Windows.Forms.TableLayoutPanel _panelHeaderLayout;
        private System.Windows.Forms.Panel _panelProgress;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._tcSystemInformation = new System.Windows.Forms.TabControl();
            this._tpSystemSensors = new System.Windows.Forms.TabPage();
            this._panelGrid = new System.Windows.Forms.Panel();
            this._panelGroup = new System.Windows.Forms.Panel();
            this._groupBoxSensorsInformation = new System.Windows.Forms.GroupBox();
            this._tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this._lblSensorNumber = new System.Windows.Forms.Label();
            this._lblEventSeverity = new System.Windows.Forms.Label();
            this._lblEventSourceType = new System.Windows.Forms.Label();
            this._lblEventOffset = new System.Windows.Forms.Label();
            this._lblEventType = new System.Windows.Forms.Label();
            this._lblSensorName = new System.Windows.Forms.Label();
            this._lblRowSensorNumber = new System.Windows.Forms.Label();
            this._lblRowEventSeverity = new System.Windows.Forms.Label();
            this._lblRowEventSourceType = new System.Windows.Forms.Label();
            this._lblRowEventOffset = new System.Windows.Forms.Label();
            this._lblRowEventType = new System.Windows.Forms.Label();
            this._lblRowSensorName = new System.Windows.Forms.Label();
            this._lblEventSensorType = new System.Windows.Forms.Label();
            this._lblRowEventSensorType = new System.Windows.Forms.Label();
            this._dgvSensors = new System.Windows.Forms.DataGridView();
            this._tpAlertSettings = new System.Windows.Forms.TabPage();
            this._panelSNMPSettings = new System.Windows.Forms.Panel();
            this._groupBoxSNMPSettings = new System.Windows.Forms.GroupBox();
            this._tableLayoutSNMP = new System.Windows.Forms.TableLayoutPanel();
            this._tbCommunityString = new System.Windows.Forms.TextBox();
            this._btnChange = new System.Windows.Forms.Button();
            this._lblCommunityString = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._panelHeader = new System.Windows.Forms.Panel();
            this._panelHeaderLayout = new System.Windows.Forms.TableLayoutPanel();
            this._lblHeader = new System.Windows.Forms.Label();
            this._panelProgress = new System.Windows.Forms.Panel();
            this._panelBody = new System.Windows.Forms.Panel();
            this._tcSystemInformation.SuspendLayout();
            this._tpSystemSensors.SuspendLayout();
            this._panelGrid.SuspendLayout();
            this._panelGroup.SuspendLayout();
            this._groupBoxSensorsInformation.SuspendLayout();
            this._tableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSensors)).BeginInit();
            this._tpAlertSettings.SuspendLayout();
            this._panelSNMPSettings.SuspendLayout();
            this._groupBoxSNMPSettings.SuspendLayout();
            this._tableLayoutSNMP.SuspendLayout();
            this._panelHeader.SuspendLayout();
            this._panelHeaderLayout.SuspendLayout();
            this._panelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tcSystemInformation
            // 
            this._tcSystemInformation.Controls.Add(this._tpSystemSensors);
            this._tcSystemInformation.Controls.Add(this._tpAlertSettings);
            this._tcSystemInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tcSystemInformation.Location = new System.Drawing.Point(0, 0);
            this._tcSystemInformation.Name = "_tcSystemInformation";
            this._tcSystemInformation.SelectedIndex = 0;
            this._tcSystemInformation.Size = new System.Drawing.Size(399, 483);
            this._tcSystemInformation.TabIndex = 0;
            // 
            // _tpSystemSensors
            // 
            this._tpSystemSensors.Controls.Add(this._panelGrid);
            this._tpSystemSensors.Location = new System.Drawing.Point(4, 22);
            this._tpSystemSensors.Name = "_tpSystemSensors";
            this._tpSystemSensors.Padding = new System.Windows.Forms.Padding(3);
            this._tpSystemSensors.Size = new System.Drawing.Size(391, 457);
            this._tpSystemSensors.TabIndex = 0;
            this._tpSystemSensors.Text = "System Sensors1";
            this._tpSystemSensors.UseVisualStyleBackColor = true;
            // 
            // _panelGrid
            // 
            this._panelGrid.Controls.Add(this._panelGroup);
            this._panelGrid.Controls.Add(this._dgvSensors);
            this._panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelGrid.Location = new System.Drawing.Point(3, 3);
            this._panelGrid.Name = "_panelGrid";
            this._panelGrid.Size = new System.Drawing.Size(385, 451);
            this._panelGrid.TabIndex = 0;
            // 
            // _panelGroup
            // 
            this._panelGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._panelGroup.Controls.Add(this._groupBoxSensorsInformation);
            this._panelGroup.Location = new System.Drawing.Point(7, 249);
            this._panelGroup.Name = "_panelGroup";
            this._panelGroup.Size = new System.Drawing.Size(371, 199);
            this._panelGroup.TabIndex = 3;
            // 
            // _groupBoxSensorsInformation
            // 
            this._groupBoxSensorsInformation.AutoSize = true;
            this._groupBoxSensorsInformation.Controls.Add(this._tableLayout);
            this._groupBoxSensorsInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupBoxSensorsInformation.Location = new System.Drawing.Point(0, 0);
            this._groupBoxSensorsInformation.Name = "_groupBoxSensorsInformation";
            this._groupBoxSensorsInformation.Size = new System.Drawing.Size(371, 199);
            this._groupBoxSensorsInformation.TabIndex = 0;
            this._groupBoxSensorsInformation.TabStop = false;
            this._groupBoxSensorsInformation.Text = "Sensors Information1";
            // 
            // _tableLayout
            // 
            this._tableLayout.ColumnCount = 2;
            this._tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.8839F));
            this._tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64.11609F));
            this._tableLayout.Controls.Add(this._lblSensorNumber, 1, 6);
            this._tableLayout.Controls.Add(this._lblEventSeverity, 1, 5);
            this._tableLayout.Controls.Add(this._lblEventSourceType, 1, 4);
            this._tableLayout.Controls.Add(this._lblEventOffset, 1, 3);
            this._tableLayout.Controls.Add(this._lblEventType, 1, 2);
            this._tableLayout.Controls.Add(this._lblSensorName, 1, 0);
            this._tableLayout.Controls.Add(this._lblRowSensorNumber, 0, 6);
            this._tableLayout.Controls.Add(this._lblRowEventSeverity, 0, 5);
            this._tableLayout.Controls.Add(this._lblRowEventSourceType, 0, 4);
            this._tableLayout.Controls.Add(this._lblRowEventOffset, 0, 3);
            this._tableLayout.Controls.Add(this._lblRowEventType, 0, 2);
            this._tableLayout.Controls.Add(this._lblRowSensorName, 0, 0);
            this._tableLayout.Controls.Add(this._lblEventSensorType, 1, 1);
            this._tableLayout.Controls.Add(this._lblRowEventSensorType, 0, 1);
            this._tableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayout.Location = new System.Drawing.Point(3, 16);
            this._tableLayout.Name = "_tableLayout";
            this._tableLayout.RowCount = 8;
            this._tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayout.Size = new System.Drawing.Size(365, 180);
            this._tableLayout.TabIndex = 0;
            // 
            // _lblSensorNumber
            // 
            this._lblSensorNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblSensorNumber.AutoSize = true;
            this._lblSensorNumber.Location = new System.Drawing.Point(133, 104);
            this._lblSensorNumber.Name = "_lblSensorNumber";
            this._lblSensorNumber.Size = new System.Drawing.Size(0, 13);
            this._lblSensorNumber.TabIndex = 13;
            // 
            // _lblEventSeverity
            // 
            this._lblEventSeverity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblEventSeverity.AutoSize = true;
            this._lblEventSeverity.Location = new System.Drawing.Point(133, 91);
            this._lblEventSeverity.Name = "_lblEventSeverity";
            this._lblEventSeverity.Size = new System.Drawing.Size(0, 13);
            this._lblEventSeverity.TabIndex = 11;
            // 
            // _lblEventSourceType
            // 
            this._lblEventSourceType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblEventSourceType.AutoSize = true;
            this._lblEventSourceType.Location = new System.Drawing.Point(133, 71);
            this._lblEventSourceType.Name = "_lblEventSourceType";
            this._lblEventSourceType.Size = new System.Drawing.Size(0, 13);
            this._lblEventSourceType.TabIndex = 9;
            // 
            // _lblEventOffset
            // 
            this._lblEventOffset.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblEventOffset.AutoSize = true;
            this._lblEventOffset.Location = new System.Drawing.Point(133, 52);
            this._lblEventOffset.Name = "_lblEventOffset";
            this._lblEventOffset.Size = new System.Drawing.Size(0, 13);
            this._lblEventOffset.TabIndex = 7;
            // 
            // _lblEventType
            // 
            this._lblEventType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblEventType.AutoSize = true;
            this._lblEventType.Location = new System.Drawing.Point(133, 39);
            this._lblEventType.Name = "_lblEventType";
            this._lblEventType.Size = new System.Drawing.Size(0, 13);
            this._lblEventType.TabIndex = 5;
            // 
            // _lblSensorName
            // 
            this._lblSensorName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblSensorName.AutoSize = true;
            this._lblSensorName.Location = new System.Drawing.Point(133, 0);
            this._lblSensorName.Name = "_lblSensorName";
            this._lblSensorName.Size = new System.Drawing.Size(0, 13);
            this._lblSensorName.TabIndex = 1;
            // 
            // _lblRowSensorNumber
            // 
            this._lblRowSensorNumber.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._lblRowSensorNumber.AutoSize = true;
            this._lblRowSensorNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lblRowSensorNumber.Location = new System.Drawing.Point(23, 104);
            this._lblRowSensorNumber.Name = "_lblRowSensorNumber";
            this._lblRowSensorNumber.Size = new System.Drawing.Size(104, 13);
            this._lblRowSensorNumber.TabIndex = 12;
            this._lblRowSensorNumber.Text = "Sensor Number:1";
            // 
            // _lblRowEventSeverity
            // 
            this._lblRowEventSeverity.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._lblRowEventSeverity.AutoSize = true;
            this._lblRowEventSeverity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lblRowEventSeverity.Location = new System.Drawing.Point(26, 91);
            this._lblRowEventSeverity.Name = "_lblRowEventSeverity";
            this._lblRowEventSeverity.Size = new System.Drawing.Size(101, 13);
            this._lblRowEventSeverity.TabIndex = 10;
            this._lblRowEventSeverity.Text = "Event Severity:1";
            // 
            // _lblRowEventSourceType
            // 
            this._lblRowEventSourceType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._lblRowEventSourceType.AutoSize = true;
            this._lblRowEventSourceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lblRowEventSourceType.Location = new System.Drawing.Point(39, 65);
            this._lblRowEventSourceType.Name = "_lblRowEventSourceType";
            this._lblRowEventSourceType.Size = new System.Drawing.Size(88, 26);
            this._lblRowEventSourceType.TabIndex = 8;
            this._lblRowEventSourceType.Text = "Event Source Type:1";
            // 
            // _lblRowEventOffset
            // 
            this._lblRowEventOffset.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._lblRowEventOffset.AutoSize = true;
            this._lblRowEventOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lblRowEventOffset.Location = new System.Drawing.Point(38, 52);
            this._lblRowEventOffset.Name = "_lblRowEventOffset";
            this._lblRowEventOffset.Size = new System.Drawing.Size(89, 13);
            this._lblRowEventOffset.TabIndex = 6;
            this._lblRowEventOffset.Text = "Event Offset:1";
            // 
            // _lblRowEventType
            // 
            this._lblRowEventType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._lblRowEventType.AutoSize = true;
            this._lblRowEventType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lblRowEventType.Location = new System.Drawing.Point(44, 39);
            this._lblRowEventType.Name = "_lblRowEventType";
            this._lblRowEventType.Size = new System.Drawing.Size(83, 13);
            this._lblRowEventType.TabIndex = 4;
            this._lblRowEventType.Text = "Event Type:1";
            // 
            // _lblRowSensorName
            // 
            this._lblRowSensorName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._lblRowSensorName.AutoSize = true;
            this._lblRowSensorName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lblRowSensorName.Location = new System.Drawing.Point(34, 0);
            this._lblRowSensorName.Name = "_lblRowSensorName";
            this._lblRowSensorName.Size = new System.Drawing.Size(93, 13);
            this._lblRowSensorName.TabIndex = 0;
            this._lblRowSensorName.Text = "Sensor Name:1";
            // 
            // _lblEventSensorType
            // 
            this._lblEventSensorType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblEventSensorType.AutoSize = true;
            this._lblEventSensorType.Location = new System.Drawing.Point(133, 19);
            this._lblEventSensorType.Name = "_lblEventSensorType";
            this._lblEventSensorType.Size = new System.Drawing.Size(0, 13);
            this._lblEventSensorType.TabIndex = 3;
            // 
            // _lblRowEventSensorType
            // 
            this._lblRowEventSensorType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._lblRowEventSensorType.AutoSize = true;
            this._lblRowEventSensorType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lblRowEventSensorType.Location = new System.Drawing.Point(40, 13);
            this._lblRowEventSensorType.Name = "_lblRowEventSensorType";
            this._lblRowEventSensorType.Size = new System.Drawing.Size(87, 26);
            this._lblRowEventSensorType.TabIndex = 2;
            this._lblRowEventSensorType.Text = "Event Sensor Type:1";
            // 
            // _dgvSensors
            // 
            this._dgvSensors.AllowUserToAddRows = false;
            this._dgvSensors.AllowUserToDeleteRows = false;
            this._dgvSensors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dgvSensors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvSensors.Location = new System.Drawing.Point(7, 8);
            this._dgvSensors.Name = "_dgvSensors";
            this._dgvSensors.ReadOnly = true;
            this._dgvSensors.Size = new System.Drawing.Size(371, 235);
            this._dgvSensors.TabIndex = 0;
            // 
            // _tpAlertSettings
            // 
            this._tpAlertSettings.Controls.Add(this._panelSNMPSettings);
            this._tpAlertSettings.Location = new System.Drawing.Point(4, 22);
            this._tpAlertSettings.Name = "_tpAlertSettings";
            this._tpAlertSettings.Padding = new System.Windows.Forms.Padding(3);
            this._tpAlertSettings.Size = new System.Drawing.Size(391, 457);
            this._tpAlertSettings.TabIndex = 1;
            this._tpAlertSettings.Text = "Alert Settings1";
            this._tpAlertSettings.UseVisualStyleBackColor = true;
            // 
            // _panelSNMPSettings
            // 
            this._panelSNMPSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._panelSNMPSettings.Controls.Add(this._groupBoxSNMPSettings);
            this._panelSNMPSettings.Location = new System.Drawing.Point(8, 8);
            this._panelSNMPSettings.Name = "_panelSNMPSettings";
            this._panelSNMPSettings.Size = new System.Drawing.Size(374, 59);
            this._panelSNMPSettings.TabIndex = 0;
            // 
            // _groupBoxSNMPSettings
            // 
            this._groupBoxSNMPSettings.Controls.Add(this._tableLayoutSNMP);
            this._groupBoxSNMPSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupBoxSNMPSettings.Location = new System.Drawing.Point(0, 0);
            this._groupBoxSNMPSettings.Name = "_groupBoxSNMPSettings";
            this._groupBoxSNMPSettings.Size = new System.Drawing.Size(374, 59);
            this._groupBoxSNMPSettings.TabIndex = 0;
            this._groupBoxSNMPSettings.TabStop = false;
            this._groupBoxSNMPSettings.Text = "SNMP Settings1";
            // 
            // _tableLayoutSNMP
            // 
            this._tableLayoutSNMP.ColumnCount = 3;
            this._tableLayoutSNMP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutSNMP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutSNMP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutSNMP.Controls.Add(this._tbCommunityString, 1, 0);
            this._tableLayoutSNMP.Controls.Add(this._btnChange, 2, 0);
            this._tableLayoutSNMP.Controls.Add(this._lblCommunityString, 0, 0);
            this._tableLayoutSNMP.Dock = System.Windows.Forms.DockStyle.Top;
            this._tableLayoutSNMP.Location = new System.Drawing.Point(3, 16);
            this._tableLayoutSNMP.Name = "_tableLayoutSNMP";
            this._tableLayoutSNMP.RowCount = 1;
            this._tableLayoutSNMP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutSNMP.Size = new System.Drawing.Size(368, 34);
            this._tableLayoutSNMP.TabIndex = 0;
            // 
            // _tbCommunityString
            // 
            this._tbCommunityString.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._tbCommunityString.Location = new System.Drawing.Point(106, 7);
            this._tbCommunityString.Name = "_tbCommunityString";
            this._tbCommunityString.ReadOnly = true;
            this._tbCommunityString.Size = new System.Drawing.Size(169, 20);
            this._tbCommunityString.TabIndex = 1;
            this._tbCommunityString.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _btnChange
            // 
            this._btnChange.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._btnChange.AutoSize = true;
            this._btnChange.Location = new System.Drawing.Point(285, 5);
            this._btnChange.Margin = new System.Windows.Forms.Padding(7, 0, 9, 0);
            this._btnChange.Name = "_btnChange";
            this._btnChange.Size = new System.Drawing.Size(74, 23);
            this._btnChange.TabIndex = 2;
            this._btnChange.Text = "&Change...1";
            this._btnChange.UseVisualStyleBackColor = true;
            this._btnChange.Click += new System.EventHandler(this._btnChange_Click);
            // 
            // _lblCommunityString
            // 
            this._lblCommunityString.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblCommunityString.AutoSize = true;
            this._lblCommunityString.Location = new System.Drawing.Point(3, 10);
            this._lblCommunityString.Name = "_lblCommunityString";
            this._lblCommunityString.Size = new System.Drawing.Size(97, 13);
            this._lblCommunityString.TabIndex = 0;
            this._lblCommunityString.Text = "&Community String:1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(3, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Alert Subscriptions";
            // 
            // _panelHeader
            // 
            this._panelHeader.Controls.Add(this._panelHeaderLayout);
            this._panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelHeader.Location = new System.Drawing.Point(0, 0);
            this._panelHeader.Name = "_panelHeader";
            this._panelHeader.Size = new System.Drawing.Size(399, 35);
            this._panelHeader.TabIndex = 2;
            // 
            // _panelHeaderLayout
            // 
            this._panelHeaderLayout.ColumnCount = 2;
            this._panelHeaderLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90.49806F));
            this._panelHeaderLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.501935F));
            this._panelHeaderLayout.Controls.Add(this._lblHeader, 0, 0);
            this._panelHeaderLayout.Controls.Add(this._panelProgress, 1, 0);
            this._panelHeaderLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelHeaderLayout.Location = new System.Drawing.Point(0, 0);
            this._panelHeaderLayout.Name = "_panelHeaderLayout";
            this._panelHeaderLayout.RowCount = 1;
            this._panelHeaderLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._panelHeaderLayout.Size = new System.Drawing.Size(399, 35);
            this._panelHeaderLayout.TabIndex = 0;
            // 
            // _lblHeader
            // 
            this._lblHeader.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblHeader.AutoSize = true;
            this._lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lblHeader.Location = new System.Drawing.Point(3, 8);
            this._lblHeader.Name = "_lblHeader";
            this._lblHeader.Size = new System.Drawing.Size(163, 18);
            this._lblHeader.TabIndex = 0;
            this._lblHeader.Text = "System Information1";
            // 
            // _panelProgress
            // 
            this._panelProgress.Location = new System.Drawing.Point(364, 3);
            this._panelProgress.Name = "_panelProgress";
            this._panelProgress.Size = new System.Drawing.Size(32, 29);
            this._panelProgress.TabIndex = 1;
            // 
            // _panelBody
            // 
            this._panelBody.Controls.Add(this._tcSystemInformation);
            this._panelBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelBody.Location = new System.Drawing.Point(0, 35);
            this._panelBody.Name = "_panelBody";
            this._panelBody.Size = new System.Drawing.Size(399, 483);
            this._panelBody.TabIndex = 3;
            // 
            // SystemInformationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panelBody);
            this.Controls.Add(this._panelHeader);
            this.Name = "SystemInformationControl";
            this.Size = new System.Drawing.Size(399, 518);
            this._tcSystemInformation.ResumeLayout(false);
            this._tpSystemSensors.ResumeLayout(false);
            this._panelGrid.ResumeLayout(false);
            this._panelGroup.ResumeLayout(false);
            this._panelGroup.PerformLayout();
            this._groupBoxSensorsInformation.ResumeLayout(false);
            this._tableLayout.ResumeLayout(false);
            this._tableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSensors)).EndInit();
            this._tpAlertSettings.ResumeLayout(false);
            this._panelSNMPSettings.ResumeLayout(false);
            this._groupBoxSNMPSettings.ResumeLayout(false);
            this._tableLayoutSNMP.ResumeLayout(false);
            this._tableLayoutSNMP.PerformLayout();
            this._panelHeader.ResumeLayout(false);
            this._panelHeaderLayout.ResumeLayout(false);
            this._panelHeaderLayout.PerformLayout();
            this._panelBody.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
