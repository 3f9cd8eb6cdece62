/*
 * Builds a modal dialog that lets the user pick either a local drive or an image file as the
 * redirection source for one device kind, a CD or a floppy, chosen once at construction. The
 * constructor localizes the controls, fills the drive list and sets defaults, and then
 * SetInitialPath lets a previously stored path override those defaults. The browse handlers share
 * one file dialog and fill the image text box. The OK handler validates the choice, writes the
 * result to m_szSettingPath and closes the form, and callers then read it back through
 * SettingPath.
 */
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using RALSATOR.UI;

namespace RALSATOR.CustomCommand
{
    public partial class OverrideIDERPathsDialog : Form
    {
        /// <summary>
        /// Fixed at construction; decides which group of controls the constructor fills and which
        /// one the OK handler reads.
        /// </summary>
        bool m_bChoiceCD;
        bool m_bAllowEmptyPath;
        /// <summary>
        /// Holds the incoming path and, after a successful OK, the chosen drive or image path.
        /// </summary>
        string m_szSettingPath;
        readonly uint m_nConsoleHanle;

        /// <summary>
        /// Normalized drive names kept in the same order as the combo box items, so list index i is
        /// combo index i; SetInitialPath relies on this to select by index.
        /// </summary>
        readonly List<string> m_listOfDrives = new List<string>();

        public string SettingPath
        {
            get { return m_szSettingPath;  }
            set { m_szSettingPath = value;  }
        }

        /// <summary>
        /// Defaults to true in the constructor; when set to false, pressing OK with the image
        /// option and an empty text box shows a warning and keeps the dialog open.
        /// </summary>
        public bool AllowEmptyPath
        {
            set { m_bAllowEmptyPath = value; }
            get { return m_bAllowEmptyPath; }
        }

        public OverrideIDERPathsDialog(bool isCD, uint consoleHandle, string path)
        {
            m_bChoiceCD = isCD;
            m_bAllowEmptyPath = true;
            m_nConsoleHanle = consoleHandle;
            m_szSettingPath = path;

            // Must run before any control is touched below, since it creates every control.
            InitializeComponent();

            WinFormsResourceProxy resourceProxy = WinFormsResourceProxy.Instance;
            resourceProxy.SetString(this);
            resourceProxy.SetString(_btnOk);
            resourceProxy.SetString(_btnCancel);

            DriveInfo[] drives = DriveInfo.GetDrives();
            if (isCD)
            {
                // The CD group box and the floppy panel occupy the same rectangle (8,6, 385x121),
                // so z-order alone decides which one is visible.
                _panelFloppy.SendToBack();
                resourceProxy.SetString(_gbCDPath);
                resourceProxy.SetString(_rbCDDisk);
                resourceProxy.SetString(_rbCDImage);
                foreach (var drive in drives)
                {
                    // Names pass through the same GetDrive normalization that SetInitialPath and
                    // the OK handler use, so comparisons match.
                    if (drive.DriveType == DriveType.CDRom)
                        m_listOfDrives.Add(IDERedirectionSettingsHelper.GetDrive(drive.Name));
                }
                // With no drive of this kind, the disk option is disabled and the image option is
                // forced, which also guarantees the combo box is never read while empty.
                if (m_listOfDrives.Count == 0)
                {
                    _rbCDDisk.Enabled = false;
                    _cbCDRom.Enabled = false;
                    _rbCDImage.Checked = true;
                }
                else
                {
                    _cbCDRom.Items.AddRange(m_listOfDrives.ToArray());
                    // These defaults stand unless a stored path matching a listed drive, or naming
                    // an image, overrides them below.
                    _cbCDRom.SelectedItem = _cbCDRom.Items[0];
                    _rbCDDisk.Checked = true;
                }

                // Runs after the defaults so that the stored path wins over them.
                if (!string.IsNullOrEmpty(m_szSettingPath))
                {
                    SetInitialPath(_cbCDRom, _rbCDDisk, _rbCDImage, _tbCdROM, m_szSettingPath);
                }
            }
            else
            {
                _panelFloppy.BringToFront();     
                resourceProxy.SetString(_gbFloppyPath);
                resourceProxy.SetString(_rbFloppyDisk);
                resourceProxy.SetString(_rbFloppyImage);

                foreach (var drive in drives)
                {
                    if (drive.DriveType == DriveType.Removable)
                        m_listOfDrives.Add(IDERedirectionSettingsHelper.GetDrive(drive.Name));
                }
                if (m_listOfDrives.Count == 0)
                {
                    _rbFloppyDisk.Enabled = false;
                    _cbFloppy.Enabled = false;
                    _rbFloppyImage.Checked = true;
                }
                else
                {
                    _cbFloppy.Items.AddRange(m_listOfDrives.ToArray());
                    _cbFloppy.SelectedItem = _cbFloppy.Items[0];
                    _rbFloppyDisk.Checked = true;
                }

                if (!string.IsNullOrEmpty(m_szSettingPath))
                {
                    SetInitialPath(_cbFloppy, _rbFloppyDisk, _rbFloppyImage, _tbFloppy, m_szSettingPath);
                }
            }

            WinFormsResourceProxy.Instance.SetRTL(this);
        }
        /// <summary>
        /// A path that is a drive selects the matching combo entry with a case-insensitive
        /// comparison; if no entry matches, the constructor's defaults stay. Any other path is
        /// treated as an image file and placed in the text box.
        /// </summary>
        private void SetInitialPath(ComboBox cbDrives, RadioButton rbDrive, RadioButton rbImage, TextBox tbImagePath, string path)
        {
            if (IDERedirectionSettingsHelper.IsDrive(path))
            {
                // With no drives listed, a stored drive path is dropped, leaving the image option
                // checked with an empty text box.
                if (m_listOfDrives.Count == 0 ) return;
                for (int i = 0; i < m_listOfDrives.Count; i++)
                {
                    if (string.Compare(IDERedirectionSettingsHelper.GetDrive(path), m_listOfDrives[i], true) == 0)
                    {
                        cbDrives.SelectedIndex = i;
                        rbDrive.Checked = true;
                        rbImage.Checked = false;
                        break;
                    }
                }
            }
            else
            {
                rbDrive.Checked = false;
                rbImage.Checked = true;

                tbImagePath.Text = path;
            }
        }

