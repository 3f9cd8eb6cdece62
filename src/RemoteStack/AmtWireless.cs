/*
 * Wraps a WS-Man wireless configuration service for one AMT device, turning its nested profile and
 * capability replies into flat objects. Profile lists and capability flags are fetched lazily and
 * kept in two cache fields until ClearCache runs or, for profiles, until an add, update or remove
 * call resets that cache so the next read queries the device again. AmtWirelessProfile converts
 * both ways between the flat form and the service's ProfileType tree of security, encryption and
 * authentication items. Settings-based queries (active profile, radio state) are never cached and
 * call the service each time.
 */
using System;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using intel.Management.redirection;
using RALSATOR.RemoteStack;
using RALSATOR.Push;

namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// This class allow us to manage a AMT device's wireless interface.
    /// This interface is basically 802.11 wireless.
    /// </summary>
    public class AmtWireless
    {

        /// <summary>
        /// One flag per 802.11 band; all start false and GetWirelessCapabilities sets those the
        /// device reports.
        /// </summary>
        public class AmtWirelessCapabilities
        {
            public bool a;
            public bool b;
            public bool g;
            public bool n;
        }

        /// <summary>
        /// WS-Man class that has all the methods we can use.
        /// </summary>
        private WirelessConfigurationService service;
        private AmtSystem system;

        /// <summary>
        /// Null means not yet fetched. The read methods return the cached instance itself, so a
        /// caller changing the returned array or object changes what later cached reads return.
        /// </summary>
        private AmtWirelessProfile[] WirelessProfilesCache = null;
        private AmtWirelessCapabilities WirelessCapabilitiesCache = null;

        public AmtWireless(WirelessConfigurationService service, AmtSystem system)
        {
            this.service = service;
            this.system = system;
        }

        /// <summary>
        /// Only drops the references; the caches stay filled, so cached reads still answer, while
        /// any path that reaches the service throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            service = null;
            system = null;
        }

        /// <summary>
        /// The next GetWirelessCapabilities or GetWirelessProfiles call will query the device
        /// instead of returning stored results.
        /// </summary>
        public void ClearCache()
        {
            WirelessCapabilitiesCache = null;
            WirelessProfilesCache = null;
        }

        /// <summary>
        /// Each call is skipped if its cache is already filled, so call ClearCache first to force a
        /// refresh.
        /// </summary>
        public void FetchCache()
        {
            GetWirelessCapabilities();
            GetWirelessProfiles();
        }

        /// <summary>
        /// Get all the currently configured 802.11 profiles.
        /// </summary>
        public AmtWirelessProfile[] GetWirelessProfiles()
        {
            if (WirelessProfilesCache != null) return WirelessProfilesCache;
            string[] profileNames;
            // Names are listed first, then each profile is read by name, so N profiles cost N+1
            // service calls.
            service.EnumerateWirelessProfiles(out profileNames);
            ArrayList r = new ArrayList();
            foreach(string s in profileNames)
            {
                ProfileType profile;
                service.GetWirelessProfile(s, out profile);
                r.Add(new AmtWirelessProfile(profile));
            }
            WirelessProfilesCache = (AmtWirelessProfile[])r.ToArray(typeof(AmtWirelessProfile));
            return WirelessProfilesCache;
        }
        
        public enum AmtWirelessSecurityType { WPA, RSN }
        public enum AmtWirelessEncryptionType { TKIP, CCMP }
        public enum AmtWirelessAuthenticationType { PassPhrase, RawKey, XProfile }
        public enum AmtWirelessxProfileType { TLS, TTLS_MSCHAPv2, PEAP_MSCHAPv2, EAP_GTC, EAPFAST_MSCHAPv2, EAPFAST_GTC }
        
        /// <summary>
        /// Flat form of a profile. AuthenticationType decides which of PassPhrase63 or RawKey256 is
        /// meaningful; xProfileType is set only when decoding from the device.
        /// </summary>
        [Serializable]
        public class AmtWirelessProfile
        {
           
            public string Name;
            public string SSID;
            public byte Priority;
            public AmtWirelessSecurityType SecurityType;
            public AmtWirelessEncryptionType EncryptionType;
            public AmtWirelessAuthenticationType AuthenticationType;
            public AmtWirelessxProfileType xProfileType;
            public string PassPhrase63;
            public byte[] RawKey256;

            public AmtWirelessProfile()
            {
            }

            /// <summary>
            /// Builds the tree inside out: the authentication object goes into the encryption item,
            /// that into the security item, and that into profile.Security.Item. Example: RSN, CCMP
            /// and PassPhrase give an RSN setting whose Item is a CCMP object whose Item is the
            /// pass-phrase string. For XProfile an empty XProfileType is placed, so xProfileType is
            /// not carried over.
            /// </summary>
            public ProfileType GetProfile()
            {
                ProfileType profile = new ProfileType();

                profile.ProfileName = this.Name;
                profile.Priority = this.Priority;
                profile.SSID = Utils.utf8encoding.GetBytes(this.SSID);
                
                // Setup Authentication
                object authentication = null;
                switch (this.AuthenticationType)
                {
                    case AmtWirelessAuthenticationType.PassPhrase: authentication = this.PassPhrase63; break;
                    case AmtWirelessAuthenticationType.RawKey: authentication = this.RawKey256; break;
                    case AmtWirelessAuthenticationType.XProfile: authentication = new XProfileType(); break;
                }
                
                // Setup Encryption
                object encryption = null;
                switch (this.EncryptionType)
                {
                    case AmtWirelessEncryptionType.TKIP: 
                        encryption = new DataEncryptionTKIPType(); 
                        ((DataEncryptionTKIPType)encryption).Item = authentication; 
                        break;
                    case AmtWirelessEncryptionType.CCMP: 
                        encryption = new DataEncryptionCCMPType(); 
                        ((DataEncryptionCCMPType)encryption).Item = authentication; 
                        break;
                }
                
                // Setup Security
                object security = null;
                switch (this.SecurityType)
                {
                    case AmtWirelessSecurityType.WPA: 
                        security = new ProfileSecuritySettingWPAType(); 
                        ((ProfileSecuritySettingWPAType)security).Item = encryption; 
                        break;
                    case AmtWirelessSecurityType.RSN: 
                        security = new ProfileSecuritySettingRSNType(); 
                        ((ProfileSecuritySettingRSNType)security).Item = encryption; 
                        break;
                }

                profile.Security = new ProfileSecuritySettingsType();
                profile.Security.Item = security;

                return profile;
            }
            
           
            /// <summary>
            /// Reverses GetProfile using exact runtime type checks, so subclasses do not match. If
            /// a level holds none of the expected types its variable stays null and the next
            /// GetType call throws NullReferenceException.
            /// </summary>
            public AmtWirelessProfile(ProfileType profile)
            {
                this.Name = profile.ProfileName;
                this.Priority = profile.Priority;
                this.SSID = Utils.utf8encoding.GetString(profile.SSID);

                // Decode Security
                object security = null;
                if (profile.Security.Item.GetType() == typeof(ProfileSecuritySettingWPAType)) {
                    ProfileSecuritySettingWPAType security_item = (ProfileSecuritySettingWPAType)profile.Security.Item;
                    this.SecurityType = AmtWirelessSecurityType.WPA;
                    security = security_item.Item;
                } else if (profile.Security.Item.GetType() == typeof(ProfileSecuritySettingRSNType)) {
                    ProfileSecuritySettingRSNType security_item = (ProfileSecuritySettingRSNType)profile.Security.Item;
                    this.SecurityType = AmtWirelessSecurityType.RSN;
                    security = security_item.Item;
                }

                // Decode Encryption
                object encryption = null;
                if (security.GetType() == typeof(DataEncryptionTKIPType))
                {
                    DataEncryptionTKIPType encryption_item = (DataEncryptionTKIPType)security;
                    this.EncryptionType = AmtWirelessEncryptionType.TKIP;
                    encryption = encryption_item.Item;
                }
                else if (security.GetType() == typeof(DataEncryptionCCMPType))
                {
                    DataEncryptionCCMPType encryption_item = (DataEncryptionCCMPType)security;
                    this.EncryptionType = AmtWirelessEncryptionType.CCMP;
                    encryption = encryption_item.Item;
                }
  

                // Decode Authentication
                if (encryption.GetType() == typeof(string))
                {
                    // A string item is a pass phrase; a byte array item is a raw key.
                    this.AuthenticationType = AmtWirelessAuthenticationType.PassPhrase;
                    this.PassPhrase63 = (string)encryption;
                }
                else if (encryption.GetType() == typeof(byte[]))
                {
                    this.AuthenticationType = AmtWirelessAuthenticationType.RawKey;
                    this.RawKey256 = (byte[])encryption;
                }
                else if (encryption.GetType() == typeof(XProfileType))
                {
                    this.AuthenticationType = AmtWirelessAuthenticationType.XProfile;
                    XProfileType xp = (XProfileType)encryption;
                    // Only the kind of 802.1x profile is recorded; none of its settings are copied
                    // into this object.
                    if (xp.Item.GetType() == typeof(XProfileTLSType)) { this.xProfileType = AmtWirelessxProfileType.TLS; XProfileTLSType xprofile_item = (XProfileTLSType)xp.Item; }
                    else if (xp.Item.GetType() == typeof(XProfileTTLS_MSCHAPv2Type)) { this.xProfileType = AmtWirelessxProfileType.TTLS_MSCHAPv2; XProfileTTLS_MSCHAPv2Type xprofile_item = (XProfileTTLS_MSCHAPv2Type)xp.Item; }
                    else if (xp.Item.GetType() == typeof(XProfilePEAP_MSCHAPv2Type)) { this.xProfileType = AmtWirelessxProfileType.PEAP_MSCHAPv2; XProfilePEAP_MSCHAPv2Type xprofile_item = (XProfilePEAP_MSCHAPv2Type)xp.Item; }
                    else if (xp.Item.GetType() == typeof(XProfileEAP_GTCType)) { this.xProfileType = AmtWirelessxProfileType.EAP_GTC; XProfileEAP_GTCType xprofile_item = (XProfileEAP_GTCType)xp.Item; }
                    else if (xp.Item.GetType() == typeof(XProfileEAPFAST_MSCHAPv2Type)) { this.xProfileType = AmtWirelessxProfileType.EAPFAST_MSCHAPv2; XProfileEAPFAST_MSCHAPv2Type xprofile_item = (XProfileEAPFAST_MSCHAPv2Type)xp.Item; }
                    else if (xp.Item.GetType() == typeof(XProfileEAPFAST_GTCType)) { this.xProfileType = AmtWirelessxProfileType.EAPFAST_GTC; XProfileEAPFAST_GTCType xprofile_item = (XProfileEAPFAST_GTCType)xp.Item; }
                }
            }
            
        }




        /// <summary>
        /// Update an existing 802.11 profile.
        /// </summary>
        /// <param name="profile">Profile to update.</param>
        /// <returns></returns>
        public AmtCallStatus UpdateWirelessProfile(AmtWirelessProfile profile)
        {
            // The profile cache is reset whatever status comes back, so the next
            // GetWirelessProfiles reflects the device's current list.
            AmtCallStatus r = (AmtCallStatus)service.UpdateWirelessProfile(profile.GetProfile());
            WirelessProfilesCache = null;
            return r;
        }

        /// <summary>
        /// Remove an existing 802.11 profile.
        /// </summary>
        /// <param name="profile">Profile to remove.</param>
        /// <returns></returns>
        public AmtCallStatus RemoveWirelessProfile(AmtWirelessProfile profile)
        {
            // The device identifies the profile to remove only by its Name; the other fields are
            // ignored.
            AmtCallStatus r = (AmtCallStatus)service.RemoveWirelessProfile(profile.Name);
            WirelessProfilesCache = null;
            return r;
        }

        /// <summary>
        /// Add a new 802.11 profile.
        /// </summary>
        /// <param name="profile">Profile to add.</param>
        /// <returns></returns>
        public AmtCallStatus AddWirelessProfile(AmtWirelessProfile profile)
        {
            ProfileType nprofile = profile.GetProfile();
            AmtCallStatus r = (AmtCallStatus)service.AddWirelessProfile(nprofile);
            WirelessProfilesCache = null;
            return r;
        }

        /// <summary>
        /// Beyond the length and character rules, the phrase needs at least one digit, lowercase
        /// letter, uppercase letter and special character. Specials are codes 33-47, 58-64, 91-94,
        /// 96 and 123-126, so space and underscore do not count. Example: "Abcdef1!" passes;
        /// "Abcdefg1" fails for lack of a special. A null argument throws NullReferenceException.
        /// </summary>
        public static bool CheckPassPhrase(string passPhrase)
        {
            // Pass Phrase must be 8 - 63 characters long
            if ((passPhrase.Length < 8) || (passPhrase.Length > 63)) return false;

            // Pass Phrase (aka WiFi Key) must be ASCII (codes 32 - 126) but cannot contain "," ":" or "\""
            bool en = true, hasDigit = false, hasSpecial = false, hasLower = false, hasUpper = false;
            foreach (char c in passPhrase)
            {
                // The loop keeps going after a forbidden character so every flag is still checked;
                // en alone then makes the result false.
                if ((c < 32) || (c > 126) || (c == ':') || (c == ',') || (c == '\"')) { en = false; }
                if ((c >= '0') && (c <= '9')) hasDigit = true;
                if (((c > 32) && (c < '0')) || ((c > '9') && (c < 'A')) || ((c > 'Z') && (c < '_')) || (c == '`') || ((c > 'z') && (c < 127))) hasSpecial = true;
                if (((c >= 'a') && (c <= 'z'))) hasLower = true;
                if (((c >= 'A') && (c <= 'Z'))) hasUpper = true;
            }
            return en && hasDigit && hasSpecial && hasLower && hasUpper;
        }

        public AmtWirelessCapabilities GetWirelessCapabilities()
        {
            if (WirelessCapabilitiesCache != null) return WirelessCapabilitiesCache;
            AmtWirelessCapabilities r = new AmtWirelessCapabilities();
            r.a = false; r.b = false; r.g = false; r.n = false;
            FeatureType[] features;
            service.GetWirelessCapabilities(out features);
            // Repeated features are harmless, and features other than the four bands are ignored.
            foreach(FeatureType ft in features)
            {
                if (ft == FeatureType.Item80211a) r.a = true;
                if (ft == FeatureType.Item80211b) r.b = true;
                if (ft == FeatureType.Item80211g) r.g = true;
                if (ft == FeatureType.Item80211n) r.n = true;
            }
            WirelessCapabilitiesCache = r;
            return WirelessCapabilitiesCache;
        }

        /// <summary>
        /// Each band adds a ", " prefix that Substring(2) strips from the front. Example: a and g
        /// give ", 802.11a, 802.11g" and return "802.11a, 802.11g". With no bands the string is
        /// empty and Substring(2) throws ArgumentOutOfRangeException.
        /// </summary>
        public string GetWirelessCapabilitiesStr()
        {
            AmtWirelessCapabilities w = GetWirelessCapabilities();
            string z = "";
            if (w.a) z += ", 802.11a";
            if (w.b) z += ", 802.11b";
            if (w.g) z += ", 802.11g";
            if (w.n) z += ", 802.11n";
            return z.Substring(2);
        }

        /// <summary>
        /// Settings are read fresh each call, but the profile list may come from the cache. The
        /// match uses culture-sensitive String.CompareTo; returns null if no name matches,
        /// including when ActiveProfile is null, since any string compares greater than null.
        /// </summary>
        public AmtWirelessProfile GetActiveProfile()
        {
            WirelessSettingsType a;
            service.GetWirelessSettings(out a);
            AmtWirelessProfile[] profiles = GetWirelessProfiles();
            foreach (AmtWirelessProfile p in profiles) {
                if (p.Name.CompareTo(a.ActiveProfile) == 0) return p;
            }
            return null;
        }
        
        /// <summary>
        /// Queries the device each call; the radio state is never cached.
        /// </summary>
        public bool IsRadioOn() 
        { 
            WirelessSettingsType a; 
            service.GetWirelessSettings(out a);
            return a.RadioOn; 
        }

    }

}
