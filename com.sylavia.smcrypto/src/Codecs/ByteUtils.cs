/*
 * Static helpers for converting between byte arrays, hexadecimal and decimal text, and UTF-8
 * strings, plus array concatenation and packing ints into bytes. Each byte becomes a fixed
 * two-digit hex pair, and HexToBytes reads those pairs back through ToDigit. The UTF-8 helpers are
 * used by the codecs to turn strings into bytes and back.
 */
using IKVM.Runtime;
using java.lang;
using java.nio;
using java.nio.charset;
namespace com.sylavia.smcrypto.Codecs
{
	public class ByteUtils : Object
	{
		private const string HexDigits = "0123456789ABCDEF";

		public const string Utf8EncodingName = "UTF-8";

		public static string ToHexString(byte[] data)
		{
			if (data == null)
			{
				return null;
			}
			if (data.Length <= 0)
			{
				return "";
			}
			StringBuilder stringBuilder = new StringBuilder("");
			foreach (byte value in data)
			{
				// Each byte yields one or two hex digits. A leading zero is added for single
				// digits, so 10 becomes "0A".
				string text = Integer.toHexString(value & 0xFF);
				if (String.instancehelper_length(text) < 2)
				{
					stringBuilder.append(0);
				}
				stringBuilder.append(text);
			}
			return String.instancehelper_toUpperCase(stringBuilder.toString());
		}

		public static string ToUtf8String(byte[] data)
		{
			return String.newhelper(data, "UTF-8");
		}

		public static byte[] GetUtf8Bytes(string text)
		{
			return String.instancehelper_getBytes(text, "UTF-8");
		}

		public ByteUtils()
		{
		}

		/// <summary>
		/// Input is uppercased first so that lowercase digits work. With odd length, the last
		/// character is not read.
		/// </summary>
		public static byte[] HexToBytes(string hex)
		{
			if (hex == null)
			{
				return null;
			}
			if (String.instancehelper_length(hex) <= 0)
			{
				return new byte[0];
			}
			hex = String.instancehelper_toUpperCase(hex);
			int num = String.instancehelper_length(hex) / 2;
			char[] chars = String.instancehelper_toCharArray(hex);
			byte[] bytes = new byte[num];
			for (int i = 0; i < num; i++)
			{
				int pos = i << 1;
				// The first character is the high nibble: "3F" gives (3 << 4) | 15 = 63.
				bytes[i] = (byte)((ToDigit(chars[pos]) << 4) | ToDigit(chars[pos + 1]));
			}
			return bytes;
		}

		public static string ToDecimalString(byte[] data)
		{
			if (data == null)
			{
				return null;
			}
			if (data.Length <= 0)
			{
				return "";
			}
			StringBuilder stringBuilder = new StringBuilder("");
			foreach (byte value in data)
			{
				// Output width varies: values under 10 get a leading zero (5 becomes "05"), while
				// 200 stays "200".
				string text = Integer.toString(value & 0xFF);
				if (String.instancehelper_length(text) < 2)
				{
					stringBuilder.append(0);
				}
				stringBuilder.append(text);
			}
			return stringBuilder.toString();
		}

		public static string HexToUtf8String(string hex)
		{
			return ToUtf8String(HexToBytes(hex));
		}

		public static string Utf8ToHexString(string text)
		{
			return ToHexString(GetUtf8Bytes(text));
		}

		public static byte[] Concat(byte[] first, byte[] second)
		{
			byte[] array = new byte[first.Length + second.Length];
			ByteCodeHelper.arraycopy_primitive_1(first, 0, array, 0, first.Length);
			ByteCodeHelper.arraycopy_primitive_1(second, 0, array, first.Length, second.Length);
			return array;
		}

		public static byte[] IntsToBytes(int[] values)
		{
			// Four bytes per int, in ByteBuffer's default big-endian order, so 1 becomes 00 00 00
			// 01.
			ByteBuffer byteBuffer = ByteBuffer.allocate(values.Length << 2);
			IntBuffer intBuffer = byteBuffer.asIntBuffer();
			intBuffer.put(values);
			byte[] array = byteBuffer.array();
			return array;
		}

		private static byte ToDigit(char c)
		{
			// Looks the character up in the uppercase digit string, which is why HexToBytes
			// uppercases first.
			return (byte)String.instancehelper_indexOf("0123456789ABCDEF", c);
		}

		/// <summary>
		/// Same result as GetUtf8Bytes, but passes a Charset object instead of its name.
		/// </summary>
		public static byte[] ToUtf8Bytes(string text)
		{
			return String.instancehelper_getBytes(text, Charset.forName("UTF-8"));
		}
	}
}
