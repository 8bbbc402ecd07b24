/*
 * Registers Ctrl+Alt global hotkeys for the screenshot, message and lock actions through one
 * shared HotkeyHelper bound to a window handle, and routes each press by comparing its ID with the
 * stored IDs. A screenshot press finds the open form whose title matches the foreground window,
 * may hide it, and opens a FrmCapture toolbar built from the plugin buttons. When the toolbar
 * closes, the image is saved and inserted into that chat form, and the form is shown again. The
 * message press toggles the lock form, opens the newest chat or toggles the main form, then
 * refreshes the unread badge. The lock press hides the other windows and shows the lock form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using IMPP.UI.SkinControl;
using IMPP.Client.utils;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Forms;
using IMPP.Client.Business.Ecosphere;
using IMPP.Helper.Config;
using com.vision.smack;
using com.vision.smack.muc;
using Utilities.Lib.Base.NLog;
using IMPP.UI;
using IMPP.Client.Framework.Utils;

namespace IMPP.Client
{
    /// <summary>
    /// The helper is static and shared by every instance, while the hotkey IDs and capture state
    /// are instance fields read by this instance's handler.
    /// </summary>
    public class HotKeyManager
    {
        public static HotkeyHelper hotkeyHelper;

        public static HotKeyManager hotKeyManager;

        public static System.Collections.Hashtable keyIDs;

        /// <summary>
        /// Each ID stays 0 until RegisterHotkey handles its key type. The handler tests the IDs in
        /// the order screen, message, lock, so the first match wins.
        /// </summary>
        public int captureKey_Screen = 0;//截屏热键ID
        public int captureKey_Meg = 0;//消息热键ID
        public int captureKey_Lock = 0;//锁屏热键ID

        private bool RegisterHotkeyBool = false;

        /// <summary> 被截图窗体 </summary>
        public CCSkinMain CaptrueParentWindow;

        /// <summary>截图后重新显示父窗体标志</summary>
        private bool isShowThisWindow;

        /// <summary>
        /// 注册热键
        /// </summary>
        /// <param name="hotkey">修改后的热键，如Alt + A组合键，则该值为：if (hotkey.Alt == true)"Alt" + a.KeyCode.ToString();</param>
        /// <param name="hWnd"></param>
        public uint RegisterHotkey(string hotkey, string keyType, IntPtr hWnd)
        {
            // The helper is created on the first call after UnRegisterHotkey and reused until the
            // next one, so UnRegisterHotkey reaches every registration.
            if (hotkeyHelper == null)
            {
                hotkeyHelper = new HotkeyHelper(hWnd);
            }
            // hotkey must be a Keys member name such as "A". Enum.Parse throws ArgumentException
            // for any other text, before any registration is made.
            Keys hotkeys = (Keys)Enum.Parse(typeof(Keys), hotkey);
            uint nResult = 0;
            // Removing the handler before adding it back keeps exactly one subscription from this
            // instance however often it registers, so one press is not handled twice.
            hotkeyHelper.OnHotkey -= new HotkeyEventHandler(hotkeyHelper_OnHotkey);

            // Every key type gets Ctrl+Alt plus the parsed key. An unknown type registers nothing
            // and returns 0, but the handler is still attached.
            switch (keyType)
            {
                case "Screen":
                    // The helper's out value becomes this method's return value, for the caller to
                    // inspect.
                    captureKey_Screen = hotkeyHelper.RegisterHotkey(hotkeys, HotkeyHelper.KeyFlags.MOD_ALT | HotkeyHelper.KeyFlags.MOD_CONTROL, out nResult);
                    RegisterHotkeyBool = true;
                    break;
                case "Meg":
                    captureKey_Meg = hotkeyHelper.RegisterHotkey(hotkeys, HotkeyHelper.KeyFlags.MOD_ALT | HotkeyHelper.KeyFlags.MOD_CONTROL, out nResult);
                    break;
                case "Lock":
                    captureKey_Lock = hotkeyHelper.RegisterHotkey(hotkeys, HotkeyHelper.KeyFlags.MOD_ALT | HotkeyHelper.KeyFlags.MOD_CONTROL, out nResult);
                    break;
                default:
                    break;
            }
            hotkeyHelper.OnHotkey += new HotkeyEventHandler(hotkeyHelper_OnHotkey);
            return nResult;
        }

        /// <summary>
        /// 快捷热键事件处理
        /// </summary>
        /// <param name="hotKeyID">Id号</param>
        private void hotkeyHelper_OnHotkey(int hotKeyID)
        {
            // Any exception from the hotkey actions is logged here rather than propagated back
            // into the helper's callback.
            try
            {
                if (hotKeyID == captureKey_Screen)
                {
                    //锁屏界面显示中，不鉴定热键截图
                    if (IMPPManager.Instance.frmLock != null && IMPPManager.Instance.frmLock.Visible)
                    {
                        return;
                    }
                    //截图工具栏弹出中,不再弹热键截图
                    if (FrmCapture.HotKeyFlag)
                    {
                        return;
                    }

                    // Cleared first so that a press with no matching form leaves no stale target
                    // from an earlier capture; frmCapture_FormClosed then inserts nothing.
                    CaptrueParentWindow = null;
                    //取得当前激活窗体
                    IntPtr activeWindow = Utils.GetActiveWindow();

                    // The title is read into a 150-character buffer. A longer title is cut short,
                    // and a cut title cannot equal any form's Text.
                    StringBuilder str = new StringBuilder(150);
                    Utils.GetWindowText(activeWindow, str, 150);

                    foreach (Form form in Application.OpenForms)
                    {
                        // A form matches by exact title. Login forms, lock forms and modal dialogs
                        // are skipped, and a match that is not a CCSkinMain leaves the target null
                        // through the as cast.
                        if (form.Text.Equals(str.ToString()) && form.GetType() != typeof(frmLogin)
                            && form.GetType() != typeof(frmLock) && !form.Modal)
                        {
                            CaptrueParentWindow = form as CCSkinMain;
                            break;
                        }
                    }

                    //截图后是否重新显示窗体
                    isShowThisWindow = ConfigSystemManager.GetSettingsInstance.CutImageHideWindow;
                    // The setting is kept in isShowThisWindow, which frmCapture_FormClosed reads
                    // to show the form again, so hiding and re-showing stay paired.
                    if (isShowThisWindow&&(CaptrueParentWindow!=null))
                    {
                        // Hiding the window and then forcing a synchronous repaint lets it
                        // disappear from the screen before the capture toolbar opens.
                        CaptrueParentWindow.Hide();
                        CaptrueParentWindow.Refresh();
                        CaptrueParentWindow.Update();

                        // After the hide, the foreground window is read again with a 50-character
                        // buffer. The matching form, the main form, and the other chat, settings
                        // and about windows are repainted so that areas behind the hidden window
                        // are redrawn.
                        IntPtr activeWindow2 = Utils.GetActiveWindow();
                        StringBuilder str2 = new StringBuilder(50);
                        Utils.GetWindowText(activeWindow2, str2, 50);
                        foreach (Form form in Application.OpenForms)
                        {
                            if (form.Text.Equals(str2.ToString()) && form.GetType() != typeof(frmLogin)
                            && form.GetType() != typeof(frmLock) && !form.Modal)
                            {
                                this.RefreshForm(form, CaptrueParentWindow);
                                //父窗体隐藏按钮区域有问题
                                if (IMPPManager.Instance.frmMain != null)
                                {
                                    IMPPManager.Instance.frmMain.Refresh();
                                }
                                form.Refresh();
                                break;
                            }
                        }
                    }


                    // Each plugin screenshot entry is copied into a new toolbar item whose Name
                    // and Text both take the menu name.
                    List<ToolButton> buttons = new List<ToolButton>();
                    List<SrceenshotToolItem> itemList = new List<SrceenshotToolItem>();
                    foreach (var item in UtilsPlugin.ScreenshotBtns)
                    {
                        itemList.Add(new SrceenshotToolItem()
                        {
                            BtnImgPath = item.BtnImgPath,
                            BtnImage = item.BtnImage,
                            MenuName = item.MenuName,
                            Name = item.MenuName,
                            Text = item.MenuName,
                            MainPluginObject = item.MainPluginObject
                        });
                    }
                    buttons.AddRange(itemList);

                    FrmCapture frmCapture = new FrmCapture(buttons);
                    // The saved image is handled and the hidden form is restored in the closed
                    // handler, so nothing more happens here after Show.
                    frmCapture.FormClosed += frmCapture_FormClosed;
                    frmCapture.Show();
                }
                else if (hotKeyID == captureKey_Meg)
                {
                    //锁屏界面显示中，不激活主界面
                    if (IMPPManager.Instance.frmLock != null && IMPPManager.Instance.frmLock.Visible)
                    {
                        // While the lock form is visible, the message key only toggles it: the
                        // form is minimized if it is active, otherwise restored and activated.
                        if (Form.ActiveForm == IMPPManager.Instance.frmLock)
                        {
                            IMPPManager.Instance.frmLock.WindowState = FormWindowState.Minimized;
                        }
                        else
                        {
                            IMPPManager.Instance.frmLock.WindowState = FormWindowState.Normal;
                            IMPPManager.Instance.frmLock.Activate();
                        }
                        return;
                    }
                    if(IMPPManager.Instance.frmMain != null)
                    {
                        // With open chats, the last one in the list is shown; a chat that is
                        // neither a ChatRoom nor a P2PChat opens nothing. With no chats, the key
                        // toggles the main form's visibility.
                        var chatList = IMPPManager.Instance.GetMessageCenter().GetChatList();
                        if (chatList != null && chatList.Count > 0)
                        {
                            var chat = chatList[chatList.Count - 1];
                            if (chat is ChatRoom)
                            {
                                UtilsForm.ShowChatFrmLevel(chat, false);
                            }
                            else if (chat is P2PChat)
                            {
                                UtilsForm.ShowChatFrmLevel(chat, false);
                            }
                        }
                        else
                        {
                            if (!IMPPManager.Instance.frmMain.Visible)
                            {
                                IMPPManager.Instance.frmMain.Show();
                                IMPPManager.Instance.frmMain.Activate();
                            }
                            else
                            {
                                IMPPManager.Instance.frmMain.Hide();
                            }
                        }
                        // The badge is updated after either branch and shows the unread count, or
                        // stays empty for 0 or less.
                        int unReadCount = IMPPManager.Instance.GetMessageCenter().GetChatMessageCount();

                        IMPPManager.Instance.frmMain.toolMessageBox.Text = unReadCount > 0 ? unReadCount.ToString() : "";
                    }
                }
                else if (hotKeyID == captureKey_Lock)
                {
                    HotKeyManager.SysLock();
                }
            }
            catch (Exception error)
            {
                Loger.Error(error);
            }
        }

        /// <summary>
        /// Drops every registration at once and clears the shared helper, so the next
        /// RegisterHotkey builds a new helper, possibly for another window handle.
        /// </summary>
        public void UnRegisterHotkey()
        {
            hotkeyHelper.UnregisterHotkeys();
            hotkeyHelper = null;
        }

        #region 截图后消息处理

        /// <summary>
        /// 截图后关闭截图工具栏处理
        /// </summary>
        private void frmCapture_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Image is null when the toolbar closed without a picture. In that case only the
            // re-show step below runs.
            var image = (sender as FrmCapture).Image;
            if (image != null)
            {
                // A new GUID gives each capture a unique file name in the user's files folder.
                string newFilePath = ConfigPath.User.FilesPath + Guid.NewGuid() + ".bmp";
                PictureBox pictureBox = new PictureBox();
                pictureBox.Image = image;
                // through a managed file stream: GDI+'s own file save under Mono takes the path's backslashes literally
                using (System.IO.Stream file = System.IO.File.Create(newFilePath)) pictureBox.Image.Save(file, System.Drawing.Imaging.ImageFormat.Png);

                // Only the three chat form types receive the saved path. For any other target, or
                // a null one, the file is written but not inserted.
                if (CaptrueParentWindow is frmP2PChat)
                {
                    (CaptrueParentWindow as frmP2PChat).InsertCaptureImage(newFilePath);
                }
                else if (CaptrueParentWindow is frmReserveChatRoom)
                {
                    (CaptrueParentWindow as frmReserveChatRoom).InsertCaptureImage(newFilePath);
                }
                else if (CaptrueParentWindow is frmTempChatRoom)
                {
                    (CaptrueParentWindow as frmTempChatRoom).InsertCaptureImage(newFilePath);
                }
            }
            //重新显示主窗口
            if (isShowThisWindow && CaptrueParentWindow != null)
            {
                // Restores the form hidden by the screenshot press, but only when the hide setting
                // was on and a target form was found.
                CaptrueParentWindow.Show();
                CaptrueParentWindow.Activate();
            }
        }

        /// <summary>
        /// 刷新窗口
        /// </summary>
        /// <param name="frm"></param>
        private void RefreshForm(Form frm, Form hideFrm)
        {
            // Refreshes each open chat, settings or about window except the given foreground form
            // and the hidden form, which the caller handles itself.
            foreach (Form form in Application.OpenForms)
            {
                if ((form is frmP2PChat || form is frmReserveChatRoom || form is frmTempChatRoom
                     || form is frmSettings || form is IMPP.Client.Business.Help.frmAbout))
                {
                    if (form != frm && form != hideFrm)
                    {
                        form.Refresh();
                    }
                }
            }
        }

        #endregion 截图后消息处理

        #region 锁屏

        /// <summary>
        /// Does nothing when no main form exists. Each form access checks InvokeRequired and
        /// marshals through Invoke, so the method can run off the UI thread. The steps hide the
        /// tray icon and main form, every other open form, and the notification popups, then show
        /// the lock form.
        /// </summary>
        public static void SysLock()
        {
            if (IMPPManager.Instance.frmMain != null)
            {
                if (IMPPManager.Instance.frmMain.InvokeRequired)
                {
                    IMPPManager.Instance.frmMain.Invoke(new Action(() => {
                        IMPPManager.Instance.frmMain.notifyIcon.Visible = IMPPManager.Instance.frmMain.Visible = false;
                    }));
                }
                else
                {
                    IMPPManager.Instance.frmMain.notifyIcon.Visible = IMPPManager.Instance.frmMain.Visible = false;
                }
                //将所有相关窗口隐藏
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    // Forms are compared by Name, so only a form named frmLock stays up while
                    // every other open form is hidden.
                    if (Application.OpenForms[i].Name != "frmLock")
                    {
                        if (Application.OpenForms[i].InvokeRequired)
                        {
                            Application.OpenForms[i].Invoke(new Action(() => {
                                Application.OpenForms[i].Hide();
                            }));
                        }
                        else
                        {
                            Application.OpenForms[i].Hide();
                        }
                    }
                }
                //隐藏通知弹窗
                IMPP.Client.Business.MessageAlert.FrmStacking.HidePopWindow();

                // The lock form is created once and reused. A later lock also resets WindowState
                // to Normal, since the message hotkey may have minimized it.
                if (IMPPManager.Instance.frmLock == null)
                {
                    IMPPManager.Instance.frmLock = new frmLock();
                    if (IMPPManager.Instance.frmLock.InvokeRequired)
                    {
                        IMPPManager.Instance.frmLock.Invoke(new Action(() => {
                            IMPPManager.Instance.frmLock.Show();
                            IMPPManager.Instance.frmLock.Activate();
                        }));
                    }
                    else
                    {
                        IMPPManager.Instance.frmLock.Show();
                        IMPPManager.Instance.frmLock.Activate();
                    }
                }
                else
                {
                    if (IMPPManager.Instance.frmLock.InvokeRequired)
                    {
                        IMPPManager.Instance.frmLock.Invoke(new Action(() => {
                            IMPPManager.Instance.frmLock.Show();
                            IMPPManager.Instance.frmLock.WindowState = FormWindowState.Normal;
                            IMPPManager.Instance.frmLock.Activate();
                        }));
                    }
                    else
                    {
                        IMPPManager.Instance.frmLock.Show();
                        IMPPManager.Instance.frmLock.WindowState = FormWindowState.Normal;
                        IMPPManager.Instance.frmLock.Activate();
                    }
                }
            }
        }

        #endregion 锁屏
    }
}
