/*
 * Keeps a static table of connected Browser objects keyed by numeric handles, shared by every
 * Manager instance. BrowserCreate connects a new Browser and hands back a handle. BrowseGetNext
 * and BrowseGetNextEx use that handle to fetch records one at a time, and BrowserClose interrupts
 * the browser and drops the handle. Each public call catches exceptions, logs them, and returns an
 * AmtConsoleErrors code instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Web.Services.Protocols;

using RALSATOR.Common;
using RALSATOR.RemoteStack.WSFramework.Simple_Authentication;
using RALSATOR.RemoteStack.WSFramework.ws_addressing;


namespace RALSATOR.Discovery
{
    public class Manager
    {
        #region Member Variables        
        /// <summary>
        /// Static, so handles from one Manager are valid through any other; only BrowserCreate and
        /// BrowserClose lock it.
        /// </summary>
        private static Dictionary<uint, Browser> _hashTable = new Dictionary<uint, Browser>();
        /// <summary>
        /// Last handle issued; starting at 0 and incrementing before use, the first handle is 1.
        /// </summary>
        private static uint _activeHandle = 0;
        #endregion

        private void LogLine(String str)
        {
            CalteRixLogWriter.Instance.WriteLog(str);
        }

        #region Public Interface
        public AmtConsoleErrors BrowserCreate(string url, ref uint handle)
        {
            try
            {
                // Connect runs before the lock, so a failed connect adds no entry and consumes no
                // handle.
                Browser newBrowser = new Browser();
                newBrowser.Connect(url);

                lock (_hashTable)
                {
                    // Increments before testing and skips any value still in the table, so a live
                    // handle is not reused.
                    do
                    {
                        ++_activeHandle;
                    } while (_hashTable.ContainsKey(_activeHandle));
                    _hashTable.Add(_activeHandle, newBrowser);
                    // The caller's handle is set only on success; on a caught exception it keeps
                    // the value passed in.
                    handle = _activeHandle;
                }
                return AmtConsoleErrors.RALSATOR_SUCCESS;                
            }
            catch (SoapException soap)
            {                
                LogLine(soap.StackTrace);
                LogLine(soap.Message);
                LogLine(soap.GetType().ToString());
                // A SOAP fault whose message contains "301" maps to RALSATOR_NOT_AUTHENTICATED;
                // any other fault maps to RALSATOR_NOT_CONNECTED.
                if (soap.Message.Contains("301"))
                {
                    LogLine("Not authenticated!");
                    return AmtConsoleErrors.RALSATOR_NOT_AUTHENTICATED;
                }                
                return AmtConsoleErrors.RALSATOR_NOT_CONNECTED;
            }                        
            catch (WebException web)
            {
                LogLine(web.StackTrace);
                LogLine(web.Message);
                return AmtConsoleErrors.RALSATOR_NOT_CONNECTED;
            }
            catch (Exception ex)
            {
                LogLine(ex.StackTrace);
                LogLine(ex.Message);
                LogLine(ex.GetType().ToString());
                return AmtConsoleErrors.RALSATOR_UNKNOWN_ERROR;
            }            
        }

        /// <summary>
        /// Unpacks the Record from BrowseGetNext into separate ref values.
        /// </summary>
        public AmtConsoleErrors BrowseGetNextEx(uint handle,
            ref string uuid,
            ref string hostname,
            ref string fqdn,
            ref string ipAddress,
            ref string fullVersion,
            ref int status,
            ref int version,
            ref uint totalRows)
        {
            Record rec = new Record();
            AmtConsoleErrors ret = BrowseGetNext(handle, ref rec, ref totalRows);
            // Fields are copied whatever code was returned, so on failure they hold whatever the
            // new Record held unless GetNext filled it.
            uuid = rec.uuid;
            hostname = rec.hostname;
            fqdn = rec.fqdn;
            ipAddress = rec.ipAddress;
            fullVersion = rec.fullVersion;
            status = rec.status;
            version = rec.version;

            return ret;
        }

        public AmtConsoleErrors BrowseGetNext(uint handle, ref Record record, ref uint totalRows)
        {
            try
            {
                // An unknown or closed handle throws KeyNotFoundException, which is returned as
                // RALSATOR_INVALID_PARAMETER.
                Browser browser = _hashTable[handle];
                return browser.GetNext(ref record, ref totalRows);
            }
            catch (KeyNotFoundException ke)
            {
                LogLine(ke.StackTrace);
                LogLine(ke.Message);                
                return AmtConsoleErrors.RALSATOR_INVALID_PARAMETER;
            }            
            catch (SoapException soap)
            {
                LogLine(soap.StackTrace);
                LogLine(soap.Message);
                LogLine(soap.GetType().ToString());
                if (soap.Message.Contains("301"))
                {
                    LogLine("Not authenticated!");
                    return AmtConsoleErrors.RALSATOR_NOT_AUTHENTICATED;
                }                
                return AmtConsoleErrors.RALSATOR_NOT_CONNECTED;
            }                        
            catch (WebException web)
            {
                LogLine(web.StackTrace);
                LogLine(web.Message);
                return AmtConsoleErrors.RALSATOR_NOT_CONNECTED;
            }
            catch (Exception ex)
            {
                LogLine(ex.StackTrace);
                LogLine(ex.Message);
                LogLine(ex.GetType().ToString());
                return AmtConsoleErrors.RALSATOR_UNKNOWN_ERROR;
            }
        }

        public AmtConsoleErrors BrowserClose(uint handle)
        {
            try
            {
                lock (_hashTable)
                {
                    // Interrupt runs before removal; if it throws anything but
                    // KeyNotFoundException, the entry stays in the table yet RALSATOR_SUCCESS is
                    // returned.
                    _hashTable[handle].Interrupt();
                    _hashTable.Remove(handle);
                }
                return AmtConsoleErrors.RALSATOR_SUCCESS;
            }
            catch (KeyNotFoundException)
            {
                return AmtConsoleErrors.RALSATOR_INVALID_PARAMETER;
            }
            catch (Exception)
            {
                return AmtConsoleErrors.RALSATOR_SUCCESS;
            }
        }

        /// <summary>
        /// Number of handles currently in the table, or 0 if reading the count throws.
        /// </summary>
        public int ActiveBrowsers()
        {
            try
            {
                return _hashTable.Count;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion
       
    }
}
