using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections;

namespace RALSATOR.RemoteStack
{
    public class TcpRedirector
    {
        private SerialHighDriver serial;
        /// <summary>
        /// Connection ids start at a random value and go up by one for each accepted socket across
        /// all mappings.
        /// </summary>
        private int nextId = new Random().Next();
        /// <summary>
        /// Connection id to owning TcpRedirect; filled on accept and used to route incoming blocks.
        /// </summary>
        private Hashtable tcpIdList = new Hashtable();
        /// <summary>
        /// Local port to TcpRedirect.
        /// </summary>
        public Hashtable redirectorList = new Hashtable();

        public TcpRedirector(SerialHighDriver serial, string mappings)
        {
            this.serial = serial;
            serial.ProcessDataBlockEvent += ProcessDataBlockHandler;

            if (mappings != null && mappings.Length > 0)
            {
                // Format is "local:remote" pairs joined by '|', e.g. "8080:80|2323:23" adds local
                // 8080 to remote 80 and local 2323 to remote 23; a pair without ':' or with a
                // non-number throws.
                string[] strMappings = mappings.Split('|');
                foreach (string strMapping in strMappings)
                {
                    string[] tokens = strMapping.Split(':');
                    int localPort = int.Parse(tokens[0]);
                    int remotePort = int.Parse(tokens[1]);
                    AddMapping(localPort, remotePort);
                }
            }
        }

        public void Dispose()
        {
            serial.ProcessDataBlockEvent -= ProcessDataBlockHandler;
            foreach (int port in redirectorList.Keys)
            {
                ((TcpRedirect)redirectorList[port]).Dispose();
            }
            redirectorList.Clear();
        }

        public bool IsMapped(int localPort)
        {
            return redirectorList.ContainsKey(localPort);
        }

        public void AddMapping(int localPort, int remotePort)
        {
            TcpRedirect t = new TcpRedirect(this, localPort, remotePort);
            // Hashtable.Add throws ArgumentException if the local port is already mapped. A port
            // that cannot be bound is still added, with its state set to "Halted".
            lock (redirectorList) { redirectorList.Add(localPort, t); }
        }

        public void RemoteMapping(int localPort)
        {
            // The Hashtable indexer gives null for an unknown port, so unmapped ports are ignored.
            TcpRedirect t = (TcpRedirect)redirectorList[localPort];
            if (t == null) return;
            t.Dispose();
            lock (redirectorList) { redirectorList.Remove(localPort); }
        }

        public void GetMappingData(int localPort, out int connections, out int datain, out int dataout)
        {
            // A connection count of -1 tells the caller that the port is not mapped.
            connections = -1;
            datain = 0;
            dataout = 0;

            // Find the redirection
            TcpRedirect t = (TcpRedirect)redirectorList[localPort];
            if (t == null) return;

            // Get the data
            connections = t.connections;
            datain = t.datain;
            dataout = t.dataout;
        }

        public int[] GetMappings()
        {
            int[] list;
            lock (redirectorList)
            {
                list = new int[redirectorList.Count];
                int index = 0;
                foreach (int key in redirectorList.Keys)
                {
                    list[index++] = key;
                }
            }
            return list;
        }

        public void GetStats(out int Connections, out int InData, out int OutData)
        {
            Connections = 0;
            InData = 0;
            OutData = 0;
            lock (redirectorList)
            {
                // Totals over every mapping, e.g. two mappings with 1 and 2 open sockets give
                // Connections = 3.
                foreach (TcpRedirect r in redirectorList.Values)
                {
                    Connections += r.connections;
                    InData += r.datain;
                    OutData += r.dataout;
                }
            }
        }

        public string GetMappingString()
        {
            string mappings = "";
            foreach (TcpRedirect r in redirectorList.Values)
            {
                if (mappings.Length != 0) mappings += "|";
                // Builds the same format the constructor parses, so the result can be fed back in;
                // it is empty when there are no mappings.
                mappings += r.localport.ToString() + ":" + r.remoteport.ToString();
            }
            return mappings;
        }

