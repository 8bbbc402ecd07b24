/*
 * Encrypts and decrypts text with AES through RijndaelManaged in ECB mode with PKCS7 padding,
 * turning UTF-8 plaintext into Base64 ciphertext and back. The two overload pairs differ in key
 * form and in failure handling. One pair takes raw key bytes: a failed encryption gives an empty
 * string and a failed decryption gives back the input. The other pair takes a string used as its
 * UTF-8 bytes: its encryption lets exceptions through, and its decryption logs the failure and
 * returns the input. EncryptArray runs the string-key encryption with the shared AESKey over a
 * list, in place.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace IMPP.Helper.Utils
{
    public class UtilsAES
    {
        /// <summary>
        /// Encrypts each non-empty item in place and leaves null or empty items untouched; a null
        /// or empty list returns true. An exception from the string-key AesEncrypt stops the loop
        /// and leaves the earlier items already encrypted.
        /// </summary>
        public static bool EncryptArray(List<string> array)
        {
            if (array != null && array.Count > 0)
            {
                for (int i = 0; i < array.Count; i++)
                {
                    if (!string.IsNullOrEmpty(array[i]))
                    {
                        array[i] = AesEncrypt(array[i], AESKey);
                        if (string.IsNullOrEmpty(array[i]))
                            return false;
                    }
                }
            }
            return true;
        }
        public static byte[] Key = new byte[16];
        public static string AESKey = "YOUR_AES_KEY_16B";

        public static string AesEncrypt(string str, byte[] key)
        {
            try
            {
                // Empty input gives an empty string rather than the ciphertext of zero bytes.
                if (string.IsNullOrEmpty(str)) return string.Empty;
                Byte[] toEncryptArray = Encoding.UTF8.GetBytes(str);

                // The key must be 16, 24 or 32 bytes long; any other length throws when it is set,
                // and the catch turns that into an empty result. ECB uses no IV, so the same
                // plaintext under the same key always yields the same ciphertext.
                RijndaelManaged rm = new RijndaelManaged
                {
                    Key = key,
                    Mode = CipherMode.ECB,
                    Padding = PaddingMode.PKCS7
                };

                ICryptoTransform cTransform = rm.CreateEncryptor();
                // PKCS7 always adds 1 to 16 bytes, up to a multiple of 16. "hello" (5 bytes)
                // becomes 16 bytes and 24 Base64 characters, while a 16-byte input becomes 32
                // bytes and 44 characters.
                Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }
            catch (Exception)
            {

                return string.Empty;
            }

        }

        public static string AesDecrypt(string str, byte[] key)
        {
            try
            {
                if (string.IsNullOrEmpty(str)) return string.Empty;
                Byte[] toEncryptArray = Convert.FromBase64String(str);

                RijndaelManaged rm = new RijndaelManaged
                {
                    Key = key,
                    Mode = CipherMode.ECB,
                    Padding = PaddingMode.PKCS7
                };

                ICryptoTransform cTransform = rm.CreateDecryptor();
                Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception)
            {

                // Returning the input on failure lets text that was never encrypted pass through
                // unchanged, so the result alone does not show whether decryption took place.
                return str;
            }

        }
        public static string AesEncrypt(string str, string key)
        {
            if (string.IsNullOrEmpty(str)) return "";
            Byte[] toEncryptArray = Encoding.UTF8.GetBytes(str);

            // The key string's UTF-8 bytes form the key, so 16 ASCII characters give AES-128,
            // while each character outside ASCII takes 2 to 4 bytes and changes the length.
            RijndaelManaged rm = new RijndaelManaged
            {
                Key = Encoding.UTF8.GetBytes(key),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            ICryptoTransform cTransform = rm.CreateEncryptor();
            Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        public static string AesDecrypt(string str, string key)
        {
            try
            {
                // Null or empty input is returned as it came in, null included.
                if (string.IsNullOrEmpty(str)) return str;
            
                Byte[] toEncryptArray = Convert.FromBase64String(str);

                RijndaelManaged rm = new RijndaelManaged
                {
                    Key = Encoding.UTF8.GetBytes(key),
                    Mode = CipherMode.ECB,
                    Padding = PaddingMode.PKCS7
                };

                ICryptoTransform cTransform = rm.CreateDecryptor();
                Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception ex)
            {
                // The failing ciphertext is written to the log together with the exception before
                // it is returned unchanged.
                Utilities.Lib.Base.NLog.Loger.Error("AesDecrypt:" + str, ex);
                return str;
            }

        }
    }
}
