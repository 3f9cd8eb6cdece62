using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace RALSATOR.CustomCommand
{
    /// <summary>
    /// The toolbar customization dialog
    /// </summary>
    partial class DlgMenuCustomization
    {
        private IContainer components;
        private TreeView _treeViewMenu;
        private ImageList _menuButtonIcons;
        private Button _btMoveDown;
        private Button _btMoveUp;
        private Button _btDelete;
        private Button _btResetToDefault;
        private Button _btAddSeparator;
        private Button _btAddCommand;
        private Button _btAddMenu;
        private Button _btApply;
        private Button _btCancel;
        private Button _btOK;
        private SplitContainer _splitCont;
        private FlowLayoutPanel _flowCont;
        private Button _btnSendCommand;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgMenuCustomization));
            this._treeViewMenu = new System.Windows.Forms.TreeView();
            this._menuButtonIcons = new System.Windows.Forms.ImageList(this.components);
            this._btApply = new System.Windows.Forms.Button();
            this._btCancel = new System.Windows.Forms.Button();
            this._btOK = new System.Windows.Forms.Button();
            this._btResetToDefault = new System.Windows.Forms.Button();
            this._btMoveDown = new System.Windows.Forms.Button();
            this._btMoveUp = new System.Windows.Forms.Button();
            this._btDelete = new System.Windows.Forms.Button();
            this._btAddSeparator = new System.Windows.Forms.Button();
            this._btAddCommand = new System.Windows.Forms.Button();
            this._btAddMenu = new System.Windows.Forms.Button();
            this._splitCont = new System.Windows.Forms.SplitContainer();
            this._flowCont = new System.Windows.Forms.FlowLayoutPanel();
            this._btnSendCommand = new System.Windows.Forms.Button();
            this._splitCont.Panel1.SuspendLayout();
            this._splitCont.SuspendLayout();
            this._flowCont.SuspendLayout();
            this.SuspendLayout();
            // 
            // _treeViewMenu
            // 
            this._treeViewMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._treeViewMenu.FullRowSelect = true;
            this._treeViewMenu.HideSelection = false;
            this._treeViewMenu.LabelEdit = true;
            this._treeViewMenu.Location = new System.Drawing.Point(0, 0);
            this._treeViewMenu.Name = "_treeViewMenu";
            this._treeViewMenu.Size = new System.Drawing.Size(184, 581);
            this._treeViewMenu.StateImageList = this._menuButtonIcons;
            this._treeViewMenu.TabIndex = 1;
            this._treeViewMenu.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this._treeViewMenu_AfterLabelEdit);
            this._treeViewMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._treeViewMenu_AfterSelect);
            //           
            // _menuButtonIcons
            // 
            this._menuButtonIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_menuButtonIcons.ImageStream")));
            this._menuButtonIcons.TransparentColor = System.Drawing.Color.Transparent;
            this._menuButtonIcons.Images.SetKeyName(0, "RemControl.ico");
            this._menuButtonIcons.Images.SetKeyName(1, "Execute.ico");
            this._menuButtonIcons.Images.SetKeyName(2, "Power.ico");
            // 
            // _btApply
            // 
            this._btApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btApply.Enabled = false;
            this._btApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._btApply.Location = new System.Drawing.Point(927, 622);
            this._btApply.Name = "_btApply";
            this._btApply.Size = new System.Drawing.Size(75, 23);
            this._btApply.TabIndex = 4;
            this._btApply.Text = "Apply1";
            this._btApply.UseVisualStyleBackColor = true;
            this._btApply.Click += new System.EventHandler(this._btApply_Click);
            // 
            // _btCancel
            // 
            this._btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._btCancel.Location = new System.Drawing.Point(846, 622);
            this._btCancel.Name = "_btCancel";
            this._btCancel.Size = new System.Drawing.Size(75, 23);
            this._btCancel.TabIndex = 3;
            this._btCancel.Text = "Cancel1";
            this._btCancel.UseVisualStyleBackColor = true;
            this._btCancel.Click += new System.EventHandler(this._btCancel_Click);
            // 
            // _btOK
            // 
            this._btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._btOK.Location = new System.Drawing.Point(765, 622);
            this._btOK.Name = "_btOK";
            this._btOK.Size = new System.Drawing.Size(75, 23);
            this._btOK.TabIndex = 2;
            this._btOK.Text = "OK1";
            this._btOK.UseVisualStyleBackColor = true;
            this._btOK.Click += new System.EventHandler(this._btOK_Click);
            // 
            // _btResetToDefault
            // 
            this._btResetToDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btResetToDefault.AutoSize = true;
            this._btResetToDefault.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._btResetToDefault.Location = new System.Drawing.Point(12, 622);
            this._btResetToDefault.Name = "_btResetToDefault";
            this._btResetToDefault.Size = new System.Drawing.Size(133, 23);
            this._btResetToDefault.TabIndex = 1;
            this._btResetToDefault.Text = "Reset toolbar to default1";
            this._btResetToDefault.UseVisualStyleBackColor = true;
            this._btResetToDefault.Click += new System.EventHandler(this._btResetToDefault_Click);
            // 
            // _btMoveDown
            // 
            this._btMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btMoveDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_btMoveDown.BackgroundImage")));
            this._btMoveDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btMoveDown.Location = new System.Drawing.Point(190, 35);
            this._btMoveDown.Name = "_btMoveDown";
            this._btMoveDown.Size = new System.Drawing.Size(30, 27);
            this._btMoveDown.TabIndex = 3;
            this._btMoveDown.UseVisualStyleBackColor = true;
            this._btMoveDown.Click += new System.EventHandler(this._btMoveDown_Click);
            // 
            // _btMoveUp
            // 
            this._btMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btMoveUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_btMoveUp.BackgroundImage")));
            this._btMoveUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btMoveUp.Location = new System.Drawing.Point(190, 3);
            this._btMoveUp.Name = "_btMoveUp";
            this._btMoveUp.Size = new System.Drawing.Size(30, 26);
            this._btMoveUp.TabIndex = 2;
            this._btMoveUp.UseVisualStyleBackColor = true;
            this._btMoveUp.Click += new System.EventHandler(this._btMoveUp_Click);
            // 
            // _btDelete
            // 
            this._btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_btDelete.BackgroundImage")));
            this._btDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._btDelete.Location = new System.Drawing.Point(190, 68);
            this._btDelete.Name = "_btDelete";
            this._btDelete.Size = new System.Drawing.Size(30, 27);
            this._btDelete.TabIndex = 4;
            this._btDelete.UseVisualStyleBackColor = true;
            this._btDelete.Click += new System.EventHandler(this._btDelete_Click);
            // 
            // _btAddSeparator
            // 
            this._btAddSeparator.AutoSize = true;
            this._btAddSeparator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._btAddSeparator.Location = new System.Drawing.Point(174, 0);
            this._btAddSeparator.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._btAddSeparator.Name = "_btAddSeparator";
            this._btAddSeparator.Size = new System.Drawing.Size(89, 23);
            this._btAddSeparator.TabIndex = 2;
            this._btAddSeparator.Text = "Add separator1";
            this._btAddSeparator.UseVisualStyleBackColor = true;
            this._btAddSeparator.Click += new System.EventHandler(this._btAddSeparator_Click);
            // 
            // _btAddCommand
            // 
            this._btAddCommand.AutoSize = true;
            this._btAddCommand.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._btAddCommand.Location = new System.Drawing.Point(77, 0);
            this._btAddCommand.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._btAddCommand.Name = "_btAddCommand";
            this._btAddCommand.Size = new System.Drawing.Size(91, 23);
            this._btAddCommand.TabIndex = 1;
            this._btAddCommand.Text = "Add command1";
            this._btAddCommand.UseVisualStyleBackColor = true;
            this._btAddCommand.Click += new System.EventHandler(this._btAddCommand_Click);
            // 
            // _btAddMenu
            // 
            this._btAddMenu.AutoSize = true;
            this._btAddMenu.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._btAddMenu.Location = new System.Drawing.Point(0, 0);
            this._btAddMenu.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this._btAddMenu.Name = "_btAddMenu";
            this._btAddMenu.Size = new System.Drawing.Size(71, 23);
            this._btAddMenu.TabIndex = 0;
            this._btAddMenu.Text = "Add menu1";
            this._btAddMenu.UseVisualStyleBackColor = true;
            this._btAddMenu.Click += new System.EventHandler(this._btAddMenu_Click);
            // 
            // _splitCont
            // 
            this._splitCont.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._splitCont.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._splitCont.Location = new System.Drawing.Point(12, 35);
            this._splitCont.Name = "_splitCont";
            // 
            // _splitCont.Panel1
            // 
            this._splitCont.Panel1.Controls.Add(this._btMoveDown);
            this._splitCont.Panel1.Controls.Add(this._btDelete);
            this._splitCont.Panel1.Controls.Add(this._treeViewMenu);
            this._splitCont.Panel1.Controls.Add(this._btMoveUp);
            this._splitCont.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this._splitCont.Size = new System.Drawing.Size(1000, 581);
            this._splitCont.SplitterDistance = 226;
            this._splitCont.TabIndex = 0;
            // 
            // _flowCont
            // 
            this._flowCont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._flowCont.Controls.Add(this._btAddMenu);
            this._flowCont.Controls.Add(this._btAddCommand);
            this._flowCont.Controls.Add(this._btAddSeparator);
            this._flowCont.Location = new System.Drawing.Point(12, 4);
            this._flowCont.Name = "_flowCont";
            this._flowCont.Size = new System.Drawing.Size(399, 27);
            this._flowCont.TabIndex = 0;
            // 
            // _btnSendCommand
            // 
            this._btnSendCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSendCommand.AutoSize = true;
            this._btnSendCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._btnSendCommand.Location = new System.Drawing.Point(635, 622);
            this._btnSendCommand.Name = "_btnSendCommand";
            this._btnSendCommand.Size = new System.Drawing.Size(117, 23);
            this._btnSendCommand.TabIndex = 2;
            this._btnSendCommand.Text = "Send command1";
            this._btnSendCommand.UseVisualStyleBackColor = true;
            // 
            // DlgMenuCustomization
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 653);
            this.Controls.Add(this._flowCont);
            this.Controls.Add(this._btResetToDefault);
            this.Controls.Add(this._splitCont);
            this.Controls.Add(this._btnSendCommand);
            this.Controls.Add(this._btOK);
            this.Controls.Add(this._btCancel);
            this.Controls.Add(this._btApply);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(900, 660);
            this.Name = "DlgMenuCustomization";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Customize Remote Control Toolbar1";
            this._splitCont.Panel1.ResumeLayout(false);
            this._splitCont.ResumeLayout(false);
            this._flowCont.ResumeLayout(false);
            this._flowCont.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
