/*
 * Turns special keys into the byte sequences sent to the remote terminal, with one table per key
 * mode. An abstract base owns a dictionary from key to byte sequence, which each subclass fills in
 * its constructor. The base's Translate method answers every request from that dictionary. Escape
 * is handled ahead of the table by a flag, so the Escape entries the subclasses add are never
 * read. Each call returns a fresh array, or null when the key has no entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RALSATOR.AmtSpecific
{
    internal abstract class MappedSpecialKeyBuilder: ITerminalSpecialKeyBuilder
    {
        // Members
        private readonly Dictionary<Keys, byte[]> _mapping = new Dictionary<Keys,byte[]>();
        /// <summary>
        /// When true, Escape yields two 27 bytes instead of one; it starts false, and only the
        /// setter changes it.
        /// </summary>
        private bool _sendEscTwice;
        
        protected MappedSpecialKeyBuilder()
        {}

        /// <summary>
        /// Exposed to subclasses so their constructors can fill it; Dictionary.Add throws on a
        /// duplicate key, so adding one key twice makes the constructor fail.
        /// </summary>
        protected Dictionary<Keys, byte[]> Mapping
        {
            get { return this._mapping; }
        }

        #region ITerminalSpecialKeyBuilder Members

        public bool SendEscTwice
        {
            get { return this._sendEscTwice; }
            set { this._sendEscTwice = value; }
        }

        /// <summary>
        /// Escape is answered first from SendEscTwice, then any other key is looked up in the
        /// table; for example, F3 on a VT100PlusKeyBuilder gives a new array {27, 79, 82}, while
        /// F11 on an IntelKeyBuilder gives null because that table stops at F10.
        /// </summary>
        public byte[] Translate(System.Windows.Forms.Keys key, bool Alt, bool Control, bool Shift)
        {
            // REMARKS: The escape could not be in the mapping because if it was a mapping the 
            //    VT Terminal Intel Amt RealView wouldn't work!

            // handle escape key according to mode flag
            if (key == Keys.Escape)
            {
                // A new array is built on each call, so a caller may change the result without
                // affecting later calls.
                return this.SendEscTwice ? new byte[] { 27, 27 } : new byte[] { 27 };
            }

            // handle other keys according to mapping
            if (!this.Mapping.ContainsKey(key))
            {
                // Callers must expect null for any key without an entry, such as letters and
                // digits.
                return null;
            }

            // Return copy of mapping bytes to avoid modification of mapping
            byte[] mapping = this.Mapping[key];
            // A new array per call lets the caller alter or keep the result without changing the
            // shared table.
            byte[] copy = new byte[mapping.Length];
            int pos = 0;
            Buffer.BlockCopy(mapping, 0, copy, pos, mapping.Length);

            return copy;
        }

        #endregion
    }

    /// <summary>
    /// The Intel table holds 22 keys and covers F1 to F10 only; Prior and Next take three bytes
    /// here, unlike the two-byte forms in the other tables.
    /// </summary>
    internal class IntelKeyBuilder : MappedSpecialKeyBuilder
    {
        public IntelKeyBuilder()
        {
            this.Mapping.Add(Keys.Return, new byte[] { 13, 10 });
            // Never reached by Translate, which returns Escape before consulting the table.
            this.Mapping.Add(Keys.Escape, new byte[] { 27 });
            this.Mapping.Add(Keys.Up, new byte[] { 27, 91, 65 });
            this.Mapping.Add(Keys.Down, new byte[] { 27, 91, 66 });
            this.Mapping.Add(Keys.Right, new byte[] { 27, 91, 67 });
            this.Mapping.Add(Keys.Left, new byte[] { 27, 91, 68 });
            this.Mapping.Add(Keys.Home, new byte[] { 27, 91, 72 });
            this.Mapping.Add(Keys.End, new byte[] { 27, 91, 75 });
            this.Mapping.Add(Keys.Insert, new byte[] { 27, 91, 64 });
            this.Mapping.Add(Keys.Delete, new byte[] { 27, 91, 80 });
            this.Mapping.Add(Keys.Prior, new byte[] { 27, 91, 63 });
            this.Mapping.Add(Keys.Next, new byte[] { 27, 91, 47 });
            // Every function key in this table is four bytes long, and all share the same first
            // three bytes.
            this.Mapping.Add(Keys.F1, new byte[] { 27, 91, 79, 80 });
            this.Mapping.Add(Keys.F2, new byte[] { 27, 91, 79, 81 });
            this.Mapping.Add(Keys.F3, new byte[] { 27, 91, 79, 119 });
            this.Mapping.Add(Keys.F4, new byte[] { 27, 91, 79, 120 });
            this.Mapping.Add(Keys.F5, new byte[] { 27, 91, 79, 116 });
            this.Mapping.Add(Keys.F6, new byte[] { 27, 91, 79, 117 });
            this.Mapping.Add(Keys.F7, new byte[] { 27, 91, 79, 113 });
            this.Mapping.Add(Keys.F8, new byte[] { 27, 91, 79, 114 });
            this.Mapping.Add(Keys.F9, new byte[] { 27, 91, 79, 112 });
            this.Mapping.Add(Keys.F10, new byte[] { 27, 91, 79, 77 });
        }
    }

    /// <summary>
    /// Shares Return, the arrows, Home, End, Insert and Delete with the Intel table, but adds F11
    /// and F12.
    /// </summary>
    internal class AlternativeKeyBuilder : MappedSpecialKeyBuilder
    {
        public AlternativeKeyBuilder()
        {
            this.Mapping.Add(Keys.Return, new byte[] { 13, 10 });
            this.Mapping.Add(Keys.Escape, new byte[] { 27 });
            this.Mapping.Add(Keys.Up, new byte[] { 27, 91, 65 });
            this.Mapping.Add(Keys.Down, new byte[] { 27, 91, 66 });
            this.Mapping.Add(Keys.Right, new byte[] { 27, 91, 67 });
            this.Mapping.Add(Keys.Left, new byte[] { 27, 91, 68 });
            this.Mapping.Add(Keys.Home, new byte[] { 27, 91, 72 });
            this.Mapping.Add(Keys.End, new byte[] { 27, 91, 75 });
            this.Mapping.Add(Keys.Insert, new byte[] { 27, 91, 64 });
            this.Mapping.Add(Keys.Delete, new byte[] { 27, 91, 80 });
            this.Mapping.Add(Keys.Prior, new byte[] { 27, 63 });
            this.Mapping.Add(Keys.Next, new byte[] { 27, 47 });
            // Function keys here are two bytes: 27 followed by one byte that differs per key.
            this.Mapping.Add(Keys.F1, new byte[] { 27, 49 });
            this.Mapping.Add(Keys.F2, new byte[] { 27, 50 });
            this.Mapping.Add(Keys.F3, new byte[] { 27, 51 });
            this.Mapping.Add(Keys.F4, new byte[] { 27, 52 });
            this.Mapping.Add(Keys.F5, new byte[] { 27, 53 });
            this.Mapping.Add(Keys.F6, new byte[] { 27, 54 });
            this.Mapping.Add(Keys.F7, new byte[] { 27, 55 });
            this.Mapping.Add(Keys.F8, new byte[] { 27, 56 });
            this.Mapping.Add(Keys.F9, new byte[] { 27, 57 });
            this.Mapping.Add(Keys.F10, new byte[] { 27, 48 });
            this.Mapping.Add(Keys.F11, new byte[] { 27, 33 });
            this.Mapping.Add(Keys.F12, new byte[] { 27, 64 });
        }
    }

    /// <summary>
    /// Has the same navigation entries as AlternativeKeyBuilder; only the function keys differ.
    /// </summary>
    internal class VT100PlusKeyBuilder : MappedSpecialKeyBuilder
    {
        public VT100PlusKeyBuilder()
        {
            this.Mapping.Add(Keys.Return, new byte[] { 13, 10 });
            this.Mapping.Add(Keys.Escape, new byte[] { 27 });
            this.Mapping.Add(Keys.Up, new byte[] { 27, 91, 65 });
            this.Mapping.Add(Keys.Down, new byte[] { 27, 91, 66 });
            this.Mapping.Add(Keys.Right, new byte[] { 27, 91, 67 });
            this.Mapping.Add(Keys.Left, new byte[] { 27, 91, 68 });
            this.Mapping.Add(Keys.Home, new byte[] { 27, 91, 72 });
            this.Mapping.Add(Keys.End, new byte[] { 27, 91, 75 });
            this.Mapping.Add(Keys.Insert, new byte[] { 27, 91, 64 });
            this.Mapping.Add(Keys.Delete, new byte[] { 27, 91, 80 });
            this.Mapping.Add(Keys.Prior, new byte[] { 27, 63 });
            this.Mapping.Add(Keys.Next, new byte[] { 27, 47 });
            // Function keys here are three bytes: 27 and 79, followed by one byte that rises by
            // one from F1 (80) to F12 (91).
            this.Mapping.Add(Keys.F1, new byte[] { 27, 79, 80 });
            this.Mapping.Add(Keys.F2, new byte[] { 27, 79, 81 });
            this.Mapping.Add(Keys.F3, new byte[] { 27, 79, 82 });
            this.Mapping.Add(Keys.F4, new byte[] { 27, 79, 83 });
            this.Mapping.Add(Keys.F5, new byte[] { 27, 79, 84 });
            this.Mapping.Add(Keys.F6, new byte[] { 27, 79, 85 });
            this.Mapping.Add(Keys.F7, new byte[] { 27, 79, 86 });
            this.Mapping.Add(Keys.F8, new byte[] { 27, 79, 87 });
            this.Mapping.Add(Keys.F9, new byte[] { 27, 79, 88 });
            this.Mapping.Add(Keys.F10, new byte[] { 27, 79, 89 });
            this.Mapping.Add(Keys.F11, new byte[] { 27, 79, 90 });
            this.Mapping.Add(Keys.F12, new byte[] { 27, 79, 91 });
        }
    }
}
