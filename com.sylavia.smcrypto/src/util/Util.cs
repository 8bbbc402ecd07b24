/*
 * Converts among integers, byte arrays, BigInteger values and hex, binary or character strings
 * through independent static methods. Integers map to bytes least significant byte first, while
 * BigInteger values map to fixed 32-byte big-endian arrays. DecodeHex and HexToBytes throw on bad
 * hex, while HexStringToBytes and HexStringToInt map characters without checking them.
 */
namespace com.sylavia.smcrypto.util
{
	using IKVM.Runtime;

	using java.lang;

	using java.math;

	public class Util
	{
		/// <summary>
		/// Uppercase digits indexed by nibble value, used by the one-argument hex encoders.
		/// </summary>
		private static char[] HexDigits;

		/// <summary>
		/// Yields 32 big-endian bytes. A 33-byte toByteArray result carries a leading sign byte,
		/// which is dropped, and shorter ones are right-aligned behind zeros, so 1 becomes 31 zero
		/// bytes then 0x01. Null yields null.
		/// </summary>
		public static byte[] BigIntegerToBytes(BigInteger value)
		{
			if (value == null)
			{
				return null;
			}
			byte[] result;
			if (value.toByteArray().Length == 33)
			{
				result = new byte[32];
				ByteCodeHelper.arraycopy_primitive_1(value.toByteArray(), 1, result, 0, 32);
			}
			else if (value.toByteArray().Length == 32)
			{
				result = value.toByteArray();
			}
			else
			{
				result = new byte[32];
				for (int i = 0; i < 32 - value.toByteArray().Length; i++)
				{
					result[i] = 0;
				}
				ByteCodeHelper.arraycopy_primitive_1(value.toByteArray(), 0, result, 32 - value.toByteArray().Length, value.toByteArray().Length);
			}
			return result;
		}

		/// <summary>
		/// Little-endian, so 0x12345678 becomes {0x78, 0x56, 0x34, 0x12}. BytesToInt reverses it,
		/// and LongToBytes uses the same order over 8 bytes.
		/// </summary>
		public static byte[] IntToBytes(int value)
		{
			byte[] result = new byte[4];
			result[0] = (byte)((sbyte)(255 & value >> 0));
			result[1] = (byte)((sbyte)(255 & value >> 8));
			result[2] = (byte)((sbyte)(255 & value >> 16));
			result[3] = (byte)((sbyte)(255 & value >> 24));
			return result;
		}

		public static byte[] LongToBytes(long value)
		{
			byte[] result = new byte[8];
			for (int i = 0; i < 8; i++)
			{
				result[i] = (byte)((sbyte)((int)(255L & value >> i * 8)));
			}
			return result;
		}

		/// <summary>
		/// Masking with 255 cancels the sbyte sign extension, so each byte adds 0–255. Fewer than
		/// four bytes throws.
		/// </summary>
		public static int BytesToInt(byte[] bytes)
		{
			int result = 0;
			int part = (255 & (sbyte)bytes[0]) << 0;
			result |= part;
			part = (255 & (sbyte)bytes[1]) << 8;
			result |= part;
			part = (255 & (sbyte)bytes[2]) << 16;
			result |= part;
			part = (255 & (sbyte)bytes[3]) << 24;
			result |= part;
			return result;
		}

		/// <summary>
		/// Lowercase or other characters are not in the digit string, so indexOf gives -1, which
		/// the cast stores as 255.
		/// </summary>
		public static byte CharToByte(char ch)
		{
			return (byte)((sbyte)String.instancehelper_indexOf("0123456789ABCDEF", ch));
		}

		/// <summary>
		/// Character.digit accepts either letter case; index only labels the exception message.
		/// </summary>
		protected internal static int ToDigit(char ch, int index)
		{
			int digit = Character.digit(ch, 16);
			if (digit == -1)
			{
				string message = new StringBuilder().append("Illegal hexadecimal character ").append(ch).append(" at index ").append(index).toString();
				throw new RuntimeException(message);
			}
			return digit;
		}

