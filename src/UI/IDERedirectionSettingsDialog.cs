/*
 * Lets the user choose, for floppy and for CD redirection, either a local drive or an image file,
 * and writes that choice into the console's settings. On load it localizes the controls and fills
 * each drop-down with the removable or CD drives it finds. It then picks a default radio button by
 * whether any such drive exists, applies the saved settings and selects the saved drive and image.
 * OK checks the chosen source of each device with IDERedirectionSettingsHelper. On an error it
 * shows a message and keeps the form open through the _cancelClosing flag; otherwise it stores the
 * paths, drive names and image-active flags, which FloppyPath and CDROMPath then report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using RALSATOR.Settings;

namespace RALSATOR.UI
{
    public class IDERedirectionSettingsDialog : Form
    {
        /// <summary>
        /// Image and drive strings loaded from the settings in LoadSettings and replaced with the
        /// dialog's values on a successful OK; FloppyPath and CDROMPath each return one member of a
        /// pair.
        /// </summary>
        private string _floppyImagePath;
        private string _cdromImagePath;
        private string _floppyDrive;
        private string _cdromDrive;

        /// <summary>
        /// Data sources for the two drop-downs, built in InitControls: removable drives go to the
        /// floppy list, CD drives to the CD list, and other drive types to neither.
        /// </summary>
        private List<DriveBindableItem> _floppyDisks;
        private List<DriveBindableItem> _cdromDisks;
        /// <summary>
        /// Set by a failed OK so that FormClosing cancels the close that its DialogResult starts.
        /// It is cleared when used, so the next close goes through.
        /// </summary>
        private bool _cancelClosing;
        /// <summary>
        /// When true, OK demands a valid setting only for the device named by _iderSrc; when false,
        /// OK accepts any state where at least one device is valid.
        /// </summary>
        private readonly bool _requireIderSrc;
        /// <summary>
        /// Key used to fetch this console's settings object and its brand name for the error
        /// caption.
        /// </summary>
        private readonly uint _consoleHandle;
        private TerminalControl.RedirectionSource _iderSrc;

        private IContainer components;
        private GroupBox _groupBoxFloppyRedirection;
        private Button _btnOk;
        private Button _btnCancel;
        private RadioButton _rbFloppyDisk;
        private RadioButton _rbFloppyImage;
        private Button _btnFloppyBrowse;
        private TextBox _tbFloppy;
        private ComboBox _cbFloppy;
        private GroupBox _groupBoxCDRedirection;
        private ComboBox _cbCDRom;
        private Button _btnCDBrowse;
        private TextBox _tbCdROM;
        private RadioButton _rbCDImage;
        private RadioButton _rbCDDisk;
        private OpenFileDialog _openFileDialog;

        /// <summary>
        /// Constructs dialog.
        /// </summary>
        /// <param name="requireSrc">if set to true, redirection source is required so one source is allowed</param>
        /// <param name="IderSrc">Originator source property</param>
        public IDERedirectionSettingsDialog(bool requireSrc, TerminalControl.RedirectionSource IderSrc, uint consoleHandle)
        {
            InitializeComponent();
            _cancelClosing = false;

            _consoleHandle = consoleHandle;
            _requireIderSrc = requireSrc;
            _iderSrc = IderSrc;

            WinFormsResourceProxy.Instance.SetRTL(this);
        }

        /// <summary>
        /// Localization runs before InitControls, and the closing handler is attached only after
        /// both have run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LocalizeControls();
            InitControls();
            FormClosing += IDERedirectionSettingsDialog_FormClosing;
        }

        /// <summary>
        /// Each device defaults to its drive button when at least one matching drive exists;
        /// otherwise the drive button and drop-down are disabled and the image button is checked.
        /// The order matters: LoadSettings reads the Enabled state set here, and SelectFloppy and
        /// SelectCDROM run last to fill the text boxes and drop-down selections.
        /// </summary>
        private void InitControls()
        {
            _floppyDisks = new List<DriveBindableItem>();
            _cdromDisks = new List<DriveBindableItem>();
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo info in drives)
            {
                if (info.DriveType == DriveType.Removable)
                {
                    _floppyDisks.Add(new DriveBindableItem(info));
                }
                else if (info.DriveType == DriveType.CDRom)
                {
                    _cdromDisks.Add(new DriveBindableItem(info));
                }
            }

            // DisplayMember shows the drive root name, and ValueMember makes SelectedValue the
            // DriveInfo itself, which Ok_Click reads back with an as cast.
            _cbFloppy.DataSource = _floppyDisks;
            _cbFloppy.DisplayMember = "DriveName";
            _cbFloppy.ValueMember = "DriveInfo";

            _cbCDRom.DataSource = _cdromDisks;
            _cbCDRom.DisplayMember = "DriveName";
            _cbCDRom.ValueMember = "DriveInfo";

            if (_floppyDisks.Count > 0)
            {
                _rbFloppyDisk.Checked = true;
                _rbFloppyImage.Checked = false;
                _rbFloppyDisk.Enabled = true;
                _cbFloppy.Enabled = true;
            }
            else
            {
                _rbFloppyDisk.Checked = false;
                _rbFloppyImage.Checked = true;
                _rbFloppyDisk.Enabled = false;
                _cbFloppy.Enabled = false;
            }

            if (_cdromDisks.Count > 0)
            {
                _rbCDDisk.Checked = true;
                _rbCDImage.Checked = false;
                _rbCDDisk.Enabled = true;
                _cbCDRom.Enabled = true;
            }
            else
            {
                _rbCDDisk.Checked = false;
                _rbCDImage.Checked = true;
                _rbCDDisk.Enabled = false;
                _cbCDRom.Enabled = false;
            }

            LoadSettings();

            SelectFloppy(_floppyDisks);
            SelectCDROM(_cdromDisks);
        }

        /// <summary>
        /// Cancels exactly one close after a failed OK; the flag is reset here so the next Cancel
        /// or OK close goes through.
        /// </summary>
        private void IDERedirectionSettingsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_cancelClosing)
            {
                _cancelClosing = false;
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }

        /// <summary>
        /// Copies the stored strings into fields and restores which radio button is checked for
        /// each device. A disabled drive button forces the image button on: for example, with no CD
        /// drive present and CDRomImageActive false, the image button is still checked. Each disk
        /// button is then set to the opposite of its image button.
        /// </summary>
        private void LoadSettings()
        {
            //load Settings
            RalsaTorConsoleSettings settings = XmlSettingsProvider.Instance.Settings(_consoleHandle);
            _floppyImagePath = settings.FloppyImage;
            _floppyDrive = settings.FloppyDrive;
            _cdromImagePath = settings.CDRomImage;
            _cdromDrive = settings.CDRomDrive;

            _rbCDImage.Checked = settings.CDRomImageActive;
            if (!_rbCDDisk.Enabled) //if drive is disabled switch checkbox
            {
                _rbCDImage.Checked = true;
            }

            _rbCDDisk.Checked = !_rbCDImage.Checked;
            _rbFloppyImage.Checked = settings.FloppyImageActive;
            if (!_rbFloppyDisk.Enabled) //if drive is disabled switch checkbox
            {
                _rbFloppyImage.Checked = true;
            }

            _rbFloppyDisk.Checked = !_rbFloppyImage.Checked;
        }

        /// <summary>
        /// Sets the text of the form, both group boxes, the four radio buttons and the OK and
        /// Cancel buttons; the browse buttons keep their designer text.
        /// </summary>
        private void LocalizeControls()
        {
            WinFormsResourceProxy proxy = WinFormsResourceProxy.Instance;
            proxy.SetString(this);

            proxy.SetString(_groupBoxFloppyRedirection);
                proxy.SetString(_rbFloppyDisk);
                proxy.SetString(_rbFloppyImage);
            proxy.SetString(_groupBoxCDRedirection);
                proxy.SetString(_rbCDDisk);
                proxy.SetString(_rbCDImage);
            proxy.SetString(_btnOk);
            proxy.SetString(_btnCancel);
        }

        /// <summary>
        /// Shows the saved ISO path only when the helper accepts it with the ISO extension. If the
        /// saved drive string fails CheckDrive, the drop-down keeps the selection from data
        /// binding. Otherwise it selects the last list item whose name equals the saved drive's
        /// root name. An ArgumentException from building the DriveInfo is logged instead of
        /// propagated.
        /// </summary>
        private void SelectCDROM(List<DriveBindableItem> cdromDisks)
        {
            if (IDERedirectionSettingsHelper.CheckImage(_cdromImagePath, "ISO") == true)
            {
                _tbCdROM.Text = _cdromImagePath;
            }

            try
            {
                if (IDERedirectionSettingsHelper.CheckDrive(_cdromDrive) == false)
                {
                    return;
                }
                // DriveInfo turns a letter such as "D" into the root name "D:\", which is the form
                // DriveName uses, so the comparison below matches.
                DriveInfo drive = new DriveInfo(_cdromDrive);
                DriveBindableItem driveItem = cdromDisks.FindLast(delegate(DriveBindableItem target)
                {
                    if (target.DriveName.CompareTo(drive.Name) == 0)
                    {
                        return true;
                    }
                    return false;
                }
                              );
                _cbCDRom.SelectedItem = driveItem;
            }
            catch (ArgumentException ex) 
            {
                CalteRixLogWriter.Instance.WriteLog(ex);
            }
        }

        /// <summary>
        /// Same steps as SelectCDROM, but for the floppy image with the IMG extension and the
        /// removable-drive list.
        /// </summary>
        private void SelectFloppy(List<DriveBindableItem> floppyDisks)
        {
            if (IDERedirectionSettingsHelper.CheckImage(_floppyImagePath, "IMG"))
            {
                _tbFloppy.Text = _floppyImagePath;
            }

            try
            {
                if (IDERedirectionSettingsHelper.CheckDrive(_floppyDrive) == false)
                {
                    return;
                }
                DriveInfo drive = new DriveInfo(_floppyDrive);
                DriveBindableItem driveItem = floppyDisks.FindLast(delegate(DriveBindableItem target)
                {
                    if (target.DriveName.CompareTo(drive.Name) == 0)
                    {
                        return true;
                    }

                    return false;
                }
                              );
                _cbFloppy.SelectedItem = driveItem;
            }
            catch (ArgumentException ex)
            {
                CalteRixLogWriter.Instance.WriteLog(ex);
            }
        }

        /// <summary>
        /// Checks each device by its checked radio button. An image is checked with the helper by
        /// extension. A drive is checked by the name of the DriveInfo selected in the drop-down, or
        /// by an empty string when nothing is selected. Example: with _requireIderSrc false, a
        /// valid floppy image and no CD drive selected, only the CD check fails and OK proceeds;
        /// when both fail, the nothing-specified error is shown.
        /// </summary>
        private void Ok_Click(object sender, EventArgs e)
        {
            bool floppySettingsAreOk;
            string floppyDriveName = "";
            if (_rbFloppyImage.Checked)
            {
                floppySettingsAreOk = IDERedirectionSettingsHelper.CheckImage(_tbFloppy.Text, "IMG");
            }
            else
            {
                DriveInfo floppyDrive = _cbFloppy.SelectedValue as DriveInfo;
                if (floppyDrive != null)
                {
                    floppyDriveName = floppyDrive.Name;
                }
                floppySettingsAreOk = IDERedirectionSettingsHelper.CheckDrive(floppyDriveName);
            }

            bool cdromSettingsAreOk;
            string cdDriveName = "";
            if (_rbCDImage.Checked)
            {
                cdromSettingsAreOk = IDERedirectionSettingsHelper.CheckImage(_tbCdROM.Text, "ISO");
            }
            else
            {
                DriveInfo cdDrive = _cbCDRom.SelectedValue as DriveInfo;
                if (cdDrive != null)
                {
                    cdDriveName = cdDrive.Name;
                }

                cdromSettingsAreOk = IDERedirectionSettingsHelper.CheckDrive(cdDriveName);
            }

            string error = null;

            // When a source is required, only the check for the device in _iderSrc counts and the
            // other device may be invalid. The two conditions test different source values, so at
            // most one error key is set.
            if (_requireIderSrc)
            {
                if (_iderSrc == TerminalControl.RedirectionSource.Floppy && !floppySettingsAreOk)
                {
                    //error
                    error = "IDERedirectionSettingsDialog_errUnspecifiedFloppy";
                }
                if (_iderSrc == TerminalControl.RedirectionSource.CDROM && !cdromSettingsAreOk)
                {
                    //error
                    error = "IDERedirectionSettingsDialog_errUnspecifiedCdrom";
                }
            }
            else
            {
                if (!cdromSettingsAreOk && !floppySettingsAreOk)
                {
                    error = "IDERedirectionSettingsDialog_errUnspecifiedNothing";
                }
            }

            // The error key is looked up in the message resources, and the caption resource is
            // formatted with the console's brand.
            if (error != null)
            {
                MessageBox.Show(ErrorMessagesResourceProxy.Instance.GetResourceString(error),
                    ResourceFormatHelper.TryFormat(
                            ErrorMessagesResourceProxy.Instance.GetResourceString("AMTConsole_errCaption"),
                            AmtConsole.GetBrand(_consoleHandle)),
                             MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Setting DialogResult starts a close, at once under Mono; the flag set first makes
                // FormClosing cancel it.
                _cancelClosing = true;
                DialogResult = DialogResult.Cancel;
                return;
            }

            // Both text boxes' contents are stored whichever radio button is checked, along with
            // flags saying whether each image is active. The drive names are the values resolved
            // above, which stay empty when the image button is checked. The fields are updated
            // too, so FloppyPath and CDROMPath reflect what was stored.
            RalsaTorConsoleSettings settings = XmlSettingsProvider.Instance.Settings(_consoleHandle);

            //write to Settings
            _cdromImagePath = _tbCdROM.Text;
            settings.CDRomImage = _cdromImagePath;
            settings.CDRomImageActive = _rbCDImage.Checked;

            _floppyImagePath = _tbFloppy.Text;
            settings.FloppyImage = _floppyImagePath;
            settings.FloppyImageActive = _rbFloppyImage.Checked;

            //save cd drive
            _cdromDrive = cdDriveName;
            
            settings.CDRomDrive = _cdromDrive;
            
            //save floppy drive
            _floppyDrive = floppyDriveName;

            settings.FloppyDrive = _floppyDrive;

            DialogResult = DialogResult.OK;
            _cancelClosing = false;
        }

        /// <summary>
        /// Returns the image path when the image button is checked, else the drive name. After a
        /// successful OK in drive mode that is the drive root name; before OK it is the value
        /// loaded from the settings.
        /// </summary>
        public string FloppyPath
        {
            get
            {
                if (_rbFloppyImage.Checked)
                {
                    return _floppyImagePath;
                }

                return _floppyDrive;
            }
        }

        public string CDROMPath
        {
            get
            {
                if (_rbCDImage.Checked)
                {
                    return _cdromImagePath;
                }

                return _cdromDrive;
            }
        }

        /// <summary>
        /// Clears the previous file name and sets a localized filter for *.img files; on OK it puts
        /// the chosen file in the text box and switches the floppy group to image mode.
        /// </summary>
        private void _btnFloppyBrowse_Click(object sender, EventArgs e)
        {
            WinFormsResourceProxy proxy = WinFormsResourceProxy.Instance;
            _openFileDialog.FileName = "";
            _openFileDialog.Filter = proxy.GetResourceString("RALSATOR_CustomCommand_OverrideIDERPathsDialog_FloppyFilesFilter") + "|*.img";
            if (_openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                _tbFloppy.Text = _openFileDialog.FileName;
                _rbFloppyImage.Checked = true;
                _rbFloppyDisk.Checked = false;
            }
        }

        /// <summary>
        /// Same as the floppy browse, but with a *.iso filter and the CD text box and radio
        /// buttons.
        /// </summary>
        private void _btnCDBrowse_Click(object sender, EventArgs e)
        {
            _openFileDialog.FileName = "";
            WinFormsResourceProxy proxy = WinFormsResourceProxy.Instance;
            _openFileDialog.Filter = proxy.GetResourceString("RALSATOR_CustomCommand_OverrideIDERPathsDialog_CdFilesFilter") + "|*.iso";
            if (_openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                _tbCdROM.Text = _openFileDialog.FileName;
                _rbCDDisk.Checked = false;
                _rbCDImage.Checked = true;
            }
        }

        /// <summary>
        /// The button's DialogResult of Cancel closes the form; clearing the flag here keeps
        /// FormClosing from cancelling that close.
        /// </summary>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            _cancelClosing = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the two group boxes with their radio buttons, drive drop-down,
        /// path text box and browse button, and makes OK and Cancel the form's accept and cancel
        /// buttons. The display texts set here are replaced by LocalizeControls at load.
        /// </summary>
        private void InitializeComponent()
        {
            this._groupBoxFloppyRedirection = new GroupBox();
            this._cbFloppy = new ComboBox();
            this._btnFloppyBrowse = new Button();
            this._tbFloppy = new TextBox();
            this._rbFloppyImage = new RadioButton();
            this._rbFloppyDisk = new RadioButton();
            this._btnOk = new Button();
            this._btnCancel = new Button();
            this._groupBoxCDRedirection = new GroupBox();
            this._cbCDRom = new ComboBox();
            this._btnCDBrowse = new Button();
            this._tbCdROM = new TextBox();
            this._rbCDImage = new RadioButton();
            this._rbCDDisk = new RadioButton();
            this._openFileDialog = new OpenFileDialog();
            this._groupBoxFloppyRedirection.SuspendLayout();
            this._groupBoxCDRedirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBoxFloppyRedirection
            // 
            this._groupBoxFloppyRedirection.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._groupBoxFloppyRedirection.Controls.Add(this._cbFloppy);
            this._groupBoxFloppyRedirection.Controls.Add(this._btnFloppyBrowse);
            this._groupBoxFloppyRedirection.Controls.Add(this._tbFloppy);
            this._groupBoxFloppyRedirection.Controls.Add(this._rbFloppyImage);
            this._groupBoxFloppyRedirection.Controls.Add(this._rbFloppyDisk);
            this._groupBoxFloppyRedirection.Location = new Point(11, 8);
            this._groupBoxFloppyRedirection.Margin = new Padding(5);
            this._groupBoxFloppyRedirection.Name = "_groupBoxFloppyRedirection";
            this._groupBoxFloppyRedirection.Padding = new Padding(11);
            this._groupBoxFloppyRedirection.Size = new Size(364, 115);
            this._groupBoxFloppyRedirection.TabIndex = 1;
            this._groupBoxFloppyRedirection.TabStop = false;
            this._groupBoxFloppyRedirection.Text = "Floppy Redirection1";
            // 
            // _cbFloppy
            // 
            this._cbFloppy.DropDownStyle = ComboBoxStyle.DropDownList;
            this._cbFloppy.FormattingEnabled = true;
            this._cbFloppy.Location = new Point(222, 23);
            this._cbFloppy.Name = "_cbFloppy";
            this._cbFloppy.Size = new Size(72, 21);
            this._cbFloppy.TabIndex = 6;
            // 
            // _btnFloppyBrowse
            // 
            this._btnFloppyBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._btnFloppyBrowse.Location = new Point(321, 75);
            this._btnFloppyBrowse.Name = "_btnFloppyBrowse";
            this._btnFloppyBrowse.Size = new Size(29, 23);
            this._btnFloppyBrowse.TabIndex = 5;
            this._btnFloppyBrowse.Text = "...";
            this._btnFloppyBrowse.UseVisualStyleBackColor = true;
            this._btnFloppyBrowse.Click += new EventHandler(this._btnFloppyBrowse_Click);
            // 
            // _tbFloppy
            // 
            this._tbFloppy.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._tbFloppy.Location = new Point(29, 77);
            this._tbFloppy.Margin = new Padding(11);
            this._tbFloppy.Name = "_tbFloppy";
            this._tbFloppy.Size = new Size(281, 20);
            this._tbFloppy.TabIndex = 2;
            // 
            // _rbFloppyImage
            // 
            this._rbFloppyImage.AutoSize = true;
            this._rbFloppyImage.Location = new Point(11, 51);
            this._rbFloppyImage.Margin = new Padding(0);
            this._rbFloppyImage.Name = "_rbFloppyImage";
            this._rbFloppyImage.Size = new Size(133, 17);
            this._rbFloppyImage.TabIndex = 1;
            this._rbFloppyImage.TabStop = true;
            this._rbFloppyImage.Text = "Redirect to image file:1";
            this._rbFloppyImage.UseVisualStyleBackColor = true;
            // 
            // _rbFloppyDisk
            // 
            this._rbFloppyDisk.Location = new Point(11, 14);
            this._rbFloppyDisk.Margin = new Padding(0);
            this._rbFloppyDisk.Name = "_rbFloppyDisk";
            this._rbFloppyDisk.Size = new Size(194, 37);
            this._rbFloppyDisk.TabIndex = 0;
            this._rbFloppyDisk.TabStop = true;
            this._rbFloppyDisk.Text = "Redirect to local floppy drive:1";
            this._rbFloppyDisk.UseVisualStyleBackColor = true;
            // 
            // _btnOk
            // 
            this._btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._btnOk.Location = new Point(219, 257);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new Size(75, 23);
            this._btnOk.TabIndex = 3;
            this._btnOk.Text = "OK1";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new EventHandler(this.Ok_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Location = new Point(300, 257);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new Size(75, 23);
            this._btnCancel.TabIndex = 4;
            this._btnCancel.Text = "Cancel1";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new EventHandler(this._btnCancel_Click);
            // 
            // _groupBoxCDRedirection
            // 
            this._groupBoxCDRedirection.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._groupBoxCDRedirection.Controls.Add(this._cbCDRom);
            this._groupBoxCDRedirection.Controls.Add(this._btnCDBrowse);
            this._groupBoxCDRedirection.Controls.Add(this._tbCdROM);
            this._groupBoxCDRedirection.Controls.Add(this._rbCDImage);
            this._groupBoxCDRedirection.Controls.Add(this._rbCDDisk);
            this._groupBoxCDRedirection.Location = new Point(11, 131);
            this._groupBoxCDRedirection.Margin = new Padding(5);
            this._groupBoxCDRedirection.Name = "_groupBoxCDRedirection";
            this._groupBoxCDRedirection.Padding = new Padding(11);
            this._groupBoxCDRedirection.Size = new Size(364, 114);
            this._groupBoxCDRedirection.TabIndex = 7;
            this._groupBoxCDRedirection.TabStop = false;
            this._groupBoxCDRedirection.Text = "CD Redirection";
            // 
            // _cbCDRom
            // 
            this._cbCDRom.DropDownStyle = ComboBoxStyle.DropDownList;
            this._cbCDRom.FormattingEnabled = true;
            this._cbCDRom.Location = new Point(222, 20);
            this._cbCDRom.Name = "_cbCDRom";
            this._cbCDRom.Size = new Size(72, 21);
            this._cbCDRom.TabIndex = 6;
            // 
            // _btnCDBrowse
            // 
            this._btnCDBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._btnCDBrowse.Location = new Point(321, 77);
            this._btnCDBrowse.Name = "_btnCDBrowse";
            this._btnCDBrowse.Size = new Size(29, 23);
            this._btnCDBrowse.TabIndex = 5;
            this._btnCDBrowse.Text = "...";
            this._btnCDBrowse.UseVisualStyleBackColor = true;
            this._btnCDBrowse.Click += new EventHandler(this._btnCDBrowse_Click);
            // 
            // _tbCdROM
            // 
            this._tbCdROM.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._tbCdROM.Location = new Point(27, 79);
            this._tbCdROM.Margin = new Padding(11);
            this._tbCdROM.Name = "_tbCdROM";
            this._tbCdROM.Size = new Size(283, 20);
            this._tbCdROM.TabIndex = 2;
            // 
            // _rbCDImage
            // 
            this._rbCDImage.AutoSize = true;
            this._rbCDImage.Location = new Point(10, 51);
            this._rbCDImage.Margin = new Padding(0);
            this._rbCDImage.Name = "_rbCDImage";
            this._rbCDImage.Size = new Size(154, 17);
            this._rbCDImage.TabIndex = 1;
            this._rbCDImage.TabStop = true;
            this._rbCDImage.Text = "Redirect to ISO image file:1";
            this._rbCDImage.UseVisualStyleBackColor = true;
            // 
            // _rbCDDisk
            // 
            this._rbCDDisk.Location = new Point(10, 11);
            this._rbCDDisk.Margin = new Padding(7);
            this._rbCDDisk.Name = "_rbCDDisk";
            this._rbCDDisk.Size = new Size(195, 37);
            this._rbCDDisk.TabIndex = 0;
            this._rbCDDisk.TabStop = true;
            this._rbCDDisk.Text = "Redirect to local CD drive:1";
            this._rbCDDisk.UseVisualStyleBackColor = true;
            // 
            // _openFileDialog
            // 
            this._openFileDialog.Filter = "IMG files|*.img";
            // 
            // IDERedirectionSettingsDialog
            // 
            this.AcceptButton = this._btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new Size(386, 292);
            this.Controls.Add(this._groupBoxCDRedirection);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._groupBoxFloppyRedirection);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IDERedirectionSettingsDialog";
            this.Padding = new Padding(11);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IDERedirectionSettings1";
            this._groupBoxFloppyRedirection.ResumeLayout(false);
            this._groupBoxFloppyRedirection.PerformLayout();
            this._groupBoxCDRedirection.ResumeLayout(false);
            this._groupBoxCDRedirection.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Wraps a DriveInfo for data binding, so that a drop-down can show DriveName and return
        /// the DriveInfo as its selected value.
        /// </summary>
        private class DriveBindableItem
        {
            private readonly DriveInfo _driveInfo;

            public DriveBindableItem(DriveInfo driveInfo)
            {
                _driveInfo = driveInfo;
            }

            public string DriveName
            {
                get
                {
                    return _driveInfo.Name;
                }
            }

            public DriveInfo DriveInfo
            {
                get
                {
                    return _driveInfo;
                }
            }
        }
    }
}
