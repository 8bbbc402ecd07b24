using System;
using System.IO;
using System.Reflection;
using DataRecovery;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// DataRecovery: the copy of an old version's user data (frmMain.CopyFiles_366To391, the
    /// migrate button's work) from the install named by oldversioninfo.xml into the new data folder.
    /// </summary>
    public class DataRecoveryTests
    {
        private static readonly BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        private static string VersionInfo => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oldversioninfo.xml");

        /// <summary>Runs the copy with "My Documents" pointed at a scratch folder.</summary>
        private static frmMain Copy(string documents, long total)
        {
            typeof(frmMain).GetField("_myDocuments", Any).SetValue(null, documents);
            var form = new frmMain(new[] { total.ToString(), "1MB" });
            try
            {
                typeof(frmMain).GetMethod("CopyFiles_366To391", Any).Invoke(form, null);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            return form;
        }

        [Fact]
        public void Migrate_CopiesEachUsersDataIntoTheNewFolder_AndTheBarReachesTheTotal()
        {
            string root = Path.Combine(Path.GetTempPath(), "datarecovery_" + Guid.NewGuid().ToString("N"));
            string old = Path.Combine(root, "old");
            string docs = Path.Combine(root, "docs");
            var rnd = new Random(5);
            long total = 0;
            try
            {
                foreach (var user in new[] { "alice", "bob" })
                {
                    Directory.CreateDirectory(Path.Combine(old, "Account", user));
                    var db = new byte[20000 + user.Length]; rnd.NextBytes(db);
                    var cspn = new byte[700]; rnd.NextBytes(cspn);
                    File.WriteAllBytes(Path.Combine(old, "Account", user, "MsgLib.db"), db);
                    File.WriteAllBytes(Path.Combine(old, "Account", user, "cspn.dll"), cspn);
                    total += db.Length + cspn.Length;
                }
                string mail = Path.Combine(old, "Plugins", "plugins.emaillib", "Account", "alice");
                Directory.CreateDirectory(mail);
                File.WriteAllText(Path.Combine(mail, "inbox.eml"), "mail");
                total += 4;
                DataRecovery.Helper.Save366Path(Path.Combine(old, "IMPlatformClient.exe"), VersionInfo);

                var form = Copy(docs, total);

                // <My Documents>/ralderia/<md5(host) bytes 4-11>.<port>/<orgID>/Account/<user>
                string account = Path.Combine(docs, "ralderia", "624db129b32c21fb.8080", "10001", "Account");
                foreach (var user in new[] { "alice", "bob" })
                {
                    Assert.Equal(File.ReadAllBytes(Path.Combine(old, "Account", user, "MsgLib.db")), File.ReadAllBytes(Path.Combine(account, user, "MsgLib.db")));
                    Assert.Equal(File.ReadAllBytes(Path.Combine(old, "Account", user, "cspn.dll")), File.ReadAllBytes(Path.Combine(account, user, "cspn.xml")));
                }
                Assert.Equal("mail", File.ReadAllText(Path.Combine(account, "alice", "Plugins", "Plugins.EmailLib.DataBase", "Account", "alice", "inbox.eml")));
                dynamic bar = typeof(frmMain).GetField("gdiProgressBar1", Any).GetValue(form);
                Assert.Equal(100f, (float)bar.Value);
                form.Dispose();
            }
            finally
            {
                File.Delete(VersionInfo);
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }

        [Fact]
        public void Migrate_GivesTheSharedMailboxToEveryUser()
        {
            string root = Path.Combine(Path.GetTempPath(), "datarecovery_" + Guid.NewGuid().ToString("N"));
            string mail = Path.Combine(root, "old", "Plugins", "plugins.emaillib", "Account");
            try
            {
                // the shared mailbox "0" and two users' mailboxes, listed in the disk's order (here bob, alice, 0)
                foreach (var box in new[] { "0", "alice", "bob" })
                {
                    Directory.CreateDirectory(Path.Combine(mail, box));
                    File.WriteAllText(Path.Combine(mail, box, "inbox.eml"), box);
                }
                DataRecovery.Helper.Save366Path(Path.Combine(root, "old", "IMPlatformClient.exe"), VersionInfo);

                Copy(Path.Combine(root, "docs"), 10).Dispose();

                string account = Path.Combine(root, "docs", "ralderia", "624db129b32c21fb.8080", "10001", "Account");
                foreach (var user in new[] { "alice", "bob" })
                    Assert.Equal("0", File.ReadAllText(Path.Combine(account, user, "Plugins", "Plugins.EmailLib.DataBase", "Account", "0", "inbox.eml")));
            }
            finally
            {
                File.Delete(VersionInfo);
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }

        [Fact]
        public void Migrate_WithoutTheOldVersionFile_FailsBeforeCopyingAnything()
        {
            string docs = Path.Combine(Path.GetTempPath(), "datarecovery_" + Guid.NewGuid().ToString("N"));
            File.Delete(VersionInfo);
            Assert.Throws<ArgumentNullException>(() => Copy(docs, 1));
            Assert.False(Directory.Exists(docs));
        }
    }
}
