/*
 * Two pairs of DES helpers that take the key and IV from the caller and use only the first 8
 * characters of each. Encode and Decode use GB2312 text with uppercase hex ciphertext. EncryptDES
 * and DecryptDES use UTF-8 text with Base64 ciphertext and set CBC and PKCS7 explicitly. A key or
 * IV shorter than 8 characters makes Substring throw, which each method catches. On failure Decode
 * returns an empty string, Encode returns "xxxx", and EncryptDES and DecryptDES return their input
 * unchanged.
 */
namespace IMPP.Client.Business.SafetyProtection
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// DES加解密类
    /// </summary>
    public class DESEncryptor
    {
        /// <summary>
        /// Converts hex pairs to bytes, decrypts them and decodes the result as GB2312. Any
        /// exception is logged and yields an empty string.
        /// </summary>
        public static string Decode(string str, string key, string vi)
        {
            string result;
            try
            {
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                // ASCII encoding maps each non-ASCII character to one replacement byte, so the key
                // stays 8 bytes long.
                provider.Key = Encoding.ASCII.GetBytes(key.Substring(0, 8));
                provider.IV = Encoding.ASCII.GetBytes(vi.Substring(0, 8));
                byte[] buffer = new byte[str.Length / 2];
                for (int i = 0; i < (str.Length / 2); i++)
                {
                    int value = Convert.ToInt32(str.Substring(i * 2, 2), 0x10);
                    buffer[i] = (byte)value;
                }
                MemoryStream stream = new MemoryStream();
                CryptoStream stream2 = new CryptoStream(stream, provider.CreateDecryptor(), CryptoStreamMode.Write);
                stream2.Write(buffer, 0, buffer.Length);
                stream2.FlushFinalBlock();
                // MemoryStream.ToArray still returns the data after Close, so closing first is
                // harmless here.
                stream.Close();
                result = Encoding.GetEncoding("GB2312").GetString(stream.ToArray());
            }
            catch (NullReferenceException exception)
            {
                Utilities.Lib.Base.NLog.Loger.Error(exception);
                result = string.Empty;
            }
            catch (Exception exception2)
            {
                Utilities.Lib.Base.NLog.Loger.Error(exception2);
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Mirror of Decode: encodes the text as GB2312, encrypts it and writes each byte as two
        /// uppercase hex digits.
        /// </summary>
        public static string Encode(string str, string key, string vi)
        {
            string result;
            try
            {
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                provider.Key = Encoding.ASCII.GetBytes(key.Substring(0, 8));
                provider.IV = Encoding.ASCII.GetBytes(vi.Substring(0, 8));
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(str);
                MemoryStream stream = new MemoryStream();
                CryptoStream stream2 = new CryptoStream(stream, provider.CreateEncryptor(), CryptoStreamMode.Write);
                stream2.Write(bytes, 0, bytes.Length);
                stream2.FlushFinalBlock();
                StringBuilder builder = new StringBuilder();
                foreach (byte num in stream.ToArray())
                {
                    builder.AppendFormat("{0:X2}", num);
                }
                stream.Close();
                result = builder.ToString();
            }
            catch (NullReferenceException exception)
            {
                Utilities.Lib.Base.NLog.Loger.Error(exception);
                // Any failure is logged and the fixed text "xxxx" is returned in place of hex.
                result = "xxxx";
            }
            catch (Exception exception2)
            {
                Utilities.Lib.Base.NLog.Loger.Error(exception2);
                result = "xxxx";
            }
            return result;
        }
        /// <summary>
        /// DES加密字符串
        /// </summary>
        /// <param name="encryptString">待加密的字符串</param>
        /// <param name="encryptKey">加密密钥,要求为8位</param>
        /// <param name="iv"></param>
        /// <returns>加密成功返回加密后的字符串，失败返源串</returns>
        public static string EncryptDES(string encryptString, string encryptKey, string iv)
        {
            // The key bytes come from UTF-8, so a non-ASCII character among the first 8 yields
            // more than 8 bytes. DES then rejects the key in CreateEncryptor, and the catch
            // returns the plaintext.
            try
            {
                byte[] bKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
                byte[] bIv = Encoding.ASCII.GetBytes(iv.Substring(0, 8));
                byte[] byteEncryptString = Encoding.UTF8.GetBytes(encryptString);

                var des = new DESCryptoServiceProvider();
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.PKCS7;

                var ms = new MemoryStream();
                var cs = new CryptoStream(ms, des.CreateEncryptor(bKey, bIv), CryptoStreamMode.Write);

                cs.Write(byteEncryptString, 0, byteEncryptString.Length);
                cs.FlushFinalBlock();

                // A 5-byte UTF-8 input pads to 8 ciphertext bytes, which encode to 12 Base64
                // characters.
                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                // On any error the original text is returned as-is, so the caller gets plaintext
                // back.
                return encryptString;
            }
        }

        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="decryptString">待解密的字符串</param>
        /// <param name="decryptKey">解密密钥,要求为8位,和加密密钥相同</param>
        /// <param name="iv"></param>
        /// <returns>解密成功返回解密后的字符串，失败返回源串</returns>
        public static string DecryptDES(string decryptString, string decryptKey, string  iv)
        {
            try
            {
                byte[] bKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
                byte[] bIv = Encoding.ASCII.GetBytes(iv.Substring(0, 8));
                // Input that is not valid Base64 throws here, and the catch returns it unchanged.
                byte[] byteDecryptString = Convert.FromBase64String(decryptString);

                var des = new DESCryptoServiceProvider();
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.PKCS7;

                var ms = new MemoryStream();
                var cs = new CryptoStream(ms, des.CreateDecryptor(bKey, bIv), CryptoStreamMode.Write);

                cs.Write(byteDecryptString, 0, byteDecryptString.Length);
                cs.FlushFinalBlock();

                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                return decryptString;
            }
        }
    }
}
