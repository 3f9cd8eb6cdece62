namespace RALSATOR.Discovery.SystemService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public partial class LogResponse {
        
        private uint cursorPlaceField;
        
        private LOGRecordEntry[] logRecordsField;
        
        private bool endOfDataField;
        
        private uint totalRowsField;
        
        public uint CursorPlace {
            get {
                return this.cursorPlaceField;
            }
            set {
                this.cursorPlaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("LOGRecord", IsNullable=false)]
        public LOGRecordEntry[] LogRecords {
            get {
                return this.logRecordsField;
            }
            set {
                this.logRecordsField = value;
            }
        }
        
        public bool endOfData {
            get {
                return this.endOfDataField;
            }
            set {
                this.endOfDataField = value;
            }
        }
        
        public uint totalRows {
            get {
                return this.totalRowsField;
            }
            set {
                this.totalRowsField = value;
            }
        }
    }
}
