namespace RALSATOR.Discovery.SystemService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public partial class LogFilter {
        
        private bool isSecurityField;
        
        private uint cursorSizeField;
        
        private bool hasOrderByField;
        
        private LogOrderType orderByField;
        
        private bool filterBySeverityField;
        
        private SeverityType severityField;
        
        private bool filterStartTimeField;
        
        private string startTimeField;
        
        private bool filterEndTimeField;
        
        private string endTimeField;
        
        private bool filterByDescriptionField;
        
        private string descriptionField;
        
        private bool filterByCreatorField;
        
        private string creatorField;
        
        private string uUIDField;
        
        private bool filterByUUIDField;
        
        private int requestIDField;
        
        private bool filterByRequestIDField;
        
        private string sourceField;
        
        private bool filterBySourceField;
        
        public bool IsSecurity {
            get {
                return this.isSecurityField;
            }
            set {
                this.isSecurityField = value;
            }
        }
        
        public uint CursorSize {
            get {
                return this.cursorSizeField;
            }
            set {
                this.cursorSizeField = value;
            }
        }
        
        public bool HasOrderBy {
            get {
                return this.hasOrderByField;
            }
            set {
                this.hasOrderByField = value;
            }
        }
        
        public LogOrderType OrderBy {
            get {
                return this.orderByField;
            }
            set {
                this.orderByField = value;
            }
        }
        
        public bool FilterBySeverity {
            get {
                return this.filterBySeverityField;
            }
            set {
                this.filterBySeverityField = value;
            }
        }
        
        public SeverityType Severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
        
        public bool FilterStartTime {
            get {
                return this.filterStartTimeField;
            }
            set {
                this.filterStartTimeField = value;
            }
        }
        
        public string StartTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        public bool FilterEndTime {
            get {
                return this.filterEndTimeField;
            }
            set {
                this.filterEndTimeField = value;
            }
        }
        
        public string EndTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        public bool FilterByDescription {
            get {
                return this.filterByDescriptionField;
            }
            set {
                this.filterByDescriptionField = value;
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
        
        public bool FilterByCreator {
            get {
                return this.filterByCreatorField;
            }
            set {
                this.filterByCreatorField = value;
            }
        }
        
        public string Creator {
            get {
                return this.creatorField;
            }
            set {
                this.creatorField = value;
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
        
        public bool FilterByUUID {
            get {
                return this.filterByUUIDField;
            }
            set {
                this.filterByUUIDField = value;
            }
        }
        
        public int RequestID {
            get {
                return this.requestIDField;
            }
            set {
                this.requestIDField = value;
            }
        }
        
        public bool FilterByRequestID {
            get {
                return this.filterByRequestIDField;
            }
            set {
                this.filterByRequestIDField = value;
            }
        }
        
        public string Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        public bool FilterBySource {
            get {
                return this.filterBySourceField;
            }
            set {
                this.filterBySourceField = value;
            }
        }
    }
}
