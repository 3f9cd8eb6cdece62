using System;
using Org.BouncyCastle.Math;

namespace Org.BouncyCastle.Utilities.Net
{
	/// <summary>
	/// Validation helpers for textual IPv4 and IPv6 addresses.
	/// </summary>
	public class IPAddress
	{
		/// <summary>
		/// Validate the given IPv4 or IPv6 address.
		/// </summary>
		/// <param name="address">the IP address as a string.</param>
		/// <returns>true if a valid address, false otherwise</returns>
		public static bool IsValid(
			string address)
		{
			// Tries IPv4 first. A null address throws on Length rather than returning false.
			return IsValidIPv4(address) || IsValidIPv6(address);
		}

		/**
		 * Validate the given IPv4 address.
		 * 
		 * @param address the IP address as a string.
		 * 
		 * @return true if a valid address, false otherwise
		 */
		private static bool IsValidIPv4(
			string address)
		{
			if (address.Length == 0)
			{
				return false;
			}

			int octets = 0;

			// The appended '.' terminates the last octet. Since temp ends with a delimiter,
			// IndexOf always finds one while start is inside temp, so pos is never -1.
			string temp = address + ".";
			
			int start = 0;
			while (start < temp.Length)
			{
				int pos = temp.IndexOf('.', start);
				// An empty segment, as in "1..2.3" or a leading dot, stops the scan and leaves the
				// final count to decide.
				if (pos > start)
				{
					// Rejects a fifth octet before parsing it.
					if (octets == 4)
					{
						return false;
					}
					try
					{
						BigInteger octet = new BigInteger(temp.Substring(start, pos - start));
						// Decimal 0 to 255 fits in 8 bits. "256" has bit length 9 and fails, and
						// the sign test rejects "-1".
						if (octet.SignValue < 0 || octet.BitLength > 8)
						{
							return false;
						}
					}
					catch (FormatException)
					{
						return false;
					}

					start = pos + 1;
					octets++;
				}
				else
				{
					break;
				}
			}

			return octets == 4;
		}

		/**
		 * Validate the given IPv6 address.
		 * 
		 * @param address the IP address as a string.
		 * 
		 * @return true if a valid address, false otherwise
		 */
		private static bool IsValidIPv6(
			string address)
		{
			if (address.Length == 0)
			{
				return false;
			}

			int octets = 0;

			string temp = address + ":";
			
			int start = 0;
			while (start < temp.Length)
			{
				int pos = temp.IndexOf(':', start);
				// Groups are hexadecimal, 0 to ffff. The compressed "::" form gives an empty
				// segment that stops the scan with fewer than eight groups, so "fe80::1" is
				// rejected.
				if (pos > start)
				{
					if (octets == 8)
					{
						return false;
					}
					try
					{
						BigInteger octet = new BigInteger(temp.Substring(start, pos - start), 16);
						if (octet.SignValue < 0 || octet.BitLength > 16)
						{
							return false;
						}
					}
					catch (FormatException)
					{
						return false;
					}

					start = pos + 1;
					octets++;
				}
				else
				{
					break;
				}
			}

			// Exactly eight groups are required.
			return octets == 8;
		}
	}
}