		/// <summary>
		/// Masking with 240 before the shift keeps the high nibble in 0–15 despite sign extension,
		/// so 0xAB gives 'A' then 'B'. The output is twice the input length.
		/// </summary>
		protected internal static char[] EncodeHex(byte[] data, char[] digits)
		{
			int length = data.Length;
			char[] output = new char[length << 1];
			int index = 0;
			int position = 0;
			while (index < length)
			{
				output[position++] = digits[(240 & (sbyte)data[index]) >> 4];
				output[position++] = digits[15 & (sbyte)data[index]];
				index++;
			}
			return output;
		}

		/// <summary>
		/// Prepends zeros until str reaches length, so "AB" with 4 gives "00AB"; a longer str is
		/// cut to length, so "ABCDE" gives "ABCD".
		/// </summary>
		public static string LeftPad(string str, int length)
		{
			string padding = "";
			for (int i = 0; i < length - String.instancehelper_length(str); i++)
			{
				padding = new StringBuilder().append("0").append(padding).toString();
			}
			str = String.instancehelper_substring(new StringBuilder().append(padding).append(str).toString(), 0, length);
			return str;
		}

		protected internal static string EncodeHexString(byte[] data, char[] digits)
		{
			return String.newhelper(EncodeHex(data, digits));
		}

		/// <summary>
		/// Sums each digit times 16 raised to its distance from the end, so "1F" gives 15 + 16 =
		/// 31. Non-digits use ch - 55, making 'A' 10, and each step is computed in double and
		/// truncated by d2i.
		/// </summary>
		public static int HexStringToInt(string str)
		{
			str = String.instancehelper_toUpperCase(str);
			int length = String.instancehelper_length(str);
			int result = 0;
			for (int i = length; i > 0; i--)
			{
				int ch = String.instancehelper_charAt(str, i - 1);
				int digit;
				if (ch >= 48 && ch <= 57)
				{
					digit = ch - 48;
				}
				else
				{
					digit = ch - 55;
				}
				result = ByteCodeHelper.d2i(result + Math.pow(16.0, length - i) * digit);
			}
			return result;
		}

		public Util()
		{
		}

		/// <summary>
		/// A set top bit would read as negative, so a zero byte is prepended and {0x80} gives 128,
		/// not -128. Reading back a BigIntegerToBytes result for a non-negative value therefore
		/// gives that value.
		/// </summary>
		public static BigInteger BytesToBigInteger(byte[] bytes)
		{
			if ((sbyte)bytes[0] < 0)
			{
				byte[] positive = new byte[bytes.Length + 1];
				positive[0] = 0;
				ByteCodeHelper.arraycopy_primitive_1(bytes, 0, positive, 1, bytes.Length);
				return new BigInteger(positive);
			}
			return new BigInteger(bytes);
		}

		/// <summary>
		/// Adding 256 makes every radix-16 text three digits starting with '1', which is then
		/// dropped: 0x0A gives 266, then "10a", then "0a". The whole string is uppercased last.
		/// </summary>
		public static string BytesToHexString(byte[] bytes)
		{
			string text = "";
			for (int i = 0; i < bytes.Length; i++)
			{
				text = new StringBuilder().append(text).append(String.instancehelper_substring(Integer.toString(bytes[i] + 256, 16), 1)).toString();
			}
			text = String.instancehelper_toUpperCase(text);
			return text;
		}

		/// <summary>
		/// Null or empty gives null. Uppercasing lets CharToByte find letters, and an odd last
		/// character is ignored, so "0a1" gives {0x0A}.
		/// </summary>
		public static byte[] HexStringToBytes(string str)
		{
			if (str == null || String.instancehelper_equals(str, ""))
			{
				return null;
			}
			str = String.instancehelper_toUpperCase(str);
			int length = String.instancehelper_length(str) / 2;
			char[] chars = String.instancehelper_toCharArray(str);
			byte[] result = new byte[length];
			for (int i = 0; i < length; i++)
			{
				int position = i * 2;
				result[i] = (byte)((sbyte)((sbyte)CharToByte(chars[position]) << 4 | (sbyte)CharToByte(chars[position + 1])));
			}
			return result;
		}

		public static char[] EncodeHex(byte[] data)
		{
			return EncodeHex(data, Util.HexDigits);
		}

		public static string EncodeHexString(byte[] data)
		{
			return EncodeHexString(data, Util.HexDigits);
		}

