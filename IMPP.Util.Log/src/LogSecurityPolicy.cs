/*
 * Encrypts single log lines with DES under a fixed key and IV and returns Base64 text, and
 * reverses that either for one string or for a whole file. Encryption does not throw: on any
 * failure it returns the input unchanged, so such a line is left in plain text. The file overload
 * reads the source line by line, passes each line through the string decryptor and appends the
 * result to the target, skipping lines that fail.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Utilities.Lib.Base.NLog.Config.Interface;
using Utilities.Lib.Base.NLog;

namespace IMPP.Util.Log
{
    /// <summary>
    /// 日志安全策略
    /// </summary>
    public class LogSecurityPolicy:ILogSecurityPolicy
    {
        #region 字段

        /// <summary>
        /// 加密所用密钥
        /// </summary>
        private String _encrKey = "ChangeMe";

        /// <summary>
        /// 加密所用向量
        /// </summary>
        private byte[] _rgbIV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

        #endregion

        #region 类方法

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="logMsg">日志信息</param>
        public string Encryption(String logMsg)
        {
            try
            {
                // The key here is the UTF-8 bytes of the whole key string, while Decryption takes
                // only its first 8 characters. DES takes an 8-byte key, so the two methods match
                // only while the string is 8 single-byte characters.
                byte[] keyBytes = Encoding.UTF8.GetBytes(_encrKey);
                var DSP = new DESCryptoServiceProvider();

                byte[] dataBytes = Encoding.UTF8.GetBytes(logMsg);
                using (var memStream = new MemoryStream())
                {
                    CryptoStream crypStream = new CryptoStream(memStream, DSP.CreateEncryptor(keyBytes, _rgbIV),
                                                                CryptoStreamMode.Write);
                    crypStream.Write(dataBytes, 0, dataBytes.Length);
                    // FlushFinalBlock pads the last block, so the cipher length is a multiple of 8
                    // bytes. For example, 5 bytes of text become 8 cipher bytes, which is 12
                    // Base64 characters.
                    crypStream.FlushFinalBlock();
                    String strRet = Convert.ToBase64String(memStream.ToArray());
                    return strRet;
                }
            }
            catch (InvalidOperationException e)
            {
                // InvalidOperationException is logged through Loger before falling back to the
                // original text. Any other exception falls back silently in the next catch.
                Loger.Error(e);
                return logMsg;
            }
            catch (Exception)
            {
                return logMsg;
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="logMsg">日志信息</param>
        public string Decryption(String logMsg)
        {
            byte[] decryptionByte = new byte[logMsg.Length];
            byte[] key = Encoding.UTF8.GetBytes(_encrKey.Substring(0, 8));
            var DSP = new DESCryptoServiceProvider();
            // Input that is not valid Base64 throws a FormatException here, and this overload has
            // no catch, so the caller has to handle it.
            decryptionByte = Convert.FromBase64String(logMsg);
            using (var memStream = new MemoryStream())
            {
                CryptoStream crypStream = new CryptoStream(memStream, DSP.CreateDecryptor(key, _rgbIV),
                                                           CryptoStreamMode.Write);
                crypStream.Write(decryptionByte, 0, decryptionByte.Length);
                // FlushFinalBlock checks and strips the padding. A wrong key or a damaged line
                // throws at this point.
                crypStream.FlushFinalBlock();
                UTF8Encoding objUTF = new UTF8Encoding();
                return objUTF.GetString(memStream.ToArray());
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="srcLogFilePath">加密日志路径</param>
        /// <param name="targetLogFilePath">解密之后的写的路径</param>
        public void Decryption(string srcLogFilePath, string targetLogFilePath)
        {
            using (StreamReader sr = new StreamReader(srcLogFilePath))
            {
                string strLogMsg;
                string newLog;
                // AppendText keeps any content already in the target file and creates the file if
                // it is absent.
                using (StreamWriter sw = File.AppendText(targetLogFilePath))
                {
                    while (!sr.EndOfStream)
                    {
                        strLogMsg = sr.ReadLine();
                        // Each line is decrypted on its own. A line that fails is not written, and
                        // reading goes on with the next line.
                        try
                        {
                            newLog = Decryption(strLogMsg);
                            sw.WriteLine(newLog);
                        }
                        catch (InvalidOperationException e)
                        {
                            Loger.Error(e);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e.Message);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
