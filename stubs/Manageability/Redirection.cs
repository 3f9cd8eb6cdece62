// Stand-in for the redirection part of the outside manageability library
// (Intel.Manageability.Redirection): serial-over-LAN and IDE redirection sessions with the device.
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Intel.Manageability.Exceptions;

namespace Intel.Manageability.Redirection
{
    /// <summary>State of the IDE-R session.</summary>
    public enum IDERState
    {
        /// <summary>No session.</summary>
        Stopped = 0,
        /// <summary>The session is open and the device can read the images.</summary>
        STARTED = 1,
        /// <summary>Same as STARTED.</summary>
        Connected = STARTED
    }

    /// <summary>Bytes moved through the IDE-R session, counted by the device.</summary>
    public class IDERStatistics
    {
        private IDERStatistics()
        {
        }

        /// <summary>Image bytes the console sent to the device.</summary>
        public long DataSent { get; private set; }

        /// <summary>Bytes of read commands the console received from the device.</summary>
        public long DataReceived { get; private set; }
    }

    /// <summary>Raised when this console opens or closes the IDE-R session.</summary>
    public class IDEREventArgs : EventArgs
    {
        internal IDEREventArgs(IDERState state)
        {
            State = state;
        }

        /// <summary>The session's new state.</summary>
        public IDERState State { get; private set; }
    }

    /// <summary>
    /// Text the device sent over the serial-over-LAN session. Raised on a background thread (the
    /// library polls the device while the session is open), so a window must marshal to its own thread.
    /// </summary>
    public class SOLEventArgs : EventArgs
    {
        internal SOLEventArgs(byte[] data)
        {
            Data = data;
        }

        /// <summary>
        /// The raw bytes received from the device's serial port, in order; never empty. They are the
        /// device's output (BIOS and boot messages) and the echo of what the console wrote; the
        /// terminal decodes them per its emulation (VT100, ANSI escape sequences, ...).
        /// </summary>
        public byte[] Data { get; private set; }
    }

    /// <summary>The device's serial-over-LAN timeout settings; reading them needs IDERRealm.</summary>
    public class SOLTimeouts
    {
        internal SOLTimeouts()
        {
        }
    }

    /// <summary>Runs a poll on a background thread until it returns false or Stop is called.</summary>
    internal sealed class Poller
    {
        private readonly ManualResetEvent _stop = new ManualResetEvent(false);

        internal Poller(Func<bool> poll)
        {
            new Thread(() =>
            {
                while (!_stop.WaitOne(100) && poll())
                {
                }
            }) { IsBackground = true }.Start();
        }

        internal void Stop()
        {
            _stop.Set();
        }
    }

    /// <summary>
    /// The serial-over-LAN session (needs IDERRealm). Order of use: SetInterfaceState(true),
    /// StartSOL, Write/WriteBytes, StopSOL, SetInterfaceState(false).
    /// </summary>
    public class SOLService
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private readonly DeviceConnection _device;
        private Poller _poller;

        internal SOLService(DeviceConnection device)
        {
            _device = device;
        }

        /// <summary>Raised with each chunk of bytes the device sent while the session is open.</summary>
        public event EventHandler<SOLEventArgs> OnStatusChange;

        /// <summary>The device's SOL timeout settings.</summary>
        public SOLTimeouts Timeouts
        {
            get
            {
                _device.Call("SOL.Timeouts");
                return new SOLTimeouts();
            }
        }

        /// <summary>Enables or disables the device's SOL interface; a session needs it enabled.</summary>
        public void SetInterfaceState(bool enabled)
        {
            _device.Call("SOL.SetInterfaceState", new XAttribute("Enabled", enabled));
        }

        /// <summary>Opens the session and starts receiving the device's output.</summary>
        public void StartSOL()
        {
            _device.Call("SOL.Start");
            _poller = new Poller(Poll);
        }

        /// <summary>Closes the session.</summary>
        public void StopSOL()
        {
            if (_poller != null)
            {
                _poller.Stop();
                _poller = null;
            }
            _device.Call("SOL.Stop");
        }

        /// <summary>Sends text (one byte per character, Latin-1) to the device's serial port.</summary>
        public void Write(string text)
        {
            WriteBytes(Latin1.GetBytes(text));
        }

        /// <summary>Sends bytes to the device's serial port.</summary>
        public void WriteBytes(byte[] data)
        {
            _device.Call("SOL.Write", Convert.ToBase64String(data));
        }