		/// <summary>
		/// Each pair goes through ToDigit, which throws naming the bad character's position; "7f"
		/// gives {0x7F}.
		/// </summary>
		public static byte[] DecodeHex(char[] data)
		{
			int length = data.Length;
			if ((length & 1) != 0)
			{
				string message = "Odd number of characters.";
				throw new RuntimeException(message);
			}
			byte[] result = new byte[length >> 1];
			int index = 0;
			for (int i = 0; i < length; i += 2)
			{
				int value = ToDigit(data[i], i) << 4;
				value |= ToDigit(data[i + 1], i + 1);
				result[index] = (byte)(value & 255);
				index++;
			}
			return result;
		}

		/// <summary>
		/// Codes are appended in lowercase hex without padding, so "A" gives "41" but a newline
		/// gives only "a".
		/// </summary>
		public static string StringToHexString(string str)
		{
			string text = "";
			int length = String.instancehelper_length(str);
			for (int i = 0; i < length; i++)
			{
				int ch = String.instancehelper_charAt(str, i);
				string hex = Integer.toHexString(ch);
				text = new StringBuilder().append(text).append(hex).toString();
			}
			return text;
		}

		/// <summary>
		/// Cuts str into length / width chunks, dropping any leftover digits. It reverses
		/// StringToHexString only when every character there produced exactly width digits.
		/// </summary>
		public static string HexStringToString(string str, int width)
		{
			string text = "";
			int count = String.instancehelper_length(str) / width;
			for (int j = 0; j < count; j++)
			{
				int ch = (ushort)HexStringToInt(String.instancehelper_substring(str, j * width, (j + 1) * width));
				text = new StringBuilder().append(text).append((char)ch).toString();
			}
			return text;
		}

		/// <summary>
		/// Four bits per digit, so "A3" gives "10100011"; other characters add nothing.
		/// </summary>
		public static string HexStringToBinary(string str)
		{
			str = String.instancehelper_toUpperCase(str);
			string text = "";
			int length = String.instancehelper_length(str);
			for (int i = 0; i < length; i++)
			{
				int ch = String.instancehelper_charAt(str, i);
				switch (ch)
				{
				case 48:
					text = new StringBuilder().append(text).append("0000").toString();
					break;
				case 49:
					text = new StringBuilder().append(text).append("0001").toString();
					break;
				case 50:
					text = new StringBuilder().append(text).append("0010").toString();
					break;
				case 51:
					text = new StringBuilder().append(text).append("0011").toString();
					break;
				case 52:
					text = new StringBuilder().append(text).append("0100").toString();
					break;
				case 53:
					text = new StringBuilder().append(text).append("0101").toString();
					break;
				case 54:
					text = new StringBuilder().append(text).append("0110").toString();
					break;
				case 55:
					text = new StringBuilder().append(text).append("0111").toString();
					break;
				case 56:
					text = new StringBuilder().append(text).append("1000").toString();
					break;
				case 57:
					text = new StringBuilder().append(text).append("1001").toString();
					break;
				case 65:
					text = new StringBuilder().append(text).append("1010").toString();
					break;
				case 66:
					text = new StringBuilder().append(text).append("1011").toString();
					break;
				case 67:
					text = new StringBuilder().append(text).append("1100").toString();
					break;
				case 68:
					text = new StringBuilder().append(text).append("1101").toString();
					break;
				case 69:
					text = new StringBuilder().append(text).append("1110").toString();
					break;
				case 70:
					text = new StringBuilder().append(text).append("1111").toString();
					break;
				}
			}
			return text;
		}

		/// <summary>
		/// Uses fixed two-digit chunks, so "41" becomes 'A'.
		/// </summary>
		public static string HexToString(string str)
		{
			string text = "";
			int length = String.instancehelper_length(str) / 2;
			for (int i = 0; i < length; i++)
			{
				string pair = String.instancehelper_substring(str, i * 2, i * 2 + 2);
				int value = HexStringToInt(pair);
				int ch = (ushort)value;
				string part = String.valueOf((char)ch);
				text = new StringBuilder().append(text).append(part).toString();
			}
			return text;
		}

		/// <summary>
		/// Pads to an even digit count, then applies LeftPad: 255 with 4 gives "FF", then "00FF",
		/// and 0x100 gives "0100".
		/// </summary>
		public static string IntToHexString(int value, int length)
		{
			string text = Integer.toHexString(value);
			if (String.instancehelper_length(text) % 2 == 1)
			{
				text = new StringBuilder().append("0").append(text).toString();
			}
			return Util.LeftPad(String.instancehelper_toUpperCase(text), length);
		}

