/*
 * Static helpers for the POS protocol: amount text conversion, BCD packing and XOR checksums used
 * to build 0x91 frames, PAN masking for logs, and a process-wide authorization counter.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Configuration;

namespace Infrastructure
{
	///<summary>
	///  Additional methods.
	///<summary>
	public class Utility
	{
		/// <summary>
		/// Returns a new random GUID string; unlike the other helpers it needs an instance.
		/// </summary>
		public String generateTraceNumber()
		{
			return Guid.NewGuid().ToString();
		}
		///<summary>
		///  Transform ascii coded string to number
		///<summary>
		public static int getPosAmnt(String amount)
		{
			// Leading '0' characters are trimmed first, then every remaining char is shifted down
			// by 0x30 and the result parsed, so a char 0x61 becomes '1'; a parse failure or null
			// input yields 0.
			try
			{
				return int.Parse(String.Join(String.Empty, amount.TrimStart(new char[] { '0' }).ToCharArray().Select(
						 c => (char)(c - (byte)0x30)
						 ).ToArray()));
			}
			catch (Exception e)
			{
				return 0;
			}
		}
		/// <summary>
		/// Same shift as getPosAmnt but returns the text unparsed; null input falls to the catch
		/// and gives "00".
		/// </summary>
		public static String getPosAmount(String amount)
		{
			try
			{
				return String.Join(String.Empty, amount.TrimStart(new char[] { '0' }).ToCharArray().Select(
					 c => (char)(c - (byte)0x30)
					 ).ToArray());
			}
			catch (Exception e)
			{
				return "00";
			}
		}
		///<summary>
		///  turns bytes to hex string.
		///<summary>
		public static String hexString(byte[] data)
		{
			return BitConverter.ToString(data);
		}
		///<summary>
		///  turns bytes to ascii text.
		///<summary>
		public static String AsciiStr(byte[] data)
		{
			return System.Text.Encoding.ASCII.GetString(data);
		}
		///<summary>
		///  Little bit masking (returns only last 4 digits (starting from right) )
		///<summary>
		public static String GetMasked(String pan)
		{
			String MaskedValue;

			// Keeps the last four chars and replaces the rest with X, e.g. 16 digits ending 3456
			// give twelve X then 3456; four or fewer chars are returned unchanged.
			if (pan.Count() > 4)
				MaskedValue = new String('X', pan.Count() - 4) + pan.Substring(pan.Count() - 4);
			else
				MaskedValue = pan;

			return MaskedValue;
		}
		///<summary>
		///  Check if passed value is IpAdress
		///<summary>
		private bool IsIPAddress(string address)
		{

			// Only the shape is checked: four dot-separated groups of one to three digits, so
			// groups above 255 still match.
			Regex regex = new Regex(@"^(\d{1,3})\.(\d{1,3})\.(\d{1,3})\.(\d{1,3})$");
			return regex.IsMatch(address);

		}
		///<summary>
		///  Check if passed value is Port
		///<summary>
		private bool IsValidPort(int port)
		{
			return port > 0 && port <= 65535;
		}
		public static byte[] StringToBCD(String data, bool toPad, int fixedSize)
		{
			// PadLeft never truncates, so input longer than fixedSize*2 keeps its length and
			// yields more than fixedSize bytes; "1000" with size 8 becomes 16 chars and ends in
			// bytes 0x10 0x00.
			if (data.Length != fixedSize * 2 && toPad)
				data = data.PadLeft(fixedSize * 2, '0');
			char[] tmpData = data.ToCharArray();
			byte[] retVal = new byte[(tmpData.Length + 1) / 2];
			// Each char pair becomes one byte, high nibble first; digits give 0-9 and uppercase
			// letters give their code minus 55 (A=10); the first other char stops packing and
			// leaves the remaining bytes zero.
			for (int i = 0; i < tmpData.Length / 2; i++)
			{
				if (tmpData[2 * i] >= '0' && tmpData[2 * i] <= '9')
					retVal[i] += (byte)((((byte)tmpData[2 * i]) - 48) * 16);
				else if (tmpData[2 * i] >= 'A' && tmpData[2 * i] <= 'Z')
					retVal[i] += (byte)((((byte)tmpData[2 * i]) - 65 + 10) * 16);
				else
					break;
				if (tmpData[2 * i + 1] >= '0' && tmpData[2 * i + 1] <= '9')
					retVal[i] += (byte)(((byte)tmpData[2 * i + 1]) - 48);
				else if (tmpData[2 * i + 1] >= 'A' && tmpData[2 * i + 1] <= 'Z')
					retVal[i] += (byte)(((byte)tmpData[2 * i + 1]) - 65 + 10);
				else
					break;
			}
			// An odd trailing char fills only the high nibble of the last byte.
			if (tmpData.Length % 2 == 1)
			{
				if (tmpData[tmpData.Length - 1] >= '0' && tmpData[tmpData.Length - 1] <= '9')
					retVal[tmpData.Length / 2] += (byte)((((byte)tmpData[tmpData.Length - 1]) - 48) * 16);
				else if (tmpData[tmpData.Length - 1] >= 'A' && tmpData[tmpData.Length - 1] <= 'Z')
					retVal[tmpData.Length / 2] += (byte)((((byte)tmpData[tmpData.Length - 1]) - 65 + 10) * 16);
			}
			return retVal;
		}
		/// <summary>
		/// XOR of every byte; an empty array gives 0.
		/// </summary>
		public static byte GetLRC(byte[] message)
		{
			int lrc = 0x00;
			foreach (byte b in message)
				lrc ^= b;
			return (byte)lrc;
		}
		/// <summary>
		/// Increments the shared counter and returns the new value only when an AuthorizationId app
		/// setting exists; otherwise the stored value is returned unchanged, e.g. 0 stays 0.
		/// </summary>
		public static Int32 getAuthorizationId()
		{
			Int32 authorizationId = LastAuthorizationId.Instance;
			if (ConfigurationManager.AppSettings["AuthorizationId"] != null)
				authorizationId = LastAuthorizationId.Instance = LastAuthorizationId.Instance+1;
			return authorizationId;
		}
	}
	///<summary>
	///  For holding LastAuthorizationId
	///<summary>
	public sealed class LastAuthorizationId
	{
		/// <summary>
		/// Process-wide counter shared by every caller of getAuthorizationId.
		/// </summary>
		private static volatile int instance = 0;
		private static Object syncRoot = new Object();

      private LastAuthorizationId() {}

      public static int Instance
      {
         get 
            {
               return instance;
            }
			set
			{
				instance = value;
			}
      }
	}
}
