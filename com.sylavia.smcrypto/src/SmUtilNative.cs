/*
 * Extracts a platform-specific native library that is bundled as a class resource into a new
 * temporary directory and loads it, once, when the class is first used. loadLib builds the
 * resource name and the target file name from os.name and os.arch, copies the resource bytes into
 * the target file, and loads it. It then calls removeLib, which uses inExclude to keep only the
 * loaded file and delete every other entry in that directory.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using java.io;

namespace com.sylavia.smcrypto
{
    public class SmUtilNative {

        /// <summary>
        /// Collects the names first and deletes them afterwards, so the directory is not changed
        /// while its listing is walked; srcVer holds the file names to keep, matched exactly.
        /// </summary>
        private static void removeLib(File dir, string[] srcVer) {
            if (dir != null && dir.isDirectory()) {
                List<string> libNames = new List<string>();
                foreach (File file in dir.listFiles()) {
                    if (!inExclude(file.getName(), srcVer)) {
                        libNames.Add(file.getName());
                    }
                }
                foreach (string fileNames in libNames) {
                    new File(dir, fileNames).delete();
                }
            }
        }

        /// <summary>
        /// Returns false for a null or empty srcVer, in which case removeLib deletes every entry.
        /// </summary>
        private static bool inExclude(string curVer, string[] srcVer) {
            if (srcVer != null && srcVer.Length > 0) {
                foreach (string ver in srcVer) {
                    if (ver.Equals(curVer)) {
                        return true;
                    }
                }
            }
            return false;
        }

        static SmUtilNative() {
            loadLib("SmUtil");
        }

        private static void loadLib(string strName) {
            java.lang.Class cls = typeof(SmUtilNative);
            // Locks on the Class object, so concurrent callers run this extraction and load one at
            // a time.
            lock (cls) {
                string osName = java.lang.System.getProperty("os.name");
                string osArch = java.lang.System.getProperty("os.arch").ToLower(CultureInfo.CurrentCulture);
                // Any os.name that contains "win" once lowercased selects ".dll"; every other name
                // selects ".so".
                string osSuffix = osName.ToLower().IndexOf("win", StringComparison.Ordinal) == -1 ? ".so" : ".dll";
                // Builds the resource name, for example "SmUtil-amd64.dll" for os.arch "amd64" on
                // Windows.
                string append = new StringBuilder().Append(strName).Append("-").Append(osArch).Append(osSuffix).ToString();
                // Appending the current time in milliseconds gives each load its own file name,
                // such as "SmUtil-amd64-<millis>.so".
                string newName = new StringBuilder().Append(strName).Append("-").Append(osArch).Append("-").Append(java.lang.System.currentTimeMillis()).Append(osSuffix).ToString();
                File smTmpLib = java.nio.file.Files.createTempDirectory("SmNative", new java.nio.file.attribute.FileAttribute[0]).toFile();
                smTmpLib.deleteOnExit();
                if (!smTmpLib.exists()) {
                    smTmpLib.mkdir();
                }
                File.createTempFile(newName, ".tmp", smTmpLib);
                File file = new File(new StringBuilder().Append(smTmpLib.toString()).Append("/").Append(newName).ToString());
                file.deleteOnExit();
                if (!file.exists()) {
                    InputStream @is = null;
                    FileOutputStream os = null;
                    try {
                        @is = cls.getResourceAsStream(new StringBuilder().Append("/").Append(append).ToString());
                        BufferedInputStream bis = new BufferedInputStream(@is);
                        os = new FileOutputStream(file);
                        byte[] bs = new byte[1024];
                        int len;
                        // Copies in chunks of up to 1024 bytes until read returns zero or less,
                        // writing only the len bytes actually read.
                        while ((len = bis.read(bs)) > 0) {
                            os.write(bs, 0, len);
                            bs = new byte[1024];
                        }
                    } catch (IOException e) {
                        e.printStackTrace();
                    } finally {
                        if (@is != null) {
                            try {
                                @is.close();
                            } catch (IOException e) {
                                e.printStackTrace();
                            }
                        }
                        if (os != null) {
                            try {
                                os.close();
                            } catch (IOException e) {
                                e.printStackTrace();
                            }
                        }
                    }
                }
                java.lang.System.load(file.toString());
                // Keeping only newName deletes the other files in the directory, including the
                // ".tmp" file created earlier.
                removeLib(smTmpLib, new string[] { newName });
            }
        }
    }
}
