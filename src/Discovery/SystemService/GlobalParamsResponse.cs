namespace RALSATOR.Discovery.SystemService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public partial class GlobalParamsResponse {
        
        private DebugLevelType debugLevelField;
        
        private uint queuePollingPeriodField;
        
        private int maxQueueSizeField;
        
        private int workerThreadCountField;
        
        private int slowWorkerThreadCountField;
        
        private int helloListenerThreadCountField;
        
        private int delayedOperPollingTimeField;
        
        private int keepLogTimeField;
        
        private int keepAuditLogTimeField;
        
        private bool useADField;
        
        private bool enableAMT1ProvisioningField;
        
        public DebugLevelType DebugLevel {
            get {
                return this.debugLevelField;
            }
            set {
                this.debugLevelField = value;
            }
        }
        
        public uint QueuePollingPeriod {
            get {
                return this.queuePollingPeriodField;
            }
            set {
                this.queuePollingPeriodField = value;
            }
        }
        
        public int MaxQueueSize {
            get {
                return this.maxQueueSizeField;
            }
            set {
                this.maxQueueSizeField = value;
            }
        }
        
        public int WorkerThreadCount {
            get {
                return this.workerThreadCountField;
            }
            set {
                this.workerThreadCountField = value;
            }
        }
        
        public int SlowWorkerThreadCount {
            get {
                return this.slowWorkerThreadCountField;
            }
            set {
                this.slowWorkerThreadCountField = value;
            }
        }
        
        public int HelloListenerThreadCount {
            get {
                return this.helloListenerThreadCountField;
            }
            set {
                this.helloListenerThreadCountField = value;
            }
        }
        
        public int DelayedOperPollingTime {
            get {
                return this.delayedOperPollingTimeField;
            }
            set {
                this.delayedOperPollingTimeField = value;
            }
        }
        
        public int KeepLogTime {
            get {
                return this.keepLogTimeField;
            }
            set {
                this.keepLogTimeField = value;
            }
        }
        
        public int KeepAuditLogTime {
            get {
                return this.keepAuditLogTimeField;
            }
            set {
                this.keepAuditLogTimeField = value;
            }
        }
        
        public bool UseAD {
            get {
                return this.useADField;
            }
            set {
                this.useADField = value;
            }
        }
        
        public bool EnableAMT1Provisioning {
            get {
                return this.enableAMT1ProvisioningField;
            }
            set {
                this.enableAMT1ProvisioningField = value;
            }
        }
    }
}
