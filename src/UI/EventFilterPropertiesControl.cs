/*
 * A WinForms control that shows one AMT event filter, lets the user edit it, and tracks which
 * edits differ from the stored filter. Construction builds the child controls and one checker per
 * editable control, and OnLoad binds the combo boxes through a job. Setting CurrentFilter unhooks
 * the change listeners, copies the filter into the controls on the UI thread, then hooks the
 * listeners again. Each later edit runs that control's checker, updates the set of changed
 * controls and raises ControlHasChanges. GetChangedFilter returns a clone of the filter with the
 * control values written into it, and the Filter* handlers reset the change state when outside
 * code reports a filter event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;
using RALSATOR.AmtSpecific;
using RALSATOR.Jobs;
using RALSATOR.RemoteStack;
using RALSATOR.RemoteStack.PET;

namespace RALSATOR.UI
{
    /// <summary>
    /// Derives from InformationControlBase, which supplies the _progressControl, _progressMonitor
    /// and bt members that the constructor and OnLoad use.
    /// </summary>
    public class EventFilterPropertiesControl : InformationControlBase
    {
        /// <summary>
        /// Null until CurrentFilter is set; the checkers, CheckComboBox and
        /// CheckControlStateChanged treat null as nothing to compare against.
        /// </summary>
        private AmtEventFilter _currentFilter;

        /// <summary>
        /// Holds the controls whose value currently differs from the filter, each at most once; a
        /// count above zero means the filter has unsaved edits.
        /// </summary>
        private ArrayList _changedControls;

        /// <summary>
        /// Maps each editable control instance to a delegate that returns true while that control
        /// still matches the filter, so a change event's sender can find its own checker.
        /// </summary>
        private Dictionary<object, CheckFilterPropertyChange> _changeCheckers;

        /// <summary>
        /// Last flag passed to OnControlHasChanges; FilterHasChanges returns it and
        /// OnProgressJobDone raises it again.
        /// </summary>
        private bool _filterHasChanges;

        /// <summary>
        /// Public delegate field rather than an event; it receives the has-changes flag each time
        /// OnControlHasChanges runs.
        /// </summary>
        public EventHandler<ControlHasChangesEventArgs> ControlHasChanges;

        #region Controls

        private IContainer components;

        private GroupBox _groupFilterSettings;
        private CheckBox _cbEnableEventFilter;
        private GroupBox _groupFilterCriteria;
        private TableLayoutPanel _tableLayoutFilterCriteria;
        private ComboBox _comboEntity;
        private Label _lblEntity;
        private ComboBox _comboEntityInstance;
        private ComboBox _comboEventType;
        private ComboBox _comboEventOffset;
        private ComboBox _comboEventSensorType;
        private ComboBox _comboSensorDevice;
        private ComboBox _comboSensorNumber;
        private ComboBox _comboEventSourceType;
        private Label _lblEntityInstance;
        private Label _lblEventType;
        private Label _lblEventOffset;
        private Label _lblEventSensorType;
        private Label _lblSensorDevice;
        private Label _lblSensorNumber;
        private Label _lblEventSourceType;
        private GroupBox _groupFilterActions;
        private CheckBox _cbAlertEvent;
        private CheckBox _cbLogEvent;
        private GroupBox _groupAlertSettings;
        private TableLayoutPanel _tableLayoutAlertSettings;
        private ComboBox _comboAlertWithSeverity;
        private Label _lblAlertWithSeverity;
        private Label _lblAlertId;
        private Panel _panelHeader;
        private Panel _panelFilterSettings;
        private Panel _panelFilterCriteria;
        private Panel _panelFilterActions;
        private Panel _panelAlertSettings;
        private ComboBox _comboAlertId;
        private TableLayoutPanel _panelHeaderLayout;
        private Label _lblHeader;
        private Panel _panelProgress;
        #endregion

        /// <summary>
        /// Stores the flag before notifying, so a handler that reads FilterHasChanges during the
        /// callback sees the new value.
        /// </summary>
        private void OnControlHasChanges(bool hasChanges)
        {
            _filterHasChanges = hasChanges;
            if (ControlHasChanges != null)
            {
                ControlHasChanges(this, new ControlHasChangesEventArgs(hasChanges));
            }
        }

        /// <summary>
        /// Raises the stored flag again without changing it, so listeners can resynchronise after a
        /// progress job ends.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2122")]
        public void OnProgressJobDone(object sender, EventArgs arg)
        {
            OnControlHasChanges(_filterHasChanges);
        }

        /// <summary>
        /// Creates no child controls and no change bookkeeping, so only the AmtModel constructor
        /// gives a usable control.
        /// </summary>
        public EventFilterPropertiesControl()
        {
            
        }

        public EventFilterPropertiesControl(AmtModel amtModel) :
            base(amtModel)
        {
            // InitializeComponent must run first, because the change checkers use the control
            // instances as dictionary keys and a null key would make Dictionary.Add throw.
            InitializeComponent();
            _changedControls = new ArrayList();
            InitializeChangeCheckers();
            // Places the base class's progress indicator in the small header cell to the right of
            // the title.
            _panelProgress.Controls.Add(_progressControl.ExposedControl);
        }

        /// <summary>
        /// Rebuilds the event offset list for the selected event type by looking up that type's Key
        /// in EventTypesResource, then selects the current filter's stored offset.
        /// </summary>
        private void ComboBoxEventType_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the list is empty or cleared, and there is then no event
            // type to look up.
            if (_comboEventType.SelectedIndex < 0)
                return;

            AmtResourceProxy proxy = AmtResourceProxy.Instance;

            if (_comboEventType != null)
            {
                IPetResourceItem item = _comboEventType.SelectedItem as IPetResourceItem;
                if (item != null)
                {
                    IPetResourceItem[] items = proxy.EventTypesResource[item.Key];
                    // The old offsets are unbound first; when the type has no offset list, the
                    // combo stays empty and disabled, its SelectedValue is null, and
                    // GetChangedFilter writes 0x0F.
                    _comboEventOffset.DataSource = null;
                    if (items == null)
                    {
                        _comboEventOffset.Enabled = false;
                        return;
                    }
                    _comboEventOffset.Enabled = true;
                    BindComboBox(items, _comboEventOffset);
                    // Set again here because OnCurrentFilterChanged assigns the offset before this
                    // list is rebuilt for the new event type.
                    _comboEventOffset.SelectedValue = _currentFilter.Filter.EventOffset;
                }
            }
        }

        /// <summary>
        /// Each checker returns true when its control equals the filter value. The check boxes
        /// compare Checked against one bit, and the combo boxes compare through CheckComboBox by
        /// property name.
        /// </summary>
        private void InitializeChangeCheckers()
        {
            _changeCheckers = new Dictionary<object, CheckFilterPropertyChange>();

            _changeCheckers.Add(_cbEnableEventFilter,
                () =>
                {
                    // the '&' operator checks whether the event filter
                    // state bit is set (1) or reset (0) in the FC field
                    if ((_currentFilter != null) && (_cbEnableEventFilter.Checked == ((_currentFilter.Filter.FilterConfiguration & 0x80) == 0x80)))
                    {
                        // Example: FilterConfiguration 0x85 & 0x80 gives 0x80, so the bit is set,
                        // and a ticked box counts as unchanged.
                        return true;
                    }
                    return false;
                });

            // Log and alert use the same FilterAction byte: log is bit 7 (0x80) and alert is bit 0
            // (0x01).
            _changeCheckers.Add(_cbLogEvent,
                () =>
                {
                    // the '&' operator checks whether the log event bit is
                    // set (1) or reset (0) in the FA field
                    if ((_currentFilter != null) && (_cbLogEvent.Checked == ((_currentFilter.Filter.FilterAction & 0x80) == 0x80)))
                    {
                        return true;
                    }
                    return false;
                });

            _changeCheckers.Add(_cbAlertEvent,
                () =>
                {
                    // the '&' operator checks whether the alert event bit is
                    // set (1) or reset (0) in the FA field
                    if ((_currentFilter != null) && (_cbAlertEvent.Checked == ((_currentFilter.Filter.FilterAction & 0x01) == 0x01)))
                    {
                        return true;
                    }
                    return false;
                });

            // Each property name is looked up on EventFilterType by reflection; a name that
            // matches no property makes the checker always return false, so that control always
            // counts as changed.
            _changeCheckers.Add(_comboAlertId,
                () =>
                {
                    return CheckComboBox(_comboAlertId, "AlertSubscriptionPolicyID");
                });

            _changeCheckers.Add(_comboAlertWithSeverity,
                () =>
                {
                    return CheckComboBox(_comboAlertWithSeverity, "EventSeverity");
                });

            _changeCheckers.Add(_comboEntity,
                () =>
                {
                    return CheckComboBox(_comboEntity, "Entity");
                });

            _changeCheckers.Add(_comboEventSensorType,
                () =>
                {
                    return CheckComboBox(_comboEventSensorType, "EventSensorType");
                });

            _changeCheckers.Add(_comboEventSourceType,
                () =>
                {
                    return CheckComboBox(_comboEventSourceType, "EventSourceType");

                });

            _changeCheckers.Add(_comboEventType,
                () =>
                {
                    return CheckComboBox(_comboEventType, "EventType");
                });

            _changeCheckers.Add(_comboEntityInstance,
                () =>
                {
                    return CheckComboBox(_comboEntityInstance, "EntityInstance");
                });

            _changeCheckers.Add(_comboEventOffset,
                () =>
                {
                    return CheckComboBox(_comboEventOffset, "EventOffset");
                });

            _changeCheckers.Add(_comboSensorDevice,
                () =>
                {
                    return CheckComboBox(_comboSensorDevice, "DeviceAddress");
                });

            _changeCheckers.Add(_comboSensorNumber,
                () =>
                {
                    return CheckComboBox(_comboSensorNumber, "SensorNumber");
                });

        }

        /// <summary>
        /// Reads the named property from the current filter by reflection and compares it with the
        /// combo's SelectedValue using Equals. Boxed Equals is type-sensitive: a boxed int 5 is not
        /// equal to a boxed byte 5, so each item Key must have the same type as the property.
        /// </summary>
        private bool CheckComboBox(ComboBox comboBox,
            string propertyName)
        {
            if (_currentFilter != null)
            {
                try
                {
                    PropertyInfo propertyInfo = typeof(EventFilterType).GetProperty(propertyName);
                    if (propertyInfo != null)
                    {
                        object value = propertyInfo.GetValue(_currentFilter.Filter, null);
                        // A null SelectedValue throws here; the catch logs it and the method
                        // returns false, so an empty combo counts as changed.
                        if (comboBox.SelectedValue.Equals(value))
                        {
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is logged and treated as a mismatch rather than passed to the
                    // event source.
                    CalteRixLogWriter.Instance.WriteLog(ex);
                }
            }
            return false;
        }

        /// <summary>
        /// Shared handler for all thirteen tracked controls; it keeps _changedControls in step with
        /// the checkers and always reports whether any control still differs.
        /// </summary>
        private void CheckControlStateChanged(object sender, EventArgs e)
        {
            if (_currentFilter == null)
            {
                return;
            }

            // The indexer throws KeyNotFoundException for an unknown sender; every control hooked
            // in BoundChangeListeners has an entry.
            CheckFilterPropertyChange methodToCheckPropertyChange = _changeCheckers[sender];
            if (methodToCheckPropertyChange != null)
            {
                // Example: ticking Log Event adds the box, and unticking it removes it again, so
                // the count returns to 0 and false is raised.
                if (methodToCheckPropertyChange() == true)
                {
                    if (_changedControls.Contains(sender))
                    {
                        _changedControls.Remove(sender);
                    }
                }
                else if (!_changedControls.Contains(sender))
                {
                    _changedControls.Add(sender);
                }
            }
            // Raised on every call, even when the set did not change.
            OnControlHasChanges(_changedControls.Count > 0);
        }

        /// <summary>
        /// Binds every criteria and severity combo from the resource proxy; the alert ID list comes
        /// from AlertsRefreshed and the offset list from the event type handler.
        /// </summary>
        private void BindComponents()
        {
            AmtResourceProxy resourceProxy = AmtResourceProxy.Instance;
            BindComboBox(resourceProxy.EntityTypesResource, _comboEntity);
            BindComboBox(resourceProxy.EventTypesResource, _comboEventType);
            BindComboBox(resourceProxy.EventSensorTypesResource, _comboEventSensorType);
            BindComboBox(resourceProxy.EventSourceTypeResource, _comboEventSourceType);
            BindComboBox(resourceProxy.EventSeverityResource, _comboAlertWithSeverity);
            BindComboBox(resourceProxy.EntityInstanceResource, _comboEntityInstance);
            BindComboBox(resourceProxy.SensorDeviceResource, _comboSensorDevice);
            BindComboBox(resourceProxy.SensorNumberResource, _comboSensorNumber);
        }

        /// <summary>
        /// Items are shown by their Value and selected by their Key; a null array leaves the combo
        /// as it was.
        /// </summary>
        private void BindComboBox(IPetResourceItem[] items,
            ComboBox comboBox)
        {
            if (items != null)
            {
                comboBox.DataSource = items;
                comboBox.DisplayMember = "Value";
                comboBox.ValueMember = "Key";
            }
        }

        /// <summary>
        /// Uses the resource's BindableItems array, so the null rule of the array overload applies
        /// here too.
        /// </summary>
        private void BindComboBox(IPetResource petResource,
            ComboBox comboBox)
        {
            BindComboBox(petResource.BindableItems,
                comboBox);
        }

        /// <summary>
        /// Assigning a filter immediately pushes its values into the controls and restarts change
        /// tracking.
        /// </summary>
        public AmtEventFilter CurrentFilter
        {
            get { return _currentFilter; }
            set
            {
                _currentFilter = value;
                OnCurrentFilterChanged();
            }
        }

        /// <summary>
        /// Reflects the last state raised through OnControlHasChanges, not a fresh comparison.
        /// </summary>
        public bool FilterHasChanges
        {
            get
            {
                return _filterHasChanges;
            }
        }

        /// <summary>
        /// Listeners are detached while values are assigned, so the programmatic selections are not
        /// recorded as user edits; they are reattached afterwards.
        /// </summary>
        private void OnCurrentFilterChanged()
        {
            _changedControls.Clear();
            UnboundChangeListeners();
            MethodInvoker invoker =
                () =>
                {
                    _cbEnableEventFilter.Checked = ((_currentFilter.Filter.FilterConfiguration & 0x80) == 0x80);
                    _cbLogEvent.Checked = ((_currentFilter.Filter.FilterAction & 0x80) == 0x80);
                    _cbAlertEvent.Checked = ((_currentFilter.Filter.FilterAction & 0x01) == 0x01);
                    _comboEventType.SelectedValue = _currentFilter.Filter.EventType;
                    _comboEntity.SelectedValue = _currentFilter.Filter.Entity;
                    _comboEventSensorType.SelectedValue = _currentFilter.Filter.EventSensorType;
                    _comboEventSourceType.SelectedValue = _currentFilter.Filter.EventSourceType;
                    _comboAlertWithSeverity.SelectedValue = _currentFilter.Filter.EventSeverity;
                    _comboAlertId.SelectedValue = _currentFilter.AlertID;
                    _comboEntityInstance.SelectedValue = _currentFilter.Filter.EntityInstance;
                    _comboSensorDevice.SelectedValue = _currentFilter.Filter.DeviceAddress;
                    _comboSensorNumber.SelectedValue = _currentFilter.Filter.SensorNumber;
                    _comboEventOffset.SelectedValue = _currentFilter.Filter.EventOffset;
                    // Called directly so the offset list matches the new event type even when
                    // SelectedValueChanged does not fire.
                    ComboBoxEventType_SelectedValueChanged(this, null);
                    // Leaves the set empty after population, so a newly shown filter starts with
                    // no changes.
                    _changedControls.Clear();
                };
            // Invoke runs the delegate on the control's UI thread and waits, so the setter may be
            // called from another thread.
            Invoke(invoker);
            BoundChangeListeners();
        }

        /// <summary>
        /// Must list the same controls and events as BoundChangeListeners; removing a handler that
        /// is not attached has no effect, so repeated calls are harmless.
        /// </summary>
        private void UnboundChangeListeners()
        {
            _cbLogEvent.CheckStateChanged -= CheckControlStateChanged;
            _cbEnableEventFilter.CheckStateChanged -= CheckControlStateChanged;
            _cbAlertEvent.CheckStateChanged -= CheckControlStateChanged;
            _comboAlertId.SelectedIndexChanged -= CheckControlStateChanged;
            _comboAlertWithSeverity.SelectedIndexChanged -= CheckControlStateChanged;
            _comboEntity.SelectedIndexChanged -= CheckControlStateChanged;
            _comboEntityInstance.SelectedIndexChanged -= CheckControlStateChanged;
            _comboEventOffset.SelectedIndexChanged -= CheckControlStateChanged;
            _comboEventSensorType.SelectedIndexChanged -= CheckControlStateChanged;
            _comboEventSourceType.SelectedIndexChanged -= CheckControlStateChanged;
            _comboEventType.SelectedIndexChanged -= CheckControlStateChanged;
            _comboSensorDevice.SelectedIndexChanged -= CheckControlStateChanged;
            _comboSensorNumber.SelectedIndexChanged -= CheckControlStateChanged;
        }

        /// <summary>
        /// Localizes the texts at once, then runs LoadForm as a job with the progress monitor;
        /// LoadFinishedCallback receives its outcome.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            LocalizeControls();

            IJob loadingForm = JobCreator.CreateJob(
                LoadForm, LoadFinishedCallback);
            bt.ExecuteJob(loadingForm, _progressMonitor);
        }

        /// <summary>
        /// Only labels, group boxes and check boxes get localized text; combo box contents come
        /// from the bound resources.
        /// </summary>
        private void LocalizeControls()
        {
            WinFormsResourceProxy proxy = WinFormsResourceProxy.Instance;
            proxy.SetString(_lblHeader);
            proxy.SetString(_groupFilterSettings);
            proxy.SetString(_cbEnableEventFilter);
            proxy.SetString(_groupFilterCriteria);
            proxy.SetString(_lblEntity);
            proxy.SetString(_lblEntityInstance);
            proxy.SetString(_lblEventOffset);
            proxy.SetString(_lblEventSensorType);
            proxy.SetString(_lblEventSourceType);
            proxy.SetString(_lblEventType);
            proxy.SetString(_lblSensorDevice);
            proxy.SetString(_lblSensorNumber);
            proxy.SetString(_groupFilterActions);
            proxy.SetString(_cbLogEvent);
            proxy.SetString(_cbAlertEvent);
            proxy.SetString(_groupAlertSettings);
            proxy.SetString(_lblAlertId);
            proxy.SetString(_lblAlertWithSeverity);
        }

        /// <summary>
        /// Marshals to the UI thread with Invoke. The offset handler is attached only after
        /// binding, so the initial binding of the event type list does not run it.
        /// </summary>
        private void LoadForm()
        {
            MethodInvoker invoker =
                () =>
                    {
                        BindComponents();
                        _comboEventType.SelectedValueChanged += ComboBoxEventType_SelectedValueChanged;
                    };
            Invoke(invoker);
        }

        /// <summary>
        /// A failed load is only logged, and the combo boxes then stay unbound.
        /// </summary>
        private void LoadFinishedCallback(object result, Exception exception)
        {
            if (exception != null)
            {
                CalteRixLogWriter.Instance.WriteLog(exception);
            }
        }

        /// <summary>
        /// Check boxes report through CheckStateChanged and combo boxes through
        /// SelectedIndexChanged. This runs only from OnCurrentFilterChanged, so changes are tracked
        /// only after a filter has been assigned.
        /// </summary>
        private void BoundChangeListeners()
        {
            _cbLogEvent.CheckStateChanged += CheckControlStateChanged;
            _cbEnableEventFilter.CheckStateChanged += CheckControlStateChanged;
            _cbAlertEvent.CheckStateChanged += CheckControlStateChanged;
            _comboAlertId.SelectedIndexChanged += CheckControlStateChanged;
            _comboAlertWithSeverity.SelectedIndexChanged += CheckControlStateChanged;
            _comboEntity.SelectedIndexChanged += CheckControlStateChanged;
            _comboEntityInstance.SelectedIndexChanged += CheckControlStateChanged;
            _comboEventOffset.SelectedIndexChanged += CheckControlStateChanged;
            _comboEventSensorType.SelectedIndexChanged += CheckControlStateChanged;
            _comboEventSourceType.SelectedIndexChanged += CheckControlStateChanged;
            _comboEventType.SelectedIndexChanged += CheckControlStateChanged;
            _comboSensorDevice.SelectedIndexChanged += CheckControlStateChanged;
            _comboSensorNumber.SelectedIndexChanged += CheckControlStateChanged;
        }

        /// <summary>
        /// Returns null when no filter is set; otherwise it returns a clone carrying the current
        /// control values, and the stored filter is not modified.
        /// </summary>
        public AmtEventFilter GetChangedFilter()
        {
            AmtEventFilter toRet = null;

            MethodInvoker invoker =
                () =>
                    {
                        if (_currentFilter != null)
                        {
                            toRet = _currentFilter.Clone();

                            // the '|' operator works as follows
                            // (x | 1) sets the x bit to 1; (x | 0) leaves the x bit unchanged
                            // the '&' operator works as follows
                            // (x & 1) leaves the x bit unchanged; (x & 0) set the x bit to 0

                            if (_cbEnableEventFilter.Checked)
                            {
                                // OR with 0x80 sets bit 7 and keeps the other bits, for example
                                // 0x05 becomes 0x85.
                                toRet.Filter.FilterConfiguration =
                                    (byte)(toRet.Filter.FilterConfiguration | 0x80);
                            }
                            else
                            {
                                // AND with 0x7F clears only bit 7, for example 0x85 becomes 0x05.
                                toRet.Filter.FilterConfiguration =
                                    (byte)(toRet.Filter.FilterConfiguration & 0x7F);

                            }
                            if (_cbLogEvent.Checked)
                            {
                                toRet.Filter.FilterAction =
                                    (byte)(toRet.Filter.FilterAction | 0x80);
                            }
                            else
                            {
                                toRet.Filter.FilterAction =
                                    (byte)(toRet.Filter.FilterAction & 0x7F);
                            }

                            if (_cbAlertEvent.Checked)
                            {
                                // Bit 0 of FilterAction holds the alert flag, independent of the
                                // log bit set just above.
                                toRet.Filter.FilterAction =
                                    (byte)(toRet.Filter.FilterAction | 0x01);
                            }
                            else
                            {
                                // AND with 0xFE clears only bit 0, for example 0x81 becomes 0x80.
                                toRet.Filter.FilterAction =
                                    (byte)(toRet.Filter.FilterAction & 0xFE);
                            }
                            // Each (byte) cast unboxes SelectedValue, so it must hold a boxed
                            // byte; null or another type throws, and the exception comes out of
                            // Invoke to the caller.
                            toRet.Filter.EventType = (byte)_comboEventType.SelectedValue;
                            toRet.Filter.Entity = (byte)_comboEntity.SelectedValue;
                            toRet.Filter.EventSensorType = (byte)_comboEventSensorType.SelectedValue;
                            toRet.Filter.EventSourceType = (byte)_comboEventSourceType.SelectedValue;
                            toRet.Filter.EventSeverity = (byte)_comboAlertWithSeverity.SelectedValue;
                            // The alert combo's value member is AlertSubscriptionID, set in
                            // AlertsRefreshed.
                            toRet.Filter.AlertSubscriptionPolicyID = (byte)_comboAlertId.SelectedValue;
                            toRet.Filter.EntityInstance = (byte)_comboEntityInstance.SelectedValue;
                            toRet.Filter.DeviceAddress = (byte)_comboSensorDevice.SelectedValue;
                            toRet.Filter.SensorNumber = (byte)_comboSensorNumber.SelectedValue;
                            // SelectedValue is null when the selected event type has no offset
                            // list, so 0x0F is stored.
                            if (_comboEventOffset.SelectedValue == null)
                            {
                                toRet.Filter.EventOffset = 0x0F;
                            }
                            else
                            {
                                toRet.Filter.EventOffset = (byte)_comboEventOffset.SelectedValue;
                            }
                        }
                    };
            // Invoke is synchronous, so toRet has been assigned by the lambda before it is
            // returned.
            Invoke(invoker);
            return toRet;
        }

        /// <summary>
        /// Rebinds the alert ID combo to the refreshed alerts and keeps the previous selection when
        /// it is still available.
        /// </summary>
        public void AlertsRefreshed(object sender, AlertsRefreshedEventArgs args)
        {
            MethodInvoker invoker =
                () =>
                    {
                        // Detached during the rebind, so resetting the data source is not counted
                        // as a user edit; the finally block reattaches it even if binding throws.
                        _comboAlertId.SelectedIndexChanged -= CheckControlStateChanged;
                        try
                        {
                            object selectedValue = _comboAlertId.SelectedValue;
                            _comboAlertId.DataSource = new List<Alert>(args.Alerts).ToArray();
                            _comboAlertId.ValueMember = "AlertSubscriptionID";
                            _comboAlertId.DisplayMember = "AlertSubscriptionID";
                            if (selectedValue != null)
                            {
                                _comboAlertId.SelectedValue = selectedValue;
                            }
                        }
                        finally
                        {
                            _comboAlertId.SelectedIndexChanged += CheckControlStateChanged;
                        }
                    };
            Invoke(invoker);
        }

        /// <summary>
        /// Marks the control as changed without touching the changed-controls set.
        /// </summary>
        public void FilterCreated(object sender, CreateFilterEventArgs args)
        {
            OnControlHasChanges(true);
        }

        /// <summary>
        /// Stops tracking edits until a filter is assigned again; _currentFilter itself is left as
        /// it was.
        /// </summary>
        public void FilterRemoved(object sender, FilterRemovedEventArgs e)
        {
            UnboundChangeListeners();
            _changedControls.Clear();
            OnControlHasChanges(false);
            
        }

        /// <summary>
        /// Clears only the flag; _changedControls keeps its entries, and the next change event
        /// recomputes the state from that set.
        /// </summary>
        public void FilterChangesSaved(object sender, FilterChangesSavedEventArgs e)
        {
            OnControlHasChanges(false);
        }

        /// <summary>
        /// Forgets the recorded edits, but does not put the controls back to the filter's values.
        /// </summary>
        public void FilterChangesCanceled(object sender, FilterChangesCanceledEventArgs e)
        {
            _changedControls.Clear();
            OnControlHasChanges(false);
        }

        /// <summary>
        /// Returns true when the control still matches the current filter and false when it
        /// differs.
        /// </summary>
        private delegate bool CheckFilterPropertyChange();

        /// <summary>
        /// Designer layout: five panels stacked top to bottom, holding the header with its progress
        /// cell, filter settings, an eight-row criteria table of labels and combos, filter actions,
        /// and alert settings.
        /// </summary>
        private void InitializeComponent()
        {
            _groupFilterSettings = new System.Windows.Forms.GroupBox();
            _cbEnableEventFilter = new System.Windows.Forms.CheckBox();
            _groupFilterCriteria = new System.Windows.Forms.GroupBox();
            _tableLayoutFilterCriteria = new System.Windows.Forms.TableLayoutPanel();
            _comboEntity = new System.Windows.Forms.ComboBox();
            _lblEntity = new System.Windows.Forms.Label();
            _comboEntityInstance = new System.Windows.Forms.ComboBox();
            _comboEventType = new System.Windows.Forms.ComboBox();
            _comboEventOffset = new System.Windows.Forms.ComboBox();
            _comboEventSensorType = new System.Windows.Forms.ComboBox();
            _comboSensorDevice = new System.Windows.Forms.ComboBox();
            _comboSensorNumber = new System.Windows.Forms.ComboBox();
            _comboEventSourceType = new System.Windows.Forms.ComboBox();
            _lblEntityInstance = new System.Windows.Forms.Label();
            _lblEventType = new System.Windows.Forms.Label();
            _lblEventOffset = new System.Windows.Forms.Label();
            _lblEventSensorType = new System.Windows.Forms.Label();
            _lblSensorDevice = new System.Windows.Forms.Label();
            _lblSensorNumber = new System.Windows.Forms.Label();
            _lblEventSourceType = new System.Windows.Forms.Label();
            _groupFilterActions = new System.Windows.Forms.GroupBox();
            _cbAlertEvent = new System.Windows.Forms.CheckBox();
            _cbLogEvent = new System.Windows.Forms.CheckBox();
            _groupAlertSettings = new System.Windows.Forms.GroupBox();
            _tableLayoutAlertSettings = new System.Windows.Forms.TableLayoutPanel();
            _comboAlertId = new System.Windows.Forms.ComboBox();
            _comboAlertWithSeverity = new System.Windows.Forms.ComboBox();
            _lblAlertWithSeverity = new System.Windows.Forms.Label();
            _lblAlertId = new System.Windows.Forms.Label();
            _panelHeader = new System.Windows.Forms.Panel();
            _panelHeaderLayout = new System.Windows.Forms.TableLayoutPanel();
            _lblHeader = new System.Windows.Forms.Label();
            _panelProgress = new System.Windows.Forms.Panel();
            _panelFilterSettings = new System.Windows.Forms.Panel();
            _panelFilterCriteria = new System.Windows.Forms.Panel();
            _panelFilterActions = new System.Windows.Forms.Panel();
            _panelAlertSettings = new System.Windows.Forms.Panel();
            _groupFilterSettings.SuspendLayout();
            _groupFilterCriteria.SuspendLayout();
            _tableLayoutFilterCriteria.SuspendLayout();
            _groupFilterActions.SuspendLayout();
            _groupAlertSettings.SuspendLayout();
            _tableLayoutAlertSettings.SuspendLayout();
            _panelHeader.SuspendLayout();
            _panelHeaderLayout.SuspendLayout();
            _panelFilterSettings.SuspendLayout();
            _panelFilterCriteria.SuspendLayout();
            _panelFilterActions.SuspendLayout();
            _panelAlertSettings.SuspendLayout();
            SuspendLayout();
            // 
            // _groupFilterSettings
            // 
            _groupFilterSettings.Controls.Add(_cbEnableEventFilter);
            _groupFilterSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            _groupFilterSettings.Location = new System.Drawing.Point(0, 0);
            _groupFilterSettings.Name = "_groupFilterSettings";
            _groupFilterSettings.Size = new System.Drawing.Size(354, 47);
            _groupFilterSettings.TabIndex = 0;
            _groupFilterSettings.TabStop = false;
            _groupFilterSettings.Text = "Filter Settings1";
            // 
            // _cbEnableEventFilter
            // 
            _cbEnableEventFilter.AutoSize = true;
            _cbEnableEventFilter.Location = new System.Drawing.Point(13, 20);
            _cbEnableEventFilter.Name = "_cbEnableEventFilter";
            _cbEnableEventFilter.Size = new System.Drawing.Size(121, 17);
            _cbEnableEventFilter.TabIndex = 0;
            _cbEnableEventFilter.Text = "Enable Event Filter1";
            _cbEnableEventFilter.UseVisualStyleBackColor = true;
            // 
            // _groupFilterCriteria
            // 
            _groupFilterCriteria.Controls.Add(_tableLayoutFilterCriteria);
            _groupFilterCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            _groupFilterCriteria.Location = new System.Drawing.Point(0, 0);
            _groupFilterCriteria.Name = "_groupFilterCriteria";
            _groupFilterCriteria.Size = new System.Drawing.Size(354, 247);
            _groupFilterCriteria.TabIndex = 1;
            _groupFilterCriteria.TabStop = false;
            _groupFilterCriteria.Text = "Filter Criteria";
            // 
            // _tableLayoutFilterCriteria
            // 
            _tableLayoutFilterCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _tableLayoutFilterCriteria.ColumnCount = 2;
            _tableLayoutFilterCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.40176F));
            _tableLayoutFilterCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.59824F));
            _tableLayoutFilterCriteria.Controls.Add(_comboEntity, 1, 0);
            _tableLayoutFilterCriteria.Controls.Add(_lblEntity, 0, 0);
            _tableLayoutFilterCriteria.Controls.Add(_comboEntityInstance, 1, 1);
            _tableLayoutFilterCriteria.Controls.Add(_comboEventType, 1, 2);
            _tableLayoutFilterCriteria.Controls.Add(_comboEventOffset, 1, 3);
            _tableLayoutFilterCriteria.Controls.Add(_comboEventSensorType, 1, 4);
            _tableLayoutFilterCriteria.Controls.Add(_comboSensorDevice, 1, 5);
            _tableLayoutFilterCriteria.Controls.Add(_comboSensorNumber, 1, 6);
            _tableLayoutFilterCriteria.Controls.Add(_comboEventSourceType, 1, 7);
            _tableLayoutFilterCriteria.Controls.Add(_lblEntityInstance, 0, 1);
            _tableLayoutFilterCriteria.Controls.Add(_lblEventType, 0, 2);
            _tableLayoutFilterCriteria.Controls.Add(_lblEventOffset, 0, 3);
            _tableLayoutFilterCriteria.Controls.Add(_lblEventSensorType, 0, 4);
            _tableLayoutFilterCriteria.Controls.Add(_lblSensorDevice, 0, 5);
            _tableLayoutFilterCriteria.Controls.Add(_lblSensorNumber, 0, 6);
            _tableLayoutFilterCriteria.Controls.Add(_lblEventSourceType, 0, 7);
            _tableLayoutFilterCriteria.Location = new System.Drawing.Point(13, 18);
            _tableLayoutFilterCriteria.Name = "_tableLayoutFilterCriteria";
            _tableLayoutFilterCriteria.RowCount = 8;
            _tableLayoutFilterCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutFilterCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutFilterCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutFilterCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutFilterCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutFilterCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutFilterCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutFilterCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutFilterCriteria.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tableLayoutFilterCriteria.Size = new System.Drawing.Size(329, 218);
            _tableLayoutFilterCriteria.TabIndex = 0;
            // 
            // _comboEntity
            // 
            _comboEntity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            _comboEntity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _comboEntity.FormattingEnabled = true;
            _comboEntity.Location = new System.Drawing.Point(145, 3);
            _comboEntity.Name = "_comboEntity";
            _comboEntity.Size = new System.Drawing.Size(181, 21);
            _comboEntity.TabIndex = 1;
            _comboEntity.TabStop = false;
            // 
            // _lblEntity
            // 
            _lblEntity.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _lblEntity.AutoSize = true;
            _lblEntity.Location = new System.Drawing.Point(97, 7);
            _lblEntity.Name = "_lblEntity";
            _lblEntity.Size = new System.Drawing.Size(42, 13);
            _lblEntity.TabIndex = 1;
            _lblEntity.Text = "Entity:1";
            // 
            // _comboEntityInstance
            // 
            _comboEntityInstance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            _comboEntityInstance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _comboEntityInstance.FormattingEnabled = true;
            _comboEntityInstance.Location = new System.Drawing.Point(145, 30);
            _comboEntityInstance.Name = "_comboEntityInstance";
            _comboEntityInstance.Size = new System.Drawing.Size(181, 21);
            _comboEntityInstance.TabIndex = 2;
            // 
            // _comboEventType
            // 
            _comboEventType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            _comboEventType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _comboEventType.FormattingEnabled = true;
            _comboEventType.Location = new System.Drawing.Point(145, 57);
            _comboEventType.Name = "_comboEventType";
            _comboEventType.Size = new System.Drawing.Size(181, 21);
            _comboEventType.TabIndex = 3;
            // 
            // _comboEventOffset
            // 
            _comboEventOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            _comboEventOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _comboEventOffset.FormattingEnabled = true;
            _comboEventOffset.Location = new System.Drawing.Point(145, 84);
            _comboEventOffset.Name = "_comboEventOffset";
            _comboEventOffset.Size = new System.Drawing.Size(181, 21);
            _comboEventOffset.TabIndex = 4;
            // 
            // _comboEventSensorType
            // 
            _comboEventSensorType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            _comboEventSensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _comboEventSensorType.FormattingEnabled = true;
            _comboEventSensorType.Location = new System.Drawing.Point(145, 111);
            _comboEventSensorType.Name = "_comboEventSensorType";
            _comboEventSensorType.Size = new System.Drawing.Size(181, 21);
            _comboEventSensorType.TabIndex = 5;
            // 
            // _comboSensorDevice
            // 
            _comboSensorDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            _comboSensorDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _comboSensorDevice.FormattingEnabled = true;
            _comboSensorDevice.Location = new System.Drawing.Point(145, 138);
            _comboSensorDevice.Name = "_comboSensorDevice";
            _comboSensorDevice.Size = new System.Drawing.Size(181, 21);
            _comboSensorDevice.TabIndex = 6;
            // 
            // _comboSensorNumber
            // 
            _comboSensorNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            _comboSensorNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _comboSensorNumber.FormattingEnabled = true;
            _comboSensorNumber.Location = new System.Drawing.Point(145, 165);
            _comboSensorNumber.Name = "_comboSensorNumber";
            _comboSensorNumber.Size = new System.Drawing.Size(181, 21);
            _comboSensorNumber.TabIndex = 7;
            // 
            // _comboEventSourceType
            // 
            _comboEventSourceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            _comboEventSourceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _comboEventSourceType.FormattingEnabled = true;
            _comboEventSourceType.Location = new System.Drawing.Point(145, 193);
            _comboEventSourceType.Name = "_comboEventSourceType";
            _comboEventSourceType.Size = new System.Drawing.Size(181, 21);
            _comboEventSourceType.TabIndex = 8;
            // 
            // _lblEntityInstance
            // 
            _lblEntityInstance.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _lblEntityInstance.AutoSize = true;
            _lblEntityInstance.Location = new System.Drawing.Point(53, 34);
            _lblEntityInstance.Name = "_lblEntityInstance";
            _lblEntityInstance.Size = new System.Drawing.Size(86, 13);
            _lblEntityInstance.TabIndex = 9;
            _lblEntityInstance.Text = "Entity Instance:1";
            // 
            // _lblEventType
            // 
            _lblEventType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _lblEventType.AutoSize = true;
            _lblEventType.Location = new System.Drawing.Point(68, 61);
            _lblEventType.Name = "_lblEventType";
            _lblEventType.Size = new System.Drawing.Size(71, 13);
            _lblEventType.TabIndex = 10;
            _lblEventType.Text = "Event Type:1";
            // 
            // _lblEventOffset
            // 
            _lblEventOffset.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _lblEventOffset.AutoSize = true;
            _lblEventOffset.Location = new System.Drawing.Point(64, 88);
            _lblEventOffset.Name = "_lblEventOffset";
            _lblEventOffset.Size = new System.Drawing.Size(75, 13);
            _lblEventOffset.TabIndex = 11;
            _lblEventOffset.Text = "Event Offset:1";
            // 
            // _lblEventSensorType
            // 
            _lblEventSensorType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _lblEventSensorType.AutoSize = true;
            _lblEventSensorType.Location = new System.Drawing.Point(32, 115);
            _lblEventSensorType.Name = "_lblEventSensorType";
            _lblEventSensorType.Size = new System.Drawing.Size(107, 13);
            _lblEventSensorType.TabIndex = 12;
            _lblEventSensorType.Text = "Event Sensor Type:1";
            // 
            // _lblSensorDevice
            // 
            _lblSensorDevice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _lblSensorDevice.AutoSize = true;
            _lblSensorDevice.Location = new System.Drawing.Point(53, 142);
            _lblSensorDevice.Name = "_lblSensorDevice";
            _lblSensorDevice.Size = new System.Drawing.Size(86, 13);
            _lblSensorDevice.TabIndex = 13;
            _lblSensorDevice.Text = "Sensor Device:1";
            // 
            // _lblSensorNumber
            // 
            _lblSensorNumber.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _lblSensorNumber.AutoSize = true;
            _lblSensorNumber.Location = new System.Drawing.Point(50, 169);
            _lblSensorNumber.Name = "_lblSensorNumber";
            _lblSensorNumber.Size = new System.Drawing.Size(89, 13);
            _lblSensorNumber.TabIndex = 14;
            _lblSensorNumber.Text = "Sensor Number:1";
            // 
            // _lblEventSourceType
            // 
            _lblEventSourceType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _lblEventSourceType.AutoSize = true;
            _lblEventSourceType.Location = new System.Drawing.Point(31, 197);
            _lblEventSourceType.Name = "_lblEventSourceType";
            _lblEventSourceType.Size = new System.Drawing.Size(108, 13);
            _lblEventSourceType.TabIndex = 15;
            _lblEventSourceType.Text = "Event Source Type:1";
            // 
            // _groupFilterActions
            // 
            _groupFilterActions.Controls.Add(_cbAlertEvent);
            _groupFilterActions.Controls.Add(_cbLogEvent);
            _groupFilterActions.Dock = System.Windows.Forms.DockStyle.Fill;
            _groupFilterActions.Location = new System.Drawing.Point(0, 0);
            _groupFilterActions.Name = "_groupFilterActions";
            _groupFilterActions.Size = new System.Drawing.Size(354, 50);
            _groupFilterActions.TabIndex = 2;
            _groupFilterActions.TabStop = false;
            _groupFilterActions.Text = "Filter Actions1";
            // 
            // _cbAlertEvent
            // 
            _cbAlertEvent.AutoSize = true;
            _cbAlertEvent.Location = new System.Drawing.Point(179, 20);
            _cbAlertEvent.Name = "_cbAlertEvent";
            _cbAlertEvent.Size = new System.Drawing.Size(84, 17);
            _cbAlertEvent.TabIndex = 10;
            _cbAlertEvent.Text = "Alert Event1";
            _cbAlertEvent.UseVisualStyleBackColor = true;
            // 
            // _cbLogEvent
            // 
            _cbLogEvent.AutoSize = true;
            _cbLogEvent.Location = new System.Drawing.Point(13, 20);
            _cbLogEvent.Name = "_cbLogEvent";
            _cbLogEvent.Size = new System.Drawing.Size(81, 17);
            _cbLogEvent.TabIndex = 9;
            _cbLogEvent.Text = "Log Event1";
            _cbLogEvent.UseVisualStyleBackColor = true;
            // 
            // _groupAlertSettings
            // 
            _groupAlertSettings.Controls.Add(_tableLayoutAlertSettings);
            _groupAlertSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            _groupAlertSettings.Location = new System.Drawing.Point(0, 0);
            _groupAlertSettings.Name = "_groupAlertSettings";
            _groupAlertSettings.Size = new System.Drawing.Size(354, 79);
            _groupAlertSettings.TabIndex = 3;
            _groupAlertSettings.TabStop = false;
            _groupAlertSettings.Text = "Alert Settings1";
            // 
            // _tableLayoutAlertSettings
            // 
            _tableLayoutAlertSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _tableLayoutAlertSettings.ColumnCount = 2;
            _tableLayoutAlertSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.50764F));
            _tableLayoutAlertSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.49236F));
            _tableLayoutAlertSettings.Controls.Add(_comboAlertId, 0, 1);
            _tableLayoutAlertSettings.Controls.Add(_comboAlertWithSeverity, 1, 0);
            _tableLayoutAlertSettings.Controls.Add(_lblAlertWithSeverity, 0, 0);
            _tableLayoutAlertSettings.Controls.Add(_lblAlertId, 0, 1);
            _tableLayoutAlertSettings.Location = new System.Drawing.Point(13, 16);
            _tableLayoutAlertSettings.Name = "_tableLayoutAlertSettings";
            _tableLayoutAlertSettings.RowCount = 2;
            _tableLayoutAlertSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutAlertSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutAlertSettings.Size = new System.Drawing.Size(327, 56);
            _tableLayoutAlertSettings.TabIndex = 0;
            // 
            // _comboAlertId
            // 
            _comboAlertId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            _comboAlertId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _comboAlertId.FormattingEnabled = true;
            _comboAlertId.Location = new System.Drawing.Point(141, 31);
            _comboAlertId.Name = "_comboAlertId";
            _comboAlertId.Size = new System.Drawing.Size(183, 21);
            _comboAlertId.TabIndex = 12;
            // 
            // _comboAlertWithSeverity
            // 
            _comboAlertWithSeverity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            _comboAlertWithSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _comboAlertWithSeverity.FormattingEnabled = true;
            _comboAlertWithSeverity.Location = new System.Drawing.Point(141, 3);
            _comboAlertWithSeverity.Name = "_comboAlertWithSeverity";
            _comboAlertWithSeverity.Size = new System.Drawing.Size(183, 21);
            _comboAlertWithSeverity.TabIndex = 11;
            // 
            // _lblAlertWithSeverity
            // 
            _lblAlertWithSeverity.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _lblAlertWithSeverity.AutoSize = true;
            _lblAlertWithSeverity.Location = new System.Drawing.Point(35, 7);
            _lblAlertWithSeverity.Name = "_lblAlertWithSeverity";
            _lblAlertWithSeverity.Size = new System.Drawing.Size(100, 13);
            _lblAlertWithSeverity.TabIndex = 11;
            _lblAlertWithSeverity.Text = "Alert with Severity:1";
            // 
            // _lblAlertId
            // 
            _lblAlertId.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _lblAlertId.AutoSize = true;
            _lblAlertId.Location = new System.Drawing.Point(86, 35);
            _lblAlertId.Name = "_lblAlertId";
            _lblAlertId.Size = new System.Drawing.Size(49, 13);
            _lblAlertId.TabIndex = 12;
            _lblAlertId.Text = "Alert Id:1";
            // 
            // _panelHeader
            // 
            _panelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _panelHeader.Controls.Add(_panelHeaderLayout);
            _panelHeader.Location = new System.Drawing.Point(11, 0);
            _panelHeader.Name = "_panelHeader";
            _panelHeader.Size = new System.Drawing.Size(354, 35);
            _panelHeader.TabIndex = 4;
            // 
            // _panelHeaderLayout
            // 
            _panelHeaderLayout.ColumnCount = 2;
            _panelHeaderLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90.47619F));
            _panelHeaderLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.523809F));
            _panelHeaderLayout.Controls.Add(_lblHeader, 0, 0);
            _panelHeaderLayout.Controls.Add(_panelProgress, 1, 0);
            _panelHeaderLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            _panelHeaderLayout.Location = new System.Drawing.Point(0, 0);
            _panelHeaderLayout.Name = "_panelHeaderLayout";
            _panelHeaderLayout.RowCount = 1;
            _panelHeaderLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _panelHeaderLayout.Size = new System.Drawing.Size(354, 35);
            _panelHeaderLayout.TabIndex = 1;
            // 
            // _lblHeader
            // 
            _lblHeader.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _lblHeader.AutoSize = true;
            _lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            _lblHeader.Location = new System.Drawing.Point(3, 8);
            _lblHeader.Name = "_lblHeader";
            _lblHeader.Size = new System.Drawing.Size(185, 18);
            _lblHeader.TabIndex = 0;
            _lblHeader.Text = "Event Filter Properties1";
            // 
            // _panelProgress
            // 
            _panelProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            _panelProgress.Location = new System.Drawing.Point(323, 3);
            _panelProgress.Name = "_panelProgress";
            _panelProgress.Size = new System.Drawing.Size(28, 29);
            _panelProgress.TabIndex = 1;
            // 
            // _panelFilterSettings
            // 
            _panelFilterSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _panelFilterSettings.Controls.Add(_groupFilterSettings);
            _panelFilterSettings.Location = new System.Drawing.Point(11, 42);
            _panelFilterSettings.Name = "_panelFilterSettings";
            _panelFilterSettings.Size = new System.Drawing.Size(354, 47);
            _panelFilterSettings.TabIndex = 5;
            // 
            // _panelFilterCriteria
            // 
            _panelFilterCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _panelFilterCriteria.Controls.Add(_groupFilterCriteria);
            _panelFilterCriteria.Location = new System.Drawing.Point(11, 96);
            _panelFilterCriteria.Name = "_panelFilterCriteria";
            _panelFilterCriteria.Size = new System.Drawing.Size(354, 247);
            _panelFilterCriteria.TabIndex = 6;
            // 
            // _panelFilterActions
            // 
            _panelFilterActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _panelFilterActions.Controls.Add(_groupFilterActions);
            _panelFilterActions.Location = new System.Drawing.Point(11, 350);
            _panelFilterActions.Name = "_panelFilterActions";
            _panelFilterActions.Size = new System.Drawing.Size(354, 50);
            _panelFilterActions.TabIndex = 7;
            // 
            // _panelAlertSettings
            // 
            _panelAlertSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _panelAlertSettings.Controls.Add(_groupAlertSettings);
            _panelAlertSettings.Location = new System.Drawing.Point(11, 407);
            _panelAlertSettings.Name = "_panelAlertSettings";
            _panelAlertSettings.Size = new System.Drawing.Size(354, 79);
            _panelAlertSettings.TabIndex = 8;
            // 
            // EventFilterPropertiesControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_panelAlertSettings);
            Controls.Add(_panelFilterActions);
            Controls.Add(_panelFilterCriteria);
            Controls.Add(_panelFilterSettings);
            Controls.Add(_panelHeader);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "EventFilterPropertiesControl";
            Padding = new System.Windows.Forms.Padding(11, 0, 11, 0);
            Size = new System.Drawing.Size(376, 490);
            _groupFilterSettings.ResumeLayout(false);
            _groupFilterSettings.PerformLayout();
            _groupFilterCriteria.ResumeLayout(false);
            _tableLayoutFilterCriteria.ResumeLayout(false);
            _tableLayoutFilterCriteria.PerformLayout();
            _groupFilterActions.ResumeLayout(false);
            _groupFilterActions.PerformLayout();
            _groupAlertSettings.ResumeLayout(false);
            _tableLayoutAlertSettings.ResumeLayout(false);
            _tableLayoutAlertSettings.PerformLayout();
            _panelHeader.ResumeLayout(false);
            _panelHeaderLayout.ResumeLayout(false);
            _panelHeaderLayout.PerformLayout();
            _panelFilterSettings.ResumeLayout(false);
            _panelFilterCriteria.ResumeLayout(false);
            _panelFilterActions.ResumeLayout(false);
            _panelAlertSettings.ResumeLayout(false);
            ResumeLayout(false);

        }

    }
}
