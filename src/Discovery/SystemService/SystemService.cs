namespace RALSATOR.Discovery.SystemService {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class GetNewAMTPropertiesModeResponse {
        
        private UUIDToFQDNMode modeField;
        
        private string scriptLocationField;

        public UUIDToFQDNMode Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }

        public string ScriptLocation {
            get {
                return this.scriptLocationField;
            }
            set {
                this.scriptLocationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class SCSServiceType {
        
        private int versionField;
        
        private SCSServiceStatusType statusField;
        
        private ReservedType reservedField;
        
        private string fullVersionField;

        public int Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        public SCSServiceStatusType Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        public ReservedType Reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
            }
        }

        public string FullVersion {
            get {
                return this.fullVersionField;
            }
            set {
                this.fullVersionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class ReservedType {
        
        private string reservedField;

        public string Reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class CertRequestMode {
        
        private CertRequestModeType certTypeField;
        
        private ReservedType reservedField;

        public CertRequestModeType CertType {
            get {
                return this.certTypeField;
            }
            set {
                this.certTypeField = value;
            }
        }

        public ReservedType Reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class PAMConfigurationResponse {
        
        private bool authorizationRequieredField;
        
        private ReservedType reservedField;

        public bool AuthorizationRequiered {
            get {
                return this.authorizationRequieredField;
            }
            set {
                this.authorizationRequieredField = value;
            }
        }

        public ReservedType Reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class ZTCConfigurationResponse {
        
        private bool selfSignedCertAllowedField;
        
        private bool oneTimePasswordRequieredField;
        
        private ReservedType reservedField;

        public bool SelfSignedCertAllowed {
            get {
                return this.selfSignedCertAllowedField;
            }
            set {
                this.selfSignedCertAllowedField = value;
            }
        }

        public bool OneTimePasswordRequiered {
            get {
                return this.oneTimePasswordRequieredField;
            }
            set {
                this.oneTimePasswordRequieredField = value;
            }
        }

        public ReservedType Reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class CertTypeEx {
        
        private uint certIdField;
        
        private byte[] certificateField;
        
        private int certLengthField;
        
        private string issuedToField;
        
        private byte[] serialNumberField;
        
        private int serialNumberLengthField;
        
        private string nameField;
        
        private string expirationTimeField;
        
        private int chainLengthField;
        
        private ReservedType reservedField;

        public uint CertId {
            get {
                return this.certIdField;
            }
            set {
                this.certIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Certificate {
            get {
                return this.certificateField;
            }
            set {
                this.certificateField = value;
            }
        }

        public int CertLength {
            get {
                return this.certLengthField;
            }
            set {
                this.certLengthField = value;
            }
        }

        public string IssuedTo {
            get {
                return this.issuedToField;
            }
            set {
                this.issuedToField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }

        public int SerialNumberLength {
            get {
                return this.serialNumberLengthField;
            }
            set {
                this.serialNumberLengthField = value;
            }
        }

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public string ExpirationTime {
            get {
                return this.expirationTimeField;
            }
            set {
                this.expirationTimeField = value;
            }
        }

        public int ChainLength {
            get {
                return this.chainLengthField;
            }
            set {
                this.chainLengthField = value;
            }
        }

        public ReservedType Reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class CertGenerationPropertiesInfo {
        
        private uint certIdField;
        
        private string caFqdnField;
        
        private string caNameField;
        
        private CAType caTypeField;
        
        private string certTemplateField;
        
        private ReservedType reservedField;

        public uint certId {
            get {
                return this.certIdField;
            }
            set {
                this.certIdField = value;
            }
        }

        public string caFqdn {
            get {
                return this.caFqdnField;
            }
            set {
                this.caFqdnField = value;
            }
        }

        public string caName {
            get {
                return this.caNameField;
            }
            set {
                this.caNameField = value;
            }
        }

        public CAType caType {
            get {
                return this.caTypeField;
            }
            set {
                this.caTypeField = value;
            }
        }

        public string certTemplate {
            get {
                return this.certTemplateField;
            }
            set {
                this.certTemplateField = value;
            }
        }

        public ReservedType Reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class ProfileIDResponse {
        
        private uint profileIDField;

        public uint ProfileID {
            get {
                return this.profileIDField;
            }
            set {
                this.profileIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class Profile8021xEntry {
        
        private uint profileIdField;
        
        private string profileNameField;
        
        private ProtocolType protocolField;
        
        private bool userCredentialsFromADField;
        
        private bool useRoamingIdentityField;
        
        private string roamingIdentityField;
        
        private bool useProtectedAccessCredentialsField;
        
        private byte[] protectedAccessCredentialsField;
        
        private uint pACLengthField;
        
        private string passwordField;
        
        private bool useClientCertificateField;
        
        private uint clientCertIdField;
        
        private uint serverCertIdField;
        
        private string userNameField;
        
        private bool useServerIdentityField;
        
        private string serverCertNameField;
        
        private bool useFullNameField;
        
        private string credentialsScriptField;
        
        private ReservedType reservedField;

        public uint ProfileId {
            get {
                return this.profileIdField;
            }
            set {
                this.profileIdField = value;
            }
        }

        public string ProfileName {
            get {
                return this.profileNameField;
            }
            set {
                this.profileNameField = value;
            }
        }

        public ProtocolType Protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }

        public bool UserCredentialsFromAD {
            get {
                return this.userCredentialsFromADField;
            }
            set {
                this.userCredentialsFromADField = value;
            }
        }

        public bool UseRoamingIdentity {
            get {
                return this.useRoamingIdentityField;
            }
            set {
                this.useRoamingIdentityField = value;
            }
        }

        public string RoamingIdentity {
            get {
                return this.roamingIdentityField;
            }
            set {
                this.roamingIdentityField = value;
            }
        }

        public bool UseProtectedAccessCredentials {
            get {
                return this.useProtectedAccessCredentialsField;
            }
            set {
                this.useProtectedAccessCredentialsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ProtectedAccessCredentials {
            get {
                return this.protectedAccessCredentialsField;
            }
            set {
                this.protectedAccessCredentialsField = value;
            }
        }

        public uint PACLength {
            get {
                return this.pACLengthField;
            }
            set {
                this.pACLengthField = value;
            }
        }

        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }

        public bool UseClientCertificate {
            get {
                return this.useClientCertificateField;
            }
            set {
                this.useClientCertificateField = value;
            }
        }

        public uint ClientCertId {
            get {
                return this.clientCertIdField;
            }
            set {
                this.clientCertIdField = value;
            }
        }

        public uint ServerCertId {
            get {
                return this.serverCertIdField;
            }
            set {
                this.serverCertIdField = value;
            }
        }

        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }

        public bool UseServerIdentity {
            get {
                return this.useServerIdentityField;
            }
            set {
                this.useServerIdentityField = value;
            }
        }

        public string ServerCertName {
            get {
                return this.serverCertNameField;
            }
            set {
                this.serverCertNameField = value;
            }
        }

        public bool UseFullName {
            get {
                return this.useFullNameField;
            }
            set {
                this.useFullNameField = value;
            }
        }

        public string CredentialsScript {
            get {
                return this.credentialsScriptField;
            }
            set {
                this.credentialsScriptField = value;
            }
        }

        public ReservedType Reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class Profile8021xInfo {
        
        private uint profile8021xIdField;
        
        private string profile8021xNameField;
        
        private uint noOfUsesField;
        
        private ReservedType reservedField;

        public uint Profile8021xId {
            get {
                return this.profile8021xIdField;
            }
            set {
                this.profile8021xIdField = value;
            }
        }

        public string Profile8021xName {
            get {
                return this.profile8021xNameField;
            }
            set {
                this.profile8021xNameField = value;
            }
        }

        public uint NoOfUses {
            get {
                return this.noOfUsesField;
            }
            set {
                this.noOfUsesField = value;
            }
        }

        public ReservedType Reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class WirelessProfileEntry {
        
        private uint profileIdField;
        
        private string profileNameField;
        
        private string sSIDField;
        
        private KeyManagementType keyManagementField;
        
        private EncryptionAlgorithmType encryptionAlgorythmField;
        
        private WirelessAuthenticationType authenticationTypeField;
        
        private string passPhraseField;
        
        private Profile8021xInfo profile8021xInfoField;
        
        private ReservedType reservedField;

        public uint ProfileId {
            get {
                return this.profileIdField;
            }
            set {
                this.profileIdField = value;
            }
        }

        public string ProfileName {
            get {
                return this.profileNameField;
            }
            set {
                this.profileNameField = value;
            }
        }

        public string SSID {
            get {
                return this.sSIDField;
            }
            set {
                this.sSIDField = value;
            }
        }

        public KeyManagementType KeyManagement {
            get {
                return this.keyManagementField;
            }
            set {
                this.keyManagementField = value;
            }
        }

        public EncryptionAlgorithmType EncryptionAlgorythm {
            get {
                return this.encryptionAlgorythmField;
            }
            set {
                this.encryptionAlgorythmField = value;
            }
        }

        public WirelessAuthenticationType AuthenticationType {
            get {
                return this.authenticationTypeField;
            }
            set {
                this.authenticationTypeField = value;
            }
        }

        public string PassPhrase {
            get {
                return this.passPhraseField;
            }
            set {
                this.passPhraseField = value;
            }
        }

        public Profile8021xInfo Profile8021xInfo {
            get {
                return this.profile8021xInfoField;
            }
            set {
                this.profile8021xInfoField = value;
            }
        }

        public ReservedType Reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class ProfileWirelessInfo {
        
        private uint profileWirelessIdField;
        
        private string profileWirelessNameField;
        
        private uint noOfUsesField;
        
        private uint priorityField;
        
        private ReservedType reservedField;

        public uint ProfileWirelessId {
            get {
                return this.profileWirelessIdField;
            }
            set {
                this.profileWirelessIdField = value;
            }
        }

        public string ProfileWirelessName {
            get {
                return this.profileWirelessNameField;
            }
            set {
                this.profileWirelessNameField = value;
            }
        }

        public uint NoOfUses {
            get {
                return this.noOfUsesField;
            }
            set {
                this.noOfUsesField = value;
            }
        }

        public uint Priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }

        public ReservedType Reserved {
            get {
                return this.reservedField;
            }
            set {
                this.reservedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class MaintSubRequestType {
        
        private CommandIdType commandIdField;
        
        private string uUIDField;
        
        private string terminationReasonField;
        
        private string executeTimeField;

        public CommandIdType commandId {
            get {
                return this.commandIdField;
            }
            set {
                this.commandIdField = value;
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

        public string TerminationReason {
            get {
                return this.terminationReasonField;
            }
            set {
                this.terminationReasonField = value;
            }
        }

        public string ExecuteTime {
            get {
                return this.executeTimeField;
            }
            set {
                this.executeTimeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class MaintEntry {
        
        private int commandIdField;
        
        private bool isActiveField;
        
        private uint periodField;

        public int commandId {
            get {
                return this.commandIdField;
            }
            set {
                this.commandIdField = value;
            }
        }

        public bool isActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
            }
        }

        public uint period {
            get {
                return this.periodField;
            }
            set {
                this.periodField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class AsyncSubRequestsStatisticsResponse {
        
        private int numberOfSuccessRequestsField;
        
        private int numberOfFailedRequestsField;
        
        private int numberOfPendingRequestsField;

        public int NumberOfSuccessRequests {
            get {
                return this.numberOfSuccessRequestsField;
            }
            set {
                this.numberOfSuccessRequestsField = value;
            }
        }

        public int NumberOfFailedRequests {
            get {
                return this.numberOfFailedRequestsField;
            }
            set {
                this.numberOfFailedRequestsField = value;
            }
        }

        public int NumberOfPendingRequests {
            get {
                return this.numberOfPendingRequestsField;
            }
            set {
                this.numberOfPendingRequestsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class AsyncSubRequestType {
        
        private string uUIDField;
        
        private string terminationReasonField;
        
        private string executeTimeField;

        public string UUID {
            get {
                return this.uUIDField;
            }
            set {
                this.uUIDField = value;
            }
        }

        public string TerminationReason {
            get {
                return this.terminationReasonField;
            }
            set {
                this.terminationReasonField = value;
            }
        }

        public string ExecuteTime {
            get {
                return this.executeTimeField;
            }
            set {
                this.executeTimeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class AsyncRequestType {
        
        private uint requestIDField;
        
        private CommandIdType commandIdField;
        
        private string executeTimeField;
        
        private RequestState statusField;
        
        private string userNameField;
        
        private bool isGlobalOperationField;
        
        private string uUIDField;

        public uint RequestID {
            get {
                return this.requestIDField;
            }
            set {
                this.requestIDField = value;
            }
        }

        public CommandIdType CommandId {
            get {
                return this.commandIdField;
            }
            set {
                this.commandIdField = value;
            }
        }

        public string ExecuteTime {
            get {
                return this.executeTimeField;
            }
            set {
                this.executeTimeField = value;
            }
        }

        public RequestState Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }

        public bool IsGlobalOperation {
            get {
                return this.isGlobalOperationField;
            }
            set {
                this.isGlobalOperationField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class AsyncRequestsResponse {
        
        private AsyncRequestType[] requestsField;
        
        private bool endOfDataField;
        
        private uint totalRowsField;
        
        private uint cursorPlaceField;

        [System.Xml.Serialization.XmlElementAttribute("Requests")]
        public AsyncRequestType[] Requests {
            get {
                return this.requestsField;
            }
            set {
                this.requestsField = value;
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

        public uint CursorPlace {
            get {
                return this.cursorPlaceField;
            }
            set {
                this.cursorPlaceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class RequestOrderType {
        
        private RequestFieldType requestOrderField;
        
        private bool ascendingField;

        public RequestFieldType RequestOrder {
            get {
                return this.requestOrderField;
            }
            set {
                this.requestOrderField = value;
            }
        }

        public bool Ascending {
            get {
                return this.ascendingField;
            }
            set {
                this.ascendingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class RequestFilter {
        
        private uint cursorSizeField;
        
        private bool hasOrderByField;
        
        private RequestOrderType orderByField;
        
        private bool filterByStatusField;
        
        private RequestState statusField;
        
        private bool filterByStartDateField;
        
        private string startDateField;
        
        private bool filterByEndDateField;
        
        private string endDateField;
        
        private bool filterByIDField;
        
        private uint idField;
        
        private bool filterByCommandIdField;
        
        private CommandIdType commandIdField;
        
        private bool filterByUserField;
        
        private string userField;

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

        public RequestOrderType OrderBy {
            get {
                return this.orderByField;
            }
            set {
                this.orderByField = value;
            }
        }

        public bool FilterByStatus {
            get {
                return this.filterByStatusField;
            }
            set {
                this.filterByStatusField = value;
            }
        }

        public RequestState Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        public bool FilterByStartDate {
            get {
                return this.filterByStartDateField;
            }
            set {
                this.filterByStartDateField = value;
            }
        }

        public string StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }

        public bool FilterByEndDate {
            get {
                return this.filterByEndDateField;
            }
            set {
                this.filterByEndDateField = value;
            }
        }

        public string EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }

        public bool FilterByID {
            get {
                return this.filterByIDField;
            }
            set {
                this.filterByIDField = value;
            }
        }

        public uint ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        public bool FilterByCommandId {
            get {
                return this.filterByCommandIdField;
            }
            set {
                this.filterByCommandIdField = value;
            }
        }

        public CommandIdType CommandId {
            get {
                return this.commandIdField;
            }
            set {
                this.commandIdField = value;
            }
        }

        public bool FilterByUser {
            get {
                return this.filterByUserField;
            }
            set {
                this.filterByUserField = value;
            }
        }

        public string User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class NewAMTPropertiesGetEntry {
        
        private string uUIDField;
        
        private string fQDNField;
        
        private string aDOUField;
        
        private uint profileIDField;
        
        private string profileNameField;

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

        public string ProfileName {
            get {
                return this.profileNameField;
            }
            set {
                this.profileNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class NewAMTPropertiesResponse {
        
        private NewAMTPropertiesGetEntry[] entryListField;
        
        private bool endOfDataField;
        
        private uint totalRowsField;
        
        private uint cursorPlaceField;

        [System.Xml.Serialization.XmlElementAttribute("EntryList")]
        public NewAMTPropertiesGetEntry[] EntryList {
            get {
                return this.entryListField;
            }
            set {
                this.entryListField = value;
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

        public uint CursorPlace {
            get {
                return this.cursorPlaceField;
            }
            set {
                this.cursorPlaceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class NewAMTOrderType {
        
        private NewAMTFieldType newAmtOrderField;
        
        private bool ascendingField;

        public NewAMTFieldType NewAmtOrder {
            get {
                return this.newAmtOrderField;
            }
            set {
                this.newAmtOrderField = value;
            }
        }

        public bool Ascending {
            get {
                return this.ascendingField;
            }
            set {
                this.ascendingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Service")]
    public class NewAMTPropertiesFilter {
        
        private uint cursorSizeField;
        
        private bool hasOrderByField;
        
        private NewAMTOrderType orderByField;
        
        private bool filterByUUIDField;
        
        private string uUIDField;
        
        private bool filterByFQDNField;
        
        private string fQDNField;
        
        private bool filterByADOUField;
        
        private string aDOUField;
        
        private bool filterByProfileField;
        
        private string profileField;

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

        public NewAMTOrderType OrderBy {
            get {
                return this.orderByField;
            }
            set {
                this.orderByField = value;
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

        public string UUID {
            get {
                return this.uUIDField;
            }
            set {
                this.uUIDField = value;
            }
        }

        public bool FilterByFQDN {
            get {
                return this.filterByFQDNField;
            }
            set {
                this.filterByFQDNField = value;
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

        public bool FilterByADOU {
            get {
                return this.filterByADOUField;
            }
            set {
                this.filterByADOUField = value;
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

        public bool FilterByProfile {
            get {
                return this.filterByProfileField;
            }
            set {
                this.filterByProfileField = value;
            }
        }

        public string Profile {
            get {
                return this.profileField;
            }
            set {
                this.profileField = value;
            }
        }
    }

}
