using com.sylavia.smcrypto;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// com.sylavia.smcrypto: SM4 through SM4Utils, as IMPP.Common's ServiceManager.SM4Encrypt/SM4Decrypt call it.
    /// </summary>
    public class SmCryptoTests
    {
        private const string Key = "0123456789abcdef";

        [Fact]
        public void Sm4Utils_EcbText_RoundTripsChineseText()
        {
            var sm4 = new SM4Utils();
            string hex = sm4.encryptText_ECB("登录 login 123", Key);

            Assert.Matches("^([0-9A-F]{32})+$", hex);
            Assert.Equal("登录 login 123", sm4.decryptText_ECB(hex, Key));
        }

        [Fact]
        public void Sm4Utils_EcbHex_MatchesTheStandardTestVector()
        {
            // GB/T 32907 example 1: key = plaintext = 0123456789abcdeffedcba9876543210; the padding block follows.
            string hex = new SM4Utils().encryptHex_ECB("0123456789abcdeffedcba9876543210", "0123456789abcdeffedcba9876543210");

            Assert.StartsWith("681EDF34D206965E86B3E94F536E4246", hex);
            Assert.Equal(64, hex.Length);
        }

        [Fact]
        public void Sm4Utils_KeyNotSixteenBytes_FailsSoTheCallerKeepsItsText()
        {
            // ServiceManager.SM4Encrypt catches this and returns the content unchanged.
            Assert.Throws<java.lang.IllegalArgumentException>(() => new SM4Utils().encryptText_ECB("abc", "YOUR_SM4_KEY"));
        }
    }
}
