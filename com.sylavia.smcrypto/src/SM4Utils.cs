/*
 * Wraps the SM4 block cipher (Sm4Cipher driven by an Sm4Context) in ECB and CBC encrypt and
 * decrypt calls on byte arrays, with string helpers layered on top. Each byte method builds a
 * fresh context with padding on. Encryption sets mode 1 with an encrypt key, decryption sets mode
 * 0 with a decrypt key, and each runs a single CryptEcb or CryptCbc call. Cipher exceptions are
 * logged through the shared static logger and turned into a null return. Text helpers take UTF-8
 * keys and plaintext, Hex helpers take hex everywhere, and ciphertext always crosses the string
 * boundary as hex.
 */
using System.Runtime.CompilerServices;
using com.sylavia.smcrypto.Codecs;
using com.sylavia.smcrypto.util;
using com.sylavia.smcrypto.exception;
using ikvm.@internal;
using IKVM.Attributes;
using java.io;
using java.util.logging;

namespace com.sylavia.smcrypto;

[SourceFile(null)]
public class SM4Utils : java.lang.Object
{
	/// <summary>
	/// Set once in the static constructor and shared by every instance; it is the only state the
	/// class keeps.
	/// </summary>
	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
	private static Logger logger;

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		160, 104, 102, 103, 135, 102, 104, 106, 122, 97,
		111, 98, 97, 111, 98, 97, 111
	})]
	public virtual byte[] decryptData_CBC(byte[] data, byte[] key, byte[] iv)
	{
		try
		{
			// A new context per call means no key or mode carries over between calls, so one
			// instance can serve any mix of keys.
			Sm4Context context = new Sm4Context();
			// Padding and mode here must match what encryptData_CBC used, or the round trip will
			// not give back the original bytes.
			context.isPadding = true;
			context.mode = 0;
			Sm4Cipher sm4 = new Sm4Cipher();
			// The key goes into the same context that CryptCbc reads, so this call has to come
			// first.
			sm4.SetKeyDecrypt(context, key);
			// The IV is passed on each call and is not kept in the context or on the instance.
			byte[] result = sm4.CryptCbc(context, iv, data);
			return result;
		}
		catch (InvalidContextException)
		{
			// Failures come back as null rather than an exception, and the string wrappers below
			// hand that null on without checking it.
			logger.warning("SM4 CBC Model Decrypt InvalidContextException!");
			return null;
		}
		catch (InvalidIvException)
		{
			logger.warning("SM4 CBC Model Decrypt InvalidIvException!");
			return null;
		}
		catch (IOException)
		{
			logger.warning("SM4 CBC Model Decrypt IOException!");
			return null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		52, 102, 103, 135, 102, 104, 105, 117, 97,
		111, 98, 97, 111
	})]
	public virtual byte[] decryptData_ECB(byte[] data, byte[] key)
	{
		// ECB takes no IV, so only two exception types can arise here, unlike the CBC methods.
		try
		{
			Sm4Context context = new Sm4Context();
			context.isPadding = true;
			context.mode = 0;
			Sm4Cipher sm4 = new Sm4Cipher();
			sm4.SetKeyDecrypt(context, key);
			byte[] result = sm4.CryptEcb(context, data);
			return result;
		}
		catch (InvalidContextException)
		{
			logger.warning("SM4 ECB Model Decrypt InvalidContextException!");
			return null;
		}
		catch (IOException)
		{
			logger.warning("SM4 ECB Model Decrypt IOException!");
			return null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		108, 102, 103, 135, 102, 104, 106, 122, 97,
		111, 98, 97, 111, 98, 97, 111
	})]
	public virtual byte[] encryptData_CBC(byte[] data, byte[] key, byte[] iv)
	{
		try
		{
			Sm4Context context = new Sm4Context();
			context.isPadding = true;
			// Mode 1 goes with SetKeyEncrypt. The decrypt methods pair mode 0 with SetKeyDecrypt
			// instead.
			context.mode = 1;
			Sm4Cipher sm4 = new Sm4Cipher();
			sm4.SetKeyEncrypt(context, key);
			byte[] result = sm4.CryptCbc(context, iv, data);
			return result;
		}
		catch (InvalidContextException)
		{
			logger.warning("SM4 CBC Model Encrypt InvalidContextException!");
			return null;
		}
		catch (InvalidIvException)
		{
			logger.warning("SM4 CBC Model Encrypt InvalidIvException!");
			return null;
		}
		catch (IOException)
		{
			logger.warning("SM4 CBC Model Encrypt IOException!");
			return null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		0, 102, 103, 135, 102, 104, 105, 117, 97,
		111, 98, 97, 111
	})]
	public virtual byte[] encryptData_ECB(byte[] data, byte[] key)
	{
		try
		{
			Sm4Context context = new Sm4Context();
			context.isPadding = true;
			context.mode = 1;
			Sm4Cipher sm4 = new Sm4Cipher();
			sm4.SetKeyEncrypt(context, key);
			byte[] result = sm4.CryptEcb(context, data);
			return result;
		}
		catch (InvalidContextException)
		{
			logger.warning("SM4 ECB Model Encrypt InvalidContextException!");
			return null;
		}
		catch (IOException)
		{
			logger.warning("SM4 ECB Model Encrypt IOException!");
			return null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(12)]
	public SM4Utils()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159, 165, 103, 103, 105
	})]
	public virtual string encryptText_ECB(string data, string key)
	{
		// The key's UTF-8 byte count is what reaches SetKeyEncrypt. A 16-character ASCII key gives
		// 16 bytes, but each non-ASCII character adds two to four bytes.
		byte[] dataBytes = ByteUtils.GetUtf8Bytes(data);
		byte[] keyBytes = ByteUtils.GetUtf8Bytes(key);
		// A null result from a failed encryption is passed straight into ByteToHex.
		byte[] bytesData = encryptData_ECB(dataBytes, keyBytes);
		return Util.ByteToHex(bytesData);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159, 178, 103, 103, 105
	})]
	public virtual string encryptHex_ECB(string data, string key)
	{
		// Both plaintext and key are hex here, so a 16-byte key is written as 32 hex digits.
		byte[] dataBytes = Util.HexToBytes(data);
		byte[] keyBytes = Util.HexToBytes(key);
		byte[] bytesData = encryptData_ECB(dataBytes, keyBytes);
		return Util.ByteToHex(bytesData);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		25, 103, 103, 105
	})]
	[Throws(new string[] { "java.io.UnsupportedEncodingException" })]
	public virtual string decryptText_ECB(string data, string key)
	{
		// This mirrors encryptText_ECB: the ciphertext arrives as hex, while the key is still read
		// as UTF-8 text.
		byte[] dataBytes = Util.HexToBytes(data);
		byte[] keyBytes = ByteUtils.GetUtf8Bytes(key);
		byte[] decryptData = decryptData_ECB(dataBytes, keyBytes);
		// The decrypted bytes are read back as UTF-8, which is why this method declares
		// UnsupportedEncodingException.
		return ByteUtils.ToUtf8String(decryptData);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		38, 103, 103, 105
	})]
	public virtual string decryptHex_ECB(string data, string key)
	{
		byte[] dataBytes = Util.HexToBytes(data);
		byte[] keyBytes = Util.HexToBytes(key);
		byte[] decryptData = decryptData_ECB(dataBytes, keyBytes);
		return Util.ByteToHex(decryptData);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		77, 103, 103, 103, 106
	})]
	public virtual string encryptText_CBC(string data, string key, string iv)
	{
		// The IV is read as UTF-8 too, so a 16-character ASCII IV becomes 16 bytes.
		byte[] dataBytes = ByteUtils.GetUtf8Bytes(data);
		byte[] keyBytes = ByteUtils.GetUtf8Bytes(key);
		byte[] ivBytes = ByteUtils.GetUtf8Bytes(iv);
		byte[] bytesData = encryptData_CBC(dataBytes, keyBytes, ivBytes);
		return Util.ByteToHex(bytesData);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		92, 103, 103, 103, 106
	})]
	public virtual string encryptHex_CBC(string data, string key, string iv)
	{
		byte[] dataBytes = Util.HexToBytes(data);
		byte[] keyBytes = Util.HexToBytes(key);
		byte[] ivBytes = Util.HexToBytes(iv);
		byte[] bytesData = encryptData_CBC(dataBytes, keyBytes, ivBytes);
		return Util.ByteToHex(bytesData);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		160, 73, 103, 103, 103, 106
	})]
	[Throws(new string[] { "java.io.UnsupportedEncodingException" })]
	public virtual string decryptText_CBC(string data, string key, string iv)
	{
		// This reverses encryptText_CBC: the data is hex, while the key and IV are UTF-8 text.
		byte[] dataBytes = Util.HexToBytes(data);
		byte[] keyBytes = ByteUtils.GetUtf8Bytes(key);
		byte[] ivBytes = ByteUtils.GetUtf8Bytes(iv);
		byte[] decryptData = decryptData_CBC(dataBytes, keyBytes, ivBytes);
		return ByteUtils.ToUtf8String(decryptData);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		160, 88, 103, 103, 103, 106
	})]
	public virtual string decryptHex_CBC(string data, string key, string iv)
	{
		// Hex is used on every input and on the output, so binary plaintext survives the round
		// trip unchanged.
		byte[] dataBytes = Util.HexToBytes(data);
		byte[] keyBytes = Util.HexToBytes(key);
		byte[] ivBytes = Util.HexToBytes(iv);
		byte[] decryptData = decryptData_CBC(dataBytes, keyBytes, ivBytes);
		return Util.ByteToHex(decryptData);
	}

	[LineNumberTable((ushort)14)]
	static SM4Utils()
	{
		// The logger is named after the full class name.
		logger = TimeUtils.GetLogger(ClassLiteral<SM4Utils>.Value.getName());
	}
}
