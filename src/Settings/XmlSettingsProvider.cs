using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

using RALSATOR.UI;

namespace RALSATOR.Settings
{
    /// <summary>
    /// This class provides all settings management for the Device Control Console using Xml
    /// to store and retrieve configuration settings. The class is a singleton object that can
    /// be accessed using the Instance static method.
    /// </summary>
    public class XmlSettingsProvider : ISettingsProvider, RalsaTorConsoleSettings
    {
        // The Softare Console Setting Singleton
        private static XmlSettingsProvider _instance = null;
        /// <summary>
        /// Per-console settings data. Each handle in the shared instance's map owns its own copy,
        /// and values live only in row 0 of each table.
        /// </summary>
        private readonly AmtConsoleSettings _settings;
        /// <summary>
        /// Created on first use by the DefaultSettings property. The getters below always take
        /// their defaults from the shared instance, not from this field.
        /// </summary>
        private AmtConsoleDefaultSettings _defaultSettings = null;

        /// <summary>
        /// Becomes true on any write through SetSettingsItem, including getters that write back a
        /// default.
        /// </summary>
        private bool _hasChanges = false;
        private readonly object _locker = new object();
        /// <summary>
        /// Console handle to its own settings object. Settings creates entries and Unload removes
        /// them.
        /// </summary>
        private readonly Dictionary<uint, XmlSettingsProvider> _settingsMap = new Dictionary<uint,XmlSettingsProvider>();

        /// <summary>
        /// This constructor is marked as private to prevent any other instance from creating this class.
        /// </summary>
        private XmlSettingsProvider()
        {
            _hasChanges = false;
            _settings = new AmtConsoleSettings();
        }