        internal void Close()
        {
            if (_poller != null)
            {
                try
                {
                    StopSOL();
                }
                catch (ManageabilityException)
                {
                }
            }
        }

        private bool Poll()
        {
            byte[] data;
            try
            {
                data = Convert.FromBase64String(_device.Call("SOL.Read").Value);
            }
            catch (ManageabilityException)
            {
                return false;
            }
            EventHandler<SOLEventArgs> handler = OnStatusChange;
            if (data.Length > 0 && handler != null)
            {
                handler(this, new SOLEventArgs(data));
            }
            return true;
        }
    }

    /// <summary>
    /// The IDE-R session (needs IDERRealm): the device sees the console's CD and floppy image files as
    /// drives and reads from them through the session when it boots from them. Order of use:
    /// SetInterfaceState(true), StartIDER, StopIDER, SetInterfaceState(false).
    /// </summary>
    public class IDERService
    {
        private readonly DeviceConnection _device;
        private Poller _poller;
        private FileStream _cd;
        private FileStream _floppy;

        internal IDERService(DeviceConnection device)
        {
            _device = device;
        }

        /// <summary>Raised when this console opens or closes the session.</summary>
        public event EventHandler<IDEREventArgs> OnStatusChange;

#pragma warning disable CS0067
        /// <summary>Raised when the device asks for the user's consent; the device stand-in never asks.</summary>
        public event EventHandler OnUserConsentRequired;
#pragma warning restore CS0067

        /// <summary>The device's session state.</summary>
        public IDERState CurrentSessionState
        {
            get { return (IDERState)Enum.Parse(typeof(IDERState), _device.Call("IDER.State").Attribute("State").Value); }
        }

        /// <summary>Enables or disables the device's IDE-R interface; a session needs it enabled.</summary>
        public void SetInterfaceState(bool enabled)
        {
            _device.Call("IDER.SetInterfaceState", new XAttribute("Enabled", enabled));
        }

        /// <summary>
        /// Opens the image files (an empty path means no medium of that kind; a missing file throws)
        /// and the session.
        /// </summary>
        public void StartIDER(string cdPath, string floppyPath)
        {
            FileStream cd = Open(cdPath);
            FileStream floppy = null;
            try
            {
                floppy = Open(floppyPath);
                _device.Call("IDER.Start", new XAttribute("CD", cd != null), new XAttribute("Floppy", floppy != null));
            }
            catch
            {
                cd?.Dispose();
                floppy?.Dispose();
                throw;
            }
            _cd = cd;
            _floppy = floppy;
            _poller = new Poller(Poll);
            OnStatusChange?.Invoke(this, new IDEREventArgs(IDERState.STARTED));
        }

        /// <summary>Closes the session and the image files.</summary>
        public void StopIDER()
        {
            if (_poller != null)
            {
                _poller.Stop();
                _poller = null;
            }
            try
            {
                _device.Call("IDER.Stop");
            }
            finally
            {
                _cd?.Dispose();
                _floppy?.Dispose();
            }
            OnStatusChange?.Invoke(this, new IDEREventArgs(IDERState.Stopped));
        }

        /// <summary>Bytes moved through the session so far.</summary>
        public IDERStatistics GetStatistics()
        {
            return DeviceConnection.Read<IDERStatistics>(_device.Call("IDER.GetStatistics"));
        }

        internal void Close()
        {
            if (_poller != null)
            {
                try
                {
                    StopIDER();
                }
                catch (ManageabilityException)
                {
                }
            }
        }

        private static FileStream Open(string path)
        {
            return string.IsNullOrEmpty(path) ? null : new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>Answers the device's pending reads from the image files.</summary>
        private bool Poll()
        {
            try
            {
                foreach (XElement read in _device.Call("IDER.Poll").Elements())
                {
                    FileStream image = (string)read.Attribute("Medium") == "CD" ? _cd : _floppy;
                    var data = new byte[(int)read.Attribute("Length")];
                    int count = 0;
                    if (image != null)
                    {
                        image.Position = (long)read.Attribute("Offset");
                        for (int n = 1; n > 0 && count < data.Length; count += n)
                        {
                            n = image.Read(data, count, data.Length - count);
                        }
                    }
                    _device.Call("IDER.Data", new XAttribute("Id", read.Attribute("Id").Value), Convert.ToBase64String(data, 0, count));
                }
                return true;
            }
            catch (Exception e) when (e is ManageabilityException || e is IOException || e is ObjectDisposedException)
            {
                return false;
            }
        }
    }
}
