/*
 * Encrypts and decrypts strings with DES, storing ciphertext as uppercase hex. The key and IV are
 * not stored directly. GetHashKey and GetMd5IV each hash a fixed seed, cut the hash to 8
 * characters, hash that again and take 8 characters, giving 8 ASCII bytes each. Encrypt and
 * Decrypt are inverses: both use the same derived key and IV and Encoding.Default for text. Blank
 * input returns an empty string.
 */
namespace IMPP.Client.Business.SafetyProtection
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web.Security;

    public class CipherText
    {
        /// <summary>
        /// Seed strings from which the IV and key are derived. Changing either makes values
        /// encrypted earlier unreadable.
        /// </summary>
        private static readonly string _desIV = "DES_IV_PLACEHOLDER";
        private static readonly string _desKey = "DES_KEY_PLACEHOLDER";

        //DES加密
        public static string Encrypt(string targetValue)
        {

            if (string.IsNullOrWhiteSpace(targetValue))
            {
                return string.Empty;
            }

            StringBuilder strBuilder = new StringBuilder();
            DESCryptoServiceProvider desCryptoProvider = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            try
            {
                // Encoding.Default is the machine's ANSI code page, and Decrypt uses the same
                // encoding. A value encrypted under one code page may therefore decode differently
                // under another.
                byte[] byt = Encoding.Default.GetBytes(targetValue);

                // Eight ASCII characters give the 8-byte key that DES requires.
                desCryptoProvider.Key = Encoding.ASCII.GetBytes(GetHashKey());

                desCryptoProvider.IV = Encoding.ASCII.GetBytes(GetMd5IV());

                CryptoStream cStream = new CryptoStream(mStream,
                    desCryptoProvider.CreateEncryptor(), CryptoStreamMode.Write);

                cStream.Write(byt, 0, byt.Length);

                // FlushFinalBlock pads and writes the last block; without it the trailing block
                // would be missing from the output.
                cStream.FlushFinalBlock();

                byte[] retB = mStream.ToArray();

                foreach (byte item in retB)
                {
                    // Each byte becomes two hex digits. For example, 5 ASCII characters pad to one
                    // 8-byte block and give 16 hex characters.
                    strBuilder.AppendFormat("{0:X2}", item);
                }
            }
            catch (Exception)
            {
                // Errors are rethrown to the caller after the finally block releases the stream
                // and provider.
                throw;
            }
            finally
            {
                mStream.Close();
                desCryptoProvider.Dispose();
            }

            return strBuilder.ToString();
        }

        //DES解密
        public static string Decrypt(string targetValue)
        {
            if (string.IsNullOrWhiteSpace(targetValue))
            {
                return string.Empty;
            }

            string chgval = string.Empty;
            DESCryptoServiceProvider desCryptoProvider = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            try
            {
                // Reads the input as pairs of hex digits. An odd trailing character is ignored,
                // and a non-hex pair throws FormatException, which propagates.
                int len = targetValue.Length / 2;
                byte[] inputByteArray = new byte[len];

                for (int x = 0; x < len; x++)
                {
                    int i = Convert.ToInt32(targetValue.Substring(x * 2, 2), 16);
                    inputByteArray[x] = (byte)i;
                }
                desCryptoProvider.Key = Encoding.ASCII.GetBytes(GetHashKey());
                desCryptoProvider.IV = Encoding.ASCII.GetBytes(GetMd5IV());

                CryptoStream cStream = new CryptoStream(mStream,
                    desCryptoProvider.CreateDecryptor(), CryptoStreamMode.Write);

                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                chgval = Encoding.Default.GetString(mStream.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                mStream.Close();
                desCryptoProvider.Dispose();
            }

            return chgval;
        }

        private static string GetMd5IV()
        {
            // HashPasswordForStoringInConfigFile returns uppercase hex. The first 8 characters of
            // the MD5 hash are hashed with MD5 again, and 8 characters of that second hash become
            // the IV.
            string md5Key = FormsAuthentication.HashPasswordForStoringInConfigFile(_desIV, "md5");
            return FormsAuthentication.HashPasswordForStoringInConfigFile(md5Key.Substring(0, 8), "md5").Substring(0, 8);
        }

        private static string GetHashKey()
        {
            // Same two-round scheme as the IV, using SHA1, to produce the 8-character key.
            string sha1Key = FormsAuthentication.HashPasswordForStoringInConfigFile(_desKey, "sha1");
            return FormsAuthentication.HashPasswordForStoringInConfigFile(sha1Key.Substring(0, 8), "sha1").Substring(0, 8);
        }
    }
}
