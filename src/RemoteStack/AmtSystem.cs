/*
 * Wraps one remote management connection: Connect builds a ConnectionInfoEX, creates the
 * RALSATORInstance through AMTInstanceFactory and loads the user's realm lists, and Disconnect
 * stops redirection, drops cached helpers and disposes the instance. Almost every other member
 * reads the live _amt field, so these members need a successful Connect first and throw
 * NullReferenceException after Disconnect. Assets, Events and BootCapabilities are built lazily
 * from the current instance and cleared on disconnect, while the firmware version cache lives
 * across reconnects. SOL and IDER sessions are started and stopped through flag-guarded wrappers
 * that log library failures and rethrow them as AmtRedirectionException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Intel.Manageability;
using System.CodeDom;
using System.Net;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Net.Security;
using HLAPI.GeneralInfo;
using Intel.Manageability.ACL;
using Intel.Manageability.Redirection;
using RALSATOR.CustomCommand;


namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// Carries an AmtCallStatus as its payload; the exception message is just that status's
    /// ToString text.
    /// </summary>
    public class AmtSystemException : Exception
    {
        AmtCallStatus _status;

        public AmtSystemException(AmtCallStatus callStatus)
            :base(callStatus.ToString())
        {
            _status = callStatus;
        }

        public AmtCallStatus CallStatus
        {
            get { return _status; }
        }
    }

    /// <summary>
    /// Thrown by the SOL and IDER wrappers below with an empty message and the library exception as
    /// inner; ErrorType tells the catcher which channel failed.
    /// </summary>
    public class AmtRedirectionException : Exception
    {
        public enum ErrorSource { SOL, IDER};
        ErrorSource _errorSource;

        public ErrorSource ErrorType
        {
            get { return _errorSource; }
        }

        public AmtRedirectionException(ErrorSource errorSource, String message, Exception inner)
            : base(message, inner)
        {
            _errorSource = errorSource;
        }
    }

    public class AmtSystem
    {
        /// <summary>
        /// Used only to build ConnectionString, so two consoles reaching the same host get distinct
        /// strings.
        /// </summary>
        uint _console_handle;
        /// <summary>
        /// Changed through ChangeState, except at the start of Connect, which resets it directly
        /// without raising OnStateChanged.
        /// </summary>
        AmtSystemObjState _objState = AmtSystemObjState.Disconnected; // disconnected, connected, etc.
        

        public AmtSystemObjState State
        {
            get { return _objState; }
        }

        /// <summary>
        /// Logs and raises OnStateChanged only on a real transition, so repeated calls with the
        /// same state are silent; the ider and sol arguments are always false from here.
        /// </summary>
        private void ChangeState(AmtSystemObjState newstate)
        {
            if (newstate != _objState)
            {
                AmtDebugForm.LogEvent(this, this.HostName + " changing state to " + newstate.ToString());
                _objState = newstate;
                if (OnStateChanged != null)
                    OnStateChanged(this, _objState, false, false);
            }
        }

        X509Certificate2 _certificate;
        AmtAuthFlags _authFlags;

        public X509Certificate2 Certificate 
        { 
            get { return _certificate; } 
        }
        public AmtAuthFlags AuthenticationFlags
        {
            get { return _authFlags; }
        }

        public string HostName
        {
            get
            {
                // Reads the connection info, so before the first Connect this throws
                // NullReferenceException.
                return _conn.Host;
            }
        }

		/// <summary>
		/// Holds reference to AMT instance class 
		/// </summary>
		RALSATORInstance    _amt;
        ConnectionInfoEX _conn;

        X509Certificate2            _serverCertificate;
        SslPolicyErrors             _serverCertificateError;
        X509ChainStatus[]           _serverCertificateChainStatus;

        public X509Certificate2 ServerCertificate
        {
            get { return _serverCertificate; }
            set { _serverCertificate = value; }
        }

        public SslPolicyErrors ServerCertificateError
        {
            get { return _serverCertificateError; }
            set { _serverCertificateError = value; }
        }

        public X509ChainStatus[] ServerCertificateChainStatus
        {
            get { return _serverCertificateChainStatus; }
            set { _serverCertificateChainStatus = value; }
        }

        AmtAssetManager _assets;
        AmtEventManager _events;

        /// <summary>
        /// Built on first use from the current instance's hardware-asset interface; ClearCache
        /// nulls it on disconnect so a later connection gets a fresh wrapper.
        /// </summary>
        public AmtAssetManager Assets
        {
            get
            {
                if (_assets == null)
                {
                    _assets = new AmtAssetManager(_amt.HardwareAsset);
                }
                return _assets;
            }
        }
        

        public AmtEventManager Events
        {
            get
            {
                if (_events == null)
                {
                    // Like Assets, this instance is cleared on disconnect, so it wraps the
                    // event interface of the current connection.
                    _events = new AmtEventManager(_amt.Events, this);
                }
                return _events;
            }
        }

        /// <summary>
        /// The two bool parameters are meant for redirection status, but every raise in this class
        /// passes false for both.
        /// </summary>
        public delegate void ObjectStateHandler(AmtSystem system, AmtSystemObjState state, bool ider, bool sol);
        public event ObjectStateHandler OnStateChanged = null;

		/// <summary>
		/// Not cached: each read goes to the live instance.
		/// </summary>
		public IGeneralInfo Info
		{
			get { return _amt.GeneralInfo; }
		}

        uint _port = 0;

        public uint Port
        {
            get { return _port; }
        }

		
        private List<Realm> _realms = new List<Realm>();
        private List<Realm> _failedRealms = new List<Realm>();

        /// <summary>
        /// Changes process-wide ServicePointManager settings, so idle connections to every endpoint
        /// in the process close after 3 s and each endpoint gets up to 10 connections; every new
        /// AmtSystem reapplies the same values.
        /// </summary>
        public AmtSystem(uint consoleHandle)
        {
            _console_handle = consoleHandle;

            System.Net.ServicePointManager.MaxServicePointIdleTime = 3000;  // set to quite low from default 100s.
            System.Net.ServicePointManager.DefaultConnectionLimit = 10;     //  set max connection to 10
        }

        /// <summary>
        /// Only the FORCE_TLS bit matters: flags containing it give 16993, any other combination,
        /// including Kerberos alone, gives 16992.
        /// </summary>
        uint GetPort(AmtAuthFlags flags)
        {
            if ((flags & AmtAuthFlags.RALSATOR_FORCE_TLS) != 0)
            {
                return 16993;
            }
            else
            {
                return 16992;
            }
        }

        /// <summary>
        /// Same value as IsConnectionSecure; both read the Secure flag chosen by FORCE_TLS in
        /// Connect.
        /// </summary>
        public bool UseTls
        {
            get { return (_conn.Secure); }
        }

        public bool IsConnectionSecure
        {
            get { return (_conn.Secure); }
        }

        String _conn_username = string.Empty;

        public String UserName
        {
            get { return _conn_username; }
        }

        /// <summary>
        /// True only within major version 2 from minor 6 up: 2.5 gives false, 2.6 and 2.9 give
        /// true, and 3.0 gives false because the major must equal 2.
        /// </summary>
        public bool IsSupportBattery
        {
            get
            {
                return (_amt.MajorVersion == 2 &&
                    _amt.MinorVersion >= 6);
            }
        }

		Version _amtVersion = null;

		/// <summary>
		/// The first call queries firmware and later calls return the cached Version; ClearCache
		/// does not reset it, so after reconnecting to another host pass forceUpdate to re-query.
		/// </summary>
		public Version GetPlatformVersion(bool forceUpdate)
		{
			if ((_amtVersion == null) || forceUpdate)
			{
				_amtVersion = _amt.GeneralInfo.GetFWVersion();
			}

			return _amtVersion;
		}

		public Version PlatformVersion
		{
			get
			{
				return GetPlatformVersion(false);
			}
		}

        string _connection_string;

        public string ConnectionString
        {
            get
            {
                return _connection_string;
            }
        }

        /// <summary>
        /// Every distinct Realm enum value; Distinct drops duplicates when two enum names share one
        /// numeric value. Admin users are granted this whole list.
        /// </summary>
        static List<Realm> _admin_realms = Enum.GetValues(typeof(Realm)).OfType<Realm>().Distinct().ToList();

        /// <summary>
        /// Fills _realms with the realms the connected user holds and _failedRealms with the rest,
        /// which IsRealmPresented then answers from without probing.
        /// </summary>
        protected bool LoadRealms()
        {
            _realms.Clear();
            _failedRealms.Clear();

            if (_isAdmin)
            {
                // Admins get a copy of every realm and _failedRealms stays empty, so no realm is
                // ever probed for them.
                _realms = new List<Realm>(_admin_realms);
            }

            else
            {
                try
                {
                    // Digest users are looked up by the name on the connection; Kerberos users by
                    // _conn_username, because with the current-user flag the connection's user
                    // name is empty.
                    if (_conn.Auth == ConnectionInfoEX.AuthMethod.BASIC)
                    {
                        var userRec = _amt.Config.ACL.GetDigestUser(_conn.UserName);
                        _realms = userRec.Realms;
                    }
                    else
                    {
                        var krbUserRec = _amt.Config.ACL.GetKerberosUser(_conn_username);
                        _realms = krbUserRec.Realms;
                    }

                    // Failed realms are the complement of the granted ones: if the ACL grants 2 of
                    // 5 realms, the other 3 go here.
                    foreach (var realm in _admin_realms)
                    {
                        if (!_realms.Contains(realm))
                        {
                            _failedRealms.Add(realm);
                        }
                    }
                }
                catch (Exception)
                {
                    // If the ACL lookup throws, both lists stay empty, so every later
                    // IsRealmPresented call falls back to probing with CheckRealm.
                    return false;
                }
            }
            // True when at least one realm is granted; an empty realm list from the ACL gives
            // false.
            return (_realms.Count > 0) ? true : false;
        }

        /// <summary>
        /// Returns true only when the instance was created and the state reached Connected; a
        /// factory failure is handed back through the out parameter instead of being thrown.
        /// </summary>
        public bool Connect(string user, string password, string host, X509Certificate2 certificate, AmtAuthFlags authFlags, out Exception exception)
        {
            exception = null;
            _objState = AmtSystemObjState.Disconnected;
            _authFlags = authFlags;

            // NOTE: bug with kerberos "current user" flag, need to manually set user and pass fields
            if ((_authFlags & AmtAuthFlags.RALSATOR_KERBEROS_CURRENT_USER) == AmtAuthFlags.RALSATOR_KERBEROS_CURRENT_USER)
            {
                user = "";
                password = "";

                _conn_username = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
            }
            else
            {
                _conn_username = user;
            }

            // create authentication info
            bool bTls = (authFlags & AmtAuthFlags.RALSATOR_FORCE_TLS) == 0 ? false : true;
            // The KERBEROS_AUTH bit alone picks the method; without it the connection uses BASIC,
            // which LoadRealms treats as a digest user.
            ConnectionInfoEX.AuthMethod authMethod = (authFlags & AmtAuthFlags.RALSATOR_KERBEROS_AUTH) == 0
                ? ConnectionInfoEX.AuthMethod.BASIC
                : ConnectionInfoEX.AuthMethod.KERBEROS;

            // Stays empty unless a client certificate is given and TLS is forced; in that case the
            // certificate's subject, not a hash, is passed in this slot.
            string certHash = String.Empty;
            if (certificate != null)
            {
                if (bTls) // required TLS
                {
                    certHash = certificate.Subject;  // with CIRA TLS, does not require server cert.
                }
            }

            // timeout
            int timeOutInMs = 10000;

            // No proxies or forwarding are configured, and the 10000 ms timeout is fixed for every
            // connection.
            _conn = new ConnectionInfoEX(host,
                user,
                password,
                bTls,
                certHash, // cert subject
                authMethod,
                null, // socksServerProxy,
                null, // socks5ServerProxy
                null, // tcpFWD
                timeOutInMs); // timeout in ms


            // The port only mirrors the TLS flag for display and is not given to ConnectionInfoEX.
            // 16993 is used with RALSATOR_FORCE_TLS and 16992 otherwise.
            _port = GetPort(_authFlags);
            
            // For console handle 5 and host amt01 this gives (console_5)amt01.
            _connection_string = string.Format("(console_{0}){1}", _console_handle, host);

            try
            {
                // When the factory throws, the state stays Disconnected from the reset above, so
                // Connect returns false with the exception set.
                _amt = AMTInstanceFactory.CreateEX(_conn);
                if (_amt != null)
                {
                    ChangeState(AmtSystemObjState.Connected);
                    // Admin status is a plain string match between UserName and the admin account
                    // name from the ACL; if this or LoadRealms throws, the state is already
                    // Connected, so Connect returns true with exception also set.
                    _isAdmin = this.UserName == _amt.Config.ACL.GetAdminUser();
                    LoadRealms();
                }

            }
            catch (Exception e)
            {
                exception = e;
            }
            return (State == AmtSystemObjState.Connected);
        }

        bool _isAdmin = false;
        bool _IDERStarted = false;
        bool _SOLStarted = false;

        /// <summary>
        /// Probes a realm by reading something that needs it: any exception means no access and
        /// gives false, and realms without a probe case, such as second-factor authentication, also
        /// give false.
        /// </summary>
        public bool CheckRealm(Realm realm)
        {
            try
            {
                switch (realm)
                {
                    case Realm.HardwareAssetRealm:
                        {
                            return Assets.BIOSes != null;
                        }

                    case Realm.IDERRealm:
                        {
                            return _amt.RedirectionSOL.Timeouts != null;
                        }

                    case Realm.PowerManagementRealm:
                        {
                            return BootCapabilities != null;
                        }

                    case Realm.SecondFactorAuthenticationRealm:
                        break;

                    case Realm.GeneralInfoAndSystemRelatedSettingsRealm:
                        {
                            return _amt.GeneralInfo.GetFWVersion() != null;
                        }
                } 
            }
            
            catch (Exception)
            {
                return false;
            }
            
            return false;
        }

        /// <summary>
        /// Answers from the granted list first, then the failed list, and only probes when neither
        /// knows the realm; the probe result is stored, so each realm is probed at most once per
        /// realm load.
        /// </summary>
        public bool IsRealmPresented(Realm realm)
        {
            if (_realms.Contains(realm))
            {
                return true;
            }

            if (_failedRealms.Contains(realm))
            {
                return false;
            }

            if (CheckRealm(realm))
            {
                _realms.Add(realm);
                return true;
            }
            else
            {
                _failedRealms.Add(realm);
                return false;
            }  
        }

        /// <summary>
        /// Joins realm names with ", " and strips the leading separator: HardwareAssetRealm then
        /// IDERRealm gives "HardwareAssetRealm, IDERRealm", and an empty list gives "".
        /// </summary>
        public string PassedRealmNames
        {
            get
            {
                String retVal = "";

                foreach (Realm realm in _realms)
                {
                    retVal += ", " + realm.ToString();
                }

                return (retVal == "") ? "" : retVal.Substring(2);
            }
        }

        public string FailedRealmNames
        {
            get
            {
                String retVal = "";

                foreach (Realm realm in _failedRealms)
                {
                    retVal += ", " + realm.ToString();
                }

                return (retVal == "") ? "" : retVal.Substring(2);
            }
        }

        /// <summary>
        /// Snapshot pairing the IDER session state with its statistics; Stats is null unless the
        /// state was STARTED.
        /// </summary>
        public class AmtIDERStateStats
        {
            IDERState _state;
            IDERStatistics _statistics;

            public AmtIDERStateStats(IDERState state, IDERStatistics stats)
            {
                _state = state;
                _statistics = stats;
            }

            public Intel.Manageability.Redirection.IDERState State
            {
                get { return _state; }
            }

            public Intel.Manageability.Redirection.IDERStatistics Stats
            {
                get { return _statistics; }
            }
        }

        /// <summary>
        /// The IDER interface must be enabled before StartIDER; failures are logged and rethrown
        /// tagged as IDER.
        /// </summary>
        void InitRedirection()
        {
            try
            {
                _amt.RedirectionIDER.SetInterfaceState(true);
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                throw new AmtRedirectionException(AmtRedirectionException.ErrorSource.IDER, "", e);
            }
        }

        /// <summary>
        /// The library call takes the CD path first and the floppy path second. _IDERStarted is set
        /// only after StartIDER succeeds, and StopRedirection acts only when it is set.
        /// </summary>
        public void StartRedirect(string floppyPath, string CDPath)
        {
            InitRedirection();
            try
            {
                _amt.RedirectionIDER.StartIDER(CDPath, floppyPath);
                _IDERStarted = true;
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                throw new AmtRedirectionException(AmtRedirectionException.ErrorSource.IDER, "", e);
            }
        }

        /// <summary>
        /// Statistics are fetched only for a STARTED session; in any other state the returned Stats
        /// is null.
        /// </summary>
        public AmtIDERStateStats GetIDERStateStats()
        {
            IDERState state = _amt.RedirectionIDER.CurrentSessionState;
            IDERStatistics stat = null;
            if (state == Intel.Manageability.Redirection.IDERState.STARTED)
            {
                stat = _amt.RedirectionIDER.GetStatistics();
            }
            return new AmtIDERStateStats(state, stat);
        }

        /// <summary>
        /// Subscribes straight on the live instance's IDER interface, so handlers need a
        /// connection, cannot be added before Connect, and stay on the disposed instance after
        /// Disconnect.
        /// </summary>
        public event EventHandler<Intel.Manageability.Redirection.IDEREventArgs> OnRedirectionStatusChange
        {
            add
            {
                _amt.RedirectionIDER.OnStatusChange += value;
            }
            remove
            {
                _amt.RedirectionIDER.OnStatusChange -= value;
            }
        }

        public event EventHandler OnRedirectionUserConsentRequired
        {
            add
            {
                _amt.RedirectionIDER.OnUserConsentRequired += value;
            }
            remove
            {
                _amt.RedirectionIDER.OnUserConsentRequired -= value;
            }
        }

        /// <summary>
        /// Does nothing unless StartRedirect succeeded; it stops the session before disabling the
        /// interface, and clears the flag only when both calls succeed.
        /// </summary>
        public void StopRedirection()
        {
            try
            {
                if (_IDERStarted)
                {
                    _amt.RedirectionIDER.StopIDER();
                    _amt.RedirectionIDER.SetInterfaceState(false);
                    _IDERStarted = false;
                }
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                throw new AmtRedirectionException(AmtRedirectionException.ErrorSource.IDER, "", e);
            }
        }

        /// <summary>
        /// SOL counterpart of InitRedirection: the SOL interface must be enabled before StartSOL.
        /// </summary>
        void InitSOL()
        {
            try
            {
                _amt.RedirectionSOL.SetInterfaceState(true);
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                throw new AmtRedirectionException(AmtRedirectionException.ErrorSource.SOL, "", e);
            }
        }

        /// <summary>
        /// _SOLStarted is set only after StartSOL succeeds, which is what lets StopSOL and
        /// Disconnect know a session needs stopping.
        /// </summary>
        public void StartSOL()
        {
            InitSOL();
            try
            {
                _amt.RedirectionSOL.StartSOL();
                _SOLStarted = true;
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                throw new AmtRedirectionException(AmtRedirectionException.ErrorSource.SOL, "", e);
            }
        }

        /// <summary>
        /// Like the IDER events, this attaches to the current instance's SOL interface and does not
        /// carry over to a new connection.
        /// </summary>
        public event EventHandler<Intel.Manageability.Redirection.SOLEventArgs> OnSOLStatusChange
        {
            add
            {
                _amt.RedirectionSOL.OnStatusChange += value;
            }
            remove
            {
                _amt.RedirectionSOL.OnStatusChange -= value;
            }
        }

        /// <summary>
        /// Sends text over the active SOL session; failures surface as an SOL-tagged
        /// AmtRedirectionException.
        /// </summary>
        public void Write(string text)
        {
            try
            {
                _amt.RedirectionSOL.Write(text);
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                throw new AmtRedirectionException(AmtRedirectionException.ErrorSource.SOL, "", e);
            }
        }

        /// <summary>
        /// Byte counterpart of Write(string), for data that should not go through a text
        /// conversion.
        /// </summary>
        public void Write(byte[] data)
        {
            try
            {
                _amt.RedirectionSOL.WriteBytes(data);
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                throw new AmtRedirectionException(AmtRedirectionException.ErrorSource.SOL, "", e);
            }
        }

        /// <summary>
        /// Guarded by _SOLStarted like StopRedirection, so calling it without a started session is
        /// harmless.
        /// </summary>
        public void StopSOL()
        {
            try
            {
                if (_SOLStarted)
                {
                    _amt.RedirectionSOL.StopSOL();
                    _amt.RedirectionSOL.SetInterfaceState(false);
                    _SOLStarted = false;
                }
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                throw new AmtRedirectionException(AmtRedirectionException.ErrorSource.SOL, "", e);
            }
        }

        /// <summary>
        /// The next-boot setting is written before the try, so a failure there is thrown without
        /// clearing anything; a failing power action clears the boot options and rethrows.
        /// </summary>
        public void ExecuteCommand(clsCustomCommand command, AmtPowerStates powerState)
        {
            var cmdBootSource = new Intel.Manageability.BootControl.BootSource(command.cmdBootSourceType, command.cmdBootSourceIndex);
            _amt.BootControl.SetNextBoot(cmdBootSource, command.cmdBootOptions, command.cmdFirmwareVerbosity);
            try
            {
                switch (command.cmdRemoteControlCommandType)
                {
                    case RemoteControlCommand.PowerDown:
                        _amt.Power.PowerDown();
                        break;
                    case RemoteControlCommand.PowerUp:
                        _amt.Power.Powerup();
                        break;
                    case RemoteControlCommand.PowerCycleReset:
                        _amt.Power.PowerCycle();
                        break;
                    case RemoteControlCommand.Reset:
                        _amt.Power.Reset();
                        break;
                    // The Force* and OEM commands boot with the setting written above, like a
                    // custom command.
                    case RemoteControlCommand.ForceBiosSetup:
                    case RemoteControlCommand.ForceCdOrDvdBoot:
                    case RemoteControlCommand.ForceFloppyOrRemovableBoot:
                    case RemoteControlCommand.ForceHardDriveBoot:
                    case RemoteControlCommand.Intel_Oem:
                    case RemoteControlCommand.CustomCommandType:
                        // A running or lightly sleeping system (S0 to S2) is reset so it boots
                        // with the new setting; any other state, for example S5_SOFT_OFF, is
                        // powered up instead.
                        if (powerState == AmtPowerStates.S0_POWERED ||
                            powerState == AmtPowerStates.S1_SLEEPING_WITH_CONTEXT ||
                            powerState == AmtPowerStates.S2_SLEEPING_WITHOUT_CONTEXT)
                        {
                            _amt.Power.Reset();
                        }
                        else
                        {
                            _amt.Power.Powerup();   
                        }
                        break;
                    // Only writes the next-boot setting above and issues no power action.
                    case RemoteControlCommand.SetBootOptions:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                _amt.BootControl.ClearBootOptions();
                throw e;
            }
        }

        /// <summary>
        /// Maps library power states onto the S-state enum; SLEEPING becomes S3 and HIBERNATED S4,
        /// and any failure or unknown value gives ERROR_GETTING_STATE.
        /// </summary>
        public AmtPowerStates GetSystemPowerState()
        {
            try
            {
                switch (_amt.Power.CurrentOSPowerState.PowerState)
                {
                    case Intel.Manageability.Power.PowerState.ON:
                        return AmtPowerStates.S0_POWERED;
                    case Intel.Manageability.Power.PowerState.SLEEPING:
                        return AmtPowerStates.S3_SLEEPING_WITH_MEMORY_CONTEXT_ONLY;
                    case Intel.Manageability.Power.PowerState.HIBERNATED:
                        return AmtPowerStates.S4_SUSPENDED_TO_DISK;
                    case Intel.Manageability.Power.PowerState.OFF:
                        return AmtPowerStates.S5_SOFT_OFF;
                    case Intel.Manageability.Power.PowerState.NOT_PRESENT:
                        return AmtPowerStates.UNKNOWN15;
                    default:
                        return AmtPowerStates.ERROR_GETTING_STATE;
                }
            }
            catch (Exception)
            {
                return AmtPowerStates.ERROR_GETTING_STATE;
            }
        }
        
        /// <summary>
        /// Always returns SUCCESS with batteryPower and osLockup false; only powerState carries
        /// data, and errors appear as ERROR_GETTING_STATE.
        /// </summary>
        public AmtCallStatus GetSystemPowerStateEx(out AmtPowerStates powerState, out bool batteryPower, out bool osLockup)
        {
            powerState = GetSystemPowerState();
            batteryPower = false; osLockup = false;
            return AmtCallStatus.SUCCESS;
        }
    
        
        /// <summary>
        /// Drops helpers tied to the current instance; the firmware version cache is kept.
        /// </summary>
        private void ClearCache()
        {
            _assets = null;
            _events = null;
            _bootCapabilities = null;
        }

        /// <summary>
        /// The state changes and OnStateChanged fires before SOL and IDER are stopped; if either
        /// stop throws, the cache is not cleared and the instance is not disposed.
        /// </summary>
        public void Disconnect()
        {
            if (State == AmtSystemObjState.Disconnected)
            {
                return;
            }

            ChangeState(AmtSystemObjState.Disconnected);
            this.StopSOL();
            this.StopRedirection();

            ClearCache();

            if (_amt != null)
            {
                _amt.Dispose();
                _amt = null;
            }
        }

		/// <summary>
		/// Filled on first successful read; a failing read is swallowed and leaves it null, so the
		/// next access tries again and CheckRealm reports no power-management access.
		/// </summary>
		Intel.Manageability.BootControl.BootCapabilities _bootCapabilities = null;

		public Intel.Manageability.BootControl.BootCapabilities BootCapabilities
		{
			get
			{
				if (_bootCapabilities == null)
				{
					try
					{
						_bootCapabilities = _amt.BootControl.BootCapabilities;
					}
					catch (Exception)
					{
						
					}
				}
				return _bootCapabilities;
			}
		}



        /// <summary>
        /// Same as Disconnect, so a second call does nothing once the state is Disconnected.
        /// </summary>
        public void Dispose()
        {
            this.Disconnect();
        }

        /// <summary>
        /// Searches the current user's personal store and then its root store, returning the first
        /// certificate whose thumbprint matches; a null argument or no match gives null.
        /// </summary>
        public static X509Certificate2 GetCertificateFromThumbprint(string thumbprint)
        {
            if (thumbprint == null)
            {
                return null;
            }

            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2 cert = null;
            foreach (var item in store.Certificates)
            {
                // Thumbprint is upper-case hex and CompareTo is case-sensitive, so the argument
                // must be given in that same form to match.
                if (item.Thumbprint.CompareTo(thumbprint) == 0)
                {
                    cert = item;
                    break;
                }
            }
            store.Close();

            if (cert != null)
            {
                return cert;
            }

            store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            foreach (var item in store.Certificates)
            {
                if (item.Thumbprint.CompareTo(thumbprint) == 0)
                {
                    cert = item;
                    break;
                }
            }
            store.Close();

            return cert;
        }



        // Accepts the certificate only when there are no SSL policy errors
        internal static bool remoteCertificateValidation (Object sender, X509Certificate certificate,
            X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Sender and chain are not inspected; any policy flag, such as a name mismatch or an
            // untrusted chain, rejects the certificate.
            return (sslPolicyErrors == SslPolicyErrors.None);
        }
    }
}
