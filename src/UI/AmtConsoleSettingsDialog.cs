/*
 * Shows a modal settings dialog for one console, picked by a handle, covering terminal emulation,
 * font family and size, special key and Esc key modes, and two warning flags. On load it localizes
 * the controls, fills each list from resource-labelled items or from FontFactory, and preselects
 * the values saved in XmlSettingsProvider for that handle. Choosing a font family refills the size
 * list, whose selected item is itself the chosen font description. OK copies the selections into
 * the fields behind the public properties and writes them to the per-console settings, while
 * Cancel leaves both untouched. The caller must set TerminalFontDescription before the form loads,
 * because the font binding reads its family.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RALSATOR.Settings;

namespace RALSATOR.UI
{
    public class AmtConsoleSettingsDialog : Form
    {
        /// <summary>
        /// Pairs a localized display text with an enum value for combo box binding; the combos name
        /// TypeName and Value as display and value members by string, so renaming either property
        /// breaks the binding.
        /// </summary>
        private class BindableItem<T>
        {
            private string _typeName;
            private T _value;

            public string TypeName
            {
                get { return this._typeName; }
            }

            public T Value
            {
                get { return this._value; }
            }

            public BindableItem(string typeName, T value)
            {
                this._typeName = typeName;
                this._value = value;
            }
        }

        /// <summary>
        /// Result values for the caller: the constructor sets their defaults, the properties let
        /// the caller preset or read them, and _btnOk_Click overwrites them from the combos.
        /// </summary>
        private TerminalType _terminalType;
        private TerminalSpecialKeyMode _specialKeyMode;
        /// <summary>
        /// Current font. BindFontList rebuilds it from the saved settings when the saved size and
        /// style are usable, and _btnOk_Click replaces it with the selected size item.
        /// </summary>
        private FontFactory.FontDescription _fontDescription;
        /// <summary>
        /// Decides the default special key mode and whether choosing Automatic key or Esc mode
        /// shows a warning.
        /// </summary>
        private readonly bool _hardwareAssetsAvailable;
        /// <summary>
        /// Selects which console's saved settings and brand the dialog reads and writes.
        /// </summary>
        private readonly uint _consoleHandle;

        private IContainer components;
        private Label _lblTerminalEmulation;
        private ComboBox _cbTerminalType;
        private Button _btnCancel;
        private Button _btnOk;
        private Label _lblTerminalFont;
        private Label _lblSize;
        private ListBox _listBoxFont;
        private ListBox _listBoxSize;
        private Label _lblSpecialKeyMode;
        private ComboBox _cbSpecialKeyMode;
        private GroupBox _groupBoxKeyboard;
        private GroupBox _groupBoxWarnings;
        private CheckBox _checkBoxHardwareAssets;
        private CheckBox _checkBoxUnknownBIOS;
        private Label _lblEscMode;
        private ComboBox _cbEscapeMode;
        private GroupBox _groupBoxTerminal;
        
        public AmtConsoleSettingsDialog(bool hardwareAssetsAvailable, uint consoleHandle)
        {
            InitializeComponent();
            
            //Default value
            this._terminalType = TerminalType.VT100UTF8;
            this._consoleHandle = consoleHandle;
            this._hardwareAssetsAvailable = hardwareAssetsAvailable;
            
            // With hardware assets the default comes from TerminalControl; without them it is
            // Automatic. Either default survives only until OK copies the combo selections back.
            if (this._hardwareAssetsAvailable)
            {
                //Default value
                this._specialKeyMode = TerminalControl.DefaultRealTerminalKeyMode;
            }
            else
            {
                //Default, recommended value
                this._specialKeyMode = TerminalSpecialKeyMode.Automatic;
            }
            
            WinFormsResourceProxy.Instance.SetRTL(this);
        }

        public TerminalType TerminalType
        {
            get
            {
                return this._terminalType;
            }
            set
            {
                this._terminalType = value;
            }
        }

        public TerminalSpecialKeyMode SpecialKeyMode
        {
            get
            {
                return this._specialKeyMode;
            }
            set
            {
                this._specialKeyMode = value;
            }
        }

        public FontFactory.FontDescription TerminalFontDescription
        {
            get
            {
                return (this._fontDescription);
            }
            set
            {
                this._fontDescription = value;
            }
        }

        /// <summary>
        /// Offers ANSI and VT100 emulation and preselects the saved emulation.
        /// </summary>
        private void BindEmulationList()
        {
            List<BindableItem<TerminalType>> emulationValues = new List<BindableItem<TerminalType>>();
            WinFormsResourceProxy resources = WinFormsResourceProxy.Instance;

            emulationValues.Add(new BindableItem<TerminalType>(resources.GetResourceString("RALSATOR_UI_AmtConsoleSettingsDialog_itemEmulationANSI"), TerminalType.ANSIExtendedASCII));
            emulationValues.Add(new BindableItem<TerminalType>(resources.GetResourceString("RALSATOR_UI_AmtConsoleSettingsDialog_itemEmulationVT100"), TerminalType.VT100UTF8));

            // DataSource and ValueMember must be set before SelectedValue, because WinForms can
            // only match SelectedValue through the value member.
            this._cbTerminalType.DataSource = emulationValues;
            this._cbTerminalType.DisplayMember = "TypeName";
            this._cbTerminalType.ValueMember = "Value";
            this._cbTerminalType.SelectedValue = XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalEmulation;
        }

        private void BindKeyModeList()
        {
            WinFormsResourceProxy resources = WinFormsResourceProxy.Instance;
            List<BindableItem<TerminalSpecialKeyMode>> specialKeyModeValues = new List<BindableItem<TerminalSpecialKeyMode>>();
            specialKeyModeValues.Add(new BindableItem<TerminalSpecialKeyMode>(resources.GetResourceString("RALSATOR_UI_AmtConsoleSettingsDialog_itemKeyAutomatic"), TerminalSpecialKeyMode.Automatic));
            specialKeyModeValues.Add(new BindableItem<TerminalSpecialKeyMode>(resources.GetResourceString("RALSATOR_UI_AmtConsoleSettingsDialog_itemKeyIntel"), TerminalSpecialKeyMode.Intel));
            specialKeyModeValues.Add(new BindableItem<TerminalSpecialKeyMode>(resources.GetResourceString("RALSATOR_UI_AmtConsoleSettingsDialog_itemKeyAlternative"), TerminalSpecialKeyMode.Alternative));
            specialKeyModeValues.Add(new BindableItem<TerminalSpecialKeyMode>(resources.GetResourceString("RALSATOR_UI_AmtConsoleSettingsDialog_itemKeyVT100Plus"), TerminalSpecialKeyMode.VT100Plus));

            this._cbSpecialKeyMode.DataSource = specialKeyModeValues;
            this._cbSpecialKeyMode.DisplayMember = "TypeName";
            this._cbSpecialKeyMode.ValueMember = "Value";
            // The handler is attached before the saved value is selected, so a saved value that
            // moves the index raises the warning check during load.
            this._cbSpecialKeyMode.SelectedIndexChanged += new EventHandler(this._cbSpecialKeyMode_SelectedValueChanged);
            this._cbSpecialKeyMode.SelectedValue = XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalSpecialKeyMode;
        }

        /// <summary>
        /// Fills the font list, preselects the saved family if FontFactory offers it, fills the
        /// size list, and adopts the saved size and style when all of them are valid.
        /// </summary>
        private void BindFontList()
        {
            // load possible fonts
            System.Collections.Generic.ICollection<FontFamily> fonts = FontFactory.Instance.FontFamilies;
            System.Collections.Generic.List<FontFamily> fontsList = new List<FontFamily>(fonts);
            this._listBoxFont.DataSource = fontsList;
            this._listBoxFont.DisplayMember = "Name";
            this._listBoxFont.ValueMember = "Name";
            this._listBoxFont.SelectedValueChanged += new EventHandler(this._listBoxFont_SelectedValueChanged);

            string savedName = XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalFontName;

            FontFamily selectedFamily = this._fontDescription.FontFamily;
            try
            {
                // If the saved name cannot be made into a FontFamily the constructor throws; the
                // exception is logged and selectedFamily keeps the family from _fontDescription.
                selectedFamily = new FontFamily((savedName != null) ? savedName : "");
                // test if selected font is available
                if (fonts.Contains(selectedFamily))
                {
                    this._listBoxFont.SelectedValue = selectedFamily.Name;
                }
                else
                {
                    this._listBoxFont.SelectedValue = this._fontDescription.FontFamily.Name;
                }
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
            }

            string savedFontSize = XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalFontSize;
            string savedFontStyle = XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalFontStyle;

            FontStyle selectedStyle = this._fontDescription.FontStyle;
            bool styleSuccess = true;
            try
            {
                // Enum.Parse throws on a null or unknown style name, which marks the saved font as
                // unusable.
                selectedStyle = (FontStyle)Enum.Parse(typeof(FontStyle), savedFontStyle);
            }
            catch(Exception)
            {
                styleSuccess = false;
            }

            // Called directly so the size list is filled and preselected even when setting
            // SelectedValue above raised no change event.
            _listBoxFont_SelectedValueChanged(this, null);
            SelectSize(this._fontDescription.FontSize);

            int fontSizeInt;
            // Example: saved size "10", style "Regular" and a 10 entry in the size list select
            // that entry and rebuild _fontDescription from selectedFamily, 10 and Regular; a saved
            // "13" with no 13 entry keeps the default size selected and the description unchanged.
            if (int.TryParse(savedFontSize, out fontSizeInt) 
                && styleSuccess
                && SelectSize(fontSizeInt))
            {
                this._fontDescription = new FontFactory.FontDescription(selectedFamily, fontSizeInt, selectedStyle);
            }
        }

        /// <summary>
        /// Offers three Esc modes and preselects the saved one, with the same warning hookup as the
        /// key mode list.
        /// </summary>
        private void BindEscModeList()
        {
            WinFormsResourceProxy resources = WinFormsResourceProxy.Instance;
            List<BindableItem<TerminalEscapeKeyMode>> escModeValues = new List<BindableItem<TerminalEscapeKeyMode>>();

            escModeValues.Add(
                new BindableItem<TerminalEscapeKeyMode>(
                    resources.GetResourceString("RALSATOR_UI_AmtConsoleSettingsDialog_itemEscModeAutomatic"),
                    TerminalEscapeKeyMode.Automatic
                )
            );
            escModeValues.Add(
                new BindableItem<TerminalEscapeKeyMode>(
                    resources.GetResourceString("RALSATOR_UI_AmtConsoleSettingsDialog_itemEscModeOnce"),
                    TerminalEscapeKeyMode.SendOnce
                )
            );
            escModeValues.Add(
                new BindableItem<TerminalEscapeKeyMode>(
                    resources.GetResourceString("RALSATOR_UI_AmtConsoleSettingsDialog_itemEscModeTwice"),
                    TerminalEscapeKeyMode.SendTwice
                )
            );

            this._cbEscapeMode.DataSource = escModeValues;
            this._cbEscapeMode.DisplayMember = "TypeName";
            this._cbEscapeMode.ValueMember = "Value";
            this._cbEscapeMode.SelectedIndexChanged += new EventHandler(this._cbEscapeMode_SelectedValueChanged);
            this._cbEscapeMode.SelectedValue = XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalEscMode;
        }

        /// <summary>
        /// Raises the Load event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load first, so Load subscribers run before the lists are filled;
            // localization comes before binding, and the font list is bound last.
            base.OnLoad(e);
            LocalizeControls();

            BindEmulationList();
            BindKeyModeList();
            BindEscModeList();
            BindFontList();

            // The warning checkboxes read and, on OK, write the settings directly, with no
            // property of their own.
            _checkBoxHardwareAssets.Checked = XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalWarnHardwareAssetUnavailalbe;
            _checkBoxUnknownBIOS.Checked = XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalWarnOnUnknownBIOS;
        }

        /// <summary>
        /// Selects the first size item whose FontSize equals size and returns true; on no match or
        /// an empty list it returns false and leaves the selection alone.
        /// </summary>
        private bool SelectSize(int size)
        {
            foreach (object item in _listBoxSize.Items)
            {
                FontFactory.FontDescription description = item as FontFactory.FontDescription;
                if (description != null && size == description.FontSize)
                {
                    _listBoxSize.SelectedItem = description;
                    return true;
                }
            }
            return false;
        }

        private void LocalizeControls()
        {
            WinFormsResourceProxy resources = WinFormsResourceProxy.Instance;

            // The title is the form's resource string formatted with the console's brand; each
            // other control gets its text through SetString.
            this.Text = ResourceFormatHelper.TryFormat(resources.GetResourceString(this), AmtConsole.GetBrand(this._consoleHandle));
            resources.SetString(this._groupBoxKeyboard);
            resources.SetString(this._groupBoxWarnings);
            resources.SetString(this._checkBoxHardwareAssets);
            resources.SetString(this._checkBoxUnknownBIOS);
            resources.SetString(this._lblEscMode);
            resources.SetString(this._groupBoxTerminal);
            resources.SetString(this._lblTerminalFont);
            resources.SetString(this._lblSize);
            resources.SetString(this._lblTerminalEmulation);
            resources.SetString(this._lblSpecialKeyMode);
            resources.SetString(this._btnOk);
            resources.SetString(this._btnCancel);
        }

        private void _cbSpecialKeyMode_SelectedValueChanged(object sender, EventArgs e)
        {
            // Warns, without changing the selection, only when Automatic is chosen and hardware
            // assets are unavailable.
            if (this._hardwareAssetsAvailable)
            {
                return;
            }

            if ((TerminalSpecialKeyMode)this._cbSpecialKeyMode.SelectedValue != TerminalSpecialKeyMode.Automatic)
            {
                return;
            }

            ErrorMessagesResourceProxy resources = ErrorMessagesResourceProxy.Instance;
            string message = resources.GetResourceString("AmtConsoleSettingsDialog_errAutomaticModeNotAvailable");
            MessageBox.Show(
                this,
                message,
                ResourceFormatHelper.TryFormat(resources.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_consoleHandle)),
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation
            );
        }

        private void _cbEscapeMode_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this._hardwareAssetsAvailable)
            {
                return;
            }

            // Same rule as the key mode handler, applied to the Esc mode combo with its own
            // message.
            if ((TerminalEscapeKeyMode)this._cbEscapeMode.SelectedValue != TerminalEscapeKeyMode.Automatic)
            {
                return;
            }

            ErrorMessagesResourceProxy resources = ErrorMessagesResourceProxy.Instance;
            string message = resources.GetResourceString("AmtConsoleSettingsDialog_errAutomaticEscModeNotAvailable");
            MessageBox.Show(
                this,
                message,
                ResourceFormatHelper.TryFormat(resources.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_consoleHandle)),
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation
            );
        }

        // load available font sizes
        private void _listBoxFont_SelectedValueChanged(object sender, EventArgs e)
        {
            // An unknown name or a null size list returns early and leaves the size list as it
            // was.
            string selected = this._listBoxFont.SelectedValue as string;
            FontFamily family = FontFactory.Instance.GetFontFamily(selected);
            if (family == null)
            {
                return;
            }

            // get all font sizes of this familiy
            List<FontFactory.FontDescription> sizes = FontFactory.Instance.GetDescriptions(family);
            if (sizes != null)
            {
                this._listBoxSize.DataSource = sizes;
                this._listBoxSize.DisplayMember = "FontSize";
                this._listBoxSize.ValueMember = "FontStyle";

                // check if selected family has default one
                if (family.Name.Equals(this._fontDescription.FontFamily.Name))
                {
                    this._listBoxSize.SelectedItem = this._fontDescription;
                }
                else if (this._listBoxSize.Items.Count > 0)
                {
                    this._listBoxSize.SelectedIndex = 0;
                }
            }
        }

// save settings
        private void _btnOk_Click(object sender, System.EventArgs e)
        {
            // Runs before the form closes with DialogResult.OK. The fields feed the public
            // properties, and the settings receive the same values plus the Esc mode and warning
            // flags; size and style are stored as strings that BindFontList parses back.
            this._terminalType = (TerminalType)this._cbTerminalType.SelectedValue;
            this._specialKeyMode = (TerminalSpecialKeyMode)this._cbSpecialKeyMode.SelectedValue;
            this._fontDescription = this._listBoxSize.SelectedItem as FontFactory.FontDescription;
            XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalWarnHardwareAssetUnavailalbe = this._checkBoxHardwareAssets.Checked;
            XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalWarnOnUnknownBIOS = this._checkBoxUnknownBIOS.Checked;
            XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalEscMode = (TerminalEscapeKeyMode)this._cbEscapeMode.SelectedValue;
            XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalEmulation = this._terminalType;
            XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalSpecialKeyMode = this._specialKeyMode;
            XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalFontName = this._fontDescription.FontFamily.Name;
            XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalFontSize = this._fontDescription.FontSize.ToString();
            XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalFontStyle = this._fontDescription.FontStyle.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when disposing, then lets Form dispose the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Texts set here are replaced by LocalizeControls on load, and combos and
        /// lists get their items from the binding methods. The font list is added to the form
        /// itself, not the terminal group box, so its location is in form coordinates. OK and
        /// Cancel close the dialog through their DialogResult; only OK has a Click handler, so
        /// Cancel saves nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblTerminalEmulation = new Label();
            this._cbTerminalType = new ComboBox();
            this._btnCancel = new Button();
            this._btnOk = new Button();
            this._lblTerminalFont = new Label();
            this._lblSize = new Label();
            this._listBoxFont = new ListBox();
            this._listBoxSize = new ListBox();
            this._lblSpecialKeyMode = new Label();
            this._cbSpecialKeyMode = new ComboBox();
            this._groupBoxKeyboard = new GroupBox();
            this._lblEscMode = new Label();
            this._cbEscapeMode = new ComboBox();
            this._groupBoxWarnings = new GroupBox();
            this._checkBoxHardwareAssets = new CheckBox();
            this._checkBoxUnknownBIOS = new CheckBox();
            this._groupBoxTerminal = new GroupBox();
            this._groupBoxKeyboard.SuspendLayout();
            this._groupBoxWarnings.SuspendLayout();
            this._groupBoxTerminal.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblTerminalEmulation
            // 
            this._lblTerminalEmulation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._lblTerminalEmulation.AutoSize = true;
            this._lblTerminalEmulation.Location = new Point(10, 152);
            this._lblTerminalEmulation.Margin = new Padding(3, 7, 3, 7);
            this._lblTerminalEmulation.Name = "_lblTerminalEmulation";
            this._lblTerminalEmulation.Size = new Size(62, 13);
            this._lblTerminalEmulation.TabIndex = 6;
            this._lblTerminalEmulation.Text = "&Emulation:1";
            // 
            // _cbTerminalType
            // 
            this._cbTerminalType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._cbTerminalType.DropDownStyle = ComboBoxStyle.DropDownList;
            this._cbTerminalType.FormattingEnabled = true;
            this._cbTerminalType.Location = new Point(166, 149);
            this._cbTerminalType.Margin = new Padding(7, 7, 3, 3);
            this._cbTerminalType.Name = "_cbTerminalType";
            this._cbTerminalType.Size = new Size(217, 21);
            this._cbTerminalType.TabIndex = 7;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Location = new Point(337, 390);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new Size(75, 23);
            this._btnCancel.TabIndex = 1;
            this._btnCancel.Text = "Cancel1";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOk
            // 
            this._btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._btnOk.DialogResult = DialogResult.OK;
            this._btnOk.Location = new Point(256, 390);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new Size(75, 23);
            this._btnOk.TabIndex = 0;
            this._btnOk.Text = "OK1";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new EventHandler(this._btnOk_Click);
            // 
            // _lblTerminalFont
            // 
            this._lblTerminalFont.AutoSize = true;
            this._lblTerminalFont.Location = new Point(10, 19);
            this._lblTerminalFont.Margin = new Padding(3, 0, 3, 7);
            this._lblTerminalFont.Name = "_lblTerminalFont";
            this._lblTerminalFont.Size = new Size(37, 13);
            this._lblTerminalFont.TabIndex = 2;
            this._lblTerminalFont.Text = "&Font:1";
            // 
            // _lblSize
            // 
            this._lblSize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._lblSize.AutoSize = true;
            this._lblSize.Location = new Point(309, 19);
            this._lblSize.Margin = new Padding(3, 0, 3, 7);
            this._lblSize.Name = "_lblSize";
            this._lblSize.Size = new Size(36, 13);
            this._lblSize.TabIndex = 4;
            this._lblSize.Text = "Si&ze:1";
            // 
            // _listBoxFont
            // 
            this._listBoxFont.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._listBoxFont.FormattingEnabled = true;
            this._listBoxFont.Location = new Point(28, 49);
            this._listBoxFont.Margin = new Padding(3, 3, 7, 3);
            this._listBoxFont.Name = "_listBoxFont";
            this._listBoxFont.Size = new Size(289, 95);
            this._listBoxFont.TabIndex = 3;
            // 
            // _listBoxSize
            // 
            this._listBoxSize.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this._listBoxSize.FormattingEnabled = true;
            this._listBoxSize.Location = new Point(312, 40);
            this._listBoxSize.Name = "_listBoxSize";
            this._listBoxSize.Size = new Size(71, 82);
            this._listBoxSize.TabIndex = 5;
            // 
            // _lblSpecialKeyMode
            // 
            this._lblSpecialKeyMode.Location = new Point(10, 26);
            this._lblSpecialKeyMode.Margin = new Padding(3, 7, 3, 7);
            this._lblSpecialKeyMode.Name = "_lblSpecialKeyMode";
            this._lblSpecialKeyMode.Size = new Size(149, 27);
            this._lblSpecialKeyMode.TabIndex = 6;
            this._lblSpecialKeyMode.Text = "Special key &mode:1";
            // 
            // _cbSpecialKeyMode
            // 
            this._cbSpecialKeyMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._cbSpecialKeyMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this._cbSpecialKeyMode.FormattingEnabled = true;
            this._cbSpecialKeyMode.Location = new Point(169, 23);
            this._cbSpecialKeyMode.Margin = new Padding(7, 7, 3, 3);
            this._cbSpecialKeyMode.Name = "_cbSpecialKeyMode";
            this._cbSpecialKeyMode.Size = new Size(217, 21);
            this._cbSpecialKeyMode.TabIndex = 7;
            // 
            // _groupBoxKeyboard
            // 
            this._groupBoxKeyboard.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._groupBoxKeyboard.Controls.Add(this._lblEscMode);
            this._groupBoxKeyboard.Controls.Add(this._lblSpecialKeyMode);
            this._groupBoxKeyboard.Controls.Add(this._cbEscapeMode);
            this._groupBoxKeyboard.Controls.Add(this._cbSpecialKeyMode);
            this._groupBoxKeyboard.Location = new Point(12, 196);
            this._groupBoxKeyboard.Name = "_groupBoxKeyboard";
            this._groupBoxKeyboard.Size = new Size(398, 86);
            this._groupBoxKeyboard.TabIndex = 8;
            this._groupBoxKeyboard.TabStop = false;
            this._groupBoxKeyboard.Text = "Keyboard1";
            // 
            // _lblEscMode
            // 
            this._lblEscMode.Location = new Point(10, 53);
            this._lblEscMode.Margin = new Padding(3, 7, 3, 7);
            this._lblEscMode.Name = "_lblEscMode";
            this._lblEscMode.Size = new Size(149, 29);
            this._lblEscMode.TabIndex = 6;
            this._lblEscMode.Text = "Send Es&c button code1:";
            // 
            // _cbEscapeMode
            // 
            this._cbEscapeMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._cbEscapeMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this._cbEscapeMode.FormattingEnabled = true;
            this._cbEscapeMode.Location = new Point(169, 50);
            this._cbEscapeMode.Margin = new Padding(7, 7, 3, 3);
            this._cbEscapeMode.Name = "_cbEscapeMode";
            this._cbEscapeMode.Size = new Size(217, 21);
            this._cbEscapeMode.TabIndex = 7;
            // 
            // _groupBoxWarnings
            // 
            this._groupBoxWarnings.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._groupBoxWarnings.Controls.Add(this._checkBoxHardwareAssets);
            this._groupBoxWarnings.Controls.Add(this._checkBoxUnknownBIOS);
            this._groupBoxWarnings.Location = new Point(12, 288);
            this._groupBoxWarnings.Name = "_groupBoxWarnings";
            this._groupBoxWarnings.Size = new Size(398, 96);
            this._groupBoxWarnings.TabIndex = 9;
            this._groupBoxWarnings.TabStop = false;
            this._groupBoxWarnings.Text = "Warning1";
            // 
            // _checkBoxHardwareAssets
            // 
            this._checkBoxHardwareAssets.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._checkBoxHardwareAssets.Location = new Point(9, 53);
            this._checkBoxHardwareAssets.Name = "_checkBoxHardwareAssets";
            this._checkBoxHardwareAssets.Size = new Size(377, 37);
            this._checkBoxHardwareAssets.TabIndex = 0;
            this._checkBoxHardwareAssets.Text = "Warn when trying to detect keyboard mode without Hard&ware Assets Realm permission1";
            this._checkBoxHardwareAssets.UseVisualStyleBackColor = true;
            // 
            // _checkBoxUnknownBIOS
            // 
            this._checkBoxUnknownBIOS.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._checkBoxUnknownBIOS.Location = new Point(9, 19);
            this._checkBoxUnknownBIOS.Name = "_checkBoxUnknownBIOS";
            this._checkBoxUnknownBIOS.Size = new Size(377, 39);
            this._checkBoxUnknownBIOS.TabIndex = 0;
            this._checkBoxUnknownBIOS.Text = "Warn if the special key mode cannot be detected &automatically1";
            this._checkBoxUnknownBIOS.UseVisualStyleBackColor = true;
            // 
            // _groupBoxTerminal
            // 
            this._groupBoxTerminal.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._groupBoxTerminal.Controls.Add(this._lblTerminalEmulation);
            this._groupBoxTerminal.Controls.Add(this._listBoxSize);
            this._groupBoxTerminal.Controls.Add(this._cbTerminalType);
            this._groupBoxTerminal.Controls.Add(this._lblTerminalFont);
            this._groupBoxTerminal.Controls.Add(this._lblSize);
            this._groupBoxTerminal.Location = new Point(15, 9);
            this._groupBoxTerminal.Name = "_groupBoxTerminal";
            this._groupBoxTerminal.Size = new Size(396, 181);
            this._groupBoxTerminal.TabIndex = 10;
            this._groupBoxTerminal.TabStop = false;
            this._groupBoxTerminal.Text = "Terminal1:";
            // 
            // AmtConsoleSettingsDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(424, 425);
            this.Controls.Add(this._groupBoxWarnings);
            this.Controls.Add(this._listBoxFont);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._groupBoxKeyboard);
            this.Controls.Add(this._groupBoxTerminal);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AmtConsoleSettingsDialog";
            this.Padding = new Padding(11);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "AMT Console Settings";
            this._groupBoxKeyboard.ResumeLayout(false);
            this._groupBoxWarnings.ResumeLayout(false);
            this._groupBoxTerminal.ResumeLayout(false);
            this._groupBoxTerminal.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
