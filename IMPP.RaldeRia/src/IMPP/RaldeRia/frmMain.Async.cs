/*
 * Handles two window-level events for the floating ball. A WM_COPYDATA string is fed to InitParam
 * as if it were a startup argument, and it starts the background button load while no buttons
 * exist yet. A close requested by Task Manager hides the tray icon first.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IMPP.RaldeRia.Controls.ContextMenu;
using IMPP.RaldeRia.ButtonManage;
using Microsoft.Win32;

using Utilities.Lib.Base.NLog;
using IMPP.RaldeRia.Utils;
using IMPP.UI;

namespace IMPP.RaldeRia
{
    /// <summary>
    /// 窗体的异步调用
    /// </summary>
    public partial class frmMain
    {
        protected override void DefWndProc(ref Message m)
        {
            try
            {
                if (m.Msg == Native.WM_COPYDATA)
                {
                    var mystr = new Native.COPYDATASTRUCT();
                    Type mytype = mystr.GetType();
                    mystr = (Native.COPYDATASTRUCT)m.GetLParam(mytype);

                    // cbData bytes at lpData are copied into a managed array and decoded as UTF-8;
                    // a zero cbData yields an empty string.
                    byte[] strbyte = new byte[mystr.cbData];
                    Marshal.Copy(mystr.lpData, strbyte, 0, strbyte.Length);
                    string str = System.Text.Encoding.UTF8.GetString(strbyte);

                    // Wrapped as a one-element array so it takes the same InitParam path as the
                    // constructor's args.
                    InitParam(new string[] { str });
                    // Buttons are fetched only while the list is empty; RunWorkerAsync throws if
                    // the worker is still busy, and the catch logs that.
                    if (BtnList != null && BtnList.Count == 0)
                    {
                        _initBtnWorker.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
            base.DefWndProc(ref m);
        }
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                CloseReason whyClose = e.CloseReason;

                // Only Task Manager closes hide the icon here; the close menu items hide it
                // themselves before killing the process.
                if (whyClose == CloseReason.TaskManagerClosing)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            notifyIcon.Visible = false;
                        }));
                    }
                    else
                    {
                        notifyIcon.Visible = false;
                    }
                }
            }
            catch { }
            base.OnFormClosing(e);
        }
    }
}
