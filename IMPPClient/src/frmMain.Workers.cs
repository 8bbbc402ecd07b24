/*
 * Loads the main window's data after login and handles several toolbar and weather events. Three
 * background workers load the roster, work groups and recent chats; apply permissions, weather and
 * group sync; and query the account balance, whose completion handler requests the weather when
 * the query fails. A fourth worker refreshes the sensitive-word list against a server version
 * number. The video and audio buttons share one flow: leave or clean up the current call, pick
 * contacts, create a discussion group, then open a multi-person room from that group's success
 * callback. The hover and leave handlers place, show and release the weather popup.
 */
using com.vision.smack.muc;
using IMPP.Client.Business.Account;
using IMPP.Client.Business.MailInvitation.Classes;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.UserAuthority;
using IMPP.Client.Business.WeatherManage;
using IMPP.Client.Business.WeatherManage.Classes;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.control;
using IMPP.Client.Core.Plugins.Deployer;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Utils;
using IMPP.Client.MultiplayerAV.AVRoom;
using IMPP.Client.VideoChat;
using IMPP.Common;
using IMPP.ServiceBase;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace IMPP.Client
{
    public partial class frmMain : CCSkinMain
    {
        /// <summary>
        /// The roster and the chat room list load one after the other. Three tasks then run in
        /// parallel and are all waited for before the multi-AV settings are applied. Any exception
        /// skips the remaining steps, but the finally block still runs.
        /// </summary>
        private void bgwWorkGroupRoster_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.ucPnlRoster1.GetUCRoster().InitRoster();
                Utilities.Lib.Base.NLog.Loger.Debug("加载我的联系人");

                // InitChatRoomList has already returned before LoadChatRoomDetail starts in task2,
                // so the details are loaded only after the room list.
                this.ucPnlWorkGroup1.GetUCWorkGroup().InitChatRoomList();
                Utilities.Lib.Base.NLog.Loger.Debug("加载工作组列表");

                Task task1 = Task.Factory.StartNew(this.ucRecentChat1.Load);
                Utilities.Lib.Base.NLog.Loger.Debug("加载最近联系人");

                Task task2 = Task.Factory.StartNew(this.ucPnlWorkGroup1.GetUCWorkGroup().LoadChatRoomDetail);
                Task task4 = Task.Factory.StartNew(this.ucPnlWorkGroup1.QueryHasCreateInterconnectGroupAuthority);

                // If a task faults, Wait throws an AggregateException. The catch below logs it,
                // and the later waits and the multi-AV and recent-status steps are skipped.
                task1.Wait();
                task2.Wait();
                task4.Wait();

                bool isShowMultiAV = Config.BaseConfig.IsShowMultiAV();
                toolDownOpenAudio.Visible = isShowMultiAV;
                toolDownOpenVideo.Visible = isShowMultiAV;
                //最大加入多人音视频聊天室人数
                if (isShowMultiAV)
                {
                    // Only a positive configured value overrides the room limit. For example, 9
                    // sets MAX_JOINED_MEMBER_COUNT to 9, while 0 or a negative value keeps the
                    // current value.
                    int _maxJoinedMemeberCount = Config.BaseConfig.GetMaxJoinedMemeberCount();
                    if (_maxJoinedMemeberCount > 0)
                    {
                        AVRoomConsts.MAX_JOINED_MEMBER_COUNT = _maxJoinedMemeberCount;
                    }
                }

                // Runs only after task1 has loaded the recent chats.
                IMPPManager.Instance.GetStatusMonitor().InitRecentStatus();
            }
            catch (Exception exp)
            {
                Utilities.Lib.Base.NLog.Loger.Error(exp);
            }
            finally
            {
                // In finally, so the user status manager is initialised even when loading above
                // fails.
                IMPPManager.Instance.GetUserStatusManager().Init();
            }
        }

        /// <summary>
        /// There is no try/catch here. An exception ends the work early, but BackgroundWorker still
        /// raises completion, so bgwOther_RunWorkerCompleted and InitAuthority run anyway.
        /// </summary>
        private void bgwOther_DoWork(object sender, DoWorkEventArgs e)
        {
            //初始化当前用户的权限
            UserAuthorityManager.Init();
            Utilities.Lib.Base.NLog.Loger.Debug("初始化个人权限初始化");

            //请求天气
            bool accountEnable = Config.BaseConfig.AccountEnable();
            // Weather is fetched here only when configProperty is non-empty and the account
            // feature is off. When accounts are on, InitAccountWorker_RunWorkerCompleted fetches
            // the weather instead, but only if the account query failed.
            if (configProperty != null)
            {
                if (!string.IsNullOrEmpty(configProperty) && !accountEnable)
                {
                    GetWeatherMessage();
                }
            }
            // Logged whether or not the weather was actually requested.
            Utilities.Lib.Base.NLog.Loger.Debug("获取天气");

            //注册接收来源端消息同步事件
            WorkGroupManage.GroupSync();
            Utilities.Lib.Base.NLog.Loger.Debug("注册工作组多端同步事件");
        }

        private void bgwOther_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork ends, so after UserAuthorityManager.Init has had its chance to
            // run.
            InitAuthority();
        }

        private void backgroundWorkerDelay_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only sleeps 500 ms off the UI thread, so anything attached to this worker's
            // completion starts at least half a second later without freezing the window.
            Thread.Sleep(500);
            Utilities.Lib.Base.NLog.Loger.Debug("延迟启动主窗体");
        }

        #region 主窗体顶部日期天气事件
        /// <summary>
        /// 鼠标悬浮天气图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinPicBoxWeather_MouseHover(object sender, EventArgs e)
        {
            // The popup is placed beside the form's right edge, assuming it is 240 wide and 250
            // tall. A width other than 288 shifts it left by the extra width. Example: Right =
            // 1000 and width 288 give x = 1002, while width 388 gives 1002 − 100 = 902.
            int height = this.Height;
            int frmWidth = this.Width;
            int weatheTop = 0; int weatheRight = 0;
            if (frmWidth != 288)
            {
                weatheTop = this.Top;
                weatheRight = this.Right + 2 - (frmWidth - 288);
            }
            else
            {
                weatheTop = this.Top;
                weatheRight = this.Right + 2;
            }

            int screenHeitht = Screen.GetWorkingArea(this).Height;
            int screenWidth = Screen.GetWorkingArea(this).Width;

            // Clamp to the bottom of the working area. Example: Top 900 with height 1040 gives
            // 1150 > 1040, so y becomes 1040 − 252 = 788.
            if (weatheTop + 250 > screenHeitht)
            {
                weatheTop = screenHeitht - 250 - 2;
            }
            // If the popup would run past the right edge, it flips to the form's left side at Left
            // − 238.
            if (weatheRight + 240 + 2 > screenWidth)
            {
                weatheRight = this.Left - 240 + 2;
            }

            // The popup instance is reused across hovers and recreated only when missing or
            // disposed.
            if (frmWeather == null || frmWeather.IsDisposed)
            {
                frmWeather = new FrmWeather(new Point(weatheRight, weatheTop));
            }

            // The popup is positioned and shown only while its frm member is null or disposed.
            // Otherwise hovering leaves it untouched.
            if (frmWeather.frm == null || frmWeather.frm.IsDisposed)
            {
                frmWeather.IsFMove = false;
                frmWeather.Location = new Point(weatheRight, weatheTop);
                frmWeather.LoactionPoint = new Point(weatheRight, weatheTop);
                frmWeather.Show();
            }
        }
        /// <summary>
        /// 鼠标移开天气图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinPicBoxWeather_MouseLeave(object sender, EventArgs e)
        {
            // Mirrors the hover check. Instead of closing the popup directly, it sets IsFMove to
            // true and calls TimShow(true), and does so only when frm is absent or disposed.
            if (frmWeather != null && !frmWeather.IsDisposed)
            {
                if (frmWeather.frm == null || frmWeather.frm.IsDisposed)
                {
                    frmWeather.IsFMove = true;
                    frmWeather.TimShow(true);
                }
            }
        }
        #endregion

        #region WeatherManageClass
        public void WeatherManageClass_DefautWeatherChanged()
        {
            // When called off the UI thread, the update is marshalled with Invoke. The return
            // keeps it from being applied a second time on the wrong thread.
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    this.skinPicBoxWeather = WeatherManageClass.GetInstance().frmMainWeatherImageSet(configProperty, skinPicBoxWeather);
                }));
                return;
            }
            // The picture box field is replaced by whatever frmMainWeatherImageSet returns, not
            // just modified in place.
            this.skinPicBoxWeather = WeatherManageClass.GetInstance().frmMainWeatherImageSet(configProperty, this.skinPicBoxWeather);
        }
        #endregion
        private void menuMailInvitation_Click(object sender, EventArgs e)
        {
            // A new manager is created for every click.
            MailInvitationManager manager = new MailInvitationManager();
            manager.SendMailInvitation();
        }

        private void btnDownloadList_Click(object sender, EventArgs e)
        {
            // Toggles one shared download-list form. The IsShow flag is kept by hand, so it must
            // change together with every Hide and Show. Show(this) makes the main window its
            // owner.
            var form = IMPP.Client.Core.Plugins.FileDownload.PluginFileDownloadManager.FileDownloadListForm;
            if (form.IsShow)
            {
                form.Hide();
                form.IsShow = false;
            }
            else
            {
                form.Show(this);
                form.IsShow = true;
            }
        }

        private void toolDownOpenVideo_Click(object sender, EventArgs e)
        {
            // This is the same flow as toolDownOpenAudio_Click. The two differ only in the success
            // handler, so a change to one usually belongs in both.
            if (!userLineState)
            {
                IMPP.UI.MessageBoxEx.Show("与多人音视频媒体服务器的连接已断开！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A non-empty JoinRoomID means a call is in progress and must end before a new one
            // starts.
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom tempRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                // A room that is not closing needs the user's confirmation, and Cancel returns
                // with nothing changed. On OK, a single (P2P) room is hung up through
                // VideoChatUtil and any other room type gets a leave request.
                if (tempRoom.RoomState != RoomStateEnum.Closing)
                {
                    if (IMPP.UI.MessageBoxEx.Show(tempRoom.Pattern == PatternEnum.Video ? "你正在进行视频通话，是否退出并加入新的通话？" : "你正在进行语音通话，是否退出并加入新的通话？", "信息提示",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
                    {
                        if (tempRoom.ChatRoomType == ChatRoomTypeEnum.Single)
                        {
                            VideoChatUtil.HangedUpP2PChatByRoom(tempRoom.RoomID, tempRoom.Pattern);
                        }
                        else
                        {
                            AVRoomManager.Instance.LeaveRoomRequest(tempRoom.RoomID, tempRoom.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // A room that is already closing is closed locally and JoinRoomID is cleared,
                    // without asking the user.
                    AVRoomManager.Instance.CloseRoom(AVRoomManager.Instance.JoinRoomID);
                    AVRoomManager.Instance.JoinRoomID = string.Empty;
                }
            }
            FrmSelectContacts frm = new FrmSelectContacts(50, true, true, true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The current user is always put at index 0 when not already selected. Example:
                // picking only A gives [self, A], a count of 2, which passes. Picking nobody gives
                // [self], which is rejected below.
                List<string> jids = frm.SelectUserInfoList.Select(c => c.Jid).ToList();
                if (!jids.Contains(IMPPManager.Instance.UserInfo.Jid))
                {
                    jids.Insert(0, IMPPManager.Instance.UserInfo.Jid);
                }

                if (jids.Count < 2)
                {
                    IMPP.UI.MessageBoxEx.Show("人数不足2人，无法发起多人音频聊天。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Each call uses its own manager. Only its CreateSucceed event, through
                // Manage_CreateSucceed, goes on to open the video room.
                DisscussChatRoomManage manage = new DisscussChatRoomManage();
                manage.CreateSucceed += this.Manage_CreateSucceed;
                manage.CreateDiscussGroup(frm.SelectUserInfoList, jids);
            }
        }

        private void Manage_CreateSucceed(ChatRoom tagChatRoom, List<string> userInfoList)
        {
            try
            {
                // Any exception here, including a failed cast to frmTempChatRoom, is caught and
                // logged, so no room request is sent.
                frmTempChatRoom chatFrm = (frmTempChatRoom)UtilsForm.ShowChatFrmLevel(tagChatRoom, false);
                chatFrm.OpenMultiVideoTabPage();

                string domain = chatFrm._chatRoom.ChatRoomJid.Domain;
                // The room id is a fresh GUID joined to the chat room's domain, giving
                // "<guid>@<domain>", so each call gets a new id.
                string roomId = System.Guid.NewGuid().ToString() + "@" + domain;

                AVRoomManager.Instance.CreateRoomRequest(roomId, chatFrm._chatRoom.ChatRoomJid.getBareJid(), userInfoList, PatternEnum.Video, ChatRoomTypeEnum.Temp);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("Manage_CreateSucceed", ex);
            }
        }

        private void toolDownOpenAudio_Click(object sender, EventArgs e)
        {
            // This is the audio counterpart of toolDownOpenVideo_Click. It differs only in
            // subscribing AudioManage_CreateSucceed, which opens a voice room.
            if (!userLineState)
            {
                IMPP.UI.MessageBoxEx.Show("与多人音视频媒体服务器的连接已断开！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!string.IsNullOrEmpty(AVRoomManager.Instance.JoinRoomID))
            {
                MultiplayerAVRoom tempRoom = AVRoomManager.Instance.RoomDictionary[AVRoomManager.Instance.JoinRoomID];
                if (tempRoom.RoomState != RoomStateEnum.Closing)
                {
                    if (IMPP.UI.MessageBoxEx.Show(tempRoom.Pattern == PatternEnum.Video ? "你正在进行视频通话，是否退出并加入新的通话？" : "你正在进行语音通话，是否退出并加入新的通话？", "信息提示",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
                    {
                        if (tempRoom.ChatRoomType == ChatRoomTypeEnum.Single)
                        {
                            VideoChatUtil.HangedUpP2PChatByRoom(tempRoom.RoomID, tempRoom.Pattern);
                        }
                        else
                        {
                            AVRoomManager.Instance.LeaveRoomRequest(tempRoom.RoomID, tempRoom.ChatRoomJID, IMPPManager.Instance.UserInfo.Jid);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    AVRoomManager.Instance.CloseRoom(AVRoomManager.Instance.JoinRoomID);
                    AVRoomManager.Instance.JoinRoomID = string.Empty;
                }
            }
            FrmSelectContacts frm = new FrmSelectContacts(50, true, true, true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                List<string> jids = frm.SelectUserInfoList.Select(c => c.Jid).ToList();
                if (!jids.Contains(IMPPManager.Instance.UserInfo.Jid))
                {
                    jids.Insert(0, IMPPManager.Instance.UserInfo.Jid);
                }

                if (jids.Count < 2)
                {
                    IMPP.UI.MessageBoxEx.Show("人数不足2人，无法发起多人音频聊天。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DisscussChatRoomManage manage = new DisscussChatRoomManage();
                manage.CreateSucceed += this.AudioManage_CreateSucceed;
                manage.CreateDiscussGroup(frm.SelectUserInfoList, jids);
            }
        }

        private void AudioManage_CreateSucceed(ChatRoom tagChatRoom, List<string> userInfoList)
        {
            try
            {
                frmTempChatRoom chatFrm = (frmTempChatRoom)UtilsForm.ShowChatFrmLevel(tagChatRoom, false);
                // The audio panel replaces the video tab, and the room is requested with
                // PatternEnum.Voice. The id is built the same way as in Manage_CreateSucceed.
                chatFrm.OpenMultiAudioChatPanel(true);

                string domain = chatFrm._chatRoom.ChatRoomJid.Domain;
                string roomId = System.Guid.NewGuid().ToString() + "@" + domain;

                AVRoomManager.Instance.CreateRoomRequest(roomId, chatFrm._chatRoom.ChatRoomJid.getBareJid(), userInfoList, PatternEnum.Voice, ChatRoomTypeEnum.Temp);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("AudioManage_CreateSucceed", ex);
            }
        }

        /// <summary>
        /// On success, e.Result holds an AccountInitInfo. Every failure path sets it to null, and
        /// an exception leaves it unset. The completion handler tells the cases apart only by type.
        /// </summary>
        private void InitAccountWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The plugin list is applied only when the worker was started with
                // PluginStoreEventArgs.
                if (e.Argument is PluginStoreEventArgs)
                {
                    PluginStoreEventArgs args = (PluginStoreEventArgs)e.Argument;
                    GeneralFormManager.SetPluginsInfo(args.PluginList);
                }

                string userId = IMPPManager.Instance.UserInfo.Id;
                string orgId = IMPPManager.Instance.UserInfo.CompanyID;
                string host = string.Empty;
                // Without an APPServer the host stays empty, and the request goes to the relative
                // path "/plugins-account/rpc".
                if (Config.ServerInfo != null && Config.ServerInfo.APPServer != null)
                {
                    Server server = Config.ServerInfo.APPServer;
                    host = server.Protocol + "://" + server.IP + ":" + server.Port;
                }
                string url = host + "/plugins-account/rpc";
                // url is a literal ending in "rpc", so the leading-slash form is the one used. The
                // result is
                // "{Protocol}://{IP}:{Port}/plugins-account/rpc/queryShowWarn?cn={userId}&orgId={orgId}".
                string part = url.EndsWith("/") ? "queryShowWarn?cn={0}&orgId={1}" : "/queryShowWarn?cn={0}&orgId={1}";
                string urlAccount = string.Format(url + part, userId, orgId);
                string resultAccount = HttpResponse.GetContent(urlAccount);
                bool show = false;
                string balance = "";
                // Success is decided by finding the exact text "code":200 in the raw body before
                // deserialising. A different spacing or a different code counts as a failure.
                if (!string.IsNullOrEmpty(resultAccount) && resultAccount.Contains("\"code\":200"))
                {
                    JavaScriptSerializer json = new JavaScriptSerializer();
                    TaskInfoJson saveJson = json.Deserialize<TaskInfoJson>(resultAccount);
                    // Both show and balance must be present and non-empty, or the whole result is
                    // null.
                    if (saveJson.data != null && !string.IsNullOrEmpty(saveJson.data.show) && !string.IsNullOrEmpty(saveJson.data.balance))
                    {
                        try
                        {
                            // Convert.ToBoolean accepts only "true" or "false", in any case. Any
                            // other text throws, which is logged, and the result becomes null.
                            show = Convert.ToBoolean(saveJson.data.show);
                        }
                        catch (Exception)
                        {
                            string str = !string.IsNullOrEmpty(saveJson.data.show) ? saveJson.data.show : "空";
                            Utilities.Lib.Base.NLog.Loger.Info("账户：查询是否有待处理任务失败！" + Environment.NewLine + str);
                            e.Result = null;
                            return;
                        }
                        try
                        {
                            // The balance is passed through double for normalisation. For example,
                            // "12.50" becomes "12.5", and the current culture is used for both
                            // parsing and formatting.
                            balance = Convert.ToDouble(saveJson.data.balance).ToString();
                        }
                        catch (Exception)
                        {
                            string str = !string.IsNullOrEmpty(saveJson.data.balance) ? saveJson.data.balance : "空";
                            Utilities.Lib.Base.NLog.Loger.Info("账户：查询积分数失败！" + Environment.NewLine + str);
                            e.Result = null;
                            return;
                        }
                    }
                    else
                    {
                        Utilities.Lib.Base.NLog.Loger.Info("账户：初始化查询失败！" + Environment.NewLine + "url：" + urlAccount + Environment.NewLine + "res：" + resultAccount);
                        e.Result = null;
                        return;
                    }
                }
                else
                {
                    Utilities.Lib.Base.NLog.Loger.Info("账户：初始化查询失败！" + Environment.NewLine + "url：" + urlAccount + Environment.NewLine + "res：" + resultAccount);
                    e.Result = null;
                    return;
                }

                AccountInitInfo info = new AccountInitInfo();
                info.HasTask = show;
                info.Type = AccountType.RalderiaBean;
                info.Count = balance;

                e.Result = info;
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("InitAccountWorker_DoWork", ex);
            }
        }

        private void InitAccountWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // DoWork catches its own exceptions, so Error stays null and reading Result here
                // does not throw. A null result falls through to the weather branch.
                if (e.Result is AccountInitInfo)
                {
                    AccountInitInfo info = (AccountInitInfo)e.Result;
                    if (InvokeRequired)
                    {
                        Invoke(new Action(() =>
                        {
                            this.ucAccount.Visible = true;
                            this.ucAccount.SetAccountInfo(info.HasTask, info.Type, info.Count);
                        }));
                    }
                    else
                    {
                        this.ucAccount.Visible = true;
                        this.ucAccount.SetAccountInfo(info.HasTask, info.Type, info.Count);
                    }

                    // The flag is set after the account info is displayed. A fresh worker with no
                    // completion handler then runs BalanceAddWorker_DoWork.
                    ucAccount.IsInitialAccount = true;
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += this.BalanceAddWorker_DoWork;
                    worker.RunWorkerAsync();
                }
                else
                {
                    // This fallback runs whenever the account query produced no result, whatever
                    // AccountEnable says. It covers the case bgwOther_DoWork skips when accounts
                    // are enabled.
                    if (configProperty != null)
                    {
                        if (!string.IsNullOrEmpty(configProperty))
                        {
                            GetWeatherMessage();
                        }
                    }
                    Utilities.Lib.Base.NLog.Loger.Debug("InitAccountWorker_RunWorkerCompleted-获取天气");
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("InitAccountWorker_RunWorkerCompleted", ex);
            }
        }

        private void SensitiveWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The server version is queried even when filtering is off. If the server returns
                // no versions, lastVersion stays 0 and nothing is downloaded.
                int lastVersion = 0;
                LocalConfig localService = new LocalConfig();
                ConfigServer configService = new ConfigServer();

                ConfigVersionDTO[] versions = ServiceManager.webService.queryConfigVersion("SENSITIVE_PROPERTY");
                if (versions != null && versions.Length > 0)
                {
                    // Only the first returned version entry is used.
                    lastVersion = Convert.ToInt32(versions[0].version.ToString());
                }

                // When filtering is disabled, the cached word lists in Config and KeywordsManager
                // are left as they were.
                if (Config.BaseConfig.IsFilterSensitiveWords())
                {
                    ConfigVersion localVersion = localService.LoadLocalConfigVersion(IMPPManager.Instance.UserInfo.CompanyID);
                    // Versions are kept per company. Words are downloaded only when the local
                    // number is lower. Example: local 3 and server 5 trigger a download and store
                    // 5.
                    if (localVersion.SENSITIVE_PROPERTY < lastVersion)
                    {
                        List<string> sensitiveWords = configService.GetSensitiveWord();

                        // The words are saved before the version number is updated. If anything
                        // fails in between, the local version stays old and the download is
                        // retried next time.
                        localService.SaveSensitiveWord(sensitiveWords);

                        localVersion.SENSITIVE_PROPERTY = lastVersion;
                        localService.SaveLocalConfigVersion(IMPPManager.Instance.UserInfo.CompanyID, localVersion);
                    }
                    // Cached words are always reloaded from local storage, whether or not they
                    // were just refreshed. The same list instance is assigned to both Config and
                    // KeywordsManager.
                    List<string> loadSensitiveWords = localService.LoadSensitiveWord();
                    Config.SensitiveWords = loadSensitiveWords;
                    KeywordsManager.Keywords = loadSensitiveWords;
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("SensitiveWorker_DoWork", ex);
            }
        }
    }
}