        private void _btnCDBrowse_Click(object sender, System.EventArgs e)
        {
            // The file dialog is shared by both browse buttons, so the file name is cleared and
            // the filter rebuilt on each call, replacing the designer's default filter.
            _overrideCDFloppyPathDlg.FileName = "";
            WinFormsResourceProxy resourceProxy = WinFormsResourceProxy.Instance;
            _overrideCDFloppyPathDlg.Filter = resourceProxy.GetResourceString(
                "RALSATOR_CustomCommand_OverrideIDERPathsDialog_CdFilesFilter") 
                + "|*.iso";
            // The text and radio buttons change only on OK; cancelling the file dialog leaves the
            // current choice untouched.
            if (_overrideCDFloppyPathDlg.ShowDialog(this) == DialogResult.OK)
            {
                _tbCdROM.Text = _overrideCDFloppyPathDlg.FileName;
                _rbCDDisk.Checked = false;
                _rbCDImage.Checked = true;
            }
        }

        private void _btnFloppyBrowse_Click(object sender, System.EventArgs e)
        {
            _overrideCDFloppyPathDlg.FileName = "";
            WinFormsResourceProxy resourceProxy = WinFormsResourceProxy.Instance;
            _overrideCDFloppyPathDlg.Filter = resourceProxy.GetResourceString(
                "RALSATOR_CustomCommand_OverrideIDERPathsDialog_FloppyFilesFilter")
                + "|*.img";
            if (_overrideCDFloppyPathDlg.ShowDialog(this) == DialogResult.OK)
            {
                _tbFloppy.Text = _overrideCDFloppyPathDlg.FileName;
                _rbFloppyDisk.Checked = false;
                _rbFloppyImage.Checked = true;
            }
        }

        /// <summary>
        /// The OK button has no DialogResult in the designer, so the form stays open after each
        /// early return and closes only when the last line sets DialogResult.
        /// </summary>
        private void _btnOk_Click(object sender, System.EventArgs e)
        {
            if (m_bChoiceCD)
            {
                // The drive branch reads SelectedItem safely, because the disk option can only be
                // checked when the list is non-empty and its first item is selected.
                if (_rbCDImage.Checked)
                {
                    if (!m_bAllowEmptyPath && string.IsNullOrEmpty(_tbCdROM.Text))
                    {
                        MessageBox.Show(
                            this,
                            ErrorMessagesResourceProxy.Instance
                                .GetResourceString("IDERedirectionSettingsDialog_errUnspecifiedCdrom"),
                            AmtConsole.GetMessageBoxCaption(m_nConsoleHanle),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                    // Stores an empty string when the text is empty and empty paths are allowed.
                    m_szSettingPath = _tbCdROM.Text ?? string.Empty;
                }
                else
                    m_szSettingPath = IDERedirectionSettingsHelper.GetDrive(_cbCDRom.SelectedItem.ToString());
            }
            else
            {
                if (_rbFloppyImage.Checked)
                {
                    if (!m_bAllowEmptyPath && string.IsNullOrEmpty(_tbFloppy.Text))
                    {
                        MessageBox.Show(
                            this,
                            ErrorMessagesResourceProxy.Instance
                                .GetResourceString("IDERedirectionSettingsDialog_errUnspecifiedFloppy"),
                            AmtConsole.GetMessageBoxCaption(m_nConsoleHanle),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                    m_szSettingPath = _tbFloppy.Text ?? string.Empty;
                }
                else
                    m_szSettingPath = IDERedirectionSettingsHelper.GetDrive(_cbFloppy.SelectedItem.ToString());
            }
            // Closing with OK makes ShowDialog return OK, and callers then read SettingPath.
            DialogResult = DialogResult.OK;
        }
    }
}
