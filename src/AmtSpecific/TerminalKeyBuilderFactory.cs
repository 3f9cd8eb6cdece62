using System;
using RALSATOR.RemoteStack;
using RALSATOR.UI;

namespace RALSATOR.AmtSpecific
{
    /// <summary>
    /// Provides StringMakers for use in TerminalControl.KeyDown by detecting the key mode used by the BIOS.
    /// Maintains a buffer of the real StringMaker for the last used key mode.
    /// </summary>
    internal class TerminalKeyBuilderFactory
    {
        /// <summary>
        /// Holds the resolved mode the cached _builder was made for; starts at the enum's default
        /// value, Automatic, which is never a resolved mode, so the first request builds one.
        /// </summary>
        private TerminalSpecialKeyMode _realKeyMode;
        private ITerminalSpecialKeyBuilder _builder;

        private readonly AmtBiosVendorDetector _biosVendorDetector;
        
        bool _warnUnknownBIOS;
        bool _warnHardwareAssetsNotAvailable;

        public TerminalKeyBuilderFactory(RALSATOR.RemoteStack.AmtSystem amtSystem)
        {
            this._biosVendorDetector = new AmtBiosVendorDetector(amtSystem);
        }

        /// <summary>
        /// Gets a key builder conform to the given mode. If the mode is Auto the real key mode will be detected,
        /// received from the buffer or a new instance of the buffer will be created.
        /// </summary>
        public ITerminalSpecialKeyBuilder GetBuilder(TerminalSpecialKeyMode mode)
        {
            // For Auto-Mode the real key mode should be used.
            if (mode == TerminalSpecialKeyMode.Automatic)
            {
                // Auto is replaced by the detected mode, so _realKeyMode never stores Auto and the
                // cache compares against a concrete mode.
                mode = this.DetectKeyMode();
            }

            // Prepare buffer for next requests.
            if (mode != this._realKeyMode)
            {
                // Create a new instance of _builder specific of the real key mode:
                switch (mode)
                {
                    case TerminalSpecialKeyMode.Intel:
                        // A new builder is created only when the resolved mode changes; repeated
                        // requests for the same mode return the same instance.
                        this._builder = new IntelKeyBuilder();
                        break;
                    case TerminalSpecialKeyMode.Alternative:
                        this._builder = new AlternativeKeyBuilder();
                        break;
                    case TerminalSpecialKeyMode.VT100Plus:
                        this._builder = new VT100PlusKeyBuilder();
                        break;
                    // Any unlisted mode falls back to the Alternative key scheme.
                    default:
                        this._builder = new AlternativeKeyBuilder();
                        break;
                }

                // Store detected real key mode
                this._realKeyMode = mode;
            }
            // return a real StringMaker instance corresponding to the detected mode
            return this._builder;
        }

        /// <summary>
        /// Tries to detect the TerminalSpecialKeyMode by retrieving the BIOS version string.
        /// </summary>
        /// <returns>Detected TerminalSpecialKeyMode.</returns>
        private TerminalSpecialKeyMode DetectKeyMode()
        {
            // Both warning flags are cleared before each detection so a warning only reflects the
            // latest attempt.
            try
            {
                this._warnUnknownBIOS = false;
                this._warnHardwareAssetsNotAvailable = false;
                return _biosVendorDetector.DetectKeyMode();
            }
            catch (AmtBiosVendorDetector.BiosVendorException biosExc)
            {
                // the BIOS version retrieved from AMT system cannot be assigned to a "BIOS Vendor" in the list
                if (biosExc.Reason == AmtBiosVendorDetector.BiosVendorException.ReasonType.VendorUnknown)
                {
                    this._warnUnknownBIOS = true;
                }
                // the AMT hardware assets are not (yet) available
                else if (biosExc.Reason == AmtBiosVendorDetector.BiosVendorException.ReasonType.ServiceNotAvailable)
                {
                    this._warnHardwareAssetsNotAvailable = true;
                }
                // other exception reasons
                else
                {
                    // Only the inner exception is logged here; vendor-unknown and missing-asset
                    // cases are reported through the flags instead of the log.
                    CalteRixLogWriter.Instance.WriteLog(biosExc.InnerException);
                }
                // Every failure path returns the terminal's default key mode, so callers always
                // get a usable mode and never see the exception.
                return TerminalControl.DefaultRealTerminalKeyMode;
            }
            catch (Exception exc)
            {
                CalteRixLogWriter.Instance.WriteLog(exc);
                return TerminalControl.DefaultRealTerminalKeyMode;
            }
        }

        /// <summary>
        /// Clears only the hardware-assets flag; the unknown-BIOS flag keeps whatever the last
        /// key-mode detection set.
        /// </summary>
        public TerminalEscapeKeyMode DetectEscMode()
        {
            try
            {
                this._warnHardwareAssetsNotAvailable = false;
                return _biosVendorDetector.DetectEscMode();
            }
            catch (AmtBiosVendorDetector.BiosVendorException biosExc)
            {
                // the AMT hardware assets are not (yet) available
                if (biosExc.Reason == AmtBiosVendorDetector.BiosVendorException.ReasonType.ServiceNotAvailable)
                {
                    this._warnHardwareAssetsNotAvailable = true;
                }
                // Other BiosVendorException reasons are neither logged nor flagged and simply fall
                // back to the default Esc mode.
                return TerminalControl.DefaultRealEscMode;
            }
            catch (Exception exc)
            {
                CalteRixLogWriter.Instance.WriteLog(exc);
                return TerminalControl.DefaultRealEscMode;
            }
        }

        // Public instance properties, read only
        public bool WarnUnknownBIOS { get { return this._warnUnknownBIOS; } }
        public bool WarnHardwareAssetsNotAvailable { get { return this._warnHardwareAssetsNotAvailable; } }
    }
}
