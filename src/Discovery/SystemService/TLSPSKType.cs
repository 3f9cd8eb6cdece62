namespace RALSATOR.Discovery.SystemService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public partial class TLSPSKType {
        
        private string pIDField;
        
        private string pPSField;
        
        private MEBxPassword currentPasswordField;
        
        private MEBxPassword mEBxPasswordField;
        
        public string PID {
            get {
                return this.pIDField;
            }
            set {
                this.pIDField = value;
            }
        }
        
        public string PPS {
            get {
                return this.pPSField;
            }
            set {
                this.pPSField = value;
            }
        }
        
        public MEBxPassword CurrentPassword {
            get {
                return this.currentPasswordField;
            }
            set {
                this.currentPasswordField = value;
            }
        }
        
        public MEBxPassword MEBxPassword {
            get {
                return this.mEBxPasswordField;
            }
            set {
                this.mEBxPasswordField = value;
            }
        }
    }
}
