/*
 * Chooses how a terminal sends special keys and the Escape key, based on the BIOS vendor string
 * from the managed system's hardware assets. Both detect methods read the vendor through the
 * lazily fetched BiosInfo property and look it up in one of two dictionaries that the constructor
 * fills. They cache the chosen mode so later calls skip the lookup. Matching is exact and
 * case-sensitive, because the dictionaries use the default string comparer.
 */
using System;
using System.Collections.Generic;
using RALSATOR.RemoteStack;
using RALSATOR.UI;
using Intel.Manageability.HardwareAssets;


namespace RALSATOR.AmtSpecific
{
    /// <summary>
    /// This class accepts AmtSystem and provides TerminalSpecialKeyMode instance for well
    /// known vendors of BIOS.
    /// </summary>
    internal class AmtBiosVendorDetector
    {
        private readonly AmtSystem _amtSystem;

        /// <summary>
        /// Maps a vendor string to a special-key mode; a vendor missing here makes DetectKeyMode
        /// fail.
        /// </summary>
        private Dictionary<string, TerminalSpecialKeyMode> _biosVendorsSpecialMap;
        /// <summary>
        /// Only the presence of a vendor key matters; the bool values are never read.
        /// </summary>
        private Dictionary<string, bool> _biosVendorsEscMap;
        private TerminalSpecialKeyMode _keyMode;
        private TerminalEscapeKeyMode _escMode;
        private BIOSInfo _bios;

        public AmtBiosVendorDetector(AmtSystem amtSystem)
        {
            _amtSystem = amtSystem;
            // Automatic marks the key mode as not yet detected, so the first DetectKeyMode call
            // does the lookup.
            _keyMode = TerminalSpecialKeyMode.Automatic;
            InitVendorSpecialMaps();
            InitVendorEscMap();
        }

        private BIOSInfo BiosInfo
        {
            get
            {
                // Cached after the first successful fetch, so the hardware query and the log entry
                // happen only once per detector after they succeed.
                if(_bios != null) return _bios;

                if
                    (!_amtSystem.IsRealmPresented(Intel.Manageability.ACL.Realm.Hardware))
                    throw new BiosVendorException(BiosVendorException.ReasonType.ServiceNotAvailable);

                _bios = _amtSystem.Assets.BIOSes[0];

                if (_bios == null)
                    throw new BiosVendorException(BiosVendorException.ReasonType.VendorUnknown);

                string log = "Vendor: " + _bios.Vendor + "\n" +
                             "Version: " + _bios.Version + "\n" +
                             "Release Date: " + _bios.ReleaseDate;

                CalteRixLogWriter.Instance.WriteLog(log);

                return _bios;
            }
        }

        /// <summary>
        /// Returns what kind of escape key mode should be used according to detected BIOS vendor
        /// </summary>
        /// <returns>escape key mode</returns>
        public TerminalEscapeKeyMode DetectEscMode()
        {
            if (_escMode != TerminalEscapeKeyMode.Automatic)
                return _escMode;

            // A vendor found in the Escape map gets SendTwice and any other vendor gets SendOnce;
            // exceptions from BiosInfo propagate from here unwrapped.
            if (_biosVendorsEscMap.ContainsKey( BiosInfo.Vendor))
            {
                _escMode = TerminalEscapeKeyMode.SendTwice;
            }
            else
            {
                _escMode = TerminalEscapeKeyMode.SendOnce;
            }

            return _escMode;
        }

        /// <summary>
        /// Returns what TerminalSpecialKeyMode mode should be used
        /// </summary>
        /// <returns>mode for providing special keys</returns>
        public TerminalSpecialKeyMode DetectKeyMode()
        {
            if
                (_keyMode != TerminalSpecialKeyMode.Automatic)
                return _keyMode;

            try
            {
                // Worked case: a vendor mapped to Alternative sets and caches Alternative, while a
                // vendor string absent from the map raises KeyNotFoundException and becomes
                // VendorUnknown.
                _keyMode = _biosVendorsSpecialMap[BiosInfo.Vendor];
                CalteRixLogWriter.Instance.WriteLog("Selected KeyMapping is: " + _keyMode.ToString() + "\n");
                return _keyMode;
            }
            catch (KeyNotFoundException)
            {
                CalteRixLogWriter.Instance.WriteLog("Unknown BIOS Vendor");
                throw new AmtBiosVendorDetector.BiosVendorException
                    (AmtBiosVendorDetector.BiosVendorException.ReasonType.VendorUnknown);
            }
            catch (BiosVendorException)
            {
                // The reasons BiosInfo gives (no hardware assets, no BIOS) reach the caller as they are.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped with reason Inner.
                CalteRixLogWriter.Instance.WriteLog(ex);
                // A null vendor string also ends up here, since the dictionary indexer throws
                // ArgumentNullException, so it is reported with reason Inner.
                throw new AmtBiosVendorDetector.BiosVendorException(ex);
            }
        }

        private void InitVendorSpecialMaps()
        {
            _biosVendorsSpecialMap = new Dictionary<string, TerminalSpecialKeyMode>();

            // Two spellings map to the same mode, because a vendor matches only on its exact
            // string.
            _biosVendorsSpecialMap.Add("Intel", TerminalSpecialKeyMode.Intel);

            _biosVendorsSpecialMap.Add("Intel Corp.", TerminalSpecialKeyMode.Intel);

            _biosVendorsSpecialMap.Add("Hewlett-Packard",TerminalSpecialKeyMode.Alternative);

            _biosVendorsSpecialMap.Add("Dell Inc.",TerminalSpecialKeyMode.Alternative);

            _biosVendorsSpecialMap.Add("Acer", TerminalSpecialKeyMode.Alternative);

            _biosVendorsSpecialMap.Add("LENOVO",TerminalSpecialKeyMode.Alternative);

           

        }

        private void InitVendorEscMap()
        {
            _biosVendorsEscMap = new Dictionary<string, bool>();

            _biosVendorsEscMap.Add("Acer", true);

            _biosVendorsEscMap.Add("LENOVO", true);


        }


        public class BiosVendorException : ApplicationException
        {
            readonly ReasonType _reason;

            /// <summary>
            /// Tells callers why detection failed: no hardware service, an unrecognised or missing
            /// BIOS, or a wrapped exception.
            /// </summary>
            public enum ReasonType
            {
                ServiceNotAvailable,
                VendorUnknown,
                Inner
            }

            public BiosVendorException(ReasonType reason)
            {
                _reason = reason;
            }

            /// <summary>
            /// Keeps the inner exception's message as its own and marks the reason Inner.
            /// </summary>
            public BiosVendorException(Exception innerException) : base(innerException.Message, innerException)
            {
                _reason = ReasonType.Inner;
            }

            public ReasonType Reason
            {
                get
                {
                    return _reason;
                }
            }
        }
    }
}
