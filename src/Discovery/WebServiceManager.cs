/*
 * Holds one shared set of four SOAP web service client objects and keeps their endpoint address
 * and credentials in step. The first read of Me creates the instance, which builds the clients and
 * gives them a shared default WebProxy. Setting URL joins the given prefix with the service entry
 * point and assigns the result to every client. It then attaches Negotiate credentials for that
 * address. The client properties return the same objects on each read, so settings made through
 * one caller are seen by all.
 */
using System;
using System.Net;
using System.Web.Services.Protocols;
using RALSATOR.Discovery.AMTService;
using RALSATOR.Discovery.SystemService;
using RALSATOR.Discovery.ProfileService;
using RALSATOR.Discovery.AuthenticationService;
 


namespace RALSATOR.Discovery
{
    class WebServiceManager
    {
        /// <summary>
        /// Created on the first read of Me and returned on every later read.
        /// </summary>
        static private WebServiceManager m_instance;

        private Amt m_amtService;
        private Service m_systemService;
        private Profile m_profileService;
        private Authentication m_authenticationService;

        /// <summary>
        /// Set from Constants.DEFAULT_SERVICE_ENTRY_POINT in InitServices and appended to each
        /// prefix in BuildURL.
        /// </summary>
        private string m_serviceEntryPoint;
        private string m_url;

        private WebServiceManager()
        {
            // An exception here is logged by its message only and construction still completes, so
            // some clients can be left null.
            try
            {
                InitServices();
                // One WebProxy instance is shared by all four clients.
                IWebProxy proxy = new WebProxy();
                if(m_amtService != null) m_amtService.Proxy = proxy;
                if (m_profileService != null) m_profileService.Proxy = proxy;
                if (m_systemService != null) m_systemService.Proxy = proxy;
                if (m_authenticationService != null) m_authenticationService.Proxy = proxy;
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e.Message);
            }
        }
       
        private void InitServices()
        {
            m_serviceEntryPoint = Constants.DEFAULT_SERVICE_ENTRY_POINT;

            m_amtService = new Amt();
            if (m_amtService == null) return;

            m_profileService = new Profile();
            if (m_profileService == null) return;
                        
            m_systemService = new Service();
            if (m_systemService == null) return;
           

            m_authenticationService = new Authentication();
            if (m_authenticationService == null) return;
        }

        private void BuildURL(string preffix)
        {
            // The stored value is prefix, then Constants.FILE_SEPERATOR, then the entry point; for
            // a prefix P this is P + separator + entry point.
            m_url = preffix + Constants.FILE_SEPERATOR + m_serviceEntryPoint;
        }

        /// <summary>
        /// Reads service.Url, so it must run after the Url is assigned; a Url the Uri constructor
        /// rejects makes this throw.
        /// </summary>
        private void setAuthenticationMode(SoapHttpClientProtocol service)
        {
            CredentialCache cred = new CredentialCache();

            // Now create a new Uri based on the Url input

            Uri tempUri = new Uri(service.Url);

                // Add the Negotiator with default credentials to the credentials cache

                cred.Add(tempUri, "Negotiate",
                    CredentialCache.DefaultNetworkCredentials);

            // Now set the credentials
            service.Credentials = cred;
        }

        private void SetAllURLs()
        {
            try
            {
                // Every client gets the same address; an exception stops the remaining steps and
                // is logged with the exception object.
                this.SystemService.Url = m_url;
                this.ProfileService.Url = m_url;
                this.AMTService.Url = m_url;
                this.AuthenticationService.Url = m_url;

               // Runs after all URLs are set because each credential cache is keyed by the
               // client's current Url.
               SetAllCredentials();

            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
            }
        }

        private void SetAllCredentials()
        {
                this.setAuthenticationMode(this.SystemService);
                this.setAuthenticationMode(this.ProfileService);
                this.setAuthenticationMode(this.AMTService);
                this.setAuthenticationMode(this.AuthenticationService);
        }

        static public WebServiceManager Me
        {
            get
            {
                if (m_instance == null)
                    return m_instance = new WebServiceManager();

                return m_instance;
            }
        }

        public Authentication AuthenticationService
        {
            get {
                // Each read sets SOAP 1.2 on this client before returning it, including the reads
                // made by SetAllURLs and SetAllCredentials.
                m_authenticationService.SoapVersion = SoapProtocolVersion.Soap12;
                return m_authenticationService;
            }
        }

        public Amt AMTService
        {
            get { return m_amtService; }
        }

        public Service SystemService
        {
            get { 
                return m_systemService; 
            }
        }

        public Profile ProfileService
        {
            get { return m_profileService; }
        }

        public string URL {
            get { return m_url; }
            // The getter returns the built address, not the value assigned here.
            set {
                BuildURL(value);
                SetAllURLs();
            }
        }
    }
}
