/*
 * Sets which toolbar and multimedia controls the current user sees in a reserved chat room, based
 * on whether they are an occupant and on their affiliation, and then starts a background query for
 * speech permissions. SetMemberAuth can be called from any thread because it reposts itself onto
 * the UI thread. Dispose releases the form's component container.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.ServiceBase;

namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    /// <summary>
    /// 预约-聊天室界面
    /// E.g.
    /// UI布局从上往下依次为：
    /// 1、ChatRoom容器
    /// 1.1、顶部 ChatRoom主Toolbar(菜单)
    /// 1.2、工作区（文件-Toolbar、聊天内容显示）
    /// 1.3、工作区（文件-发送）
    /// 1.4、聊天室群成员访问
    /// 1.5、底部 ChatRoom辅助信息
    /// </summary>
    public partial class frmReserveChatRoom : frmChatRoom, IMultiplayerAVUI
    {
        /// <summary>
        /// 设置当前成员权限
        /// </summary>
        public void SetMemberAuth()
        {
            try
            {
                // Invoke blocks the calling thread until the repeated call has finished on the UI
                // thread, and that call then takes the else branch.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() => 
                    {
                        this.SetMemberAuth(); 
                    }));
                }
                else
                {
                    bool isMember = false;
                    // Membership needs the room, its occupant table and an entry keyed by the
                    // logged-in user's JID. If any of these is missing, the user is treated as a
                    // non-member and the controls are hidden.
                    if (_chatRoom != null && _chatRoom.Occupants != null && _chatRoom.Occupants.ContainsKey(IMPPManager.Instance.UserInfo.Jid))
                    {
                        isMember = true;
                    }

                    if (isMember)
                    {
                        // The occupant is looked up by the connection's bare JID, and the null
                        // check below covers the case where no occupant is returned.
                        Occupant occupant = (Occupant)_chatRoom.Occupants[BaseConnection.Jid.getBareJid()];
                        if (occupant != null)
                        {
                            //判断是否为群主(本地缓存获取)
                            if (occupant.Affiliation == "owner")
                            {
                                _isOwner = true;
                            }

                            //判断是否为群主或群管理员(本地缓存获取)
                            if (occupant.Affiliation == "owner" || occupant.Affiliation == "admin")
                            {
                                _isManagerRole = true;
                                toolBtnMemberAdd.Visible = true;
                            }
                        }

                        //多媒体菜单按钮
                        if (_chatRoom != null && _chatRoom.ExtendReady)
                        {
                            // Interconnected groups hide both multimedia menus whatever the
                            // configuration says.
                            if (_chatRoom.IsInterconnectGroup)
                            {
                                ucMultiAudioMenu.Visible = false;
                                ucMultiVideoMenu.Visible = false;
                            }
                            else
                            {
                                bool isMultiMenuShow = Config.BaseConfig.IsShowMultiAV();
                                ucMultiAudioMenu.Visible = isMultiMenuShow;
                                ucMultiVideoMenu.Visible = isMultiMenuShow;
                            }
                        }
                        
                        toolBtnExit.Visible = true;
                        toolBtnWorkGroupSet.Visible = true;
                        
                        //加载聊天室插件扩展功能菜单按钮
                        this.InitPluginMenu(occupant);
                    }
                    else
                    {
                        ucMultiAudioMenu.Visible = false;
                        ucMultiVideoMenu.Visible = false;
                        toolBtnExit.Visible = false;
                        toolBtnWorkGroupSet.Visible = false;
                    }

                    //获取会场权限
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(GetSpeechAuthWorker_DoWork);
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GetSpeechAuthWorker_RunWorkerCompleted);
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so any visibility changes made before the
                // failure stay in place.
                Utilities.Lib.Base.NLog.Loger.Error("SetMemberAuth", ex);
            }
        }

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then passes the call on to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
