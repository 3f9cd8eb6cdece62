namespace RALSATOR.Discovery.ProfileService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Profile", Namespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile")]
    public partial class Profile : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetServiceProfilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddServiceProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteServiceProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetServiceProfileNetworkOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceProfileNetworkOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfilePowerPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfilePowerPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileAdminUserAndPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileAdminUserAndPasswordExOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileAdminUserAndPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileAdminUserAndPasswordExOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileCAParamsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileCAParamsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileGeneralParamsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileGeneralParamsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileCRLOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileCRLOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileACLOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileACLOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddTrustedRootCertificateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileTrustedRootCertificateOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveTrustedRootCertificateOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveProfileTrustedRootCertificateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileEACLOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileEACLOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileFPACLOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileFPACLOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileKerberosParamsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileKerberosParamsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfile3PDSGlobalsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfile3PDSGlobalsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateProfileTrustedFQDNCNOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileTrustedFQDNCNOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileTLSOptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileTLSOptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileTLSServerCertificateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileTLSServerCertificateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileNACOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileNACOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileWirelessProfilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileWirelessProfilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileWired8021xProfilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileWired8021xProfileOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public Profile() {
            this.Url = global::RALSATOR.Properties.Settings.Default.AMTConsole_ProfileService_Profile;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event GetServiceProfilesCompletedEventHandler GetServiceProfilesCompleted;
        
        public event AddServiceProfileCompletedEventHandler AddServiceProfileCompleted;
        
        public event DeleteServiceProfileCompletedEventHandler DeleteServiceProfileCompleted;
        
        public event SetServiceProfileNetworkCompletedEventHandler SetServiceProfileNetworkCompleted;
        
        public event GetServiceProfileNetworkCompletedEventHandler GetServiceProfileNetworkCompleted;
        
        public event SetProfilePowerPolicyCompletedEventHandler SetProfilePowerPolicyCompleted;
        
        public event GetProfilePowerPolicyCompletedEventHandler GetProfilePowerPolicyCompleted;
        
        public event SetProfileAdminUserAndPasswordCompletedEventHandler SetProfileAdminUserAndPasswordCompleted;
        
        public event SetProfileAdminUserAndPasswordExCompletedEventHandler SetProfileAdminUserAndPasswordExCompleted;
        
        public event GetProfileAdminUserAndPasswordCompletedEventHandler GetProfileAdminUserAndPasswordCompleted;
        
        public event GetProfileAdminUserAndPasswordExCompletedEventHandler GetProfileAdminUserAndPasswordExCompleted;
        
        public event SetProfileCAParamsCompletedEventHandler SetProfileCAParamsCompleted;
        
        public event GetProfileCAParamsCompletedEventHandler GetProfileCAParamsCompleted;
        
        public event SetProfileGeneralParamsCompletedEventHandler SetProfileGeneralParamsCompleted;
        
        public event GetProfileGeneralParamsCompletedEventHandler GetProfileGeneralParamsCompleted;
        
        public event SetProfileCRLCompletedEventHandler SetProfileCRLCompleted;
        
        public event GetProfileCRLCompletedEventHandler GetProfileCRLCompleted;
        
        public event SetProfileACLCompletedEventHandler SetProfileACLCompleted;
        
        public event GetProfileACLCompletedEventHandler GetProfileACLCompleted;
        
        public event AddTrustedRootCertificateCompletedEventHandler AddTrustedRootCertificateCompleted;
        
        public event SetProfileTrustedRootCertificateCompletedEventHandler SetProfileTrustedRootCertificateCompleted;
        
        public event RemoveTrustedRootCertificateCompletedEventHandler RemoveTrustedRootCertificateCompleted;
        
        public event RemoveProfileTrustedRootCertificateCompletedEventHandler RemoveProfileTrustedRootCertificateCompleted;
        
        public event SetProfileEACLCompletedEventHandler SetProfileEACLCompleted;
        
        public event GetProfileEACLCompletedEventHandler GetProfileEACLCompleted;
        
        public event SetProfileFPACLCompletedEventHandler SetProfileFPACLCompleted;
        
        public event GetProfileFPACLCompletedEventHandler GetProfileFPACLCompleted;
        
        public event SetProfileKerberosParamsCompletedEventHandler SetProfileKerberosParamsCompleted;
        
        public event GetProfileKerberosParamsCompletedEventHandler GetProfileKerberosParamsCompleted;
        
        public event SetProfile3PDSGlobalsCompletedEventHandler SetProfile3PDSGlobalsCompleted;
        
        public event GetProfile3PDSGlobalsCompletedEventHandler GetProfile3PDSGlobalsCompleted;
        
        public event UpdateProfileTrustedFQDNCNCompletedEventHandler UpdateProfileTrustedFQDNCNCompleted;
        
        public event GetProfileTrustedFQDNCNCompletedEventHandler GetProfileTrustedFQDNCNCompleted;
        
        public event SetProfileTLSOptionCompletedEventHandler SetProfileTLSOptionCompleted;
        
        public event GetProfileTLSOptionCompletedEventHandler GetProfileTLSOptionCompleted;
        
        public event SetProfileTLSServerCertificateCompletedEventHandler SetProfileTLSServerCertificateCompleted;
        
        public event GetProfileTLSServerCertificateCompletedEventHandler GetProfileTLSServerCertificateCompleted;
        
        public event SetProfileNACCompletedEventHandler SetProfileNACCompleted;
        
        public event GetProfileNACCompletedEventHandler GetProfileNACCompleted;
        
        public event GetProfileWirelessProfilesCompletedEventHandler GetProfileWirelessProfilesCompleted;
        
        public event SetProfileWirelessProfilesCompletedEventHandler SetProfileWirelessProfilesCompleted;
        
        public event GetProfileWired8021xProfilesCompletedEventHandler GetProfileWired8021xProfilesCompleted;
        
        public event SetProfileWired8021xProfileCompletedEventHandler SetProfileWired8021xProfileCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetServiceProfiles", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ProfileList")]
        public ProfileType[] GetServiceProfiles() {
            object[] results = this.Invoke("GetServiceProfiles", new object[0]);
            return ((ProfileType[])(results[0]));
        }
        
        public void GetServiceProfilesAsync() {
            this.GetServiceProfilesAsync(null);
        }
        
        public void GetServiceProfilesAsync(object userState) {
            if ((this.GetServiceProfilesOperationCompleted == null)) {
                this.GetServiceProfilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceProfilesOperationCompleted);
            }
            this.InvokeAsync("GetServiceProfiles", new object[0], this.GetServiceProfilesOperationCompleted, userState);
        }
        
        private void OnGetServiceProfilesOperationCompleted(object arg) {
            if ((this.GetServiceProfilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServiceProfilesCompleted(this, new GetServiceProfilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:AddServiceProfile", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public ProfileIDResponse AddServiceProfile() {
            object[] results = this.Invoke("AddServiceProfile", new object[0]);
            return ((ProfileIDResponse)(results[0]));
        }
        
        public void AddServiceProfileAsync() {
            this.AddServiceProfileAsync(null);
        }
        
        public void AddServiceProfileAsync(object userState) {
            if ((this.AddServiceProfileOperationCompleted == null)) {
                this.AddServiceProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddServiceProfileOperationCompleted);
            }
            this.InvokeAsync("AddServiceProfile", new object[0], this.AddServiceProfileOperationCompleted, userState);
        }
        
        private void OnAddServiceProfileOperationCompleted(object arg) {
            if ((this.AddServiceProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddServiceProfileCompleted(this, new AddServiceProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:DeleteServiceProfile", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteServiceProfile(uint ProfileID) {
            this.Invoke("DeleteServiceProfile", new object[] {
                        ProfileID});
        }
        
        public void DeleteServiceProfileAsync(uint ProfileID) {
            this.DeleteServiceProfileAsync(ProfileID, null);
        }
        
        public void DeleteServiceProfileAsync(uint ProfileID, object userState) {
            if ((this.DeleteServiceProfileOperationCompleted == null)) {
                this.DeleteServiceProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteServiceProfileOperationCompleted);
            }
            this.InvokeAsync("DeleteServiceProfile", new object[] {
                        ProfileID}, this.DeleteServiceProfileOperationCompleted, userState);
        }
        
        private void OnDeleteServiceProfileOperationCompleted(object arg) {
            if ((this.DeleteServiceProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteServiceProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetServiceProfileNetwork", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetServiceProfileNetwork(uint ProfileID, TlsAuthenticationType LocalTlsAuthentication, TlsAuthenticationType NetworkTlsAuthentication, [System.Xml.Serialization.XmlElementAttribute("EnabledInterfacesList")] EnabledInterfacesType[] EnabledInterfacesList, bool VlanMode, uint VlanTag, bool EnablePing) {
            this.Invoke("SetServiceProfileNetwork", new object[] {
                        ProfileID,
                        LocalTlsAuthentication,
                        NetworkTlsAuthentication,
                        EnabledInterfacesList,
                        VlanMode,
                        VlanTag,
                        EnablePing});
        }
        
        public void SetServiceProfileNetworkAsync(uint ProfileID, TlsAuthenticationType LocalTlsAuthentication, TlsAuthenticationType NetworkTlsAuthentication, EnabledInterfacesType[] EnabledInterfacesList, bool VlanMode, uint VlanTag, bool EnablePing) {
            this.SetServiceProfileNetworkAsync(ProfileID, LocalTlsAuthentication, NetworkTlsAuthentication, EnabledInterfacesList, VlanMode, VlanTag, EnablePing, null);
        }
        
        public void SetServiceProfileNetworkAsync(uint ProfileID, TlsAuthenticationType LocalTlsAuthentication, TlsAuthenticationType NetworkTlsAuthentication, EnabledInterfacesType[] EnabledInterfacesList, bool VlanMode, uint VlanTag, bool EnablePing, object userState) {
            if ((this.SetServiceProfileNetworkOperationCompleted == null)) {
                this.SetServiceProfileNetworkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetServiceProfileNetworkOperationCompleted);
            }
            this.InvokeAsync("SetServiceProfileNetwork", new object[] {
                        ProfileID,
                        LocalTlsAuthentication,
                        NetworkTlsAuthentication,
                        EnabledInterfacesList,
                        VlanMode,
                        VlanTag,
                        EnablePing}, this.SetServiceProfileNetworkOperationCompleted, userState);
        }
        
        private void OnSetServiceProfileNetworkOperationCompleted(object arg) {
            if ((this.SetServiceProfileNetworkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetServiceProfileNetworkCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetServiceProfileNetwork", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("res")]
        public GetProfileNetworkResponse GetServiceProfileNetwork(uint ProfileID) {
            object[] results = this.Invoke("GetServiceProfileNetwork", new object[] {
                        ProfileID});
            return ((GetProfileNetworkResponse)(results[0]));
        }
        
        public void GetServiceProfileNetworkAsync(uint ProfileID) {
            this.GetServiceProfileNetworkAsync(ProfileID, null);
        }
        
        public void GetServiceProfileNetworkAsync(uint ProfileID, object userState) {
            if ((this.GetServiceProfileNetworkOperationCompleted == null)) {
                this.GetServiceProfileNetworkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceProfileNetworkOperationCompleted);
            }
            this.InvokeAsync("GetServiceProfileNetwork", new object[] {
                        ProfileID}, this.GetServiceProfileNetworkOperationCompleted, userState);
        }
        
        private void OnGetServiceProfileNetworkOperationCompleted(object arg) {
            if ((this.GetServiceProfileNetworkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServiceProfileNetworkCompleted(this, new GetServiceProfileNetworkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfilePowerPolicy", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfilePowerPolicy(uint ProfileID, PowerPolicyEntry Entry) {
            this.Invoke("SetProfilePowerPolicy", new object[] {
                        ProfileID,
                        Entry});
        }
        
        public void SetProfilePowerPolicyAsync(uint ProfileID, PowerPolicyEntry Entry) {
            this.SetProfilePowerPolicyAsync(ProfileID, Entry, null);
        }
        
        public void SetProfilePowerPolicyAsync(uint ProfileID, PowerPolicyEntry Entry, object userState) {
            if ((this.SetProfilePowerPolicyOperationCompleted == null)) {
                this.SetProfilePowerPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfilePowerPolicyOperationCompleted);
            }
            this.InvokeAsync("SetProfilePowerPolicy", new object[] {
                        ProfileID,
                        Entry}, this.SetProfilePowerPolicyOperationCompleted, userState);
        }
        
        private void OnSetProfilePowerPolicyOperationCompleted(object arg) {
            if ((this.SetProfilePowerPolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfilePowerPolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfilePowerPolicy", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public PowerPolicyResponse GetProfilePowerPolicy(uint ProfileID) {
            object[] results = this.Invoke("GetProfilePowerPolicy", new object[] {
                        ProfileID});
            return ((PowerPolicyResponse)(results[0]));
        }
        
        public void GetProfilePowerPolicyAsync(uint ProfileID) {
            this.GetProfilePowerPolicyAsync(ProfileID, null);
        }
        
        public void GetProfilePowerPolicyAsync(uint ProfileID, object userState) {
            if ((this.GetProfilePowerPolicyOperationCompleted == null)) {
                this.GetProfilePowerPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfilePowerPolicyOperationCompleted);
            }
            this.InvokeAsync("GetProfilePowerPolicy", new object[] {
                        ProfileID}, this.GetProfilePowerPolicyOperationCompleted, userState);
        }
        
        private void OnGetProfilePowerPolicyOperationCompleted(object arg) {
            if ((this.GetProfilePowerPolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfilePowerPolicyCompleted(this, new GetProfilePowerPolicyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileAdminUserAndPassword", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileAdminUserAndPassword(uint ProfileID, bool RandomCreateFlag, string AdminUser, string AdminPassword, string BiosVer1Password) {
            this.Invoke("SetProfileAdminUserAndPassword", new object[] {
                        ProfileID,
                        RandomCreateFlag,
                        AdminUser,
                        AdminPassword,
                        BiosVer1Password});
        }
        
        public void SetProfileAdminUserAndPasswordAsync(uint ProfileID, bool RandomCreateFlag, string AdminUser, string AdminPassword, string BiosVer1Password) {
            this.SetProfileAdminUserAndPasswordAsync(ProfileID, RandomCreateFlag, AdminUser, AdminPassword, BiosVer1Password, null);
        }
        
        public void SetProfileAdminUserAndPasswordAsync(uint ProfileID, bool RandomCreateFlag, string AdminUser, string AdminPassword, string BiosVer1Password, object userState) {
            if ((this.SetProfileAdminUserAndPasswordOperationCompleted == null)) {
                this.SetProfileAdminUserAndPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileAdminUserAndPasswordOperationCompleted);
            }
            this.InvokeAsync("SetProfileAdminUserAndPassword", new object[] {
                        ProfileID,
                        RandomCreateFlag,
                        AdminUser,
                        AdminPassword,
                        BiosVer1Password}, this.SetProfileAdminUserAndPasswordOperationCompleted, userState);
        }
        
        private void OnSetProfileAdminUserAndPasswordOperationCompleted(object arg) {
            if ((this.SetProfileAdminUserAndPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileAdminUserAndPasswordCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileAdminUserAndPasswordEx", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileAdminUserAndPasswordEx(UserAndPasswords userAndPass) {
            this.Invoke("SetProfileAdminUserAndPasswordEx", new object[] {
                        userAndPass});
        }
        
        public void SetProfileAdminUserAndPasswordExAsync(UserAndPasswords userAndPass) {
            this.SetProfileAdminUserAndPasswordExAsync(userAndPass, null);
        }
        
        public void SetProfileAdminUserAndPasswordExAsync(UserAndPasswords userAndPass, object userState) {
            if ((this.SetProfileAdminUserAndPasswordExOperationCompleted == null)) {
                this.SetProfileAdminUserAndPasswordExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileAdminUserAndPasswordExOperationCompleted);
            }
            this.InvokeAsync("SetProfileAdminUserAndPasswordEx", new object[] {
                        userAndPass}, this.SetProfileAdminUserAndPasswordExOperationCompleted, userState);
        }
        
        private void OnSetProfileAdminUserAndPasswordExOperationCompleted(object arg) {
            if ((this.SetProfileAdminUserAndPasswordExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileAdminUserAndPasswordExCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileAdminUserAndPassword", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public AdminUserResponse GetProfileAdminUserAndPassword(uint ProfileID) {
            object[] results = this.Invoke("GetProfileAdminUserAndPassword", new object[] {
                        ProfileID});
            return ((AdminUserResponse)(results[0]));
        }
        
        public void GetProfileAdminUserAndPasswordAsync(uint ProfileID) {
            this.GetProfileAdminUserAndPasswordAsync(ProfileID, null);
        }
        
        public void GetProfileAdminUserAndPasswordAsync(uint ProfileID, object userState) {
            if ((this.GetProfileAdminUserAndPasswordOperationCompleted == null)) {
                this.GetProfileAdminUserAndPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileAdminUserAndPasswordOperationCompleted);
            }
            this.InvokeAsync("GetProfileAdminUserAndPassword", new object[] {
                        ProfileID}, this.GetProfileAdminUserAndPasswordOperationCompleted, userState);
        }
        
        private void OnGetProfileAdminUserAndPasswordOperationCompleted(object arg) {
            if ((this.GetProfileAdminUserAndPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileAdminUserAndPasswordCompleted(this, new GetProfileAdminUserAndPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileAdminUserAndPasswordEx", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public UserAndPasswords GetProfileAdminUserAndPasswordEx(uint ProfileID) {
            object[] results = this.Invoke("GetProfileAdminUserAndPasswordEx", new object[] {
                        ProfileID});
            return ((UserAndPasswords)(results[0]));
        }
        
        public void GetProfileAdminUserAndPasswordExAsync(uint ProfileID) {
            this.GetProfileAdminUserAndPasswordExAsync(ProfileID, null);
        }
        
        public void GetProfileAdminUserAndPasswordExAsync(uint ProfileID, object userState) {
            if ((this.GetProfileAdminUserAndPasswordExOperationCompleted == null)) {
                this.GetProfileAdminUserAndPasswordExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileAdminUserAndPasswordExOperationCompleted);
            }
            this.InvokeAsync("GetProfileAdminUserAndPasswordEx", new object[] {
                        ProfileID}, this.GetProfileAdminUserAndPasswordExOperationCompleted, userState);
        }
        
        private void OnGetProfileAdminUserAndPasswordExOperationCompleted(object arg) {
            if ((this.GetProfileAdminUserAndPasswordExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileAdminUserAndPasswordExCompleted(this, new GetProfileAdminUserAndPasswordExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileCAParams", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileCAParams(uint ProfileID, string CALocation, CAType CAType, string TemplateCert) {
            this.Invoke("SetProfileCAParams", new object[] {
                        ProfileID,
                        CALocation,
                        CAType,
                        TemplateCert});
        }
        
        public void SetProfileCAParamsAsync(uint ProfileID, string CALocation, CAType CAType, string TemplateCert) {
            this.SetProfileCAParamsAsync(ProfileID, CALocation, CAType, TemplateCert, null);
        }
        
        public void SetProfileCAParamsAsync(uint ProfileID, string CALocation, CAType CAType, string TemplateCert, object userState) {
            if ((this.SetProfileCAParamsOperationCompleted == null)) {
                this.SetProfileCAParamsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileCAParamsOperationCompleted);
            }
            this.InvokeAsync("SetProfileCAParams", new object[] {
                        ProfileID,
                        CALocation,
                        CAType,
                        TemplateCert}, this.SetProfileCAParamsOperationCompleted, userState);
        }
        
        private void OnSetProfileCAParamsOperationCompleted(object arg) {
            if ((this.SetProfileCAParamsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileCAParamsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileCAParams", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public CAParamsResponse GetProfileCAParams(uint ProfileID) {
            object[] results = this.Invoke("GetProfileCAParams", new object[] {
                        ProfileID});
            return ((CAParamsResponse)(results[0]));
        }
        
        public void GetProfileCAParamsAsync(uint ProfileID) {
            this.GetProfileCAParamsAsync(ProfileID, null);
        }
        
        public void GetProfileCAParamsAsync(uint ProfileID, object userState) {
            if ((this.GetProfileCAParamsOperationCompleted == null)) {
                this.GetProfileCAParamsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileCAParamsOperationCompleted);
            }
            this.InvokeAsync("GetProfileCAParams", new object[] {
                        ProfileID}, this.GetProfileCAParamsOperationCompleted, userState);
        }
        
        private void OnGetProfileCAParamsOperationCompleted(object arg) {
            if ((this.GetProfileCAParamsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileCAParamsCompleted(this, new GetProfileCAParamsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileGeneralParams", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileGeneralParams(uint ProfileID, ProfileGenParamsType Params) {
            this.Invoke("SetProfileGeneralParams", new object[] {
                        ProfileID,
                        Params});
        }
        
        public void SetProfileGeneralParamsAsync(uint ProfileID, ProfileGenParamsType Params) {
            this.SetProfileGeneralParamsAsync(ProfileID, Params, null);
        }
        
        public void SetProfileGeneralParamsAsync(uint ProfileID, ProfileGenParamsType Params, object userState) {
            if ((this.SetProfileGeneralParamsOperationCompleted == null)) {
                this.SetProfileGeneralParamsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileGeneralParamsOperationCompleted);
            }
            this.InvokeAsync("SetProfileGeneralParams", new object[] {
                        ProfileID,
                        Params}, this.SetProfileGeneralParamsOperationCompleted, userState);
        }
        
        private void OnSetProfileGeneralParamsOperationCompleted(object arg) {
            if ((this.SetProfileGeneralParamsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileGeneralParamsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileGeneralParams", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public GeneralParamsResponse GetProfileGeneralParams(uint ProfileID) {
            object[] results = this.Invoke("GetProfileGeneralParams", new object[] {
                        ProfileID});
            return ((GeneralParamsResponse)(results[0]));
        }
        
        public void GetProfileGeneralParamsAsync(uint ProfileID) {
            this.GetProfileGeneralParamsAsync(ProfileID, null);
        }
        
        public void GetProfileGeneralParamsAsync(uint ProfileID, object userState) {
            if ((this.GetProfileGeneralParamsOperationCompleted == null)) {
                this.GetProfileGeneralParamsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileGeneralParamsOperationCompleted);
            }
            this.InvokeAsync("GetProfileGeneralParams", new object[] {
                        ProfileID}, this.GetProfileGeneralParamsOperationCompleted, userState);
        }
        
        private void OnGetProfileGeneralParamsOperationCompleted(object arg) {
            if ((this.GetProfileGeneralParamsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileGeneralParamsCompleted(this, new GetProfileGeneralParamsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileCRL", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileCRL(uint ProfileID, CRLType CRL) {
            this.Invoke("SetProfileCRL", new object[] {
                        ProfileID,
                        CRL});
        }
        
        public void SetProfileCRLAsync(uint ProfileID, CRLType CRL) {
            this.SetProfileCRLAsync(ProfileID, CRL, null);
        }
        
        public void SetProfileCRLAsync(uint ProfileID, CRLType CRL, object userState) {
            if ((this.SetProfileCRLOperationCompleted == null)) {
                this.SetProfileCRLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileCRLOperationCompleted);
            }
            this.InvokeAsync("SetProfileCRL", new object[] {
                        ProfileID,
                        CRL}, this.SetProfileCRLOperationCompleted, userState);
        }
        
        private void OnSetProfileCRLOperationCompleted(object arg) {
            if ((this.SetProfileCRLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileCRLCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileCRL", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public CRLResponse GetProfileCRL(uint ProfileID) {
            object[] results = this.Invoke("GetProfileCRL", new object[] {
                        ProfileID});
            return ((CRLResponse)(results[0]));
        }
        
        public void GetProfileCRLAsync(uint ProfileID) {
            this.GetProfileCRLAsync(ProfileID, null);
        }
        
        public void GetProfileCRLAsync(uint ProfileID, object userState) {
            if ((this.GetProfileCRLOperationCompleted == null)) {
                this.GetProfileCRLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileCRLOperationCompleted);
            }
            this.InvokeAsync("GetProfileCRL", new object[] {
                        ProfileID}, this.GetProfileCRLOperationCompleted, userState);
        }
        
        private void OnGetProfileCRLOperationCompleted(object arg) {
            if ((this.GetProfileCRLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileCRLCompleted(this, new GetProfileCRLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileACL", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileACL(uint ProfileID, [System.Xml.Serialization.XmlElementAttribute("ACL")] ACLType[] ACL) {
            this.Invoke("SetProfileACL", new object[] {
                        ProfileID,
                        ACL});
        }
        
        public void SetProfileACLAsync(uint ProfileID, ACLType[] ACL) {
            this.SetProfileACLAsync(ProfileID, ACL, null);
        }
        
        public void SetProfileACLAsync(uint ProfileID, ACLType[] ACL, object userState) {
            if ((this.SetProfileACLOperationCompleted == null)) {
                this.SetProfileACLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileACLOperationCompleted);
            }
            this.InvokeAsync("SetProfileACL", new object[] {
                        ProfileID,
                        ACL}, this.SetProfileACLOperationCompleted, userState);
        }
        
        private void OnSetProfileACLOperationCompleted(object arg) {
            if ((this.SetProfileACLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileACLCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileACL", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("Response")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("ACL", IsNullable=false)]
        public ACLType[] GetProfileACL(uint ProfileID) {
            object[] results = this.Invoke("GetProfileACL", new object[] {
                        ProfileID});
            return ((ACLType[])(results[0]));
        }
        
        public void GetProfileACLAsync(uint ProfileID) {
            this.GetProfileACLAsync(ProfileID, null);
        }
        
        public void GetProfileACLAsync(uint ProfileID, object userState) {
            if ((this.GetProfileACLOperationCompleted == null)) {
                this.GetProfileACLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileACLOperationCompleted);
            }
            this.InvokeAsync("GetProfileACL", new object[] {
                        ProfileID}, this.GetProfileACLOperationCompleted, userState);
        }
        
        private void OnGetProfileACLOperationCompleted(object arg) {
            if ((this.GetProfileACLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileACLCompleted(this, new GetProfileACLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:AddTrustedRootCertificate", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddTrustedRootCertificate(uint ProfileID, CertType TrustedRootCertificate) {
            this.Invoke("AddTrustedRootCertificate", new object[] {
                        ProfileID,
                        TrustedRootCertificate});
        }
        
        public void AddTrustedRootCertificateAsync(uint ProfileID, CertType TrustedRootCertificate) {
            this.AddTrustedRootCertificateAsync(ProfileID, TrustedRootCertificate, null);
        }
        
        public void AddTrustedRootCertificateAsync(uint ProfileID, CertType TrustedRootCertificate, object userState) {
            if ((this.AddTrustedRootCertificateOperationCompleted == null)) {
                this.AddTrustedRootCertificateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddTrustedRootCertificateOperationCompleted);
            }
            this.InvokeAsync("AddTrustedRootCertificate", new object[] {
                        ProfileID,
                        TrustedRootCertificate}, this.AddTrustedRootCertificateOperationCompleted, userState);
        }
        
        private void OnAddTrustedRootCertificateOperationCompleted(object arg) {
            if ((this.AddTrustedRootCertificateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddTrustedRootCertificateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileTrustedRootCertificate", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileTrustedRootCertificate(uint ProfileID, uint CertId) {
            this.Invoke("SetProfileTrustedRootCertificate", new object[] {
                        ProfileID,
                        CertId});
        }
        
        public void SetProfileTrustedRootCertificateAsync(uint ProfileID, uint CertId) {
            this.SetProfileTrustedRootCertificateAsync(ProfileID, CertId, null);
        }
        
        public void SetProfileTrustedRootCertificateAsync(uint ProfileID, uint CertId, object userState) {
            if ((this.SetProfileTrustedRootCertificateOperationCompleted == null)) {
                this.SetProfileTrustedRootCertificateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileTrustedRootCertificateOperationCompleted);
            }
            this.InvokeAsync("SetProfileTrustedRootCertificate", new object[] {
                        ProfileID,
                        CertId}, this.SetProfileTrustedRootCertificateOperationCompleted, userState);
        }
        
        private void OnSetProfileTrustedRootCertificateOperationCompleted(object arg) {
            if ((this.SetProfileTrustedRootCertificateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileTrustedRootCertificateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:RemoveTrustedRootCertificate", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveTrustedRootCertificate(int CertID) {
            this.Invoke("RemoveTrustedRootCertificate", new object[] {
                        CertID});
        }
        
        public void RemoveTrustedRootCertificateAsync(int CertID) {
            this.RemoveTrustedRootCertificateAsync(CertID, null);
        }
        
        public void RemoveTrustedRootCertificateAsync(int CertID, object userState) {
            if ((this.RemoveTrustedRootCertificateOperationCompleted == null)) {
                this.RemoveTrustedRootCertificateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveTrustedRootCertificateOperationCompleted);
            }
            this.InvokeAsync("RemoveTrustedRootCertificate", new object[] {
                        CertID}, this.RemoveTrustedRootCertificateOperationCompleted, userState);
        }
        
        private void OnRemoveTrustedRootCertificateOperationCompleted(object arg) {
            if ((this.RemoveTrustedRootCertificateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveTrustedRootCertificateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:RemoveProfileTrustedRootCertificate", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveProfileTrustedRootCertificate(uint ProfileId, uint CertID) {
            this.Invoke("RemoveProfileTrustedRootCertificate", new object[] {
                        ProfileId,
                        CertID});
        }
        
        public void RemoveProfileTrustedRootCertificateAsync(uint ProfileId, uint CertID) {
            this.RemoveProfileTrustedRootCertificateAsync(ProfileId, CertID, null);
        }
        
        public void RemoveProfileTrustedRootCertificateAsync(uint ProfileId, uint CertID, object userState) {
            if ((this.RemoveProfileTrustedRootCertificateOperationCompleted == null)) {
                this.RemoveProfileTrustedRootCertificateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveProfileTrustedRootCertificateOperationCompleted);
            }
            this.InvokeAsync("RemoveProfileTrustedRootCertificate", new object[] {
                        ProfileId,
                        CertID}, this.RemoveProfileTrustedRootCertificateOperationCompleted, userState);
        }
        
        private void OnRemoveProfileTrustedRootCertificateOperationCompleted(object arg) {
            if ((this.RemoveProfileTrustedRootCertificateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveProfileTrustedRootCertificateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileEACL", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileEACL(uint ProfileID, [System.Xml.Serialization.XmlElementAttribute("EACL")] EACLType[] EACL) {
            this.Invoke("SetProfileEACL", new object[] {
                        ProfileID,
                        EACL});
        }
        
        public void SetProfileEACLAsync(uint ProfileID, EACLType[] EACL) {
            this.SetProfileEACLAsync(ProfileID, EACL, null);
        }
        
        public void SetProfileEACLAsync(uint ProfileID, EACLType[] EACL, object userState) {
            if ((this.SetProfileEACLOperationCompleted == null)) {
                this.SetProfileEACLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileEACLOperationCompleted);
            }
            this.InvokeAsync("SetProfileEACL", new object[] {
                        ProfileID,
                        EACL}, this.SetProfileEACLOperationCompleted, userState);
        }
        
        private void OnSetProfileEACLOperationCompleted(object arg) {
            if ((this.SetProfileEACLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileEACLCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileEACL", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("Response")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("EACL", IsNullable=false)]
        public EACLType[] GetProfileEACL(uint ProfileID) {
            object[] results = this.Invoke("GetProfileEACL", new object[] {
                        ProfileID});
            return ((EACLType[])(results[0]));
        }
        
        public void GetProfileEACLAsync(uint ProfileID) {
            this.GetProfileEACLAsync(ProfileID, null);
        }
        
        public void GetProfileEACLAsync(uint ProfileID, object userState) {
            if ((this.GetProfileEACLOperationCompleted == null)) {
                this.GetProfileEACLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileEACLOperationCompleted);
            }
            this.InvokeAsync("GetProfileEACL", new object[] {
                        ProfileID}, this.GetProfileEACLOperationCompleted, userState);
        }
        
        private void OnGetProfileEACLOperationCompleted(object arg) {
            if ((this.GetProfileEACLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileEACLCompleted(this, new GetProfileEACLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileFPACL", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileFPACL(uint ProfileID, [System.Xml.Serialization.XmlElementAttribute("FPACL")] FPACLType[] FPACL) {
            this.Invoke("SetProfileFPACL", new object[] {
                        ProfileID,
                        FPACL});
        }
        
        public void SetProfileFPACLAsync(uint ProfileID, FPACLType[] FPACL) {
            this.SetProfileFPACLAsync(ProfileID, FPACL, null);
        }
        
        public void SetProfileFPACLAsync(uint ProfileID, FPACLType[] FPACL, object userState) {
            if ((this.SetProfileFPACLOperationCompleted == null)) {
                this.SetProfileFPACLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileFPACLOperationCompleted);
            }
            this.InvokeAsync("SetProfileFPACL", new object[] {
                        ProfileID,
                        FPACL}, this.SetProfileFPACLOperationCompleted, userState);
        }
        
        private void OnSetProfileFPACLOperationCompleted(object arg) {
            if ((this.SetProfileFPACLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileFPACLCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileFPACL", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("Response")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("FPACL", IsNullable=false)]
        public FPACLType[] GetProfileFPACL(uint ProfileID) {
            object[] results = this.Invoke("GetProfileFPACL", new object[] {
                        ProfileID});
            return ((FPACLType[])(results[0]));
        }
        
        public void GetProfileFPACLAsync(uint ProfileID) {
            this.GetProfileFPACLAsync(ProfileID, null);
        }
        
        public void GetProfileFPACLAsync(uint ProfileID, object userState) {
            if ((this.GetProfileFPACLOperationCompleted == null)) {
                this.GetProfileFPACLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileFPACLOperationCompleted);
            }
            this.InvokeAsync("GetProfileFPACL", new object[] {
                        ProfileID}, this.GetProfileFPACLOperationCompleted, userState);
        }
        
        private void OnGetProfileFPACLOperationCompleted(object arg) {
            if ((this.GetProfileFPACLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileFPACLCompleted(this, new GetProfileFPACLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileKerberosParams", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileKerberosParams(uint ProfileID, KerberosParamType Params) {
            this.Invoke("SetProfileKerberosParams", new object[] {
                        ProfileID,
                        Params});
        }
        
        public void SetProfileKerberosParamsAsync(uint ProfileID, KerberosParamType Params) {
            this.SetProfileKerberosParamsAsync(ProfileID, Params, null);
        }
        
        public void SetProfileKerberosParamsAsync(uint ProfileID, KerberosParamType Params, object userState) {
            if ((this.SetProfileKerberosParamsOperationCompleted == null)) {
                this.SetProfileKerberosParamsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileKerberosParamsOperationCompleted);
            }
            this.InvokeAsync("SetProfileKerberosParams", new object[] {
                        ProfileID,
                        Params}, this.SetProfileKerberosParamsOperationCompleted, userState);
        }
        
        private void OnSetProfileKerberosParamsOperationCompleted(object arg) {
            if ((this.SetProfileKerberosParamsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileKerberosParamsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileKerberosParams", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public KerbResponse GetProfileKerberosParams(uint ProfileID) {
            object[] results = this.Invoke("GetProfileKerberosParams", new object[] {
                        ProfileID});
            return ((KerbResponse)(results[0]));
        }
        
        public void GetProfileKerberosParamsAsync(uint ProfileID) {
            this.GetProfileKerberosParamsAsync(ProfileID, null);
        }
        
        public void GetProfileKerberosParamsAsync(uint ProfileID, object userState) {
            if ((this.GetProfileKerberosParamsOperationCompleted == null)) {
                this.GetProfileKerberosParamsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileKerberosParamsOperationCompleted);
            }
            this.InvokeAsync("GetProfileKerberosParams", new object[] {
                        ProfileID}, this.GetProfileKerberosParamsOperationCompleted, userState);
        }
        
        private void OnGetProfileKerberosParamsOperationCompleted(object arg) {
            if ((this.GetProfileKerberosParamsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileKerberosParamsCompleted(this, new GetProfileKerberosParamsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfile3PDSGlobals", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfile3PDSGlobals(uint ProfileID, TPDSGlobalsType TPDSGlobals) {
            this.Invoke("SetProfile3PDSGlobals", new object[] {
                        ProfileID,
                        TPDSGlobals});
        }
        
        public void SetProfile3PDSGlobalsAsync(uint ProfileID, TPDSGlobalsType TPDSGlobals) {
            this.SetProfile3PDSGlobalsAsync(ProfileID, TPDSGlobals, null);
        }
        
        public void SetProfile3PDSGlobalsAsync(uint ProfileID, TPDSGlobalsType TPDSGlobals, object userState) {
            if ((this.SetProfile3PDSGlobalsOperationCompleted == null)) {
                this.SetProfile3PDSGlobalsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfile3PDSGlobalsOperationCompleted);
            }
            this.InvokeAsync("SetProfile3PDSGlobals", new object[] {
                        ProfileID,
                        TPDSGlobals}, this.SetProfile3PDSGlobalsOperationCompleted, userState);
        }
        
        private void OnSetProfile3PDSGlobalsOperationCompleted(object arg) {
            if ((this.SetProfile3PDSGlobalsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfile3PDSGlobalsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfile3PDSGlobals", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public TPDSResponse GetProfile3PDSGlobals(uint ProfileID) {
            object[] results = this.Invoke("GetProfile3PDSGlobals", new object[] {
                        ProfileID});
            return ((TPDSResponse)(results[0]));
        }
        
        public void GetProfile3PDSGlobalsAsync(uint ProfileID) {
            this.GetProfile3PDSGlobalsAsync(ProfileID, null);
        }
        
        public void GetProfile3PDSGlobalsAsync(uint ProfileID, object userState) {
            if ((this.GetProfile3PDSGlobalsOperationCompleted == null)) {
                this.GetProfile3PDSGlobalsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfile3PDSGlobalsOperationCompleted);
            }
            this.InvokeAsync("GetProfile3PDSGlobals", new object[] {
                        ProfileID}, this.GetProfile3PDSGlobalsOperationCompleted, userState);
        }
        
        private void OnGetProfile3PDSGlobalsOperationCompleted(object arg) {
            if ((this.GetProfile3PDSGlobalsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfile3PDSGlobalsCompleted(this, new GetProfile3PDSGlobalsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:UpdateProfileTrustedFQDNCN", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateProfileTrustedFQDNCN(uint ProfileID, [System.Xml.Serialization.XmlElementAttribute("CNList")] FQDNCNType[] CNList) {
            this.Invoke("UpdateProfileTrustedFQDNCN", new object[] {
                        ProfileID,
                        CNList});
        }
        
        public void UpdateProfileTrustedFQDNCNAsync(uint ProfileID, FQDNCNType[] CNList) {
            this.UpdateProfileTrustedFQDNCNAsync(ProfileID, CNList, null);
        }
        
        public void UpdateProfileTrustedFQDNCNAsync(uint ProfileID, FQDNCNType[] CNList, object userState) {
            if ((this.UpdateProfileTrustedFQDNCNOperationCompleted == null)) {
                this.UpdateProfileTrustedFQDNCNOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateProfileTrustedFQDNCNOperationCompleted);
            }
            this.InvokeAsync("UpdateProfileTrustedFQDNCN", new object[] {
                        ProfileID,
                        CNList}, this.UpdateProfileTrustedFQDNCNOperationCompleted, userState);
        }
        
        private void OnUpdateProfileTrustedFQDNCNOperationCompleted(object arg) {
            if ((this.UpdateProfileTrustedFQDNCNCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateProfileTrustedFQDNCNCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileTrustedFQDNCN", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("Response")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("CNList", IsNullable=false)]
        public FQDNCNType[] GetProfileTrustedFQDNCN(uint ProfileID) {
            object[] results = this.Invoke("GetProfileTrustedFQDNCN", new object[] {
                        ProfileID});
            return ((FQDNCNType[])(results[0]));
        }
        
        public void GetProfileTrustedFQDNCNAsync(uint ProfileID) {
            this.GetProfileTrustedFQDNCNAsync(ProfileID, null);
        }
        
        public void GetProfileTrustedFQDNCNAsync(uint ProfileID, object userState) {
            if ((this.GetProfileTrustedFQDNCNOperationCompleted == null)) {
                this.GetProfileTrustedFQDNCNOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileTrustedFQDNCNOperationCompleted);
            }
            this.InvokeAsync("GetProfileTrustedFQDNCN", new object[] {
                        ProfileID}, this.GetProfileTrustedFQDNCNOperationCompleted, userState);
        }
        
        private void OnGetProfileTrustedFQDNCNOperationCompleted(object arg) {
            if ((this.GetProfileTrustedFQDNCNCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileTrustedFQDNCNCompleted(this, new GetProfileTrustedFQDNCNCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileTLSOption", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileTLSOption(uint ProfileID, TLSEncryption TLSEncryption) {
            this.Invoke("SetProfileTLSOption", new object[] {
                        ProfileID,
                        TLSEncryption});
        }
        
        public void SetProfileTLSOptionAsync(uint ProfileID, TLSEncryption TLSEncryption) {
            this.SetProfileTLSOptionAsync(ProfileID, TLSEncryption, null);
        }
        
        public void SetProfileTLSOptionAsync(uint ProfileID, TLSEncryption TLSEncryption, object userState) {
            if ((this.SetProfileTLSOptionOperationCompleted == null)) {
                this.SetProfileTLSOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileTLSOptionOperationCompleted);
            }
            this.InvokeAsync("SetProfileTLSOption", new object[] {
                        ProfileID,
                        TLSEncryption}, this.SetProfileTLSOptionOperationCompleted, userState);
        }
        
        private void OnSetProfileTLSOptionOperationCompleted(object arg) {
            if ((this.SetProfileTLSOptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileTLSOptionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileTLSOption", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response")]
        public TLSEncryptionResponse GetProfileTLSOption(uint ProfileID) {
            object[] results = this.Invoke("GetProfileTLSOption", new object[] {
                        ProfileID});
            return ((TLSEncryptionResponse)(results[0]));
        }
        
        public void GetProfileTLSOptionAsync(uint ProfileID) {
            this.GetProfileTLSOptionAsync(ProfileID, null);
        }
        
        public void GetProfileTLSOptionAsync(uint ProfileID, object userState) {
            if ((this.GetProfileTLSOptionOperationCompleted == null)) {
                this.GetProfileTLSOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileTLSOptionOperationCompleted);
            }
            this.InvokeAsync("GetProfileTLSOption", new object[] {
                        ProfileID}, this.GetProfileTLSOptionOperationCompleted, userState);
        }
        
        private void OnGetProfileTLSOptionOperationCompleted(object arg) {
            if ((this.GetProfileTLSOptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileTLSOptionCompleted(this, new GetProfileTLSOptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileTLSServerCertificate", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileTLSServerCertificate(uint ProfileID, CertGenerationPropertiesInfo CertInfo, ReservedType Reserved) {
            this.Invoke("SetProfileTLSServerCertificate", new object[] {
                        ProfileID,
                        CertInfo,
                        Reserved});
        }
        
        public void SetProfileTLSServerCertificateAsync(uint ProfileID, CertGenerationPropertiesInfo CertInfo, ReservedType Reserved) {
            this.SetProfileTLSServerCertificateAsync(ProfileID, CertInfo, Reserved, null);
        }
        
        public void SetProfileTLSServerCertificateAsync(uint ProfileID, CertGenerationPropertiesInfo CertInfo, ReservedType Reserved, object userState) {
            if ((this.SetProfileTLSServerCertificateOperationCompleted == null)) {
                this.SetProfileTLSServerCertificateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileTLSServerCertificateOperationCompleted);
            }
            this.InvokeAsync("SetProfileTLSServerCertificate", new object[] {
                        ProfileID,
                        CertInfo,
                        Reserved}, this.SetProfileTLSServerCertificateOperationCompleted, userState);
        }
        
        private void OnSetProfileTLSServerCertificateOperationCompleted(object arg) {
            if ((this.SetProfileTLSServerCertificateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileTLSServerCertificateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileTLSServerCertificate", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response")]
        public CertGenerationPropertiesInfo GetProfileTLSServerCertificate(uint ProfileID, ReservedType Reserved) {
            object[] results = this.Invoke("GetProfileTLSServerCertificate", new object[] {
                        ProfileID,
                        Reserved});
            return ((CertGenerationPropertiesInfo)(results[0]));
        }
        
        public void GetProfileTLSServerCertificateAsync(uint ProfileID, ReservedType Reserved) {
            this.GetProfileTLSServerCertificateAsync(ProfileID, Reserved, null);
        }
        
        public void GetProfileTLSServerCertificateAsync(uint ProfileID, ReservedType Reserved, object userState) {
            if ((this.GetProfileTLSServerCertificateOperationCompleted == null)) {
                this.GetProfileTLSServerCertificateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileTLSServerCertificateOperationCompleted);
            }
            this.InvokeAsync("GetProfileTLSServerCertificate", new object[] {
                        ProfileID,
                        Reserved}, this.GetProfileTLSServerCertificateOperationCompleted, userState);
        }
        
        private void OnGetProfileTLSServerCertificateOperationCompleted(object arg) {
            if ((this.GetProfileTLSServerCertificateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileTLSServerCertificateCompleted(this, new GetProfileTLSServerCertificateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileNAC", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileNAC(uint ProfileID, NACType Request, ReservedType Reserved) {
            this.Invoke("SetProfileNAC", new object[] {
                        ProfileID,
                        Request,
                        Reserved});
        }
        
        public void SetProfileNACAsync(uint ProfileID, NACType Request, ReservedType Reserved) {
            this.SetProfileNACAsync(ProfileID, Request, Reserved, null);
        }
        
        public void SetProfileNACAsync(uint ProfileID, NACType Request, ReservedType Reserved, object userState) {
            if ((this.SetProfileNACOperationCompleted == null)) {
                this.SetProfileNACOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileNACOperationCompleted);
            }
            this.InvokeAsync("SetProfileNAC", new object[] {
                        ProfileID,
                        Request,
                        Reserved}, this.SetProfileNACOperationCompleted, userState);
        }
        
        private void OnSetProfileNACOperationCompleted(object arg) {
            if ((this.SetProfileNACCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileNACCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileNAC", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public NACType GetProfileNAC(uint ProfileID, ReservedType Reserved) {
            object[] results = this.Invoke("GetProfileNAC", new object[] {
                        ProfileID,
                        Reserved});
            return ((NACType)(results[0]));
        }
        
        public void GetProfileNACAsync(uint ProfileID, ReservedType Reserved) {
            this.GetProfileNACAsync(ProfileID, Reserved, null);
        }
        
        public void GetProfileNACAsync(uint ProfileID, ReservedType Reserved, object userState) {
            if ((this.GetProfileNACOperationCompleted == null)) {
                this.GetProfileNACOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileNACOperationCompleted);
            }
            this.InvokeAsync("GetProfileNAC", new object[] {
                        ProfileID,
                        Reserved}, this.GetProfileNACOperationCompleted, userState);
        }
        
        private void OnGetProfileNACOperationCompleted(object arg) {
            if ((this.GetProfileNACCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileNACCompleted(this, new GetProfileNACCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileWirelessProfiles", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("Response")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("WirelessProfilesList", IsNullable=false)]
        public ProfileWirelessInfo[] GetProfileWirelessProfiles(uint ProfileID, ReservedType Reserved) {
            object[] results = this.Invoke("GetProfileWirelessProfiles", new object[] {
                        ProfileID,
                        Reserved});
            return ((ProfileWirelessInfo[])(results[0]));
        }
        
        public void GetProfileWirelessProfilesAsync(uint ProfileID, ReservedType Reserved) {
            this.GetProfileWirelessProfilesAsync(ProfileID, Reserved, null);
        }
        
        public void GetProfileWirelessProfilesAsync(uint ProfileID, ReservedType Reserved, object userState) {
            if ((this.GetProfileWirelessProfilesOperationCompleted == null)) {
                this.GetProfileWirelessProfilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileWirelessProfilesOperationCompleted);
            }
            this.InvokeAsync("GetProfileWirelessProfiles", new object[] {
                        ProfileID,
                        Reserved}, this.GetProfileWirelessProfilesOperationCompleted, userState);
        }
        
        private void OnGetProfileWirelessProfilesOperationCompleted(object arg) {
            if ((this.GetProfileWirelessProfilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileWirelessProfilesCompleted(this, new GetProfileWirelessProfilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileWirelessProfiles", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileWirelessProfiles(uint ProfileID, [System.Xml.Serialization.XmlElementAttribute("WirelessProfilesList")] ProfileWirlessProfiles[] WirelessProfilesList, ReservedType Reserved) {
            this.Invoke("SetProfileWirelessProfiles", new object[] {
                        ProfileID,
                        WirelessProfilesList,
                        Reserved});
        }
        
        public void SetProfileWirelessProfilesAsync(uint ProfileID, ProfileWirlessProfiles[] WirelessProfilesList, ReservedType Reserved) {
            this.SetProfileWirelessProfilesAsync(ProfileID, WirelessProfilesList, Reserved, null);
        }
        
        public void SetProfileWirelessProfilesAsync(uint ProfileID, ProfileWirlessProfiles[] WirelessProfilesList, ReservedType Reserved, object userState) {
            if ((this.SetProfileWirelessProfilesOperationCompleted == null)) {
                this.SetProfileWirelessProfilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileWirelessProfilesOperationCompleted);
            }
            this.InvokeAsync("SetProfileWirelessProfiles", new object[] {
                        ProfileID,
                        WirelessProfilesList,
                        Reserved}, this.SetProfileWirelessProfilesOperationCompleted, userState);
        }
        
        private void OnSetProfileWirelessProfilesOperationCompleted(object arg) {
            if ((this.SetProfileWirelessProfilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileWirelessProfilesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:GetProfileWired8021xProfiles", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Response")]
        public Profile8021xInfo GetProfileWired8021xProfiles(uint ProfileID, ReservedType Reserved) {
            object[] results = this.Invoke("GetProfileWired8021xProfiles", new object[] {
                        ProfileID,
                        Reserved});
            return ((Profile8021xInfo)(results[0]));
        }
        
        public void GetProfileWired8021xProfilesAsync(uint ProfileID, ReservedType Reserved) {
            this.GetProfileWired8021xProfilesAsync(ProfileID, Reserved, null);
        }
        
        public void GetProfileWired8021xProfilesAsync(uint ProfileID, ReservedType Reserved, object userState) {
            if ((this.GetProfileWired8021xProfilesOperationCompleted == null)) {
                this.GetProfileWired8021xProfilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileWired8021xProfilesOperationCompleted);
            }
            this.InvokeAsync("GetProfileWired8021xProfiles", new object[] {
                        ProfileID,
                        Reserved}, this.GetProfileWired8021xProfilesOperationCompleted, userState);
        }
        
        private void OnGetProfileWired8021xProfilesOperationCompleted(object arg) {
            if ((this.GetProfileWired8021xProfilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfileWired8021xProfilesCompleted(this, new GetProfileWired8021xProfilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("tns:SetProfileWired8021xProfile", RequestNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", ResponseNamespace="http://schemas.intel.com/2006/07/management/IntelAMT/Profile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetProfileWired8021xProfile(uint ProfileID, uint P8021xId, ReservedType Reserved) {
            this.Invoke("SetProfileWired8021xProfile", new object[] {
                        ProfileID,
                        P8021xId,
                        Reserved});
        }
        
        public void SetProfileWired8021xProfileAsync(uint ProfileID, uint P8021xId, ReservedType Reserved) {
            this.SetProfileWired8021xProfileAsync(ProfileID, P8021xId, Reserved, null);
        }
        
        public void SetProfileWired8021xProfileAsync(uint ProfileID, uint P8021xId, ReservedType Reserved, object userState) {
            if ((this.SetProfileWired8021xProfileOperationCompleted == null)) {
                this.SetProfileWired8021xProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProfileWired8021xProfileOperationCompleted);
            }
            this.InvokeAsync("SetProfileWired8021xProfile", new object[] {
                        ProfileID,
                        P8021xId,
                        Reserved}, this.SetProfileWired8021xProfileOperationCompleted, userState);
        }
        
        private void OnSetProfileWired8021xProfileOperationCompleted(object arg) {
            if ((this.SetProfileWired8021xProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProfileWired8021xProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
