/*
 * Decrypts an SM2 ciphertext whose plaintext holds a hash, a value and a signed text, and releases
 * the value only when the hash matches SM3Utils.encrypt of the signed text. Each instance owns one
 * SM2Cipher built by its constructor. The two-argument overload forwards to the three-argument one
 * with a pipe separator. Decoding or decryption errors are logged and give null, as do a hash
 * mismatch or any blank field.
 */
using System.Runtime.CompilerServices;
using com.sylavia.smcrypto.util;
using com.sylavia.smcrypto.exception;
using ikvm.@internal;
using IKVM.Attributes;
using java.io;
using java.util.logging;

namespace com.sylavia.smcrypto;

[SourceFile(null)]
public class SMWebUtils : java.lang.Object
{
	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
	private static Logger logger;

	/// <summary>
	/// Built by either constructor and reused by every call on this instance.
	/// </summary>
	private SM2Cipher sm2Cipher;

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159, 186, 130, 103, 103, 142, 104, 106, 102, 102,
		134, 191, 38, 136, 106, 247, 73, 226, 58, 97,
		239, 69, 226, 60, 97, 175, 2, 97, 175
	})]
	public virtual string sm2DecryptAndSm3VerifyRP(string cipherHex, string keyHex, string separator)
	{
		// Stays null unless all three fields are non-blank and the hash matches.
		string result = null;
		try
		{
			byte[] data = Util.HexToBytes(cipherHex);
			byte[] publicKey = Util.HexToBytes(keyHex);
			string decrypted = Util.BytesToString(sm2Cipher.decrypt(publicKey, data));
			// Java split treats the separator as a regular expression. The first three fields are
			// used, and any further fields are ignored.
			string[] array = java.lang.String.instancehelper_split(decrypted, separator);
			string hash = array[0];
			string value = array[1];
			string signedText = array[2];
			if (StringUtil.IsNotBlank(new object[] { hash }))
			{
				if (StringUtil.IsNotBlank(new object[] { signedText }))
				{
					if (StringUtil.IsNotBlank(new object[] { value }))
					{
						// For a decrypted "AB12|42|payload", this returns "42" when
						// SM3Utils.encrypt("payload") equals "AB12" ignoring case, and null
						// otherwise.
						result = SM3Utils.encrypt(signedText);
						if (!java.lang.String.instancehelper_equalsIgnoreCase(hash, result))
						{
							result = null;
						}
						else
						{
							result = value;
						}
					}
				}
			}
		}
		catch (UnsupportedEncodingException)
		{
			logger.warning("UnsupportedEncodingException");
		}
		catch (InvalidKeyException)
		{
			logger.warning("InvalidKeyException");
		}
		catch (InvalidCryptoDataException)
		{
			logger.warning("InvalidCryptoDataException");
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159, 160, 8, 167, 107
	})]
	public SMWebUtils()
	{
		sm2Cipher = null;
		sm2Cipher = new SM2Cipher();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
	{
		159, 164, 232, 58, 231, 71, 108
	})]
	public SMWebUtils(int i)
	{
		sm2Cipher = null;
		sm2Cipher = new SM2Cipher(i);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(33)]
	public virtual string sm2DecryptAndSm3VerifyRP(string cipherHex, string keyHex)
	{
		// The separator is escaped because split reads it as a pattern. A bare "|" would match the
		// empty string between characters.
		return sm2DecryptAndSm3VerifyRP(cipherHex, keyHex, "\\|");
	}

	[LineNumberTable((ushort)14)]
	static SMWebUtils()
	{
		logger = TimeUtils.GetLogger(ClassLiteral<SMWebUtils>.Value.getName());
	}
}
