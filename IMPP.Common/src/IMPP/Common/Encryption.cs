using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Utilities.Lib.Base.NLog;

namespace IMPP.Common
{
    /// <summary>
    /// DES 加解密（CBC，密钥和向量各取前 8 个字符，密文为十六进制大写串，明文按 GB2312），
    /// 与客户端 IMPP.Client.Business.SafetyProtection.DESEncryptor 相同，供不引用客户端的库使用。
    /// </summary>
    public static class Encryption
    {
        public static string Decode(string str, string key, string vi)
        {
            try
            {
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                provider.Key = Encoding.ASCII.GetBytes(key.Substring(0, 8));
                provider.IV = Encoding.ASCII.GetBytes(vi.Substring(0, 8));
                byte[] buffer = new byte[str.Length / 2];
                for (int i = 0; i < buffer.Length; i++)
                {
                    buffer[i] = (byte)Convert.ToInt32(str.Substring(i * 2, 2), 16);
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    using (CryptoStream crypto = new CryptoStream(stream, provider.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        crypto.Write(buffer, 0, buffer.Length);
                        crypto.FlushFinalBlock();
                        return Encoding.GetEncoding("GB2312").GetString(stream.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return string.Empty;
            }
        }

        public static string Encode(string str, string key, string vi)
        {
            try
            {
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                provider.Key = Encoding.ASCII.GetBytes(key.Substring(0, 8));
                provider.IV = Encoding.ASCII.GetBytes(vi.Substring(0, 8));
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(str);
                using (MemoryStream stream = new MemoryStream())
                {
                    using (CryptoStream crypto = new CryptoStream(stream, provider.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        crypto.Write(bytes, 0, bytes.Length);
                        crypto.FlushFinalBlock();
                        StringBuilder builder = new StringBuilder();
                        foreach (byte b in stream.ToArray())
                        {
                            builder.AppendFormat("{0:X2}", b);
                        }
                        return builder.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return "xxxx";
            }
        }
    }
}
