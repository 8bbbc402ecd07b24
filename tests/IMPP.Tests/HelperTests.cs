using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// IMPP.Helper ConfigPath: the user data paths built from ConnSel.xml (written by the shared ConnSel.xml fixture:
    /// 127.0.0.1 and a loopback port).
    /// </summary>
    [Collection("ConnSel.xml")]
    public class ConfigPathTests
    {
        private readonly ConnSelEndpoint _endpoint;

        public ConfigPathTests(ConnSelEndpoint endpoint)
        {
            _endpoint = endpoint;
        }

        [Fact]
        public void ConfigPath_FromConnSel_BuildsTheUserDataPathsOfThatServer()
        {
            ConfigPath.Init();
            ConfigPath.InitOrganizationDirectory("org012");
            ConfigPath.InitUserDirectory("org012", "user012");

            // The server's folder is bytes 4..11 of md5(host) in hex, then the port.
            string hash;
            using (var md5 = MD5.Create())
                hash = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes("127.0.0.1")), 4, 8).Replace("-", "").ToLower();
            string link = hash + "." + _endpoint.Port;
            string root = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ralderia\\" + link + "\\";
            Assert.Equal(link, ConfigPath.LinkInfo);
            Assert.Equal(root + "org012\\Account\\user012\\MsgLib.db", ConfigPath.User.MessageDataFilePath);
            Assert.Equal(root + "org012\\SystemConfig\\OrgLib.db", ConfigPath.Config.ServerRootPath);
            Assert.True(Directory.Exists(ConfigPath.User.ImagesPath.Replace('\\', '/')));
        }
    }

    /// <summary>
    /// IMPP.Helper: the login crypto helpers and unzipping.
    /// </summary>
    public class HelperTests
    {
        [Fact]
        public void RsaForJava_EncryptByPublicKey_DecryptsWithTheMatchingPrivateKey()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            AsymmetricCipherKeyPair pair = generator.GenerateKeyPair();
            string publicKey = Convert.ToBase64String(SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(pair.Public).GetEncoded());

            string cipher = RSAForJava.EncryptByPublicKey("密码 Pass123", publicKey);

            var engine = new Pkcs1Encoding(new RsaEngine());
            engine.Init(false, pair.Private);
            byte[] data = Convert.FromBase64String(cipher);
            Assert.Equal("密码 Pass123", Encoding.UTF8.GetString(engine.ProcessBlock(data, 0, data.Length)));
        }

        [Fact]
        public void RsaForJava_EncryptWithABadKey_GivesEmptySoTheCallerStops()
        {
            Assert.Equal(string.Empty, RSAForJava.EncryptByPublicKey("Pass123", "bm90IGEga2V5"));
        }

        [Fact]
        public void RsaForJava_DecryptByPrivateKey_ReadsAesFieldsAndKeepsPlainOnes()
        {
            string cipher = UtilsAES.AesEncrypt("13800000000", UtilsAES.AESKey);

            Assert.NotEqual("13800000000", cipher);
            Assert.Equal("13800000000", RSAForJava.DecryptByPrivateKey(cipher));
            Assert.Equal("plain@mail", RSAForJava.DecryptByPrivateKey("plain@mail"));
        }

        [Fact]
        public void UtilsFile_ZipsAFolderUnzipsItAndDeletesTheZip()
        {
            string dir = Path.Combine(Path.GetTempPath(), "HelperZip", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "src", "sub"));
            File.WriteAllText(Path.Combine(dir, "src", "sub", "a.txt"), "hello");
            string zip = Path.Combine(dir, "folder");

            Assert.True(UtilsFile.CompressedFilesDirectory(Path.Combine(dir, "src"), zip));
            Assert.True(UtilsFile.UncompressFiles(zip + ".zip", Path.Combine(dir, "out")));
            Assert.Equal("hello", File.ReadAllText(Path.Combine(dir, "out", "sub", "a.txt")));
            Assert.True(UtilsFile.DeleteFile(zip + ".zip"));
            Assert.False(File.Exists(zip + ".zip"));
        }

        [Fact]
        public void UtilsFile_UncompressFiles_SkipsEntriesOutsideTheTarget()
        {
            string dir = Path.Combine(Path.GetTempPath(), "HelperZip", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string zip = Path.Combine(dir, "a.zip");
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(archive.CreateEntry("a.txt").Open())) w.Write("hello");
                using (var w = new StreamWriter(archive.CreateEntry("../evil.txt").Open())) w.Write("x");
            }

            Assert.True(UtilsFile.UncompressFiles(zip, Path.Combine(dir, "out")));

            Assert.True(File.Exists(Path.Combine(dir, "out", "a.txt")));
            Assert.False(File.Exists(Path.Combine(dir, "evil.txt")));
        }
    }
}
