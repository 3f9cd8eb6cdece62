/*
 * Fetches a switchbox's list of mapped systems over HTTP on a background thread and tracks a
 * three-state connection status. Connect sets Connecting and starts a worker that parses the
 * /mappings XML into AmtSystem entries. The worker publishes to Systems and reports its result
 * only if it is still the current launchThread. Disconnect clears that field under the Systems
 * lock, so a worker still running afterwards drops its result. Every state change is logged and
 * raised through OnStateChanged on whichever thread makes it.
 */
using System;
using System.Threading;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using RALSATOR.Mappings;
using System.Net;

namespace RALSATOR.RemoteStack
{
    public class AmtSwitchBox
    {
        public String HostName;
        public int Port;
        public String Username;
        public String Password;
        public Boolean RememberPassword;

        Thread launchThread;

        public String WebURL;

        public enum AmtSwitchBoxObjState
        {
            Disconnected = 0,
            Connecting = 1,
            Connected = 2
        }

        public delegate void ObjectStateHandler(AmtSwitchBox system, AmtSwitchBoxObjState state);

        ObjectStateHandler vc;

        AmtSwitchBoxObjState objState = AmtSwitchBoxObjState.Disconnected;

        /// <summary>
        /// Add and remove are synchronized on the instance, so concurrent subscribers do not lose
        /// updates to the shared delegate field.
        /// </summary>
        public event ObjectStateHandler OnStateChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { vc += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { vc -= value; }
        }

        public AmtSwitchBoxObjState state
        {
            get { return objState; }
        }

        /// <summary>
        /// Handlers run synchronously on the calling thread, which is the worker thread when a
        /// connect attempt finishes.
        /// </summary>
        void ChangeState(AmtSwitchBoxObjState newstate)
        {
            AmtDebugForm.LogEvent(this, this.HostName + " changing state to " + newstate.ToString());

            this.objState = newstate;
            if (vc != null) 
                vc(this,objState);
        }

        /// <summary>
        /// Holds AmtSystem entries and doubles as the lock that guards both this list and
        /// launchThread.
        /// </summary>
        public ArrayList Systems = new ArrayList();

        public AmtSwitchBox(String host, int port, String username, String password, Boolean rememberPassword)
        {
            this.HostName = host;
            this.Port = port;
            this.Username = username;
            this.Password = password;
            this.RememberPassword = rememberPassword;
            this.WebURL = "http://" + HostName + ":" + port + "/";
        }

        public void Dispose()
        {
            Disconnect();
        }

        public void Disconnect()
        {
            // Disconnect also works while Connecting, which invalidates the running worker.
            if (state == AmtSwitchBoxObjState.Disconnected)
                return;
            lock (Systems) { launchThread = null; }
            ChangeState(AmtSwitchBoxObjState.Disconnected);
            lock (Systems) { Systems.Clear(); }
        }

        public void Connect()
        {
            // A second Connect while Connecting or Connected does nothing.
            if (state != AmtSwitchBoxObjState.Disconnected)
                return;

            ChangeState(AmtSwitchBoxObjState.Connecting);

            launchThread = new Thread(ConnectEx);
            launchThread.Start(this);
        }

        void ConnectEx(object parameter)
        {

            String key = "";
            String host = "";
            int port = 0;
            String desc = "";
            ArrayList found = new ArrayList();

            XmlTextReader r = new XmlTextReader("http://" + this.HostName + ":" + this.Port + "/mappings");
            r.DtdProcessing = DtdProcessing.Ignore;

            try
            {
                // This first Read consumes the opening node before the loop advances. Inside each
                // branch, the extra Read moves onto the element's text, whose Value is taken.
                r.Read();
                while (r.Read())
                {
                    if (r.NodeType == XmlNodeType.Element && r.Name == "key")
                    {
                        r.Read();
                        key = r.Value;
                    }

                    if (r.NodeType == XmlNodeType.Element && r.Name == "host")
                    {
                        r.Read();
                        host = r.Value;
                    }

                    if (r.NodeType == XmlNodeType.Element && r.Name == "port")
                    {
                        r.Read();
                        // A non-numeric port throws FormatException, which the handler below
                        // treats like an unreachable switchbox.
                        port = Int32.Parse(r.Value);
                    }

                    if (r.NodeType == XmlNodeType.Element && r.Name == "username")
                    {
                        r.Read();
                        // not used at the moment
                    }

                    // A desc element closes one entry, built from the most recent key, host and
                    // port. The fields are then reset, so an entry lacking a key or port gets ""
                    // or 0 rather than the previous entry's values.
                    if (r.NodeType == XmlNodeType.Element && r.Name == "desc")
                    {
                        r.Read();
                        desc = r.Value;
                        found.Add(new AmtSystem(this, key, host, port, Username, Password, desc, false));
                        key = "";
                        host = "";
                        port = 0;
                        desc = "";
                    }
                }
            }
            catch (Exception e)
            {
                // Only network, XML and number-parsing failures count as an absent switchbox. Any
                // other exception is rethrown on the worker thread.
                if (!(e is WebException || e is XmlException || e is FormatException || e is OverflowException))
                    throw;
                // switchbox not present on the given port
                lock (Systems)
                {
                    // A worker superseded by Disconnect or a newer Connect leaves both state and
                    // list untouched.
                    if (launchThread != Thread.CurrentThread)
                        return;
                    Systems.Clear();
                }
                ChangeState(AmtSwitchBoxObjState.Disconnected);
                return;
            }
            lock (Systems)
            {
                if (launchThread != Thread.CurrentThread)
                    return;
                Systems.AddRange(found);
            }
            ChangeState(AmtSwitchBoxObjState.Connected);
        }

    }

}