		/// <summary>
		/// Bytes are sign-extended before the ushort cast, so 0x41 gives 'A' but 0x80 gives char
		/// 0xFF80.
		/// </summary>
		public static string BytesToString(byte[] bytes)
		{
			string text = "";
			int length = bytes.Length;
			for (int i = 0; i < length; i++)
			{
				int ch = (ushort)((int)((sbyte)bytes[i]));
				text = new StringBuilder().append(text).append((char)ch).toString();
			}
			return text;
		}

		/// <summary>
		/// Weights rise from the right, so "101" gives 1 + 0*2 + 1*4 = 5.
		/// </summary>
		public static int BinaryToInt(string str)
		{
			int length = String.instancehelper_length(str);
			int result = 0;
			for (int i = length; i > 0; i--)
			{
				int ch = String.instancehelper_charAt(str, i - 1);
				int digit = ch - 48;
				result = ByteCodeHelper.d2i(result + Math.pow(2.0, length - i) * digit);
			}
			return result;
		}

		public static string IntToHexString(int value)
		{
			string text = Integer.toHexString(value);
			if (String.instancehelper_length(text) % 2 == 1)
			{
				text = new StringBuilder().append("0").append(text).toString();
			}
			text = String.instancehelper_toUpperCase(text);
			return text;
		}

		/// <summary>
		/// Returns defaultValue when parseInt throws NumberFormatException, such as on a digit
		/// invalid for radix.
		/// </summary>
		public static int ParseInt(string str, int defaultValue, int radix)
		{
			try
			{
				return Integer.parseInt(str, radix);
			}
			catch (NumberFormatException)
			{
				return defaultValue;
			}
		}

		public static int ParseInt(string str, int defaultValue)
		{
			try
			{
				return Integer.parseInt(str);
			}
			catch (NumberFormatException)
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Odd lengths throw IllegalArgumentException. Each pair is parsed in radix 16 in either
		/// case, so "ff" gives 0xFF, and a non-hex pair lets NumberFormatException escape.
		/// </summary>
		public static byte[] HexToBytes(string str)
		{
			if (String.instancehelper_length(str) % 2 != 0)
			{
				throw new IllegalArgumentException();
			}
			char[] chars = String.instancehelper_toCharArray(str);
			byte[] result = new byte[String.instancehelper_length(str) / 2];
			int outIndex = 0;
			for (int i = 0; i < String.instancehelper_length(str); i += 2)
			{
				string pair = new StringBuilder().append("").append(chars[i]).append(chars[i + 1]).toString();
				int value = Integer.parseInt(pair, 16) & 255;
				result[outIndex] = new Integer(value).byteValue();
				outIndex++;
			}
			return result;
		}

		/// <summary>
		/// Single-digit hex gets a leading zero, so 0x0A gives "0A" after uppercasing.
		/// </summary>
		public static string ByteToHex(byte[] bytes)
		{
			if (bytes == null)
			{
				string message = "Argument b ( byte array ) is null! ";
				throw new IllegalArgumentException(message);
			}
			string text = "";
			for (int i = 0; i < bytes.Length; i++)
			{
				string hex = Integer.toHexString(bytes[i]);
				if (String.instancehelper_length(hex) == 1)
				{
					text = new StringBuilder().append(text).append("0").append(hex).toString();
				}
				else
				{
					text = new StringBuilder().append(text).append(hex).toString();
				}
			}
			return String.instancehelper_toUpperCase(text);
		}

		/// <summary>
		/// Copies bytes[offset] through bytes[offset + length - 1]; a range past the end throws.
		/// </summary>
		public static byte[] SubBytes(byte[] bytes, int offset, int length)
		{
			byte[] result = new byte[length];
			for (int i = 0; i < length; i++)
			{
				result[i] = (byte)((int)((sbyte)bytes[i + offset]));
			}
			return result;
		}

		static Util()
		{
			Util.HexDigits = new char[]
			{
				'0',
				'1',
				'2',
				'3',
				'4',
				'5',
				'6',
				'7',
				'8',
				'9',
				'A',
				'B',
				'C',
				'D',
				'E',
				'F'
			};
		}
	}
}
