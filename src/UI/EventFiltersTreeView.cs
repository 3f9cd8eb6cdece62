/*
 * Shows alert subscriptions and their event filters as a three-level WinForms tree under one root
 * node, and turns label edits into alert add and rename requests. Data comes in through
 * AlertsRefreshed, which saves the current selection, replaces _alerts, rebuilds every node in
 * UpdateTree and then reselects the saved node by its tag. Alert nodes are named by their bare ID
 * string and filter nodes by "filter:" plus the filter handle, and every Find-based lookup depends
 * on those names. For label edits, the alert node's text is first swapped to the bare ID, the
 * typed text is parsed as a byte, and the result is reported through AlertChanged or AlertAdded
 * instead of being kept as node text. Invalid input shows an error box and reopens the editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RALSATOR.AmtSpecific;
using RALSATOR.RemoteStack;


namespace RALSATOR.UI
{
    /// <summary>
    /// Root is level 0, alerts are its children at level 1, and filters are the alerts' children at
    /// level 2.
    /// </summary>
    public class EventFiltersTreeView : TreeView
    {
        /// <summary>
        /// The list the tree is rebuilt from; it is replaced only when AlertsRefreshed gets
        /// non-null args, and ContainsSubscription searches it for duplicate IDs.
        /// </summary>
        List<Alert> _alerts = new List<Alert>();
        private TreeNode _rootNode;
        private ContextMenuStrip _rootNodeMenu;
        private ContextMenuStrip _alertNodeMenu;
        private ContextMenuStrip _filterNodeMenu;
        /// <summary>
        /// Placeholder node created by AddAlert; while set, AfterLabelEdit sends edits of this node
        /// to HandleNewNode, and it is cleared once the name is accepted or the edit is abandoned.
        /// </summary>
        private TreeNode _newNode;
        /// <summary>
        /// Resource text put before the ID in alert node text and stripped from typed labels before
        /// they are parsed.
        /// </summary>
        private string _alertNodeName;
        private ImageList _imageList;
        /// <summary>
        /// Written by SaveSelectedNode before a rebuild and read back by the parameterless
        /// SelectNode afterwards.
        /// </summary>
        private SelectedTreeItem _storedItem;
        /// <summary>
        /// Passed to AmtConsole.GetBrand to build the caption of error boxes.
        /// </summary>
        private uint _handle;
        private const int WM_TIMER = 0x113;
        /// <summary>
        /// Set by a left click on an alert node; the next WM_TIMER notification while it is set
        /// calls StartLabelEdit, and OnClick clears it.
        /// </summary>
        private bool TriggerLabelEdit;
        /// <summary>
        /// Full display text saved by StartLabelEdit before the text becomes the bare ID;
        /// AfterLabelEdit writes it back when the edit is abandoned or handed to AlertChanged.
        /// </summary>
        private string viewedLabel;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The tag and expanded state of the node selected before the tree is rebuilt.
        /// </summary>
        private struct SelectedTreeItem
        {
            /// <summary>
            /// The Tag of the saved node: an Alert, an AmtEventFilter, or null for the root or when
            /// nothing was selected.
            /// </summary>
            public object Item;
            public bool isExpanded;
        }

        /// <summary>
        /// Values equal TreeNode.Level for each depth, so they are compared directly against
        /// node.Level.
        /// </summary>
        private enum NodeLevel
        {
            Root = 0,
            Alert = 1,
            Filter = 2
        }

        /// <summary>
        /// Indices into _imageList.
        /// </summary>
        private enum TreeImages
        {
            /// <summary>
            /// These indices must match the SetKeyName order in InitializeComponent.
            /// </summary>
            EventFilterAlertClosed = 0,
            EventFilterAlertOpened = 1,
            EventFilterAlert = 2,
            EventFilterDisabled = 3,
            EventFilterLog = 4,
            EventFilterAlertLog = 5,
            RootNode = 6
        }

        public delegate void EventFiltersTreeViewHandler(object sender, EventFiltersTreeViewEventArgs args);

        /// <summary>
        /// Raised after a valid rename of an existing alert; the node keeps its old text and tag,
        /// and the typed ID travels only in the args.
        /// </summary>
        public event EventFiltersTreeViewHandler AlertChanged;

        /// <summary>
        /// Raised once a new alert name is accepted, after the node has been tagged with a new
        /// Alert of that ID.
        /// </summary>
        public event EventFiltersTreeViewHandler AlertAdded;

        /// <summary>
        /// Builds the root node, whose Tag is null, and hooks the handlers; LabelEdit starts on,
        /// but BeforeLabelEdit refuses edits on anything except alert nodes.
        /// </summary>
        public EventFiltersTreeView(uint handle)
        {
            InitializeComponent();

            ImageList = _imageList;
            _handle = handle;

            _rootNode = new TreeNode();
            _rootNode.Tag = null;
            _rootNode.ImageIndex = (int)TreeImages.RootNode;
            _rootNode.SelectedImageIndex = (int)TreeImages.RootNode;
            Nodes.Add(_rootNode);
            LabelEdit = true;
            AfterLabelEdit += EventFiltersTreeView_AfterLabelEdit;
            BeforeLabelEdit += EventFiltersTreeView_BeforeLabelEdit;
            KeyDown += EventFiltersTreeView_KeyDown;
            MouseUp += EventFiltersTreeView_MouseUp;

            _alertNodeName = WinFormsResourceProxy.Instance.GetResourceString("EventFiltersAlertsTree_AlertNodeName");

            AfterExpand += AfterExpandHandler;
            AfterCollapse += AfterCollapseHandler;

            //By default tries to keep the TreeView from hiding it's selection between Focuses
            HideSelection = false;

            // Without this style OnNotifyMessage would not be called, and the click-armed label
            // edit would never start.
            SetStyle(ControlStyles.EnableNotifyMessage, true);
        }

        #region Public Methods

        /// <summary>
        /// Only alert nodes change icon; this and AfterExpandHandler switch between the closed and
        /// opened images.
        /// </summary>
        private void AfterCollapseHandler(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Level == (int)NodeLevel.Alert)
            {
                e.Node.ImageIndex = (int)TreeImages.EventFilterAlertClosed;
                e.Node.SelectedImageIndex = (int)TreeImages.EventFilterAlertClosed;
            }
        }

        private void AfterExpandHandler(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Level == (int)NodeLevel.Alert)
            {
                e.Node.ImageIndex = (int)TreeImages.EventFilterAlertOpened;
                e.Node.SelectedImageIndex = (int)TreeImages.EventFilterAlertOpened;
            }
        }

        private void OnAlertChanged(EventFiltersTreeViewEventArgs args)
        {
            if (AlertChanged != null)
            {
                AlertChanged(this, args);
            }
        }

        private void OnAlertAdded(EventFiltersTreeViewEventArgs args)
        {
            if (AlertAdded != null)
            {
                AlertAdded(this, args);
            }
        }

        /// <summary>
        /// Selects the node under the pointer, then shows the context menu for its level on a right
        /// click, or arms label editing for an alert node on a left click.
        /// </summary>
        private void EventFiltersTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            Point location = new Point(e.X, e.Y);
            TreeNode node = GetNodeAt(location);
            if (node == null)
                return;
            // Leaves the selection alone while a label is being edited, so the open editor is not
            // disturbed.
            if ((SelectedNode != null) && SelectedNode.IsEditing)
                return;
            SelectedNode = node;
            // If the selection did not change to the clicked node, no menu or edit is offered for
            // it.
            if (SelectedNode != node)
                return;
            if (e.Button == MouseButtons.Right)
            {
                // Converting to screen coordinates and back gives the same client point, which is
                // where the menu is shown relative to this control.
                Point cPosition = PointToScreen(location);
                Point cPoint = PointToClient(cPosition);
                ContextMenuStrip menu = null;
                switch (node.Level)
                {
                    case (int)NodeLevel.Root:
                        menu = _rootNodeMenu;
                        break;
                    case (int)NodeLevel.Alert:
                        menu = _alertNodeMenu;
                        break;
                    case (int)NodeLevel.Filter:
                        menu = _filterNodeMenu;
                        break;
                }
                if (menu != null)
                    menu.Show(this, cPoint);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // LabelEdit is switched off for root and filter clicks, so only alert nodes can
                // enter editing through a click.
                if (node.Level == (int)NodeLevel.Alert)
                {
                    LabelEdit = true;
                    TriggerLabelEdit = true;
                }
                else
                    LabelEdit = false;
            }
        }

        /// <summary>
        /// On F2, StartLabelEdit swaps in the bare ID before BeginEdit, so the editor opens with
        /// just the number.
        /// </summary>
        private void EventFiltersTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.F2) && (SelectedNode != null) && (SelectedNode.Level == (int)NodeLevel.Alert))
            {
                LabelEdit = true;
                StartLabelEdit();
                SelectedNode.BeginEdit();
            }
        }

        private void EventFiltersTreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Cancels edits on the root and filter levels, including any started by the control
            // itself.
            if (e.Node.Level != (int)NodeLevel.Alert)
                e.CancelEdit = true;
        }

        /// <summary>
        /// Handles the end of an alert edit. A null label means nothing was typed or the edit was
        /// abandoned, so the saved text is restored. Otherwise the prefix is stripped and the rest
        /// is parsed as a byte. For example, a label of _alertNodeName plus " 12" trims to "12" and
        /// gives 12, while "300" or "abc" fails and shows an error.
        /// </summary>
        private void EventFiltersTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (_newNode == e.Node)
            {
                HandleNewNode(e);
                return;
            }

            if (e.Label == null)
            {
                e.Node.Text = viewedLabel;
                return;
            }

            if (e.Label.Length <= 0)
            {
                CancelEditAlert("EventFilter_errInvalidAlertName", true, e);
                return;
            }

            string alertName = e.Label;
            if (e.Label.StartsWith(_alertNodeName))
                alertName = e.Label.Substring(_alertNodeName.Length).Trim();

            byte newId;
            if (Byte.TryParse(alertName, out newId))
            {
                // The node text is put back and the edit cancelled, so the tree shows the old
                // alert until the AlertChanged handlers act on the new ID.
                LabelEdit = false;
                e.Node.Text = viewedLabel;
                OnAlertChanged(new EventFiltersTreeViewEventArgs(e.Node, newId));
                e.CancelEdit = true;
            }
            else
                CancelEditAlert("EventFilter_errInvalidAlertName", true, e);
        }

        /// <summary>
        /// A null label removes the placeholder. A valid, unused byte turns the placeholder into a
        /// real alert node, with the same Text and Name scheme as CreateNodeGroup, so later Find
        /// calls by ID locate it.
        /// </summary>
        private void HandleNewNode(NodeLabelEditEventArgs e)
        {
            if (e.Label == null)
            {
                e.CancelEdit = true;
                _rootNode.Nodes.Remove(_newNode);
                _newNode = null;
            }
            else if (e.Label.Length <= 0)
                CancelEditAlert("EventFilter_errInvalidAlertName", true, e);
            else
            {
                string alertName = e.Label;
                if (e.Label.StartsWith(_alertNodeName))
                    alertName = e.Label.Substring(_alertNodeName.Length).Trim();

                byte newId;
                if (Byte.TryParse(alertName, out newId))
                {
                    // The duplicate check covers only IDs present in _alerts.
                    if (ContainsSubscription(newId))
                    {
                        CancelEditAlert("EventFilter_errAlertAlreadyExists", true, e);
                        return;
                    }
                    Alert node = new Alert(newId);
                    // CancelEdit is set at the end so the typed label does not overwrite the Text
                    // assigned here.
                    e.Node.Tag = node;
                    e.Node.Text = _alertNodeName + newId.ToString();
                    e.Node.Name = newId.ToString();
                    _newNode = null;
                    LabelEdit = false;
                    OnAlertAdded(new EventFiltersTreeViewEventArgs(e.Node, newId));
                    e.CancelEdit = true;
                }
                else
                    CancelEditAlert("EventFilter_errInvalidAlertName", true, e);
            }
        }
        /// <summary>
        /// Cancels the edit and shows the resource message in an error box. Because _newNode stays
        /// set on failure, a reopened edit of a placeholder still goes to HandleNewNode. Every
        /// caller here passes true for beginEdit.
        /// </summary>
        private void CancelEditAlert(String messageResource, bool beginEdit, NodeLabelEditEventArgs e)
        {
            e.CancelEdit = true;
            ErrorMessagesResourceProxy resourceProxy = ErrorMessagesResourceProxy.Instance;
            MessageBox.Show(this,
                            resourceProxy.GetResourceString(messageResource),
                            ResourceFormatHelper.TryFormat(resourceProxy.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_handle)),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
            if (beginEdit)
            {
                // BeginEdit is queued with BeginInvoke, so it runs after the current label-edit
                // event has returned rather than inside it.
                BeginInvoke((MethodInvoker)delegate
                {
                    e.Node.BeginEdit();
                });
            }
        }

        private bool ContainsSubscription(byte subscriptionId)
        {
            // A linear scan of _alerts; FindLast gives null when no alert has this ID.
            return (_alerts.FindLast(delegate(Alert alert) { return alert.AlertSubscriptionID == subscriptionId; }) != null);
        }

        #endregion
        /// <summary>
        /// Registers with the container and loads components only; unlike the handle constructor,
        /// it adds no root node and hooks no handlers.
        /// </summary>
        public EventFiltersTreeView(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }


        #region Public & Internal Properties
        public TreeNode RootNode
        {
            get
            {
                return _rootNode;
            }
        }
        /// <summary>
        /// The three menus are chosen by node level in MouseUp; if one is never set, right-clicking
        /// that level shows nothing.
        /// </summary>
        public ContextMenuStrip RootNodeMenu
        {
            set
            {
                _rootNodeMenu = value;
            }
        }
        public ContextMenuStrip AlertNodeMenu
        {
            set
            {
                _alertNodeMenu = value;
            }
        }
        public ContextMenuStrip FilterNodeMenu
        {
            set
            {
                _filterNodeMenu = value;
            }
        }
        #endregion
        #region Protected and Private Methods
        /// <summary>
        /// Removes every child of the root and recreates one group per alert, with one child per
        /// filter, in list order. It ends by selecting the root, and the caller then restores the
        /// real selection.
        /// </summary>
        private void UpdateTree()
        {
            _rootNode.Nodes.Clear();
            foreach (Alert node in _alerts)
            {
                TreeNode currentGroup = CreateNodeGroup(node);
                foreach (AmtEventFilter amtEventFilter in node)
                {
                    CreateFilterNode(currentGroup, amtEventFilter);
                }
            }
            SelectedNode = _rootNode;
        }
        private TreeNode CreateFilterNode(TreeNode currentGroup, AmtEventFilter filter)
        {
            // If the resource lookup returns null, "Filter:" is used as the prefix.
            TreeNode newNode = new TreeNode((WinFormsResourceProxy.Instance.GetResourceString("EventFiltersAlertsTree_FilterNodeName") ?? "Filter:") + " " + filter.GetFilterString());
            newNode.Tag = filter;
            // This name is the key that SelectNode(AmtEventFilter) and FilterChangesCanceled
            // search for recursively.
            newNode.Name = "filter:" + filter.Handle;
            int imageIndex = BuildFilterImageIndex(filter.Filter);
            newNode.ImageIndex = imageIndex;
            newNode.SelectedImageIndex = imageIndex;
            currentGroup.Nodes.Add(newNode);
            return newNode;
        }
        /// <summary>
        /// If bit 0x80 of FilterConfiguration is clear, the filter is shown as disabled. Otherwise
        /// FilterAction bit 0x01 means alert and bit 0x80 means log. For example, with
        /// configuration 0x80, action 0x81 gives AlertLog (5), 0x80 gives Log (4), 0x01 gives Alert
        /// (2), and 0x00 falls through to Disabled (3).
        /// </summary>
        private static int BuildFilterImageIndex(EventFilterType filter)
        {
            if ((filter.FilterConfiguration & 0x80) != 0x80)
            {
                return (int)TreeImages.EventFilterDisabled;
            }
            bool alert = (filter.FilterAction & 0x01) == 0x01;
            bool log = (filter.FilterAction & 0x80) == 0x80;

            if (alert && log)
            {
                return (int)TreeImages.EventFilterAlertLog;
            }
            if (log)
            {
                return (int)TreeImages.EventFilterLog;
            }
            if (alert)
            {
                return (int)TreeImages.EventFilterAlert;
            }
            return (int)TreeImages.EventFilterDisabled;
        }
        private TreeNode CreateNodeGroup(Alert alert)
        {
            // Name holds only the ID string, so Find with that string and no recursion locates the
            // group among the root's direct children.
            TreeNode newNode = new TreeNode(_alertNodeName + alert.AlertSubscriptionID.ToString());
            newNode.Tag = alert;
            newNode.Name = alert.AlertSubscriptionID.ToString();
            newNode.ImageIndex = (int)TreeImages.EventFilterAlertClosed;
            newNode.SelectedImageIndex = (int)TreeImages.EventFilterAlertClosed;
            _rootNode.Nodes.Add(newNode);
            return newNode;
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Appends an empty placeholder under the root and opens its editor; the typed name is
        /// judged in HandleNewNode once editing ends.
        /// </summary>
        public void AddAlert()
        {
            // Ends any open edit so only the new node is being edited; Mono throws when there is none.
            if (SelectedNode != null && SelectedNode.IsEditing)
                SelectedNode.EndEdit(true);
            // TreeNode.BeginEdit throws if LabelEdit is false, so it is forced on first.
            LabelEdit = true;
            _newNode = new TreeNode();
            _rootNode.Nodes.Add(_newNode);
            _newNode.BeginEdit();
        }
        /// <summary>
        /// Recreates the event filters tree from the collection of alerts.
        /// </summary>
        /// <param name="args">If null, the previously loaded alerts are kept.</param>
        public void AlertsRefreshed(object sender, AlertsRefreshedEventArgs args)
        {
            // Each step runs through Invoke on the control's thread. The selection is saved before
            // UpdateTree clears the nodes that hold it.
            Invoke(new MethodInvoker(this.SaveSelectedNode));
            if (args != null)
            {
                _alerts.Clear();
                _alerts.AddRange(args.Alerts);
            }
            Invoke(new MethodInvoker(this.UpdateTree));


            // With null args, the tree is rebuilt from the kept list but the selection is not
            // restored and stays on the root. With a non-null AddedFilter, that filter is selected
            // instead of the saved node.
            if (args != null)
            {
                if (args.AddedFilter == null)
                {
                    Invoke(new MethodInvoker(SelectNode));
                }
                else
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        SelectNode(args.AddedFilter);
                    }));
                }
            }
        }

        /// <summary>
        /// Restores selection after a refresh.
        /// </summary>
        /// <param name="node">If the node passed in is an Alert or if the node is an AmtEventFilter
        /// this method will find and select the node tagged with that object.  If the node is null it
        /// will select the root node.</param>
        /// <param name="isExpanded">Should the node be expanded.</param>
        public void RestoreNode(Object node, bool isExpanded)
        {
            // Expands every level first, so whichever node is selected next is visible.
            _rootNode.ExpandAll();

            if (node == null)
            {
                // Clearing the selection first makes the root assignment a real change, even when
                // the root was already selected.
                SelectedNode = null;
                SelectedNode = _rootNode;
            }
            else if (node is Alert)
            {
                SelectNode(node as Alert, isExpanded);
            }
            else if (node is AmtEventFilter)
            {
                SelectNode(node as AmtEventFilter);
            }
        }
        private void SelectNode()
        {
            // Uses the item and expanded state saved by SaveSelectedNode before the last rebuild.
            RestoreNode(_storedItem.Item, _storedItem.isExpanded);
        }
        private void SelectNode(AmtEventFilter filter)
        {
            // The recursive search reaches filter nodes, which sit two levels below the root; if
            // nothing matches, the root is selected.
            TreeNode[] result = _rootNode.Nodes.Find("filter:" + filter.Handle, true);
            if (result.Length != 0)
            {
                _rootNode.ExpandAll();
                SelectedNode = result[0];
            }
            else
            {
                SelectedNode = null;
                SelectedNode = _rootNode;
            }
            // Forces an immediate repaint of the new selection.
            Update();
        }
        private void SelectNode(Alert alert, bool expand)
        {
            // The search is not recursive, because alert nodes are direct children of the root; if
            // nothing matches, the root is selected.
            TreeNode[] result = _rootNode.Nodes.Find(alert.AlertSubscriptionID.ToString(), false);
            if (result.Length != 0)
            {
                SelectedNode = result[0];
                if (expand) SelectedNode.ExpandAll();
            }
            else
            {
                _rootNode.ExpandAll();
                SelectedNode = null;
                SelectedNode = _rootNode;
            }
        }

        /// <summary>
        /// With no selection, Item becomes null, which RestoreNode maps to selecting the root;
        /// isExpanded is then left as it was, but that path ignores it.
        /// </summary>
        private void SaveSelectedNode()
        {
            if (SelectedNode != null)
            {
                _storedItem.Item = SelectedNode.Tag;
                _storedItem.isExpanded = SelectedNode.IsExpanded;
            }
            else
            {
                _storedItem.Item = null;
            }
        }

        /// <summary>
        /// Adds a node for the created filter under its alert's group and selects it. Nothing
        /// happens if the group is missing or args.Filter is null. _alerts is not changed, so the
        /// node lasts until the next rebuild.
        /// </summary>
        public void FilterCreated(object sender, CreateFilterEventArgs args)
        {
            ControlHelper.SafeInvoke(this, (MethodInvoker)(() =>
            {
                TreeNode[] result = _rootNode.Nodes.Find(args.Alert.AlertSubscriptionID.ToString(), false);
                if (result.Length > 0 && args.Filter != null)
                {
                    TreeNode node = CreateFilterNode(result[0], args.Filter);
                    SelectedNode = node;
                }
            }));
        }

        /// <summary>
        /// Only a newly created filter's node is removed. The lookup runs on the calling thread,
        /// and only the removal is marshalled through Invoke.
        /// </summary>
        public void FilterChangesCanceled(object sender, FilterChangesCanceledEventArgs e)
        {
            if (e.IsNewFilter)
            {
                TreeNode[] result = _rootNode.Nodes.Find("filter:" + e.Filter.Handle, true);
                if (result.Length != 0)
                {
                    Invoke((MethodInvoker)(() =>
                    {
                        result[0].Remove();
                    }));
                }
            }
        }

        public void FilterChangesSaved(object sender, FilterChangesSavedEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// The first WM_TIMER notification seen while TriggerLabelEdit is set clears the flag and
        /// calls StartLabelEdit. Every message is still passed to the base class.
        /// </summary>
        protected override void OnNotifyMessage(Message m)
        {
            if (TriggerLabelEdit)
            {
                if (m.Msg == WM_TIMER)
                {
                    TriggerLabelEdit = false;
                    StartLabelEdit();
                }
            }
            base.OnNotifyMessage(m);
        }

        /// <summary>
        /// SelectedNode must not be null here, since its Level is read directly. For an alert node,
        /// the full text is saved and replaced by the bare ID, so a node shown as _alertNodeName
        /// plus "5" becomes "5". A node whose Tag is not an Alert keeps its text.
        /// </summary>
        public void StartLabelEdit()
        {
            TreeNode node = SelectedNode;

            if (node.Level == (int)NodeLevel.Alert)
            {
                viewedLabel = node.Text;
                Alert alert = node.Tag as Alert;
                if (alert != null)
                    node.Text = alert.AlertSubscriptionID.ToString();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // A click cancels any label edit armed by MouseUp that WM_TIMER has not yet triggered.
            this.TriggerLabelEdit = false;
            base.OnClick(e);
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.SuspendLayout();
            this.ResumeLayout(false);
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RALSATOR.UI.EventFiltersTreeView));
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // _imageList
            // 
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            this._imageList.Images.SetKeyName(0, "AlertNode.ico");
            this._imageList.Images.SetKeyName(1, "AlertNodeEx.ico");
            this._imageList.Images.SetKeyName(2, "FilterAlert.ico");
            this._imageList.Images.SetKeyName(3, "FilterDisable.ico");
            this._imageList.Images.SetKeyName(4, "FilterLog.ico");
            this._imageList.Images.SetKeyName(5, "FilterLogAlert.ico");
            this._imageList.Images.SetKeyName(6, "RootNode.ico");
            this.ResumeLayout(false);

        }

        #endregion


    }

    /// <summary>
    /// For AlertChanged, Node still carries the old Alert tag and NewAlertID is the typed ID; for
    /// AlertAdded, the node is already tagged with an Alert of NewAlertID.
    /// </summary>
    public class EventFiltersTreeViewEventArgs
    {
        private TreeNode _node;
        private byte _newAlertId;
        public EventFiltersTreeViewEventArgs(TreeNode node, byte newAlertId)
        {
            _node = node;
            _newAlertId = newAlertId;
        }

        public TreeNode Node
        {
            get { return _node; }
        }

        public byte NewAlertID
        {
            get { return _newAlertId; }
        }
    }
}
