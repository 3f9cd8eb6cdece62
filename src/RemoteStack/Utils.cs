/*
 * Shared helpers for the user interface and for data handling. Objects are turned into XML
 * strings, binary buffers or clipboard text and back; every read-back method returns null on any
 * failure. Power-state codes are turned into long and short labels by index. ListView and TreeView
 * helpers find, check and remove items and nodes by tag or check state, and string filters cut
 * user input down to allowed characters and lengths.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Collections;

namespace RALSATOR.RemoteStack
{
    public class Utils
    {
        public static UTF8Encoding utf8encoding = new UTF8Encoding();

        public class DropDownItem
        {
            public string Text;
            public object Tag;
            public int Handle;
            public override string ToString() { return Text; }
            public DropDownItem() { }
            public DropDownItem(string Text, int Handle, object Tag) { this.Text = Text; this.Handle = Handle; this.Tag = Tag; }
        }

        // Serialize an object to an XML string
        public static string Serialize(object o, Type t)
        {
            // The XML is written as UTF-8 bytes and decoded with the same encoding into a string.
            XmlSerializer ser = new XmlSerializer(t);
            MemoryStream memoryStream = new MemoryStream();
            ser.Serialize(memoryStream, o);
            return utf8encoding.GetString(memoryStream.ToArray());
        }

        // Unserialize an object from an XML string
        public static object Unserialize(string s, Type t)
        {
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                byte[] sByte = utf8encoding.GetBytes(s);
                memoryStream.Write(sByte, 0, sByte.Length);
                memoryStream.Seek(0, SeekOrigin.Begin);
                XmlSerializer ser = new XmlSerializer(t);
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are refused and no external resolver is used while reading; any parse or
                // type error returns null instead of throwing.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                return ser.Deserialize(XmlReader.Create(memoryStream, settings));
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Serialize an object to a binary buffer
        public static byte[] SerializeBinary(object o)
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            MemoryStream memoryStream = new MemoryStream();
            binaryFormatter.Serialize(memoryStream, o);
            return memoryStream.ToArray();
        }

        // Unserialize an object from a binary buffer
        public static object UnserializeBinary(byte[] buf)
        {
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                memoryStream.Write(buf, 0, buf.Length);
                memoryStream.Seek(0, SeekOrigin.Begin);
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // Any failure, including malformed or truncated input, returns null.
                return binaryFormatter.Deserialize(memoryStream);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void SerializeToClipboard(object o, Type t)
        {
            XmlSerializer ser = new XmlSerializer(t);
            MemoryStream memoryStream = new MemoryStream();
            ser.Serialize(memoryStream, o);
            // Passing true asks the clipboard to keep the text after the application exits.
            Clipboard.SetDataObject(utf8encoding.GetString(memoryStream.ToArray()), true);
        }

        public static object UnSerializeFromClipboard(Type t)
        {
            try
            {
                // When the clipboard holds no text, GetData gives null, GetBytes then throws, and
                // the method returns null.
                string o = (string)Clipboard.GetDataObject().GetData(typeof(string));
                MemoryStream memoryStream = new MemoryStream();
                byte[] sByte = utf8encoding.GetBytes(o);
                memoryStream.Write(sByte, 0, sByte.Length);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                XmlSerializer ser = new XmlSerializer(t);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                return ser.Deserialize(XmlReader.Create(memoryStream, settings));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Indexed by power-state code 0 to 16 and matched index for index by PowerStatesShort;
        /// index 16 is used when no state could be read.
        /// </summary>
        public static string[] PowerStatesLong = new string[]{
			"Full power (S0)",
			"Sleeping with full context (S1)",
			"Sleeping without context (S2)",
			"Sleeping with memory context only (S3)",
			"Hybernating (S4)",
			"Soft off (S5)",
			"Hybernating / Soft Off (S4 or S5)",
			"Mechanical off",
			"Sleep state (S1,S2 or S3)",
			"Sleep state (S1,S2,S3 or S4)",
			"Softoff override",
			"Powered on (Legacy on)",
			"Powered off (Legacy off)",
			"Unknown Power State (Code 13)",
			"Unknown Power State (Code 14)",
			"Unknown Power State (Code 15)",
			"Unable to obtain power state"
		};

        public static string[] PowerStatesShort = new string[]{
			"S0",
			"S1",
			"S2",
			"S3",
			"S4",
			"S5",
			"S4/S5",
			"OFF",
			"S1/S3",
			"S1/S4",
			"OFF",
			"ON",
			"OFF",
			"#13",
			"#14",
			"#15",
			"N/A"
		};

        public static ListViewItem GetItemWithTag(ListView listview, object tag)
        {
            foreach (ListViewItem i in listview.Items)
            {
                // Compares with Equals, so every item must have a non-null Tag; the first match
                // wins, and null is returned if none matches.
                if (i.Tag.Equals(tag)) return i;
            }
            return null;
        }

        public static void CheckAllItems(ListView listview)
        {
            foreach (ListViewItem i in listview.Items)
            {
                i.Checked = true;
            }
        }

        public static void RemoveAllCheckedItems(ListView listview)
        {
            ArrayList itemsToRemove = new ArrayList();
            // Checked items are collected first, because removing them while enumerating Items
            // would break the enumeration.
            foreach (ListViewItem i in listview.Items)
            {
                if (i.Checked == true) { itemsToRemove.Add(i); }
            }
            foreach (ListViewItem i in itemsToRemove)
            {
                listview.Items.Remove(i);
            }
        }

        public static ArrayList GetNodeTagsofTypeRec(TreeNode node, Type tagType)
        {
            ArrayList list = new ArrayList();
            GetNodeTagsofTypeRecEx(ref list, node, tagType);
            return list;
        }

        private static void GetNodeTagsofTypeRecEx(ref ArrayList list, TreeNode node, Type tagType)
        {
            foreach (TreeNode t in node.Nodes)
            {
                // Needs an exact type match, so subclasses do not count; the children of a
                // matching node are not searched, while other nodes are searched recursively.
                if ((t.Tag != null) && (t.Tag.GetType() == tagType)) { list.Add(t.Tag); } else { GetNodeTagsofTypeRecEx(ref list, t, tagType); }
            }
        }

        public static string FilterStr(string s)
        {
            // Cuts at the first NUL, then swaps (TM), (R) and (C) for their symbols, e.g.
            // "Board(TM) X\0\0" becomes "Board™ X"; blank input becomes "(Not Specified)".
            if (s.IndexOf('\0') >= 0) s = s.Substring(0, s.IndexOf('\0'));
            s = s.Replace("(TM)", "\u2122").Replace("(R)", "\u00AE").Replace("(C)", "\u00A9").Trim();
            if (s.Length == 0) s = "(Not Specified)";
            return s;
        }

        public static string FilterAmtName(string name)
        {
            name = name.Replace(" ", "");
            name = name.Replace(":", "");
            name = name.Replace(",", "");
            name = name.Replace("<", "");
            name = name.Replace(">", "");
            name = name.Replace("&", "");
            name = name.Replace("\"", "");
            name = name.Trim();
            string r = "";
            foreach (char c in name)
            {
                // Keeps only printable ASCII from '!' to '~' and then caps it at 16 characters,
                // e.g. "My PC: <lab>" becomes "MyPClab".
                if ((c > ' ') && (c < 127)) r += c;
            }
            if (r.Length > 16) r = r.Substring(0, 16);
            return r;
        }

        public static string FilterWirelessProfileName(string name)
        {
            name = name.Replace("\\", "");
            name = name.Replace("/", "");
            name = name.Replace(":", "");
            name = name.Replace("*", "");
            name = name.Replace("?", "");
            name = name.Replace("<", "");
            name = name.Replace(">", "");
            name = name.Replace("|", "");
            name = name.Replace("\"", "");
            // Spaces and other characters survive; only the listed ones are removed before the cap
            // of 32.
            if (name.Length > 32) name = name.Substring(0, 32);
            return name;
        }

        public static string FilterNumber(string number)
        {
            string r = "";
            foreach (char c in number)
            {
                if ((c >= '0') && (c <= '9')) r += c;
            }
            // Keeps digits only and caps the result at 5, e.g. "12a34567" becomes "12345".
            if (r.Length > 5) r = r.Substring(0, 5);
            return r;
        }

        public static string FilterIpAddress(string number)
        {
            string r = "";
            foreach (char c in number)
            {
                // Keeps only digits, dots and colons, capped at 30 characters.
                if ((c >= '0') && (c <= '9')) r += c;
                if (c == '.') r += c;
                if (c == ':') r += c;
            }
            if (r.Length > 30) r = r.Substring(0, 30);
            return r;
        }

        public static void FilterIpAddress(TextBox textbox)
        {
            int start = textbox.SelectionStart;
            int len = textbox.SelectionLength;
            // Assigning Text moves the caret, so the saved selection is put back afterwards.
            textbox.Text = FilterIpAddress(textbox.Text);
            textbox.SelectionStart = start;
            textbox.SelectionLength = len;
        }

        public static TreeNode GetNodeWithTag(TreeNode root, object tag)
        {
            // Compares references with ==, not Equals, and looks at direct children only.
            foreach (TreeNode n in root.Nodes) { if (n.Tag == tag) { return n; } }
            return null;
        }

        public static TreeNode GetNodeWithTagRec(TreeNode root, object tag)
        {
            foreach (TreeNode n in root.Nodes)
            {
                // Depth-first: a node is checked before its children, and the first hit is
                // returned.
                if (n.Tag == tag) return n;
                if (n.Nodes.Count > 0)
                {
                    TreeNode tn = GetNodeWithTagRec(n, tag);
                    if (tn != null) return tn;
                }
            }
            return null;
        }

        public static void CheckAllNodes(TreeNode root)
        {
            // Only the direct children are checked; the root itself is left as it is.
            foreach (TreeNode n in root.Nodes) { n.Checked = true; }
        }

        public static void CheckAllNodesRec(TreeNode root)
        {
            foreach (TreeNode n in root.Nodes) { n.Checked = true; CheckAllNodesRec(n); }
        }
        public static void DeleteCheckedNodes(TreeNode root)
        {
            ArrayList nodesToDelete = new ArrayList();
            foreach (TreeNode n in root.Nodes)
            {
                if (n.Checked == true) { nodesToDelete.Add(n); }
            }
            foreach (TreeNode n in nodesToDelete) { root.Nodes.Remove(n); }
        }

        public static void DeleteCheckedNodesRec(TreeNode root)
        {
            ArrayList nodesToDelete = new ArrayList();
            foreach (TreeNode n in root.Nodes)
            {
                if (n.Checked == true) { nodesToDelete.Add(n); }
            }
            // Only checked direct children are removed, together with all their descendants.
            foreach (TreeNode n in nodesToDelete) { root.Nodes.Remove(n); }
            // After checked nodes are removed at this level, the method recurses into the nodes
            // that remain.
            foreach (TreeNode n in root.Nodes) { DeleteCheckedNodesRec(n); }
        }

        public static string BytesToHex(byte[] buf)
        {
            StringBuilder builder = new StringBuilder(buf.Length);
            foreach (byte b in buf)
            {
                // Two uppercase hex digits per byte with no separator, e.g. {0x0A, 0xFF} gives
                // "0AFF".
                builder.Append(b.ToString("X02"));
            }
            return builder.ToString();
        }
    }
}
