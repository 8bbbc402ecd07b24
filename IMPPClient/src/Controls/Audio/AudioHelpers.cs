/*
 * Wraps the native amr codec exports and reads a .wav file's duration from its header.
 * AudioConvertor maps the DeCode and EnCode return codes to bools, and GetAudioSeconds parses the
 * 44-byte canonical RIFF header.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
namespace IMPP.Client.Controls.Audio
{
    public static class AudioConvertor
    {
        [DllImport("amrdll.dll", EntryPoint = "DeCode", CharSet = CharSet.Ansi)]
        private static extern int DeCode(string input, string output);

        [DllImport("amrdll.dll", EntryPoint = "EnCode", CharSet = CharSet.Ansi)]
        private static extern int EnCode(string input, string output);
        /// <summary>
        /// 调用dll把wav 转成 amr
        /// </summary>
        /// <param name="wavFilePath"></param>
        /// <param name="amrFilePath"></param>
        /// <returns></returns>
        public static bool WavToAmr(string wavFilePath, string amrFilePath)
        {
            // Success is a zero return from EnCode.
            if (EnCode(wavFilePath, amrFilePath) == 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 调用dll 把 amr转 wav
        /// </summary>
        /// <param name="amrFilePath"></param>
        /// <param name="wavFilePath"></param>
        /// <returns></returns>
        public static bool AmrToWav(string amrFilePath, string wavFilePath)
        {
            if (DeCode(amrFilePath, wavFilePath) != 0)
            {
                return true;
            }
            return false;
        }
    }

    public static class GetAudioSeconds
    {
        /// <summary>
        /// 根据Wav格式获取播放秒数
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static int GetSeconds(string filePath)
        {
            // Throws on a non-.wav extension (case sensitive), on a file shorter than the 44-byte
            // header, or on a header without the RIFF, WAVE and "fmt " markers.
            FileInfo fi = new FileInfo(filePath);
            if (fi.Extension != ".wav")
            {
                throw new Exception("自定义错误：文件格式错误，请选择扩展名为.wav的文件！");
            }
            using (FileStream fs = fi.OpenRead())
            {
                if (fs.Length >= 44)
                {
                    byte[] buffer = new byte[44];
                    fs.Read(buffer, 0, 44);
                    string riffHeader = Encoding.Default.GetString(buffer, 0, 4);
                    string fileType = Encoding.Default.GetString(buffer, 8, 4);
                    string formatChunkMarker = Encoding.Default.GetString(buffer, 12, 4);
                    if (riffHeader == "RIFF" && fileType == "WAVE" && formatChunkMarker == "fmt ")
                    {
                        // Duration is the data chunk size at offset 40 divided by the byte rate at
                        // offset 28, using integer division, then clamped to 1..60. For example,
                        // 1,600,000 bytes at 16,000 bytes/s gives 100, returned as 60, and a
                        // half-second clip gives 0, returned as 1.
                        int sec = (BitConverter.ToInt32(buffer, 40) / BitConverter.ToInt32(buffer, 28));
                        if (sec > 60)
                        {
                            sec = 60;
                        }
                        else if (sec < 1)
                        {
                            sec = 1;
                        }
                        return sec;
                    }
                    else
                    {
                        throw new Exception("自定义错误：文件类型无法识别！");
                    }
                }
                else
                {
                    throw new Exception("自定义错误：文件长度不足，无法读取！");
                }
            }
        }
    }
}
