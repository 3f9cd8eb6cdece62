/*
 * Shows a remote system's event sensors and SNMP community string on two tabs, filled by the model
 * refresh callbacks. SensorsRefreshed wraps each sensor in a proxy inside a BindingSource and
 * hands the grid update to ControlHelper.SafeInvoke. That update replaces the grid columns with
 * one sensor column. Selecting a row fills the detail labels from the proxy's sensor.
 * CommunityStringRefreshed stores the string and shows it read-only, and the Change button opens a
 * dialog with it and the constructor's handle.
 */
using System;
using System.Windows.Forms;
using RALSATOR.RemoteStack;
using RALSATOR.AmtSpecific;

namespace RALSATOR.UI
{
    public partial class SystemInformationControl : InformationControlBase
    {
        public SystemInformationControl(AmtModel amtModel, uint handle)
            : base(amtModel)
        {
            // The handle is kept only to be passed unchanged to the community string dialog.
            this._handle = handle;
            InitializeComponent();
        }
        #region Event process methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // With auto generation off, only the column from CreateBindableColumn appears;
            // otherwise each public proxy property, SensorString and Sensor, would get a column of
            // its own.
            this._dgvSensors.AutoGenerateColumns = false;

            // Selection handling is attached once binding completes rather than here, so it is not
            // wired up before the grid has data.
            this._dgvSensors.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(_dgvSensors_DataBindingComplete);

            // The progress control is placed in the small right-hand cell of the header layout.
            this._panelProgress.Controls.Add(this._progressControl.ExposedControl);
            this._tbCommunityString.Enabled = true;
            this._tbCommunityString.ReadOnly = true;
            LocalizeControls();
        }

        private void LocalizeControls()
        {
            WinFormsResourceProxy winformsResource = WinFormsResourceProxy.Instance;

            winformsResource.SetString(this._lblHeader);
            winformsResource.SetString(this._tpAlertSettings);
            winformsResource.SetString(this._tpSystemSensors);
            winformsResource.SetString(this._groupBoxSensorsInformation);
            winformsResource.SetString(this._lblRowEventOffset);
            winformsResource.SetString(this._lblRowEventSensorType);
            winformsResource.SetString(this._lblRowEventSeverity);
            winformsResource.SetString(this._lblRowEventSourceType);
            winformsResource.SetString(this._lblRowEventType);
            winformsResource.SetString(this._lblRowSensorName);
            winformsResource.SetString(this._lblRowSensorNumber);
            winformsResource.SetString(this._groupBoxSNMPSettings);
            winformsResource.SetString(this._lblCommunityString);
            winformsResource.SetString(this._btnChange);
        }

        private void _dgvSensors_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            this._dgvSensors.SelectionChanged += new EventHandler(_dgvSensors_SelectionChanged);
        }

        private void _dgvSensors_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // CurrentRow is null when the grid has no current row, and the labels then keep
                // their previous text.
                if (this._dgvSensors.CurrentRow != null)
                {
                    EventSensorBoundProxy eventSensorBoundProxy = this._dgvSensors.CurrentRow.DataBoundItem as EventSensorBoundProxy;
                    AmtEventSensor sensor = eventSensorBoundProxy.Sensor;

                    this._lblEventSensorType.Text = eventSensorBoundProxy.Sensor.EventSensorTypeStr;
                    this._lblSensorName.Text = eventSensorBoundProxy.SensorString;
                    this._lblEventType.Text = sensor.EventTypeStr;
                    this._lblEventOffset.Text = sensor.EventOffset.ToString();
                    this._lblEventSourceType.Text = sensor.EventSourceTypeStr;
                    this._lblEventSeverity.Text = sensor.EventSeverityStr;
                    // Shown as uppercase hex with a prefix, so a sensor number of 26 becomes
                    // "0x1A".
                    this._lblSensorNumber.Text = "0x" + sensor.SensorNumber.ToString("X");
                }
            }
            catch (IndexOutOfRangeException ie)
            {
                // Only IndexOutOfRangeException is caught and logged; any other exception leaves
                // this handler.
                CalteRixLogWriter.Instance.WriteLog(ie);
            }
        }

        private DataGridViewColumn CreateBindableColumn()
        {
            // One column bound by name to the proxy's SensorString and filling the grid width; its
            // name falls back to "Sensor" when the resource lookup returns null.
            DataGridViewColumn column = new DataGridViewTextBoxColumn()
            {
                Name = AmtResourceProxy.Instance.GetResource("SensorNumber_CommonName") ?? "Sensor",
                DataPropertyName = "SensorString",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            return column;
        }

        private BindingSource CreateBindingSource(AmtEventSensor[] sensors)
        {
            BindingSource source = new BindingSource();
            // One proxy per sensor in array order; an empty array yields an empty source and an
            // empty grid.
            foreach (AmtEventSensor sensor in sensors)
            {
                source.Add(new EventSensorBoundProxy(sensor));
            }
            return source;
        }

        private void _btnChange_Click(object sender, EventArgs e)
        {
            // The dialog receives the text currently shown in the box rather than the stored
            // field.
            CommunityStringDialog dlg = new CommunityStringDialog(this._amtModel, this._tbCommunityString.Text, this._handle);

            dlg.ShowDialog(this);
        }

        #endregion

        #region IModelUpdateListener members

        public void CommunityStringRefreshed(object sender, CommunityStringRefreshedEventArgs e)
        {
            // A null argument is ignored and the current display stays as it is.
            if (e == null)
            {
                return;
            }

            // Stored before the UI delegate is built, so the delegate reads this value when it
            // runs.
            this._communityString = e.CommunityString;

            MethodInvoker invoker = new MethodInvoker(() =>
            {
                this._tbCommunityString.Text = this._communityString;
                this._tbCommunityString.Enabled = true;
                this._tbCommunityString.ReadOnly = true;
            });
            ControlHelper.SafeInvoke(this, invoker);
        }

        public void SensorsRefreshed(object sender, SensorsRefreshedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            _sensors = e.Sensors;

            // The binding source is built on the calling thread; only the grid changes go through
            // SafeInvoke.
            BindingSource source = this.CreateBindingSource(_sensors);

            MethodInvoker invoker = new MethodInvoker(() =>
            {
                this._dgvSensors.DataSource = source;
                // Columns are cleared after the data source is set and then rebuilt, so each
                // refresh leaves exactly one column.
                this._dgvSensors.Columns.Clear();
                this._dgvSensors.Columns.Add(this.CreateBindableColumn());
            });
            ControlHelper.SafeInvoke(this, invoker);
        }

        #endregion

        #region Private members

        private AmtEventSensor[] _sensors;
        private string _communityString;
        private uint _handle;

        /// <summary>
        /// Binding wrapper whose SensorString matches the column's DataPropertyName and returns the
        /// sensor's EntityStr, while Sensor gives the selection handler the full sensor object.
        /// </summary>
        private class EventSensorBoundProxy
        {
            private AmtEventSensor _amtEventSensor;

            public EventSensorBoundProxy(AmtEventSensor sensor)
            {
                this._amtEventSensor = sensor;
            }

            public string SensorString
            {
                get { return this._amtEventSensor.EntityStr; }
            }

            public AmtEventSensor Sensor
            {
                get
                {
                    return this._amtEventSensor;
                }
            }
        };
        #endregion

    }
}
