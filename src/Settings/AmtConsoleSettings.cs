using System;
using System.Data;

namespace RALSATOR.Settings
{
    /// <summary>
    /// Typed DataSet behind XmlSettingsProvider: the per-console settings file holds table IDER
    /// and table Terminal, one row each, every column a string.
    /// </summary>
    public class AmtConsoleSettings : DataSet
    {
        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

        /// <summary>
        /// Builds the two empty tables with their columns.
        /// </summary>
        public AmtConsoleSettings()
        {
            DataSetName = "AmtConsoleSettings";
            Namespace = "";
            AddTable("IDER", "CDRomImage", "CDRomDrive", "CDRomImageActive", "FloppyImage", "FloppyDrive", "FloppyImageActive");
            AddTable("Terminal", "FontName", "FontSize", "FontStyle", "Emulation", "escape-mode", "special-key-mode",
                "warn-on-unknown-bios", "warn-hardware-assets-unavailable");
        }

        /// <summary>
        /// The base DataSet refuses any value but IncludeSchema; a typed DataSet keeps the value it
        /// is given.
        /// </summary>
        public override SchemaSerializationMode SchemaSerializationMode
        {
            get { return _schemaSerializationMode; }
            set { _schemaSerializationMode = value; }
        }

        private void AddTable(string name, params string[] columns)
        {
            DataTable table = Tables.Add(name);
            foreach (string column in columns)
            {
                table.Columns.Add(column, typeof(String));
            }
        }
    }
}
