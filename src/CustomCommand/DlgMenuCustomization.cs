/*
 * Lets the user edit a working copy of the remote control toolbar as a two-level tree of menus,
 * commands and separators, then commits that copy to CommandManager on OK or Apply. A menu node
 * carries its MainMenuItem in Tag, a command node its MenuCommand, and a separator node a boxed
 * int holding its index within the menu. Edits change the tree first. ReadTreeViewToInstance or
 * ReadTreeNodeToInstance then copies indexes and names back into the tagged objects, while
 * ReloadTreeView rebuilds the tree and both binding sources from the working copy. Selecting a
 * node moves the matching BindingSource's current position, so the menu or command editor in the
 * right pane shows that item, and any edit enables Apply.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Intel.Manageability.BootControl;
using PSTaskDialog;

using RALSATOR.UI;



namespace RALSATOR.CustomCommand
{
    public partial class DlgMenuCustomization : Form
    {
        /// <summary>
        /// Editor for the selected menu, built on the dialog's icon list and bound to
        /// m_MenuBindingSource; it sits in the right pane only while a top-level node is selected.
        /// </summary>
        private readonly EditMenuControl _editMenuPanel;
        /// <summary>
        /// Editor for the selected command, bound to m_CommandBindingSource; it also produces the
        /// command that the send button passes on through SendCommand.
        /// </summary>
        private readonly CtrlSendCustomCmd _sendCustomCmdPanel;
        private readonly ToolTip _tooltip = new ToolTip();
        /// <summary>
        /// Working copy that receives every edit; it is handed to CommandManager.NewConfig only by
        /// OK or Apply, so Cancel leaves the saved configuration as it was.
        /// </summary>
        private CommandManager m_CommandManager;
        /// <summary>
        /// Holds every MainMenuItem of the working copy; its current position follows the selected
        /// top-level node.
        /// </summary>
        private BindingSource m_MenuBindingSource = new BindingSource();
        /// <summary>
        /// Holds the MenuCommand objects of all menus in one flat list; AfterSelect finds the
        /// selected command in it with IndexOf, so each newly created command must be added here
        /// too.
        /// </summary>
        private BindingSource m_CommandBindingSource = new BindingSource();
        /// <summary>
        /// Filled from the command panel just before SendCommand is raised, so handlers read the
        /// command through XmlCommandNode rather than from the event arguments.
        /// </summary>
        private XmlNodeCmd m_XmlCommandNode;
        private readonly uint _consoleHandle;
        /// <summary>
        /// Localized label shown on separator nodes; AfterSelect compares node text against it to
        /// decide whether renaming is allowed, so it must be loaded before the tree is first built.
        /// </summary>
        private string m_SeparatorNodeText;

        public XmlNodeCmd XmlCommandNode { get { return m_XmlCommandNode; } }
        /// <summary>
        /// Raised by the send button with an empty CustomCommandEventArgs; a handler may set new CD
        /// or floppy paths on it, and these are then pushed back into the command panel.
        /// </summary>
        public event EventHandler<CustomCommandEventArgs> SendCommand;

        public DlgMenuCustomization(BootCapabilities capabilities, uint handle)
        {
            _consoleHandle = handle;
            // InitializeComponent must run before the panels are built, since it creates the
            // _menuButtonIcons list that the menu editor receives.
            InitializeComponent();
            _editMenuPanel = new EditMenuControl(_menuButtonIcons);            
            // The console handle goes to the command panel here and is used again for the caption
            // of the confirmation boxes.
            _sendCustomCmdPanel = new CtrlSendCustomCmd(capabilities, _consoleHandle);
            WinFormsResourceProxy.Instance.SetRTL(this);
        }

        #region EventHandler

        protected override void OnLoad(EventArgs e)
        {
            // Read before ReloadTreeView below, which uses it as the text and name of every
            // separator node.
            m_SeparatorNodeText = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_Separator");
            // Sorting stays off because node order is the menu and command order that gets written
            // back to Position.
            this._treeViewMenu.Sorted = false;
            // Edits go to this copy; the shared CommandManager is replaced only on OK or Apply.
            m_CommandManager = CommandManager.GetClone();
            base.OnLoad(e);
            ReloadTreeView();
            // The panels are bound only after ReloadTreeView has filled both binding sources.
            _sendCustomCmdPanel.CurrentCommand = m_CommandBindingSource;
            _editMenuPanel.CurrentMenuItem = m_MenuBindingSource;
            _btnSendCommand.Click += DlgMenuCustomization_SendCommand;

            _treeViewMenu.KeyDown += TreeViewMenuKeyDown;
            // Edits inside either right-hand panel only flag the dialog as changed; saving still
            // goes through OK or Apply.
            _editMenuPanel.MenuEdited += CurrentItemWasEdited;
            _sendCustomCmdPanel.CommandEdited += CurrentItemWasEdited;
            LocalizeControls();
        }

        private void CurrentItemWasEdited(object sender, EventArgs e)
        {
            _btApply.Enabled = true;
        }

        private void LocalizeControls()
        {
            WinFormsResourceProxy resourceString = WinFormsResourceProxy.Instance;
            resourceString.SetString(this);
            // The three add buttons get their text from explicit resource keys, while the other
            // buttons are set by SetString on the control itself.
            _btAddMenu.Text = resourceString.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_splitCont__flowCont_btAddMenu");
            _btAddCommand.Text = resourceString.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_splitCont__flowCont_btAddCommand");
            _btAddSeparator.Text = resourceString.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_splitCont__flowCont_btAddSeparator");
            resourceString.SetString(_btResetToDefault);            
            resourceString.SetString(_btApply);
            resourceString.SetString(_btCancel);
            resourceString.SetString(_btOK);
            SetTooltip(_btMoveDown, resourceString.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_btMoveDown_tooltip"));
            SetTooltip(_btMoveUp, resourceString.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_btMoveUp_tooltip"));
            SetTooltip(_btDelete, resourceString.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_btDelete_tooltip"));
            _btnSendCommand.Text= resourceString.GetResourceString("RALSATOR_CustomCommand_CtrlSendCustomCmd_panel1_SelectCommand_btSendCommand");

        }

        //prevent from exception : the _tooltip does not accept null
        private void SetTooltip(Control ctrl, string tip)
        {
            // With a null tip the control is simply left without a tooltip.
            if (tip != null)
            {
                _tooltip.SetToolTip(ctrl, tip);
            }
        }

        /// <summary>
        /// Reloads the tree view. 
        /// Tries to restore the previously selected node.
        /// </summary>
        private void ReloadTreeView()
        {           

            //Saves the previously selected node 
            TreeNode firstLevelSelectedNode = null;
            TreeNode secondLevelSelectedNode=null;

            // The old selection is remembered so its Name can be looked up after the rebuild;
            // Nodes.Clear discards the node objects themselves.
            if (_treeViewMenu.SelectedNode != null)
            {
                if (_treeViewMenu.SelectedNode.Level == 0)
                {
                    firstLevelSelectedNode = _treeViewMenu.SelectedNode;
                }
                else
                {
                    firstLevelSelectedNode = _treeViewMenu.SelectedNode.Parent;
                    secondLevelSelectedNode = _treeViewMenu.SelectedNode;
                }
            }

            // Cleared first: removing the selected node can select another one, whose item must
            // still be in the bound lists.
            this._treeViewMenu.Nodes.Clear();

            //Suspend the binding     
            this.m_MenuBindingSource.RaiseListChangedEvents = false;
            // Binding and list-change events stay off while both lists are emptied and refilled,
            // so the bound panels do not react to each intermediate Clear or Add.
            this.m_MenuBindingSource.SuspendBinding();

            this.m_CommandBindingSource.SuspendBinding();
            this.m_CommandBindingSource.Clear();

            this.m_MenuBindingSource.Clear();



            // Reused for each menu to collect its child nodes before they are attached to a new
            // menu node in one step.
            List<TreeNode> tempNodes = new List<TreeNode>();
            foreach (MainMenuItem mainMenuItem in m_CommandManager.MenuItems)
            {
                tempNodes.Clear();
                foreach (MenuCommand commandItem in mainMenuItem.CommandItems)
                {
                    TreeNode commandItemNode = new TreeNode(commandItem.CommandName);
                    commandItemNode.Name = commandItem.CommandName;
                    commandItemNode.Tag = commandItem;
                    tempNodes.Add(commandItemNode);
                    // Commands from all menus go into the one flat command list, in menu order.
                    m_CommandBindingSource.Add(commandItem);
                }

                //Add the separator node
                for (int i = 0; i < mainMenuItem.SeparatorsArray.Length; i++)
                {
                    // Separators are inserted after all commands, at their stored index in the
                    // combined list. For example, commands A, B, C with SeparatorsArray [1, 3]
                    // give A, S, B, C and then A, S, B, S, C. The indexes therefore count
                    // separators too and must rise in order, and List.Insert throws if one exceeds
                    // the list's current count.
                    TreeNode node = new TreeNode(m_SeparatorNodeText);
                    node.Name = m_SeparatorNodeText;
                    // The separator's Tag is its boxed index; the other handlers tell separators
                    // apart by this int Tag.
                    node.Tag = mainMenuItem.SeparatorsArray[i];
                    tempNodes.Insert((mainMenuItem.SeparatorsArray[i]), node);
                }

                TreeNode mainMenuNode = new TreeNode(mainMenuItem.MenuName, tempNodes.ToArray());
                mainMenuNode.Name = mainMenuItem.MenuName;
                mainMenuNode.Tag = mainMenuItem;
                // Each menu is placed by its Position among the menu nodes already inserted, not
                // simply appended in MenuItems order.
                _treeViewMenu.Nodes.Insert(mainMenuItem.Position, mainMenuNode);

                this.m_MenuBindingSource.Add(mainMenuItem);
            }

            _treeViewMenu.ExpandAll();
            _treeViewMenu.Focus();
            _treeViewMenu.Select();

            //Resume Binding
            this.m_CommandBindingSource.ResumeBinding();
            // Binding resumes only after all nodes and items exist, so the panels see the rebuilt
            // lists at once.
            this.m_MenuBindingSource.ResumeBinding();

            this.m_MenuBindingSource.RaiseListChangedEvents = true;

            // Nodes are matched by Name, which is the menu or command name. An item whose name no
            // longer matches is not found and the selection is not restored, and with duplicate
            // menu names the first match wins.
            if(null!=firstLevelSelectedNode)
            {
                //if found a first level node, select it            
                TreeNode[] foundFirstLevelNodes = _treeViewMenu.Nodes.Find(firstLevelSelectedNode.Name, false);
                if (null != secondLevelSelectedNode)
                {      
                    //if found, and if found a second level selected node, select it                 
                    foreach(TreeNode tempRootNode in foundFirstLevelNodes)
                    {                       
                        // Every menu with the old name is searched; if several contain a matching
                        // child, the last one checked is selected, and within a menu the first
                        // child with that name.
                        if (tempRootNode.Nodes.Count > 0 && tempRootNode.Nodes.ContainsKey(secondLevelSelectedNode.Name))
                        {                                                                                                                                                          
                            _treeViewMenu.SelectedNode = tempRootNode.Nodes.Find(secondLevelSelectedNode.Name,false)[0];
                        }
                    }
				}
                else
                {
                    //otherwise select the first found first level node
                    if (foundFirstLevelNodes.Length > 0)
                    {                       
                        _treeViewMenu.SelectedNode = foundFirstLevelNodes[0];
                    }
                }
                
            }
        }

        /// <summary>
        /// Updates all the item property values by the info of the treeview
        /// </summary>
        private void ReadTreeViewToInstance()
        {
            List<int> separatorsPosition = new List<int>();
            // Tree order is authoritative here: each menu gets its node index as Position, and
            // each command gets its index among all children, separators included. SeparatorsArray
            // is rebuilt from the separator nodes' indexes, so children A, S, B give A at 0, B at
            // 2 and separators [1].
            foreach (TreeNode rootNode in _treeViewMenu.Nodes)
            {
                separatorsPosition.Clear();
                (rootNode.Tag as MainMenuItem).Position = rootNode.Index;
                (rootNode.Tag as MainMenuItem).MenuName = rootNode.Text;
                foreach (TreeNode node in rootNode.Nodes)
                {
                    if(node.Tag is MenuCommand)
                    {
                        (node.Tag as MenuCommand).Position = node.Index;
                        (node.Tag as MenuCommand).CommandName = node.Text;
                    }
                    else
                    {
                        // Separator nodes keep their old int Tag; only the menu's SeparatorsArray
                        // receives the new index.
                        separatorsPosition.Add(node.Index);
                    }
                }
                (rootNode.Tag as MainMenuItem).SeparatorsArray = separatorsPosition.ToArray();
            }
        }

        /// <summary>
        /// Same write-back as ReadTreeViewToInstance but for a single menu node, which must carry a
        /// MainMenuItem; the add handlers use it because only that menu's children shifted.
        /// </summary>
        private void ReadTreeNodeToInstance(TreeNode node)
        {
            List<int> separatorsPosition = new List<int>();
            separatorsPosition.Clear();

            (node.Tag as MainMenuItem).Position = node.Index;
            (node.Tag as MainMenuItem).MenuName = node.Text;
            foreach (TreeNode tempNode in node.Nodes)
            {
                if (tempNode.Tag is MenuCommand)
                {
                    (tempNode.Tag as MenuCommand).Position = tempNode.Index;
                    (tempNode.Tag as MenuCommand).CommandName = tempNode.Text;
                }
                else
                {
                    separatorsPosition.Add(tempNode.Index);
                }
            }
            (node.Tag as MainMenuItem).SeparatorsArray = separatorsPosition.ToArray();
        }

        #endregion

        #region UI event handling

        private void _treeViewMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //a "Separator" node cannot be renamed
            if (e.Node.Text == m_SeparatorNodeText)
            {
                this._treeViewMenu.LabelEdit = false;
            }
            else
            {
                this._treeViewMenu.LabelEdit = true;
            }

            // Top-level nodes show the menu editor, and the send button is hidden because no
            // command is selected.
            if (e.Node.Level == 0)
            {
                _btnSendCommand.Visible = false;
                // The right pane holds one panel at a time, so it is emptied before the matching
                // editor is added.
                _splitCont.Panel2.Controls.Clear();
                _editMenuPanel.Dock = DockStyle.Fill;
                _splitCont.Panel2.Controls.Add(_editMenuPanel);

                // Moving the menu list's current position is what makes the bound editor show this
                // menu's values.
                m_MenuBindingSource.CurrencyManager.Position = m_MenuBindingSource.IndexOf( _treeViewMenu.SelectedNode.Tag as MainMenuItem);
            }
            else
            {
                _splitCont.Panel2.Controls.Clear();

                // A separator carries a boxed int in Tag and gets no editor, so the right pane
                // stays empty.
                if (_treeViewMenu.SelectedNode.Tag.GetType() == typeof(int))
                {
                    _btnSendCommand.Visible = false;
                    return;
                }

                // The flat command list is searched by object, so this works whichever menu the
                // command belongs to.
                m_CommandBindingSource.CurrencyManager.Position = m_CommandBindingSource.IndexOf(_treeViewMenu.SelectedNode.Tag as MenuCommand);

                _sendCustomCmdPanel.Dock = DockStyle.Fill;
                _btnSendCommand.Visible = true;
                _splitCont.Panel2.Controls.Add(_sendCustomCmdPanel);

            }
        }

        private void TreeViewMenuKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.F2)
            {
                return;
            }

            if (_treeViewMenu.SelectedNode == null)
            {
                return;
            }

            // && binds tighter than ||, so this reads: any menu node, or a level-one node that is
            // not a separator.
            if (_treeViewMenu.SelectedNode.Level == 0 || (_treeViewMenu.SelectedNode.Level == 1) && (_treeViewMenu.SelectedNode.Tag.GetType() != typeof(int)))
            {
                _treeViewMenu.SelectedNode.BeginEdit();
            }
        }

        private void _treeViewMenu_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit ends without a change and empty when the text was
            // cleared; in both cases the old text is kept.
            if (string.IsNullOrEmpty(e.Label))
            {
                e.CancelEdit = true;
                return;
            }

            // The trimmed label is written to the node and then into the tagged MainMenuItem or
            // MenuCommand. A level-one node here is expected to be a command, since AfterSelect
            // turns LabelEdit off for separators and F2 skips them.
            e.Node.EndEdit(false);
            e.Node.Text = e.Label.Trim();

            if (e.Node.Level == 0)
            {
                (e.Node.Tag as MainMenuItem).MenuName = e.Node.Text;
            }
            else
            {
                (e.Node.Tag as MenuCommand).CommandName = e.Node.Text;
            }

            // Refreshing lets the bound menu editor pick up the new name.
            m_MenuBindingSource.CurrencyManager.Refresh();

            _btApply.Enabled = true;
        }

        private void _btMoveUp_Click(object sender, EventArgs e)
        {
            if (_treeViewMenu.SelectedNode == null)
            {
                return;
            }

            TreeNode selectedNode = _treeViewMenu.SelectedNode;

            //Create a new node from the selected one  
            TreeNode newNode = (TreeNode)selectedNode.Clone();

            // The node moves by inserting a clone and removing the original, which also lets it
            // cross into another menu. Inserting one slot up before removing keeps the clone
            // there: from index 3 the clone goes to 2, the original shifts to 4 and is removed,
            // and the clone stays at 2.
            int newIndex = selectedNode.Index - 1;

            if (selectedNode.Level == 1)
            {
                //second level
                //the parent of the node to be moved
                int parentIndex = _treeViewMenu.SelectedNode.Parent.Index;

                MainMenuItem mmi = _treeViewMenu.SelectedNode.Parent.Tag as MainMenuItem;
                // DefaultCommandPosition is an index among the menu's children, with -1 treated as
                // no default, and it is kept in step with the swap. A default command moves up
                // with itself, and a default command just above moves down. For example, with the
                // default at 2, moving the command at 3 up makes the default 3.
                if (mmi.DefaultCommandPosition != -1)
                {
                    if (selectedNode.Tag is MenuCommand)
                    {
                        if (mmi.DefaultCommandPosition == (selectedNode.Tag as MenuCommand).Position)
                        {
                            mmi.DefaultCommandPosition = mmi.DefaultCommandPosition - 1;
                        }
                        else if (mmi.DefaultCommandPosition == (selectedNode.Tag as MenuCommand).Position - 1)
                        {
                            mmi.DefaultCommandPosition = mmi.DefaultCommandPosition + 1;
                        }
                    }
                    else
                    {
                        // A separator swapping with the default command just above it pushes that
                        // default down by one.
                        if (mmi.DefaultCommandPosition == ((int)selectedNode.Tag - 1))
                        {
                            mmi.DefaultCommandPosition = mmi.DefaultCommandPosition + 1;
                        }
                    }
                }
                
                //Move to the last 
                if (selectedNode.Index == 0)
                {

                    // At the top of its menu the node wraps to the end of the previous menu, or to
                    // the end of the last menu when this is the first one.
                    if (selectedNode.Parent.Index == 0)
                    {
                        parentIndex = _treeViewMenu.GetNodeCount(false) - 1;
                    }
                    else
                    {
                        parentIndex = selectedNode.Parent.Index - 1;
                    }

                    // Appending at the child count puts the node last in the target menu.
                    newIndex = _treeViewMenu.Nodes[parentIndex].Nodes.Count;
                    if (mmi.DefaultCommandPosition != -1)
                    {   
                        // The node leaving the source menu shifts that menu's remaining children
                        // up by one, so the source menu's default index drops by one.
                        mmi.DefaultCommandPosition = mmi.DefaultCommandPosition - 1;                        
                    }
                }

                // Insertion happens before removal, so for a move within one menu the indexes are
                // those of the list that still holds the original.
                _treeViewMenu.Nodes[parentIndex].Nodes.Insert(newIndex, newNode);
                selectedNode.Remove();

                
                // The MainMenuItem lists follow the tree: the command is taken out of the source
                // menu and put into the target menu at the clone's new index.
                if (newNode.Tag is MenuCommand)
                {
                    mmi.DeleteCommand(selectedNode.Tag as MenuCommand);
                    (_treeViewMenu.Nodes[parentIndex].Tag as MainMenuItem).InsertCommand(newNode.Tag as MenuCommand, newNode.Index);
                }
                else        //the node is a separator
                {
                    // A separator's Tag is set to its new index; ReadTreeViewToInstance below then
                    // rebuilds SeparatorsArray.
                    newNode.Tag = newNode.Index;
                }
            }
            else      //first level                
            {               
                // Expansion state is read before the original is removed and applied to the clone
                // afterward.
                bool wasNodeExpanded = selectedNode.IsExpanded;             
                _treeViewMenu.Nodes.Insert(newIndex, newNode);
                _treeViewMenu.Nodes.Remove(selectedNode);

                if (wasNodeExpanded)
                {
                    newNode.Expand();
                }

                (newNode.Tag as MainMenuItem).Position = newNode.Index;
            }

            _treeViewMenu.Refresh();
            _treeViewMenu.Focus();

            // Selecting the clone fires AfterSelect, which puts the editor for the moved item in
            // the right pane.
            _treeViewMenu.SelectedNode = newNode;

            // Positions, names and separator arrays of all menus are rewritten from the new tree
            // order.
            ReadTreeViewToInstance();
            m_MenuBindingSource.CurrencyManager.Refresh();

            _btApply.Enabled = true;
        }

        private void _btMoveDown_Click(object sender, EventArgs e)
        {
            if (_treeViewMenu.SelectedNode == null)
            {
                return;
            }

            TreeNode selectedNode = _treeViewMenu.SelectedNode;

            // The original still occupies its slot when the clone is inserted, so the clone goes
            // two slots down. From index 1 it is inserted at 3, after the sibling at 2, and once
            // the original is removed it sits at 2.
            int newIndex = selectedNode.Index + 2;

            TreeNode newNode = (TreeNode)selectedNode.Clone();


            if (selectedNode.Level == 1)
            {
                //second level
                //the parent of the node to be moved
                int parentIndex = _treeViewMenu.SelectedNode.Parent.Index;

                MainMenuItem mmi = _treeViewMenu.SelectedNode.Parent.Tag as MainMenuItem;
                if (mmi.DefaultCommandPosition != -1)
                {
                    if (selectedNode.Tag is MenuCommand)
                    {
                        // A default command moving down takes its index with it unless it is last.
                        // In that case it leaves this menu, and the menu is left with no default.
                        // A default command just below moves up by one.
                        if (mmi.DefaultCommandPosition == (selectedNode.Tag as MenuCommand).Position)
                        {
                            if (selectedNode.Index == _treeViewMenu.SelectedNode.Parent.LastNode.Index)
                            {
                                mmi.DefaultCommandPosition = -1;
                            }
                            else
                            {
                                mmi.DefaultCommandPosition = mmi.DefaultCommandPosition + 1;
                            }
                        }
                        else if (mmi.DefaultCommandPosition == (selectedNode.Tag as MenuCommand).Position + 1)
                        {
                            mmi.DefaultCommandPosition = mmi.DefaultCommandPosition - 1;
                        }
                    }
                    else
                    {
                        // A separator swapping with the default command just below it pulls that
                        // default up by one.
                        if (mmi.DefaultCommandPosition == ((int)selectedNode.Tag + 1))
                        {
                            mmi.DefaultCommandPosition = mmi.DefaultCommandPosition - 1;
                        }
                    }
                }
               

                //Move to the fist
                if (selectedNode.Index == _treeViewMenu.SelectedNode.Parent.LastNode.Index)
                {
                    // The last node of a menu wraps to the top of the next menu, or to the top of
                    // the first menu when this is the last one.
                    if (parentIndex == _treeViewMenu.GetNodeCount(false) - 1)
                    {
                        parentIndex = 0;
                    }
                    else
                    {
                        parentIndex++;
                    }
                    newIndex = 0;
                    // Putting the node at index 0 pushes every child of the target menu down by
                    // one, so its default index grows by one.
                    if ((_treeViewMenu.Nodes[parentIndex].Tag as MainMenuItem).DefaultCommandPosition != -1)
                    {
                        (_treeViewMenu.Nodes[parentIndex].Tag as MainMenuItem).DefaultCommandPosition = (_treeViewMenu.Nodes[parentIndex].Tag as MainMenuItem).DefaultCommandPosition + 1;
                    }
                }


                _treeViewMenu.Nodes[parentIndex].Nodes.Insert(newIndex, newNode);
                selectedNode.Remove();                

                if (newNode.Tag is MenuCommand)
                {
                    mmi.DeleteCommand(selectedNode.Tag as MenuCommand);
                    (_treeViewMenu.Nodes[parentIndex].Tag as MainMenuItem).InsertCommand(newNode.Tag as MenuCommand, newNode.Index);
                }
                else        //the node is a separator
                {
                    newNode.Tag = newNode.Index;
                }
            }
            else      //first level                
            {                
                bool wasNodeExpanded = selectedNode.IsExpanded;  
                _treeViewMenu.Nodes.Insert(newIndex, newNode);
                _treeViewMenu.Nodes.Remove(selectedNode);
               
                if (wasNodeExpanded)
                {
                    newNode.Expand();
                }
                (newNode.Tag as MainMenuItem).Position = newNode.Index;
            }

            _treeViewMenu.Refresh();
            _treeViewMenu.Focus();
            _treeViewMenu.SelectedNode = newNode;

            ReadTreeViewToInstance();
            m_MenuBindingSource.CurrencyManager.Refresh();

            _btApply.Enabled = true;
        }

        private void _btDelete_Click(object sender, EventArgs e)
        {
            if (_treeViewMenu.SelectedNode == null)
            {
                return;
            }

            TreeNode selectedNode = _treeViewMenu.SelectedNode;

            if (_treeViewMenu.SelectedNode.Level == 1)
            {
                //second level
                MainMenuItem mmi = _treeViewMenu.SelectedNode.Parent.Tag as MainMenuItem;
                // Removing a command shifts later children up by one, so a deleted default leaves
                // the menu without one and a default after it drops by one. For example, with the
                // default at 4, deleting the command at 2 gives 3.
                if (selectedNode.Tag is MenuCommand)
                {
                    if (mmi.DefaultCommandPosition == (selectedNode.Tag as MenuCommand).Position)
                    {
                        mmi.DefaultCommandPosition = -1;
                    }
                    else if (mmi.DefaultCommandPosition > (selectedNode.Tag as MenuCommand).Position)
                    {
                        mmi.DefaultCommandPosition = mmi.DefaultCommandPosition - 1;
                    }
                    m_CommandManager.DeleteCommand(selectedNode.Tag as MenuCommand, mmi);
                }
                else
                {
                    //"Separator"
                    if (mmi.DefaultCommandPosition >= (int)selectedNode.Tag)
                    {
                        // For a separator the comparison uses its int Tag, and a default at or
                        // after that index drops by one.
                        mmi.DefaultCommandPosition = mmi.DefaultCommandPosition - 1;
                    }
                }
            }
            else
            {
                // Removing a whole menu needs confirmation, and declining leaves everything as it
                // was.
                WinFormsResourceProxy resourceString = WinFormsResourceProxy.Instance;
                if(!ConfirmWindow(resourceString.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_ConfirmBox_descRemoveMenu"),resourceString.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_ConfirmBox_btnDeleteMenu")))
                {
                    return;
                }

                // The menu leaves the binding source and the working copy before its node is
                // removed below.
                m_MenuBindingSource.Remove(_treeViewMenu.SelectedNode.Tag as MainMenuItem);
                m_CommandManager.DeleteMenu(_treeViewMenu.SelectedNode.Tag as MainMenuItem);
            } 

            // The node is removed only after the model is updated, and the tree is then read back
            // so the remaining indexes close the gap.
            _treeViewMenu.SelectedNode.Remove();
            _treeViewMenu.Focus();

            ReadTreeViewToInstance();
            m_MenuBindingSource.CurrencyManager.Refresh();

            _btApply.Enabled = true;
        }

        private void _btAddMenu_Click(object sender, EventArgs e)
        {
            // The last value is greater than the count by one
            int lastIndex = _treeViewMenu.GetNodeCount(false);
            //Default menu name
            string menuName = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_NewMenuItem") + " " + (lastIndex + 1).ToString();

            // The new menu's position is the current count of top-level nodes, and its default
            // name ends with that count plus one; with three menus it gets position 3 and suffix
            // 4.
            TreeNode newNode = new TreeNode(menuName);

            MainMenuItem mmi = new MainMenuItem(newNode.Text, lastIndex);
            m_CommandManager.AddNewMenu(mmi);

            newNode.Tag = mmi;
            // Name must match the text because ReloadTreeView restores the selection by Name.
            newNode.Name = newNode.Text;
            _treeViewMenu.Nodes.Add(newNode);
            _treeViewMenu.Focus();

            _treeViewMenu.SelectedNode = newNode;
            // Editing starts right away so the default name can be replaced.
            _treeViewMenu.SelectedNode.BeginEdit();

            m_MenuBindingSource.Add(mmi);
            // Both the binding source and the root node collection are appended to, so the new
            // item and the new node share the same index.
            m_MenuBindingSource.CurrencyManager.Position = _treeViewMenu.SelectedNode.Index;

            _btApply.Enabled = true;
        }

        private void _btAddCommand_Click(object sender, EventArgs e)
        {
            if (_treeViewMenu.SelectedNode == null)
            {
                return;
            }

            // On a menu node the command is appended after the last child, or at 0 if the menu is
            // empty; on a child node it goes right after that child.
            int parentIndex = 0;
            int newIndex = 0;
            if (_treeViewMenu.SelectedNode.Level == 0)
            {
                parentIndex = _treeViewMenu.SelectedNode.Index;
                if (_treeViewMenu.SelectedNode.Nodes.Count != 0)
                {
                    newIndex = _treeViewMenu.SelectedNode.LastNode.Index + 1;
                }
            }
            else
            {
                parentIndex = _treeViewMenu.SelectedNode.Parent.Index;
                newIndex = _treeViewMenu.SelectedNode.Index+1;
                // The default index moves down when the new command lands at or before it. For
                // example, selecting the child at 1 gives new index 2, and a default of 2 becomes
                // 3.
                if ((_treeViewMenu.SelectedNode.Parent.Tag as MainMenuItem).DefaultCommandPosition >= newIndex)
                {
                    (_treeViewMenu.SelectedNode.Parent.Tag as MainMenuItem).DefaultCommandPosition += 1;
                }
            }


            // The default name ends with the new index plus one.
            string initText = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_NewCommand") + " " + (newIndex + 1).ToString();

            TreeNode newNode = new TreeNode(initText);
            newNode.Name = initText;
            MenuCommand mc = new MenuCommand();
            mc.CommandName = initText;
            mc.Position = newIndex;
            newNode.Tag = mc;

            // The working copy receives the command at the same index as the node inserted below.
            m_CommandManager.AddNewCommand(mc, _treeViewMenu.Nodes[parentIndex].Tag as MainMenuItem, newIndex);

            _treeViewMenu.Nodes[parentIndex].Nodes.Insert(newIndex, newNode);

            // Added to the flat command list so AfterSelect can find the command when the new node
            // is selected.
            m_CommandBindingSource.Add(mc);

            _treeViewMenu.Focus();
            _treeViewMenu.SelectedNode = newNode;
            _treeViewMenu.SelectedNode.BeginEdit();

            // Reading the whole parent menu back renumbers the children that shifted down and
            // rebuilds its separator list.
            ReadTreeNodeToInstance(_treeViewMenu.Nodes[parentIndex]);
            m_MenuBindingSource.CurrencyManager.Refresh();

            _btApply.Enabled = true;
        }

        private void _btAddSeparator_Click(object sender, EventArgs e)
        {
            if (_treeViewMenu.SelectedNode == null)
            {
                return;
            }

            int parentIndex;
            int separatorIndex = 0;

            // Placement follows the rule for commands: appended to a selected menu, or right after
            // a selected child, with the default index shifted if it lies at or after that point.
            if (_treeViewMenu.SelectedNode.Level == 0)
            {
                parentIndex = _treeViewMenu.SelectedNode.Index;

                //allow add Separator even if there is no command node 
                if (_treeViewMenu.SelectedNode.Nodes.Count != 0)
                {
                    separatorIndex = _treeViewMenu.SelectedNode.LastNode.Index + 1;
                }
            }
            else
            {
                parentIndex = _treeViewMenu.SelectedNode.Parent.Index;
                separatorIndex = _treeViewMenu.SelectedNode.Index + 1;
                if ((_treeViewMenu.SelectedNode.Parent.Tag as MainMenuItem).DefaultCommandPosition >= separatorIndex)
                {
                    (_treeViewMenu.SelectedNode.Parent.Tag as MainMenuItem).DefaultCommandPosition += 1;
                }
            }

            TreeNode newNode = new TreeNode(m_SeparatorNodeText);
            // Separators have no model object; the boxed index marks the node, and the separator
            // reaches the working copy only through the SeparatorsArray that
            // ReadTreeNodeToInstance rebuilds below.
            newNode.Tag = separatorIndex;
            _treeViewMenu.Nodes[parentIndex].Nodes.Insert(separatorIndex, newNode);

            _treeViewMenu.Focus();
            _treeViewMenu.SelectedNode = newNode;

            ReadTreeNodeToInstance(_treeViewMenu.Nodes[parentIndex]);
            m_MenuBindingSource.CurrencyManager.Refresh();

            _btApply.Enabled = true;
        }

        private void _btResetToDefault_Click(object sender, EventArgs e)
        {
            WinFormsResourceProxy resourceString = WinFormsResourceProxy.Instance;

            if(!ConfirmWindow(resourceString.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_ConfirmBox_descrResetToolbar"),resourceString.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_ConfirmBox_btnResetToolbar")))
            {
                return;
            }
          

            // Only the working copy is replaced, by a copy of the template. Nothing is saved until
            // OK or Apply, so Cancel still discards the reset.
            m_CommandManager = CommandManager.GetCloneFromTemplate();
            ReloadTreeView();
            _btApply.Enabled = true;
        }

        private void _btOK_Click(object sender, EventArgs e)
        {
            // The tree is read back first so every order and name shown is included in what is
            // saved.
            ReadTreeViewToInstance();
            CommandManager.NewConfig(m_CommandManager);
            CommandManager.Instance.Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void _btApply_Click(object sender, EventArgs e)
        {
            ReadTreeViewToInstance();
            CommandManager.NewConfig(m_CommandManager);
            CommandManager.Instance.Save();
            // After saving, a new working copy is fetched and the tree rebuilt from it, and Apply
            // stays disabled until the next edit.
            m_CommandManager = CommandManager.GetClone();
            ReloadTreeView();
            _btApply.Enabled = false;
        }

        private void _btCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written to CommandManager, and the working copy goes with the dialog.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        protected override void OnClosed(EventArgs e)
        {
            // The right pane holds at most one of the two panels at a time, so both are disposed
            // here instead of being left to the form's control tree.
            if (_editMenuPanel != null)
            {
                _editMenuPanel.Dispose();
            }

            if (_sendCustomCmdPanel != null)
            {
                _sendCustomCmdPanel.Dispose();
            }
            base.OnClosed(e);
        }

        private void DlgMenuCustomization_SendCommand(object sender, EventArgs e)
        {
            // The command is captured even when nobody is subscribed, so XmlCommandNode holds the
            // last command the send button produced.
            m_XmlCommandNode = _sendCustomCmdPanel.GetFormattedCommand();
            if (SendCommand == null)
            {
                return;
            }

            CustomCommandEventArgs args = new CustomCommandEventArgs();
            SendCommand(this, args);

            // Only paths the handler set are pushed back; null means the panel keeps its current
            // value.
            if (args.UpdatedCdPath != null)
            {
                _sendCustomCmdPanel.UpdatedCdPath = args.UpdatedCdPath;
            }

            if (args.UpdatedFloppyPath != null)
            {
                _sendCustomCmdPanel.UpdatedFloppyPath = args.UpdatedFloppyPath;
            }
        }

        private bool ConfirmWindow(string message, string confirmButton)
        {
            WinFormsResourceProxy resourceString = WinFormsResourceProxy.Instance;
            // The command buttons are given as one string, the confirm text and then the cancel
            // text separated by '|'.
            cTaskDialog.ShowTaskDialogBox(null, this, AmtConsole.GetMessageBoxCaption(_consoleHandle), message, "", "", "", "", "",
                confirmButton + "|" + resourceString.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_ConfirmBox_btnCancel"),
                eTaskDialogButtons.None, eSysIcons.Warning, eSysIcons.Information, true);
            // Returns true only when CommandButtonResult is 0, the index of the confirm button
            // listed first; any other result counts as a refusal.
            return cTaskDialog.CommandButtonResult == 0;
        }
    }
}