        int GetNextId()
        {
            return nextId++;
        }

        static UTF8Encoding utf8encoding = new UTF8Encoding();
        public void ProcessDataBlockHandler(SerialHighDriver sender, string name, byte[] data)
        {
            // We only take data blocks of 4 charactors or more.
            if (name.Length < 4) return;

            // We only take data blocks that start with "TCP".
            if (name.Substring(0, 3).CompareTo("TCP") != 0) return;

            // TCPL - Close connection
            if (name.Substring(0, 5).CompareTo("TCPL|") == 0)
            {
                // Text after "TCPL|" is the decimal connection id; the id is dropped from the
                // routing table even when no mapping owns it.
                int id = int.Parse(name.Substring(5));
                TcpRedirect t = (TcpRedirect)tcpIdList[id];
                if (t != null)
                {
                    t.Close(id);
                }
                tcpIdList.Remove(id);
            }

            // TCPD - Send Data
            if (name.Substring(0, 5).CompareTo("TCPD|") == 0)
            {
                int id = int.Parse(name.Substring(5));
                TcpRedirect t = (TcpRedirect)tcpIdList[id];
                // Data for an unknown or already closed id is discarded.
                if (t == null)
                {
                    return;
                }

                try
                {
                    TcpClient ns = t.GetClient(id);
                    if (ns != null)
                    {
                        // Write errors on the local socket are swallowed, and the length is still
                        // counted as received.
                        try { ns.GetStream().Write(data, 0, data.Length); }
                        catch (System.Exception) { }
                        t.datain += data.Length;
                    }
                }
                catch (System.IO.IOException)
                {
                    // Tells the remote side to close this id when reaching the socket fails with
                    // an IOException.
                    serial.WriteDataBlock("TCPL|" + id, null);
                }

            }
        }

        /// <summary>
        /// A single port mapping: one listener plus the set of sockets it accepted, each keyed by
        /// its id.
        /// </summary>
        public class TcpRedirect
        {
            TcpListener tcpListener;
            TcpRedirector parent;

            Hashtable tcpList = new Hashtable();
            /// <summary>
            /// Id to the buffer currently handed to that socket's pending read.
            /// </summary>
            Hashtable tcpBufList = new Hashtable();

            public int localport;
            public int remoteport;
            /// <summary>
            /// Counts the open sockets, not all sockets accepted over the mapping's lifetime.
            /// </summary>
            public int connections { get { return tcpList.Count; } }
            public int dataout;
            public int datain;
            public object Tag;
            /// <summary>
            /// Text shown for the mapping: "Halted", "Accepting", "Connected", "&lt;n&gt;
            /// Connections" or "Disposed".
            /// </summary>
            public string state = "Unintialized";

            public TcpRedirect(TcpRedirector parent, int local, int remote)
            {
                this.parent = parent;
                localport = local;
                remoteport = remote;
                dataout = 0;
                datain = 0;
                // Listens on every local interface; if Start fails with a SocketException (e.g.
                // port in use) the listener is null and the state becomes "Halted".
                tcpListener = new TcpListener(IPAddress.Any, localport);
                try
                {
                    tcpListener.Start();
                    tcpListener.BeginAcceptTcpClient(new AsyncCallback(ListenerEvent), this);
                }
                catch (SocketException)
                {
                    tcpListener = null;
                }
                UpdateState();
            }

            public void Dispose()
            {
                if (tcpListener != null)
                {
                    tcpListener.Stop();
                    tcpListener = null;
                }

                // Send close to all tcp connections on this redirection
                foreach (int id in tcpList.Keys)
                {
                    parent.serial.WriteDataBlock("TCPL|" + id, null, 0, 0);
                }

                // Wait 10ms for closing data to be received
                Thread.Sleep(10);

                // Close all tcp connections
                foreach (int id in tcpList.Keys)
                {
                    TcpClient ns = (TcpClient)tcpList[id];
                    ns.Close();
                }

                // Clear lists
                tcpList.Clear();
                tcpBufList.Clear();

                // Update state
                state = "Disposed";
            }

