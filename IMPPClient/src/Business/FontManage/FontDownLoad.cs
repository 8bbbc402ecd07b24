/*
 * Downloads and installs a font once, after a random delay. A WinForms timer triggers the tick
 * handler, which starts a download from the configured HTTP file server. The completion event then
 * unpacks the archive, copies the font into the Windows Fonts folder, registers it and broadcasts
 * the change. The archive path is kept in a field between the tick and the install, because
 * InstallFont derives the unpacked .ttf path from it.
 */
using IMPP.Helper;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.Interface;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using Timer = System.Windows.Forms.Timer;

namespace IMPP.Client.Business.FontManage
{
    public class FontDownLoad
    {
        /// <summary>
        /// Set in the tick handler and read by InstallFont, so it is only meaningful after the
        /// first tick.
        /// </summary>
        private string _fontDownLoadPath = string.Empty;
        private Timer _timer;
        /// <summary>
        /// Kept in a field so the completion handler can detach itself from the same transport
        /// instance.
        /// </summary>
        private ITransportProtocol _transfer;
        #region 加载外部类库
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern int WriteProfileString(string lpszSection, string lpszKeyName, string lpszString);

        [DllImport("user32.dll")]
        private static extern int SendMessage(int hWnd, uint Msg, int wParam, int lParam);

        [DllImport("gdi32")]
        private static extern int AddFontResource(string lpFileName);
        #endregion

        public FontDownLoad()
        {
            _timer = new Timer();
            // Random.Next gives a value below 4*60*60*1000 = 14,400,000 ms, so the first tick
            // comes at some point within four hours.
            _timer.Interval = new Random().Next(4 * 60 * 60 * 1000); //每间隔随机4小时
            _timer.Tick += _timer_Tick;
            _timer.Start();
            Loger.Info("微软雅黑字体随机下载时间：" + _timer.Interval);
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Detaching the handler on the first tick means later ticks do nothing, so at most
                // one download starts per instance.
                _timer.Tick -= _timer_Tick;
                _fontDownLoadPath = ConfigPath.UserPath.TrimEnd('\\') + "\\微软雅黑.rar";
                string fontDownLoadUrl = Config.BaseConfig.GetFontDownLoadPath();
                if (!string.IsNullOrEmpty(fontDownLoadUrl))
                {
                    Loger.Info("微软雅黑字体开始下载：" + DateTime.Now.ToString("yyyy-MM-dd:HH-mm-ss"));
                    Server imppServer = Config.ServerInfo.HTTPFileServer;
                    _transfer = TransferFactory.CreateProtocol();
                    // Subscribing before DownloadFile starts keeps a fast completion from being
                    // missed.
                    _transfer.DownloadCompletedEvent += Transfer_DownloadCompletedEvent;
                    _transfer.DownloadFile(imppServer.Domain, fontDownLoadUrl, _fontDownLoadPath);
                }
                else
                {
                    Loger.Info("未获取到字体下载地址！");
                }
            }
            catch (Exception ex)
            {
                Loger.Error("下载微软雅黑字体失败：" + ex);
            }
        }
        
        private void Transfer_DownloadCompletedEvent(string saveedFileName)
        {
            try
            {
                Loger.Info("微软雅黑字体下载完成：" + DateTime.Now.ToString("yyyy-MM-dd:HH-mm-ss"));
                InstallFont("微软雅黑.ttf", "微软雅黑", saveedFileName);
                _transfer.DownloadCompletedEvent -= Transfer_DownloadCompletedEvent;
            }
            catch (Exception ex)
            {
                Loger.Info("微软雅黑字体下载异常：" + ex);
            }
            
        }

        /// <summary>   
        /// 安装一个字体,与WINDOWS字体安装作用相同   
        /// 从安装包依次解压字体文件-.ttf，复制字体到windows字体目录 
        /// <param name="sFontFileName">字体文件名.ttf</param>   
        /// <param name="sFontName">字体名称</param>   
        /// </summary>   
        private bool InstallFont(string sFontFileName, string sFontName, string savedFileName)
        {
            string desttFile = string.Format("{0}\\Fonts\\{1}", Environment.GetEnvironmentVariable("WINDIR"), sFontFileName);
            // The file name is swapped for a .ttf name in the same folder, so a download saved as
            // D\微软雅黑.rar is expected to unpack to D\微软雅黑.ttf.
            string rarDownLoadPath = Path.GetDirectoryName(_fontDownLoadPath).TrimEnd('\\') + "\\" + Path.GetFileNameWithoutExtension(_fontDownLoadPath) + ".ttf";
            UtilsFile.UncompressFiles(savedFileName, Path.GetDirectoryName(savedFileName), true);

            try
            {
                // Copying only when the target is absent leaves an installed font untouched; in
                // both skip cases the method still returns true.
                if (!File.Exists(desttFile) && File.Exists(rarDownLoadPath))
                {
                    File.Copy(rarDownLoadPath, desttFile);
                    // AddFontResource makes the font available in the current session without a
                    // restart.
                    AddFontResource(desttFile);
                    // 0xffff is HWND_BROADCAST and 0x1D is WM_FONTCHANGE, which tells all
                    // top-level windows that the font list has changed.
                    SendMessage(0xffff, 0x1D, 0, 0);
                    // Records the font in the fonts section of the Windows profile, mapping
                    // "微软雅黑(TrueType)" to the file name.
                    WriteProfileString("fonts", sFontName + "(TrueType)", sFontFileName);
                }
            }
            catch(Exception ex)
            {
                Loger.Info("微软雅黑字体安装异常：" + ex);
                return false;
            }

            return true;
        }
    }
}
