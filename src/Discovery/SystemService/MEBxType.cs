namespace RALSATOR.Discovery.SystemService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public partial class MEBxType {
        
        private uint numSecurityKeysField;
        
        private string currentPasswordField;
        
        private bool useRandomPasswordField;
        
        private string manualPasswordField;
        
        private MEBxPassword[] currentHistoryField;
        
        private MEBxPassword[] manualHistoryField;
        
        public uint numSecurityKeys {
            get {
                return this.numSecurityKeysField;
            }
            set {
                this.numSecurityKeysField = value;
            }
        }
        
        public string currentPassword {
            get {
                return this.currentPasswordField;
            }
            set {
                this.currentPasswordField = value;
            }
        }
        
        public bool useRandomPassword {
            get {
                return this.useRandomPasswordField;
            }
            set {
                this.useRandomPasswordField = value;
            }
        }
        
        public string manualPassword {
            get {
                return this.manualPasswordField;
            }
            set {
                this.manualPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("currentHistory")]
        public MEBxPassword[] currentHistory {
            get {
                return this.currentHistoryField;
            }
            set {
                this.currentHistoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("manualHistory")]
        public MEBxPassword[] manualHistory {
            get {
                return this.manualHistoryField;
            }
            set {
                this.manualHistoryField = value;
            }
        }
    }
}
