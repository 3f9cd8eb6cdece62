namespace RALSATOR.Discovery.SystemService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public partial class LOGRecordEntry {
        
        private SeverityType severityField;
        
        private string descriptionField;
        
        private string originatorField;
        
        private string insertTimeField;
        
        private string uUIDField;
        
        private uint errorCodeField;
        
        private string amtFQDNField;
        
        private string originatorServerField;
        
        private int requestIDField;
        
        public SeverityType Severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string Originator {
            get {
                return this.originatorField;
            }
            set {
                this.originatorField = value;
            }
        }
        
        public string insertTime {
            get {
                return this.insertTimeField;
            }
            set {
                this.insertTimeField = value;
            }
        }
        
        public string UUID {
            get {
                return this.uUIDField;
            }
            set {
                this.uUIDField = value;
            }
        }
        
        public uint errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        public string amtFQDN {
            get {
                return this.amtFQDNField;
            }
            set {
                this.amtFQDNField = value;
            }
        }
        
        public string originatorServer {
            get {
                return this.originatorServerField;
            }
            set {
                this.originatorServerField = value;
            }
        }
        
        public int requestID {
            get {
                return this.requestIDField;
            }
            set {
                this.requestIDField = value;
            }
        }
    }
}
