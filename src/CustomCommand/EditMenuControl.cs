/*
 * Edits one menu at a time, the current MainMenuItem of a BindingSource. Setting CurrentMenuItem
 * subscribes to the source's CurrentChanged and ListChanged events, so each move or list change
 * reloads every control from the menu. While it loads, m_bLoading is set, so the change events the
 * loading itself raises are not written back. A user edit reaches ControlChanged, which writes
 * only the field of the control that sent it and then raises MenuEdited. The icon list is filled
 * once in the constructor; the default command list is rebuilt on each load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RALSATOR.UI;

namespace RALSATOR.CustomCommand
{
    /// <summary>
    /// Edits the toolbar menu that is current in the bound list: its icon, visibility, display
    /// style and default command. The name is shown here and changed in the tree.
    /// </summary>
    public class EditMenuControl : UserControl
    {
        /// <summary>
        /// Item i of the icon combo stands for image i of this list, so a combo index is also an
        /// image index.
        /// </summary>
        private readonly ImageList _icons;
        private BindingSource m_CurrentMenuItem;
        /// <summary>
        /// True while the controls are filled from the menu, so that is not reported as an edit.
        /// </summary>
        private bool m_bLoading;
        /// <summary>
        /// The order of this array is the order of the display style combo: the constructor adds
        /// one text per style in this order, so combo index n means m_DisplayStyles[n].
        /// </summary>
        private readonly ToolStripItemDisplayStyle[] m_DisplayStyles = { ToolStripItemDisplayStyle.ImageAndText, ToolStripItemDisplayStyle.Image, ToolStripItemDisplayStyle.Text, ToolStripItemDisplayStyle.None };
        /// <summary>
        /// The position of the command behind each item of the default command list; -1 is none.
        /// </summary>
        private readonly List<int> m_CommandPositions = new List<int>();

        private GroupBox _gbMenu;
        private Label _lbName;
        private TextBox _tbName;
        private Label _lbIcon;
        private ComboBox _cbIcon;
        private CheckBox _chbVisible;
        private Label _lbDisplayStyle;
        private ComboBox _cbDisplayStyle;
        private Label _lbDefaultCommand;
        private ComboBox _cbDefaultCommand;

        /// <summary>
        /// Fired when the user has changed the current menu.
        /// </summary>
        public event EventHandler MenuEdited;

        /// <summary>
        /// The list of MainMenuItem; its current item is the one edited.
        /// </summary>
        public BindingSource CurrentMenuItem
        {
            set
            {
                // Detaching from the old source stops it from reloading this control after it is
                // replaced.
                if (m_CurrentMenuItem != null)
                {
                    m_CurrentMenuItem.CurrentChanged -= CurrentMenuItemChanged;
                    m_CurrentMenuItem.ListChanged -= CurrentMenuItemChanged;
                }
                m_CurrentMenuItem = value;
                m_CurrentMenuItem.CurrentChanged += CurrentMenuItemChanged;
                m_CurrentMenuItem.ListChanged += CurrentMenuItemChanged;
                // Shows the new source's current menu at once, without waiting for its next event.
                LoadCurrentMenuItem();
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="icons">The icons a menu can take; the menu keeps the index and the image.</param>
        public EditMenuControl(ImageList icons)
        {
            _icons = icons;
            InitializeComponent();

            WinFormsResourceProxy resourceProxy = WinFormsResourceProxy.Instance;
            resourceProxy.SetString(_gbMenu);
            resourceProxy.SetString(_lbName);
            resourceProxy.SetString(_lbIcon);
            resourceProxy.SetString(_chbVisible);
            resourceProxy.SetString(_lbDisplayStyle);
            resourceProxy.SetString(_lbDefaultCommand);

            // Each item is only its index; _cbIcon_DrawItem draws the image with that index.
            for (int i = 0; i < _icons.Images.Count; i++)
            {
                _cbIcon.Items.Add(i);
            }
            foreach (ToolStripItemDisplayStyle style in m_DisplayStyles)
            {
                _cbDisplayStyle.Items.Add(resourceProxy.GetResourceString(_cbDisplayStyle, style.ToString()));
            }

            resourceProxy.SetRTL(this);
        }

        private MainMenuItem CurrentMenu
        {
            get { return m_CurrentMenuItem == null ? null : m_CurrentMenuItem.Current as MainMenuItem; }
        }

        private void CurrentMenuItemChanged(object sender, EventArgs e)
        {
            LoadCurrentMenuItem();
        }

        /// <summary>
        /// Shows the current menu. The default command is offered from the menu's commands, by
        /// their position, with "none" (-1) first.
        /// </summary>
        private void LoadCurrentMenuItem()
        {
            MainMenuItem menu = CurrentMenu;
            // With no current menu the group is disabled, and the controls keep the values of the
            // last menu shown.
            _gbMenu.Enabled = menu != null;
            if (menu == null)
            {
                return;
            }

            m_bLoading = true;
            _tbName.Text = menu.MenuName;
            // An image index past the end of the list clears the selection: with 12 images, index
            // 12 gives -1.
            _cbIcon.SelectedIndex = menu.ImageIndex < _cbIcon.Items.Count ? menu.ImageIndex : -1;
            _chbVisible.Checked = menu.Visible;
            // A style missing from m_DisplayStyles gives -1 from IndexOf, which leaves no style
            // selected.
            _cbDisplayStyle.SelectedIndex = Array.IndexOf(m_DisplayStyles, menu.MenuItemDisplayStyle);

            // The list is rebuilt because each menu has its own commands; m_CommandPositions is
            // kept in step, one entry per item.
            _cbDefaultCommand.Items.Clear();
            m_CommandPositions.Clear();
            _cbDefaultCommand.Items.Add(WinFormsResourceProxy.Instance.GetResourceString(_cbDefaultCommand, "None"));
            m_CommandPositions.Add(-1);
            foreach (MenuCommand cmd in menu.CommandItems)
            {
                _cbDefaultCommand.Items.Add(cmd.CommandName);
                m_CommandPositions.Add(cmd.Position);
            }
            // Commands at positions 3 and 5 give the list [-1, 3, 5]; a default at position 5
            // selects item 2, and a menu with no default selects item 0, "None".
            _cbDefaultCommand.SelectedIndex = menu.DefaultCommand != null ? m_CommandPositions.IndexOf(menu.DefaultCommandPosition) : 0;
            m_bLoading = false;
        }

        private void ControlChanged(object sender, EventArgs e)
        {
            MainMenuItem menu = CurrentMenu;
            if (m_bLoading || menu == null)
            {
                return;
            }

            // Only the field of the control that changed is written.
            if (sender == _cbIcon)
            {
                menu.ImageIndex = _cbIcon.SelectedIndex;
                menu.Ico = _icons.Images[_cbIcon.SelectedIndex];
            }
            else if (sender == _chbVisible)
            {
                menu.Visible = _chbVisible.Checked;
            }
            else if (sender == _cbDisplayStyle)
            {
                menu.MenuItemDisplayStyle = m_DisplayStyles[_cbDisplayStyle.SelectedIndex];
            }
            else
            {
                // Only the default command combo is left here, and picking "None" writes position
                // -1.
                menu.DefaultCommandPosition = m_CommandPositions[_cbDefaultCommand.SelectedIndex];
            }

            if (MenuEdited != null)
            {
                MenuEdited(this, EventArgs.Empty);
            }
        }

        private void _cbIcon_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                // Draws the 16-by-16 image 2 pixels from the left and 1 from the top of the
                // 18-pixel item.
                e.Graphics.DrawImage(_icons.Images[e.Index], e.Bounds.Left + 2, e.Bounds.Top + 1, 16, 16);
            }
            e.DrawFocusRectangle();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._gbMenu = new System.Windows.Forms.GroupBox();
            this._lbName = new System.Windows.Forms.Label();
            this._tbName = new System.Windows.Forms.TextBox();
            this._lbIcon = new System.Windows.Forms.Label();
            this._cbIcon = new System.Windows.Forms.ComboBox();
            this._chbVisible = new System.Windows.Forms.CheckBox();
            this._lbDisplayStyle = new System.Windows.Forms.Label();
            this._cbDisplayStyle = new System.Windows.Forms.ComboBox();
            this._lbDefaultCommand = new System.Windows.Forms.Label();
            this._cbDefaultCommand = new System.Windows.Forms.ComboBox();
            this._gbMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gbMenu
            // 
            this._gbMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._gbMenu.Controls.Add(this._lbName);
            this._gbMenu.Controls.Add(this._tbName);
            this._gbMenu.Controls.Add(this._lbIcon);
            this._gbMenu.Controls.Add(this._cbIcon);
            this._gbMenu.Controls.Add(this._chbVisible);
            this._gbMenu.Controls.Add(this._lbDisplayStyle);
            this._gbMenu.Controls.Add(this._cbDisplayStyle);
            this._gbMenu.Controls.Add(this._lbDefaultCommand);
            this._gbMenu.Controls.Add(this._cbDefaultCommand);
            this._gbMenu.Location = new System.Drawing.Point(6, 0);
            this._gbMenu.Name = "_gbMenu";
            this._gbMenu.Size = new System.Drawing.Size(772, 160);
            this._gbMenu.TabIndex = 0;
            this._gbMenu.TabStop = false;
            this._gbMenu.Text = "Menu1";
            // 
            // _lbName
            // 
            this._lbName.AutoSize = true;
            this._lbName.Location = new System.Drawing.Point(9, 24);
            this._lbName.Name = "_lbName";
            this._lbName.Size = new System.Drawing.Size(38, 13);
            this._lbName.TabIndex = 0;
            this._lbName.Text = "Name:1";
            // 
            // _tbName
            // 
            this._tbName.Location = new System.Drawing.Point(130, 21);
            this._tbName.Name = "_tbName";
            this._tbName.ReadOnly = true;
            this._tbName.Size = new System.Drawing.Size(229, 20);
            this._tbName.TabIndex = 1;
            // 
            // _lbIcon
            // 
            this._lbIcon.AutoSize = true;
            this._lbIcon.Location = new System.Drawing.Point(9, 51);
            this._lbIcon.Name = "_lbIcon";
            this._lbIcon.Size = new System.Drawing.Size(31, 13);
            this._lbIcon.TabIndex = 2;
            this._lbIcon.Text = "Icon:1";
            // 
            // _cbIcon
            // 
            this._cbIcon.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._cbIcon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbIcon.ItemHeight = 18;
            this._cbIcon.Location = new System.Drawing.Point(130, 47);
            this._cbIcon.Name = "_cbIcon";
            this._cbIcon.Size = new System.Drawing.Size(60, 24);
            this._cbIcon.TabIndex = 3;
            this._cbIcon.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._cbIcon_DrawItem);
            this._cbIcon.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
            // 
            // _chbVisible
            // 
            this._chbVisible.AutoSize = true;
            this._chbVisible.Location = new System.Drawing.Point(130, 77);
            this._chbVisible.Name = "_chbVisible";
            this._chbVisible.Size = new System.Drawing.Size(62, 17);
            this._chbVisible.TabIndex = 4;
            this._chbVisible.Text = "Visible1";
            this._chbVisible.UseVisualStyleBackColor = true;
            this._chbVisible.CheckedChanged += new System.EventHandler(this.ControlChanged);
            // 
            // _lbDisplayStyle
            // 
            this._lbDisplayStyle.AutoSize = true;
            this._lbDisplayStyle.Location = new System.Drawing.Point(9, 103);
            this._lbDisplayStyle.Name = "_lbDisplayStyle";
            this._lbDisplayStyle.Size = new System.Drawing.Size(70, 13);
            this._lbDisplayStyle.TabIndex = 5;
            this._lbDisplayStyle.Text = "Display style:1";
            // 
            // _cbDisplayStyle
            // 
            this._cbDisplayStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbDisplayStyle.Location = new System.Drawing.Point(130, 100);
            this._cbDisplayStyle.Name = "_cbDisplayStyle";
            this._cbDisplayStyle.Size = new System.Drawing.Size(229, 21);
            this._cbDisplayStyle.TabIndex = 6;
            this._cbDisplayStyle.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
            // 
            // _lbDefaultCommand
            // 
            this._lbDefaultCommand.AutoSize = true;
            this._lbDefaultCommand.Location = new System.Drawing.Point(9, 130);
            this._lbDefaultCommand.Name = "_lbDefaultCommand";
            this._lbDefaultCommand.Size = new System.Drawing.Size(92, 13);
            this._lbDefaultCommand.TabIndex = 7;
            this._lbDefaultCommand.Text = "Default command:1";
            // 
            // _cbDefaultCommand
            // 
            this._cbDefaultCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbDefaultCommand.Location = new System.Drawing.Point(130, 127);
            this._cbDefaultCommand.Name = "_cbDefaultCommand";
            this._cbDefaultCommand.Size = new System.Drawing.Size(229, 21);
            this._cbDefaultCommand.TabIndex = 8;
            this._cbDefaultCommand.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
            // 
            // EditMenuControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gbMenu);
            this.Name = "EditMenuControl";
            this.Size = new System.Drawing.Size(788, 597);
            this._gbMenu.ResumeLayout(false);
            this._gbMenu.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
