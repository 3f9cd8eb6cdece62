using System;
using System.IO;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Utilities.Encoders
{
	/// <summary>
	/// A streaming UrlBase64 encode/decoder.
	/// </summary>
	public class UrlBase64
	{
		/// <summary>
		/// A single encoder instance is shared by every call.
		/// </summary>
		private static readonly IEncoder encoder = new UrlBase64Encoder();

		/// <summary>
		/// encode the input data producing a url base 64 encoded byte array.
		/// </summary>
		/// <returns>A byte array containing the url base 64 encoded data.</returns>
		public static byte[] Encode(
			byte[]	data)
		{
			MemoryStream bOut = new MemoryStream();
			
			try
			{
				// A null data array throws on Length.
				encoder.Encode(data, 0, data.Length, bOut);
			}
			catch (IOException e)
			{
				// Rewrapped as a plain Exception with the original as InnerException, so callers
				// catching IOException will not see it here.
				throw new Exception("exception encoding URL safe base64 string: " + e.Message, e);
			}

			return bOut.ToArray();
		}
		
		/// <summary>
		/// Encode the byte data writing it to the given output stream.
		/// </summary>
		/// <returns>The number of bytes produced.</returns>
		public static int Encode(
			byte[]			data,
			Stream			outStr)
		{
			// Unlike the array-returning overloads, the stream overloads let an IOException
			// propagate unwrapped.
			return encoder.Encode(data, 0, data.Length, outStr);
		}

		/// <summary>
		/// decode the url base 64 encoded input data - it is assumed the input data is valid.
		/// </summary>
		/// <returns>A byte array representing the decoded data.</returns>
		public static byte[] Decode(
			byte[]	data)
		{
			MemoryStream bOut = new MemoryStream();
			
			try
			{
				// The input is assumed valid. The encoder's handling of bad input passes through
				// unchanged, except IOException, which is wrapped.
				encoder.Decode(data, 0, data.Length, bOut);
			}
			catch (IOException e)
			{
				throw new Exception("exception decoding URL safe base64 string: " + e.Message, e);
			}

			return bOut.ToArray();
		}

		/// <summary>
		/// decode the URL safe base 64 encoded input data writing it to the given output stream,
		/// whitespace characters will be ignored.
		/// </summary>
		/// <returns>The number of bytes produced.</returns>
		public static int Decode(
			byte[]			data,
			Stream			outStr)
		{
			return encoder.Decode(data, 0, data.Length, outStr);
		}

		/// <summary>
		/// decode the URL safe base 64 encoded string data - whitespace will be ignored.
		/// </summary>
		/// <returns>A byte array representing the decoded data.</returns>
		public static byte[] Decode(
			string	data)
		{
			MemoryStream bOut = new MemoryStream();
			
			try
			{
				encoder.DecodeString(data, bOut);
			}
			catch (IOException e)
			{
				throw new Exception("exception decoding URL safe base64 string: " + e.Message, e);
			}

			return bOut.ToArray();
		}
		
		/// <summary>
		/// Decode the URL safe base 64 encoded string data writing it to the given output stream,
		/// whitespace characters will be ignored.
		/// </summary>
		/// <returns>The number of bytes produced.</returns>
		public static int Decode(
			string			data,
			Stream			outStr)
		{
			return encoder.DecodeString(data, outStr);
		}
	}
}
