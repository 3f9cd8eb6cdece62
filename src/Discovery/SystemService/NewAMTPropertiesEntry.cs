namespace RALSATOR.Discovery.SystemService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public partial class NewAMTPropertiesEntry {
        
        private string uUIDField;
        
        private string fQDNField;
        
        private string aDOUField;
        
        private uint profileIDField;
        
        public string UUID {
            get {
                return this.uUIDField;
            }
            set {
                this.uUIDField = value;
            }
        }
        
        public string FQDN {
            get {
                return this.fQDNField;
            }
            set {
                this.fQDNField = value;
            }
        }
        
        public string ADOU {
            get {
                return this.aDOUField;
            }
            set {
                this.aDOUField = value;
            }
        }
        
        public uint ProfileID {
            get {
                return this.profileIDField;
            }
            set {
                this.profileIDField = value;
            }
        }
    }
}
