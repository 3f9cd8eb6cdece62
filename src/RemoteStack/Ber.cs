/*
 * Decodes BER-encoded bytes, as used by SNMP, into a tree of C# objects. DecodeBER walks a byte
 * range reading a tag byte and a length, and turns each element into an int, uint, IPAddress,
 * BerOCTETS, BerOID or, by recursion, a nested BerSEQUENCE. A BerSEQUENCE keeps these in an
 * ArrayList. ToString and GetDebugString turn that tree back into text, recursing into nested
 * sequences. Elements with other tags are skipped, and decoding stops without error at the first
 * element that would run past the range.
 */
using System;
using System.Collections;
using System.Net;

namespace RALSATOR.RemoteStack
{
    public class BerSEQUENCE
    {
        /// <summary>
        /// All the data of this sequence (each object to show the object type as C# types)
        /// </summary>
        public ArrayList sequence;

        public BerSEQUENCE(ArrayList sequence)
        {
            this.sequence = sequence;
        }

        public override string ToString()
        {
            string s = "{";
            foreach (Object o in sequence)
            {
                // A length of 1 means only the opening brace has been written, so the separator
                // goes before every item but the first.
                if (s.Length != 1)
                    s += ", ";
                s += o.ToString();
            }
            s += "}";
            return s;
        }

        public string GetDebugString()
        {
            return GetDebugString("");
        }
        public string GetDebugString(string ident)
        {
            string s = ident + "SEQUENCE:\r\n";
            s += ident + "{\r\n";
            foreach (Object o in sequence)
            {
                // Types are compared exactly with GetType, and items of any type not tested here
                // are left out of the debug text.
                if (o.GetType() == typeof(BerSEQUENCE))
                {
                    s += ((BerSEQUENCE)o).GetDebugString(ident + "   ");
                }
                if (o.GetType() == typeof(BerOCTETS))
                {
                    BerOCTETS v = (BerOCTETS)o;
                    s += ident + "   OCTETS:\r\n";
                    s += ident + "   {\r\n";
                    s += ident + "      " + v.ToString() + "\r\n";
                    s += ident + "   }\r\n";
                }
                if (o.GetType() == typeof(BerOID))
                {
                    BerOID v = (BerOID)o;
                    s += ident + "   OID: " + v.ToString() + "\r\n";
                }
                if (o.GetType() == typeof(int))
                {
                    s += ident + "   INTEGER: " + ((int)o).ToString() + "\r\n";
                }
                if (o.GetType() == typeof(uint))
                {
                    s += ident + "   UINTEGER: " + ((uint)o).ToString() + "\r\n";
                }
                if (o.GetType() == typeof(IPAddress))
                {
                    s += ident + "   IPADDRESS: " + ((IPAddress)o).ToString() + "\r\n";
                }
            }
            s += ident + "}\r\n";
            return s;
        }

        static System.Text.UTF8Encoding utf8encoder = new System.Text.UTF8Encoding();