            void ListenerEvent(IAsyncResult r)
            {
                // A null listener means the mapping was disposed or never started, so late accept
                // callbacks are dropped.
                if (tcpListener == null) return;
                TcpClient c;
                try {
                    // Stopping the listener ends the pending accept with ObjectDisposedException,
                    // which ends the accept loop.
                    c = tcpListener.EndAcceptTcpClient(r);
                } catch (ObjectDisposedException) {
                    return;
                }
                int id = parent.GetNextId();
                tcpList.Add(id, c);
                parent.tcpIdList.Add(id, this);
                tcpListener.BeginAcceptTcpClient(new AsyncCallback(ListenerEvent), this);
                parent.serial.WriteDataBlock("TCPC|127.0.0.1:" + remoteport.ToString() + "|" + id, null);
                UpdateState();
                byte[] buf = new byte[1024];
                tcpBufList[id] = buf;
                // The id travels as the async state so ReadEvent can find the socket and buffer.
                c.GetStream().BeginRead(buf, 0, 1024, new AsyncCallback(ReadEvent), id);
            }

            void ReadEvent(IAsyncResult r)
            {
                int id = (int)r.AsyncState;
                byte[] buf = (byte[])tcpBufList[id];
                TcpClient ns = (TcpClient)tcpList[id];
                // The socket may already have been closed by a TCPL from the remote side.
                if (ns == null)
                    return;
                int len;
                try {
                    len = ns.GetStream().EndRead(r);
                } catch (InvalidOperationException) {
                    parent.serial.WriteDataBlock("TCPL|" + id, null, 0, 0);
                    Close(id);
                    return;
                } catch (System.IO.IOException) {
                    parent.serial.WriteDataBlock("TCPL|" + id, null, 0, 0);
                    Close(id);
                    return;
                }
                // A zero-length read means the local peer closed its end, handled like a read
                // error: send TCPL, then close.
                if (len == 0)
                {
                    parent.serial.WriteDataBlock("TCPL|" + id, null, 0, 0);
                    Close(id);
                    return;
                }
                // Forwards only the bytes read, e.g. a 300-byte read sends buf[0..300) and adds
                // 300 to dataout.
                parent.serial.WriteDataBlock("TCPD|" + id, buf, 0, len);
                dataout += len;

                // A new buffer is made for each read instead of reusing the one just handed to
                // WriteDataBlock.
                buf = new byte[1024];
                tcpBufList[id] = buf;
                try
                {
                    ns.GetStream().BeginRead(buf, 0, 1024, new AsyncCallback(ReadEvent), id);
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                    parent.serial.WriteDataBlock("TCPL|" + id, null, 0, 0);
                    Close(id);
                    return;
                }
                catch (System.IO.IOException)
                {
                    parent.serial.WriteDataBlock("TCPL|" + id, null, 0, 0);
                    Close(id);
                    return;
                }
            }

            public void Close(int id)
            {
                // Removes the socket from this mapping only; the routing entry in the parent is
                // removed by the TCPL handler.
                TcpClient ns = (TcpClient)tcpList[id];
                if (ns != null)
                {
                    ns.Close();
                    tcpList.Remove(id);
                    tcpBufList.Remove(id);
                }
                UpdateState();
            }

            public TcpClient GetClient(int id)
            {
                return (TcpClient)tcpList[id];
            }

            void UpdateState()
            {
                if (tcpListener == null) { state = "Halted"; return; }
                switch (tcpList.Count)
                {
                    case 0: state = "Accepting"; break;
                    case 1: state = "Connected"; break;
                    // e.g. three open sockets give "3 Connections".
                    default: state = tcpList.Count.ToString() + " Connections"; break;
                }
            }
        }
    }
}
