using IMPP.Client.Business.SafetyProtection;

namespace IMPP.Client.utils
{
    /// <summary>
    /// 旧版本（登录配置未写 VER）使用的加解密
    /// </summary>
    public static class EncryptUtils
    {
        private static readonly string _desKey = "DES_KEY_PLACEHOLDER";
        private static readonly string _desIV = "DES_IV_PLACEHOLDER";

        /// <summary>
        /// 解密旧版本保存的字符串，空串原样返回，无法解密时为空串
        /// </summary>
        public static string Decrypt(string targetValue)
        {
            if (string.IsNullOrWhiteSpace(targetValue))
            {
                return string.Empty;
            }
            return DESEncryptor.Decode(targetValue, _desKey, _desIV);
        }
    }
}
