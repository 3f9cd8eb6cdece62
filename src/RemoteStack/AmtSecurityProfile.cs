/*
 * Captures a one-time snapshot of a device's security settings by calling an AmtSecurityAdmin
 * getter for each field inside the constructor. The only derived value is the core version, which
 * is also kept as a decimal. The fields are public and are set only during construction, in the
 * order of the calls.
 */
using System.Globalization;
using System.Security.Cryptography.X509Certificates;

namespace RALSATOR.RemoteStack {
    public class AmtSecurityProfile {
        public string CoreVersion;
        public decimal CoreVersionDec;
        public AmtSecurityAdmin.EnabledInterfaces EnabledInterfaces;
        public AmtSecurityAdmin.AmtPowerPackage[] PowerPackages;
        public int ActivePowerPackage;
        public AmtSecurityAdmin.ProvisioningMode ProvisioningMode;
        public CrlType[] Crls;
        public string[] TrustedFqdnCN;
        public PkiCapsType PkiCapabilities;
        public string DigestRealm;
        public X509Certificate2[] TLSCertificate;
        public X509Certificate2[] TrustedRootCertificates;
        public TlsAthenticationType TlsAthenticationLocal;
        public TlsAthenticationType TlsAthenticationRemote;
        public KerberosOptionsType KerberosOptions;
        public string AdminAclEntry;
        public AmtSecurityAdmin.AmtUserAcl[] UserAclEntries;
        public int ActiveStateAC;
        public int WakeOnNetAccessThresholdAC;
        public int WakeOnNetAccessSleepTimer;
        /// <summary>
        /// Calls run in sequence on secAdmin, so an exception from any getter aborts construction
        /// and no profile is returned.
        /// </summary>
        public AmtSecurityProfile(AmtSecurityAdmin secAdmin) {
            CoreVersion = secAdmin.GetCoreVersion();
            // Only the major and minor parts are parsed, so "2.6.3" gives 2.6m; a version without
            // a minor part throws.
            string[] coreVersionParts = CoreVersion.Split('.');
            // InvariantCulture makes "." the decimal separator under every thread culture; under a
            // comma-separator culture, "2.6" would otherwise not parse as 2.6m.
            CoreVersionDec = decimal.Parse(coreVersionParts[0] + "." + coreVersionParts[1], CultureInfo.InvariantCulture);
            EnabledInterfaces = secAdmin.GetEnabledInterfaces();
            PowerPackages = secAdmin.GetPowerPackages();
            ActivePowerPackage = secAdmin.GetActivePowerPackage();
            ProvisioningMode = secAdmin.GetProvisioningMode();
            Crls = secAdmin.GetCRL();
            TrustedFqdnCN = secAdmin.GetTrustedFqdnCN();
            PkiCapabilities = secAdmin.GetPkiCapabilities();
            DigestRealm = secAdmin.GetDigestRealm();
            TLSCertificate = secAdmin.GetTLSCertificate();
            TrustedRootCertificates = secAdmin.GetTrustedRootCertificates();
            // One call fills both the local and remote TLS fields through out parameters written
            // directly into them.
            secAdmin.GetTlsOptions(out TlsAthenticationLocal, out TlsAthenticationRemote);
            KerberosOptions = secAdmin.GetKerberosOptions();
            AdminAclEntry = secAdmin.GetAdminAclEntry();
            UserAclEntries = secAdmin.GetUserAclEntries();
            // One call fills the three power-saving fields together, in the order they are
            // declared.
            secAdmin.GetPowerSavingOptions(out ActiveStateAC, out WakeOnNetAccessThresholdAC, out WakeOnNetAccessSleepTimer);
        }
    }
}