        static public BerSEQUENCE DecodeBER(byte[] buffer, int off, int len)
        {
            int i = off;
            // Clamping to the buffer length keeps a range that claims more bytes than the buffer
            // holds from reading past its end.
            int end = Math.Min(off + len, buffer.Length);
            ArrayList contents = new ArrayList();
            // At least a tag byte and a length byte must remain before an element can be read.
            while (i + 1 < end)
            {
                byte ident = buffer[i];
                int length = buffer[i + 1];
                // decode the length of the element
                if (length == 0x81)
                {
                    if (i + 2 >= end)
                        break;
                    // i is moved past each extra length byte, so i + 2 still points at the first
                    // content byte below.
                    length = buffer[i + 2];
                    i ++;
                }
                else if (length == 0x82)
                {
                    if (i + 3 >= end)
                        break;
                    // Two big-endian length bytes: 0x82 0x01 0x2C gives (1 << 8) + 0x2C = 300.
                    length = (buffer[i + 2] << 8) + buffer[i + 3];
                    i += 2;
                }
                // the element must lie within the available data
                if (i + 2 + length > end)
                    break;

                switch(ident)
                {
                // INTEGER
                case 2:
                    // v starts at -1 when the first content byte has its high bit set, which
                    // sign-extends the value. Content 0xFF 0x38 gives -1 << 8 = -256, plus 0xFF is
                    // -1, then -256 plus 0x38 is -200. Empty content gives 0.
                    int k = 0, v = (length > 0 && (buffer[i + 2] & 0x80) != 0) ? -1 : 0;
                    for(; k < length; k ++)
                    {
                        v = v << 8;
                        v += buffer[i + 2 + k];
                    }
                    contents.Add(v);
                    break;
                // OCTETS
                case 4:
                    byte[] octets = new Byte[length];
                    Array.Copy(buffer, i + 2, octets, 0, length);
                    contents.Add(new BerOCTETS(octets));
                    break;
                // IPAddress
                case 64:
                    // The content bytes are handed to IPAddress as they are: 4 bytes make an IPv4
                    // address and 16 an IPv6 one.
                    byte[] ipaddr = new Byte[length];
                    Array.Copy(buffer, i + 2, ipaddr, 0, length);
                    contents.Add(new IPAddress(ipaddr));
                    break;
                // UINTEGER
                case 67:
                    // No sign extension here. Content 0x00 0xFF 0xFF 0xFF 0xFF gives 4294967295,
                    // because the leading zero is shifted out of the 32-bit value.
                    if (length != 0)
                    {
                        uint uv = 0;
                        for (int m = 0; m < length; m ++)
                            uv = (uv << 8) + buffer[i + 2 + m];
                        contents.Add(uv);
                    }
                    else
                        contents.Add((uint)0);
                    break;
                // OID
                case 6:
                    ArrayList oid = new ArrayList();
                    // An empty OID is not added to the contents at all, since the break comes
                    // before the Add.
                    if (length == 0)
                        break;
                    // The first byte packs the first two arcs as 40 * X + Y: 0x2B = 43 gives 1 and
                    // 3.
                    int sint = buffer[i + 2];
                    oid.Add(sint / 40);
                    oid.Add(sint % 40);
                    for(int j = 1; j < length; j ++)
                    {
                        sint = buffer[i + 2 + j];
                        // A byte with the high bit set is joined with the following bytes up to one
                        // without the high bit: 0x86 0x48 gives (6 << 7) + 0x48 = 840. If it is the
                        // last byte, its raw value is kept.
                        if ((sint & 0x80) != 0 && j + 1 < length)
                        {
                            sint &= 0x7F;
                            // When this loop ends, j points at the last byte it consumed, and the
                            // for loop's j++ then moves on to the next arc.
                            while (j + 1 < length && (buffer[i + 2 + j] & 0x80) != 0)
                            {
                                j ++;
                                sint = (sint << 7) + (buffer[i + 2 + j] & 0x7F);
                            }
                            oid.Add(sint);
                        }
                        else
                            oid.Add(sint);
                    }
                    contents.Add(new BerOID((int[])oid.ToArray(typeof(int))));
                    break;
                // SEQUENCE and constructed
                case 0x30:
                    // The nested call gets only this element's content range, so its contents end
                    // up as one BerSEQUENCE item here.
                    contents.Add(BerSEQUENCE.DecodeBER(buffer, i + 2, length));
                    break;
                // snmp specific constructed
                case 0xa4:
                    contents.Add(BerSEQUENCE.DecodeBER(buffer, i + 2, length));
                    break;

                default:
                    break;
                }
                // This skips the tag byte, the length byte and the content; any extra length bytes
                // were already skipped when the length was decoded.
                i += 2 + length;
            }
            return new BerSEQUENCE(contents);
        }
    }

    public class BerOID
    {
        /// <summary>
        /// the OID in an int array form
        /// </summary>
        public int[] oid;
        public BerOID(int[] oid)
        {
            this.oid = oid;
        }

        public override string ToString()
        {
            string s = "\"";
            for (int i = 0; i < oid.Length; i++)
            {
                if (s.Length != 1)
                    s += ".";
                s += oid[i].ToString();
            }
            s += "\"";
            return s;
        }
    }

    public class BerOCTETS
    {
        /// <summary>
        /// contains all the bytes of this OCTETS element
        /// </summary>
        public byte[] octets;

        /// <summary>
        /// true if there are no null bytes in this OCTETS element
        /// </summary>
        public bool text;

        public BerOCTETS(byte[] octets)
        {
            this.octets = octets;
            this.text = true;
            // A single zero byte marks the value as binary. An empty array stays text.
            foreach (byte b in octets)
                if (b == (byte)0)
                {
                    this.text = false;
                    break;
                }
        }

        /// <summary>
        /// The given flag is kept without scanning the bytes.
        /// </summary>
        public BerOCTETS(byte[] octets, bool text)
        {
            this.octets = octets;
            this.text = text;
        }

        public string GetString()
        {
            // The bytes are decoded as UTF-8 whatever the text flag says.
            return System.Text.UTF8Encoding.UTF8.GetString(octets, 0, octets.Length);
        }

        public override string ToString()
        {
            if (text)
                return "\"" + System.Text.UTF8Encoding.UTF8.GetString(octets, 0, octets.Length) + "\"";
            else
            {
                // Binary values are shown as comma-separated hex pairs: the bytes 0 and 255 give
                // "00,FF".
                string s = "\"";
                for (int i = 0; i < octets.Length; i++)
                {
                    if (s.Length != 1)
                        s += ",";
                    s += octets[i].ToString("X2");
                }
                s += "\"";
                return s;
            }
        }
    }
}