        /// <summary>
        /// This property returns the shared provider instance, creating it on first access.
        /// </summary>
        public static ISettingsProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XmlSettingsProvider();
                }
                return _instance;
            }
        }

        /// <summary>
        /// [Internal Method] This method provides access to the settings items available
        /// in the special softwear console. It will return null if setting item and 
        /// tableName/columName combination is not found.
        /// </summary>
        /// <param name="tableName"> The table where this item is located. </param>
        /// <param name="columnName"> The column where this item is located. </param>
        /// <returns> The value for this item will be returned as a String. </returns>
        private string GetSettingsItem(string tableName, string columnName)
        {
            // Stays null when the table, column or first row is missing, or when the stored value
            // is DBNull, which the "as String" cast turns into null.
            string ret = null;

            if(_settings.Tables.Contains(tableName))
            {
                DataTable table = _settings.Tables[tableName];
                if(table.Columns.Contains(columnName) && (table.Rows.Count > 0))
                {
                    // Only the first row holds values; any further rows are ignored.
                    ret = table.Rows[0][columnName] as String;
                }
            }
            return ret;
        }

        /// <summary>
        /// [Internal Method] This method sets the value of the requested settings item found
        /// in the special settings table.  
        /// </summary>
        /// <param name="tableName"> The table where this item is located. </param>
        /// <param name="columnName"> The column where this item is located. </param>
        /// <param name="value"> The value to be placed into this setting. </param>
        private void SetSettingsItem(string tableName, string columnName, string value)
        {
            // An unknown table or column name is ignored without error and without marking a
            // change.
            if (_settings.Tables.Contains(tableName))
            {
                DataTable table = _settings.Tables[tableName];
                if (table.Columns.Contains(columnName))
                {
                    DataRow row;
                    // The first write to an empty table creates the single row that all reads use.
                    if (table.Rows.Count == 0)
                    {
                        row = table.NewRow();
                        table.Rows.Add(row);
                    }
                    else
                    {
                        row = table.Rows[0];
                    }
                    row[columnName] = value;
                    // The settings are marked unsaved even when the new value equals the old one.
                    SettingsChanged(true);
                }
            }
        }

        /// <summary>
        /// This methood is used to indicate that some settings data has changed and
        /// that the software should maintain a notion of the NOT SAVED state.  If the
        /// parameter "hasChanges" is true, the system assumes there are changes in the
        /// AmtSwSettings dataset and that NOT SAVED state should be internally
        /// maintained.
        /// </summary>
        /// <param name="hasChanges"> false= current settings have been saved.  true= there are settings that have not been saved. </param>
        private void SettingsChanged(bool hasChanges)
        {
            _hasChanges = hasChanges;
        }

        /// <summary>
        /// [Internal Method] 
        /// This method will load the setttings from an XML file.  Failures are logged.
        /// </summary>
        /// <param name="path"> The path of the settings file to be loaded. </param>
        private void Load(string path)
        {
            try
            {
                // IgnoreSchema reads the data into the existing tables and columns and discards
                // elements that do not match them. Any exception, such as a missing file, is
                // logged and not rethrown.
                _settings.ReadXml(path, XmlReadMode.IgnoreSchema);
            }
            catch (Exception exc)
            {
                CalteRixLogWriter.Instance.WriteLog(exc);
            }
        }

        /// <summary>
        /// [Internal Method]
        /// This method will save all settings to an XML file. Failures are logged.
        /// Nothing is written if the path is empty.
        /// </summary>
        /// <param name="path"> The path of the settings file that will be saved. </param>
        private void Save(string path)
        {
            // A null or empty path is skipped silently rather than passed to WriteXml.
            if ((path == null) || (path.Length == 0))
            {
                return;
            }

            try
            {
                FileInfo fi = new FileInfo(path);
                // The schema is left out so the file holds only data, matching the IgnoreSchema
                // read in Load.
                _settings.SchemaSerializationMode = SchemaSerializationMode.ExcludeSchema;
                _settings.WriteXml(path, XmlWriteMode.IgnoreSchema);

            }
            catch (Exception exc)
            {
                CalteRixLogWriter.Instance.WriteLog(exc);
            }
        }

        /// <see cref="ISettingsProvider.Load" />
        void ISettingsProvider.Load(uint consoleHandle, string path)
        {
            lock (_locker)
            {
                // The instance call will trigger the creation of the instance for the passed
                // consoleHandle
                Instance.Settings(consoleHandle);
                // When called on the shared instance, the entry was just created if absent, so
                // this check passes. The nested Settings call re-enters the same lock, which
                // Monitor allows.
                if (_settingsMap.ContainsKey(consoleHandle))
                {
                    _settingsMap[consoleHandle].Load(path);
                }
            }
        }

        /// <see cref="ISettingsProvider.Save" />
        void ISettingsProvider.Save(uint consoleHandle, string path)
        {
            lock (_locker)
            {
                // Saving an unknown handle does nothing. Unlike Load, no entry is created here.
                if (_settingsMap.ContainsKey(consoleHandle))
                {
                    _settingsMap[consoleHandle].Save(path);
                }
            }
        }

        /// <see cref="ISettingsProvider.Settings" />
        RalsaTorConsoleSettings ISettingsProvider.Settings(uint console_id)
        {
            lock (_locker)
            {
                // The first request for a handle creates empty settings whose getters fall back to
                // the defaults.
                if (_settingsMap.ContainsKey(console_id))
                {
                    return _settingsMap[console_id];
                }
                else
                {
                    XmlSettingsProvider settings = new XmlSettingsProvider();
                    _settingsMap.Add(console_id, settings);
                    return settings;
                }
            }
        }

        /// <see cref="ISettingsProvider.Unload" />
        void ISettingsProvider.Unload(uint console_id)
        {
            lock (_locker)
            {
                if (_settingsMap.ContainsKey(console_id))
                {
                    // After removal, the next Settings call for this handle starts from empty
                    // settings, and unsaved values are gone.
                    _settingsMap.Remove(console_id);
                }
            }
        }

        /// <see cref="ISettingsProvider.DefaultSettings" />
        RalsaTorConsoleSettings ISettingsProvider.DefaultSettings
        {
            get
            {
                if (_defaultSettings == null)
                {
                    _defaultSettings = new AmtConsoleDefaultSettings();
                }
                return _defaultSettings;
            }
        }

        #region settings access methods

        string RalsaTorConsoleSettings.CDRomImage
        {
            get
            {
                return GetSettingsItem("IDER", "CDRomImage");
            }
            set
            {
                SetSettingsItem("IDER", "CDRomImage", value);
            }
        }

        string RalsaTorConsoleSettings.CDRomDrive
        {
            get
            {
                return GetSettingsItem("IDER", "CDRomDrive");
            }
            set
            {
                SetSettingsItem("IDER", "CDRomDrive", value);
            }
        }

        bool RalsaTorConsoleSettings.CDRomImageActive
        {
            get
            {
                bool val;
                // TryParse fails on null or on text other than "True"/"False" (case-insensitive).
                // The default is then written back so the next read finds it, which also marks the
                // settings as changed.
                string item = GetSettingsItem("IDER", "CDRomImageActive");
                if (!Boolean.TryParse(item, out val))
                {
                    // Defaults come from the shared instance, not from this object's own default
                    // field.
                    val = Instance.DefaultSettings.CDRomImageActive;
                    SetSettingsItem("IDER", "CDRomImageActive", val.ToString());
                }
                return val;
            }
            set
            {
                SetSettingsItem("IDER", "CDRomImageActive", value.ToString());
            }
        }

        string RalsaTorConsoleSettings.FloppyImage
        {
            get
            {
                return GetSettingsItem("IDER", "FloppyImage");
            }
            set
            {
                SetSettingsItem("IDER", "FloppyImage", value);
            }
        }

        string RalsaTorConsoleSettings.FloppyDrive
        {
            get
            {
                return GetSettingsItem("IDER", "FloppyDrive");
            }
            set
            {
                SetSettingsItem("IDER", "FloppyDrive", value);
            }
        }

        bool RalsaTorConsoleSettings.FloppyImageActive
        {
            get
            {
                bool val;
                string item = GetSettingsItem("IDER", "FloppyImageActive");
                if (!Boolean.TryParse(item, out val))
                {
                    val = Instance.DefaultSettings.FloppyImageActive;
                    SetSettingsItem("IDER", "FloppyImageActive", val.ToString());
                }
                return val;
            }
            set
            {
                SetSettingsItem("IDER", "FloppyImageActive", value.ToString());
            }
        }

        #region terminal settings
        string RalsaTorConsoleSettings.TerminalFontName
        {
            get
            {
                // Only a missing value falls back to the default; an empty string is returned as
                // stored.
                string val = GetSettingsItem("Terminal", "FontName");
                if (val == null)
                {
                    val = Instance.DefaultSettings.TerminalFontName;
                    SetSettingsItem("Terminal", "FontName", val);
                }
                return val;
            }
            set
            {
                SetSettingsItem("Terminal", "FontName", value);
            }
        }

        string RalsaTorConsoleSettings.TerminalFontSize
        {
            get
            {
                string val = GetSettingsItem("Terminal", "FontSize");
                if (val == null)
                {
                    val = Instance.DefaultSettings.TerminalFontSize;
                    SetSettingsItem("Terminal", "FontSize", val);
                }
                return val;
            }
            set
            {
                SetSettingsItem("Terminal", "FontSize", value);
            }
        }

        public string TerminalFontStyle
        {
            get
            {
                string val = GetSettingsItem("Terminal", "FontStyle");
                if (val == null)
                {
                    val = Instance.DefaultSettings.TerminalFontStyle;
                    SetSettingsItem("Terminal", "FontStyle", val);
                }
                return val;
            }
            set
            {
                SetSettingsItem("Terminal", "FontStyle", value);
            }
        }

        RALSATOR.UI.TerminalType RalsaTorConsoleSettings.TerminalEmulation
        {
            get
            {
                // Starts from the default so that a missing or unparsable value yields it.
                RALSATOR.UI.TerminalType val = Instance.DefaultSettings.TerminalEmulation;
                try
                {
                    string item = GetSettingsItem("Terminal", "Emulation");
                    if (item != null)
                    {
                        // Enum.Parse is case-sensitive and throws for an unknown name. The catch
                        // below logs it and stores the default in place of the bad value.
                        val = (RALSATOR.UI.TerminalType)Enum.Parse(typeof(RALSATOR.UI.TerminalType), item);
                    }
                    else
                    {
                        SetSettingsItem("Terminal", "Emulation", val.ToString());
                    }
                }
                catch (Exception exc)
                {
                    CalteRixLogWriter.Instance.WriteLog(exc);
                    SetSettingsItem("Terminal", "Emulation", val.ToString());
                }
                return val;
            }
            set
            {
                SetSettingsItem("Terminal", "Emulation", value.ToString());
            }
        }

        RALSATOR.UI.TerminalEscapeKeyMode RalsaTorConsoleSettings.TerminalEscMode
        {
            get
            {
                RALSATOR.UI.TerminalEscapeKeyMode val = Instance.DefaultSettings.TerminalEscMode;
                try
                {
                    // Hyphenated column name. It must match the dataset column exactly, or reads
                    // return null and writes are dropped.
                    string item = GetSettingsItem("Terminal", "escape-mode");
                    if (item != null)
                    {
                        val = (RALSATOR.UI.TerminalEscapeKeyMode)Enum.Parse(typeof(RALSATOR.UI.TerminalEscapeKeyMode), item);
                    }
                    else
                    {
                        SetSettingsItem("Terminal", "escape-mode", val.ToString());
                    }
                }
                catch (Exception exc)
                {
                    CalteRixLogWriter.Instance.WriteLog(exc);
                    SetSettingsItem("Terminal", "escape-mode", val.ToString());
                }
                return val;
            }
            set
            {
                SetSettingsItem("Terminal", "escape-mode", value.ToString());
            }
        }


        RALSATOR.UI.TerminalSpecialKeyMode RalsaTorConsoleSettings.TerminalSpecialKeyMode
        {
            get
            {
                RALSATOR.UI.TerminalSpecialKeyMode val = Instance.DefaultSettings.TerminalSpecialKeyMode;
                try
                {
                    string item = GetSettingsItem("Terminal", "special-key-mode");
                    if (item != null)
                    {
                        val = (RALSATOR.UI.TerminalSpecialKeyMode)Enum.Parse(typeof(RALSATOR.UI.TerminalSpecialKeyMode), item);
                    }
                    else
                    {
                        SetSettingsItem("Terminal", "special-key-mode", val.ToString());
                    }
                }
                catch (Exception exc)
                {
                    CalteRixLogWriter.Instance.WriteLog(exc);
                    SetSettingsItem("Terminal", "special-key-mode", val.ToString());
                }
                return val;
            }
            set
            {
                SetSettingsItem("Terminal", "special-key-mode", value.ToString());
            }
        }


        bool RalsaTorConsoleSettings.TerminalWarnOnUnknownBIOS
        {
            get
            {
                bool val;
                string item = GetSettingsItem("Terminal", "warn-on-unknown-bios");
                if (!Boolean.TryParse(item, out val))
                {
                    val = Instance.DefaultSettings.TerminalWarnOnUnknownBIOS;
                    SetSettingsItem("Terminal", "warn-on-unknown-bios", val.ToString());
                }
                return val;
            }
            set
            {
                SetSettingsItem("Terminal", "warn-on-unknown-bios", value.ToString());
            }
        }

        bool RalsaTorConsoleSettings.TerminalWarnHardwareAssetUnavailalbe
        {
            get
            {
                bool val;
                string item = GetSettingsItem("Terminal", "warn-hardware-assets-unavailable");
                // The column name says "assets" while the property says "Asset". The getter and
                // setter must both use this exact string.
                if (!Boolean.TryParse(item, out val))
                {
                    val = Instance.DefaultSettings.TerminalWarnHardwareAssetUnavailalbe;
                    SetSettingsItem("Terminal", "warn-hardware-assets-unavailable", val.ToString());
                }
                return val;
            }
            set
            {
                SetSettingsItem("Terminal", "warn-hardware-assets-unavailable", value.ToString());
            }
        }
        #endregion terminal settings


        /// <summary>
        /// True after any setting write, including defaults written back by the getters.
        /// </summary>
        public bool HasChanges
        {
            get { return _hasChanges; }
        }
        #endregion
    }
}
