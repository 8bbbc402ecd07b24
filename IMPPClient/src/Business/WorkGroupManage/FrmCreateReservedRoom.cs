/*
 * Creates a new reserved multi-user chat room (a work group) or renames an existing one, depending
 * on the flag given to the constructor. On create, btnSave_Click validates the inputs and starts a
 * BackgroundWorker. The worker's UploadGroupMamage creates the room, closes the form on the UI
 * thread, uploads an optional icon, then fetches the room record, adds the join-mode and
 * interconnect settings and sends it back to the web service. On rename, the same checks run on
 * the UI thread, then renameGroupName updates the server and the main window lists, the local
 * database and the room object are refreshed. The methods share state through fields: _chatRoom,
 * _roomName and _roomDesc, _pictureName (set by PictrueSet when an icon is chosen), and
 * GroupInformation, which GetGroupInfo fills and MsgJoinNumberSet extends before it is sent.
 */
#region Imports

using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.ServerLog;
using IMPP.Client.control;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Reflection.Emit;
using System.Windows.Forms;
using Utilities.Lib.Base.NLog;
using com.vision.smack.muc;
#endregion

namespace IMPP.Client.Business.WorkGroupManage
{
    public partial class FrmCreateReservedRoom : CCSkinMain
    {
        #region 成员变量

        /// <summary>
        /// Connection taken from IMPPManager; its Jid supplies both the domain and the resource
        /// part of the new room JID in UploadGroupMamage.
        /// </summary>
        private com.vision.smack.XMPPConnection _connection;

        /// <summary>
        /// Creates reserved rooms in the create path and updates name and description in
        /// renameGroupName.
        /// </summary>
        private MucManager _mucManager;

        private BookMarkManager _bookMarkManager;

        /// <summary>
        /// Trimmed name from txtRoomName, set in btnSave_Click before the worker starts, because
        /// the worker reads it later from another thread.
        /// </summary>
        private String _roomName;

        /// <summary>
        /// Trimmed description; XML special characters are stripped from it only when it is passed
        /// to createReservedChatRoom.
        /// </summary>
        private String _roomDesc;

        /// <summary>
        /// In rename mode this is the room being edited and must be set before Save, or the
        /// occupant lookup throws and the generic server-error message appears. In create mode the
        /// worker assigns the new room, and the icon handler replaces it with the result of
        /// LoadWorkGroupExtendInfo.
        /// </summary>
        private ChatRoom _chatRoom;

        /// <summary>
        /// Optional window whose lblGroupName is updated after a successful rename; skipped when
        /// null.
        /// </summary>
        private frmReserveChatRoom _frm;

        /// <summary>
        /// Room record fetched by GetGroupInfo; stays null if the query fails, which makes
        /// MsgJoinNumberSet and the final server update do nothing.
        /// </summary>
        private MucInfoDTO GroupInformation;

        /// <summary>
        /// 是否是互联组
        /// </summary>
        private bool _isInterconnection = false;

        // 头像显示界面
        public FrmCustomEffigy customEffigy;

        #endregion

        #region 构造
        /// <summary>
        /// Chooses the create path or the rename path in both the Load handler and the Save
        /// handler.
        /// </summary>
        private bool frmState = true;//true为创建 false为重命名

        /// <summary>
        /// File name of the chosen icon, relative to ConfigPath.CustomFacePath; when it is blank
        /// the worker skips the upload.
        /// </summary>
        private string _pictureName = string.Empty;

        /// <summary>
        /// Snapshot of the name box taken on the UI thread just before the form closes, for use by
        /// the worker afterwards.
        /// </summary>
        private string _txtRoomName = string.Empty;

        /// <summary>
        /// Snapshot of the description box, taken together with the name for the same reason.
        /// </summary>
        private string _txtRoomDesc = string.Empty;

        /// <summary>
        /// 初始化
        /// </summary>
        public FrmCreateReservedRoom(bool isCreate,bool isinterconnection=false)
        {
            // A NullReferenceException is only logged, and any other exception is logged and
            // reported as an unresponsive server. Either way the form is still constructed, and
            // fields assigned after the failing line stay at their defaults.
            try
            {
                // Runs first so the controls exist even if reading the managers from IMPPManager
                // fails.
                InitializeComponent();
                _connection = IMPPManager.Instance.Connection;
                frmState = isCreate;
                _mucManager = IMPPManager.Instance.MucManager;
                _bookMarkManager = IMPPManager.Instance.BookMarkManager;
                _isInterconnection = isinterconnection;
            }
            catch (NullReferenceException nre)
            {
                Utilities.Lib.Base.NLog.Loger.Error(nre);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                MessageBoxEx.Show("服务端无响应，请稍后再试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region 方法


        /// <summary>
        /// 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmCreateReservedRoom_Load(object sender, EventArgs e)
        {
            if (frmState == true)
            {
                this.Text = "创建工作组";
            }
            else if (frmState == false)
            {
                this.Text = "工作组重命名";

                // Rename mode pre-fills both boxes from the room only when one has been set;
                // otherwise they stay empty.
                if (_chatRoom != null)
                {
                    txtRoomName.Text = _chatRoom.Name;
                    txtRoomDesc.Text = _chatRoom.description;
                }
            }
            //互联组逻辑
            if (_isInterconnection)
            {
                // Applied after the create or rename title, so the interconnect title wins
                // whenever the flag is set.
                this.Text = "创建互联组";
                var tagiImg = ResManager<Image>.LocalImage("interconnectGroup");
                if (tagiImg != null)
                {
                    // Scale factor that makes the badge 45 percent as wide as the icon panel. For
                    // a 76-pixel panel and a 40-pixel image, r = 34.2 / 40 = 0.855.
                    var r = (float)((picUPhoto.Width * 0.45) / (tagiImg.Width));
                    // Keeps the image's aspect ratio; int casts truncate, so a 40 by 40 image
                    // becomes 34 by 34.
                    var tagSize = new System.Drawing.Size((int)(tagiImg.Width * r), (int)(tagiImg.Height * r));
                    // Aligns the badge to the bottom-right corner: with a 76 by 76 panel at (0,0)
                    // and a 34 by 34 badge, the point is (42, 42).
                    var tagPt = new System.Drawing.Point(picUPhoto.Right - tagSize.Width, picUPhoto.Bottom - tagSize.Height);
                    // Load normally runs on the UI thread; the Invoke branch applies the same four
                    // assignments if it does not.
                    if (InvokeRequired)
                    {
                        Invoke(new Action(() =>
                        {
                            pnlInterconnect.Location = tagPt;
                            pnlInterconnect.Size = tagSize;
                            pnlInterconnect.BackgroundImage = tagiImg;
                            pnlInterconnect.BackgroundImageLayout = ImageLayout.Zoom;
                        }));
                    }
                    else
                    {
                        pnlInterconnect.Location = tagPt;
                        pnlInterconnect.Size = tagSize;
                        pnlInterconnect.BackgroundImage = tagiImg;
                        pnlInterconnect.BackgroundImageLayout = ImageLayout.Zoom;
                    }
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmState == true)
                {
                    // Create path: values are read and trimmed here so that the checks and the
                    // worker see the same text.
                    _roomName = txtRoomName.Text.Trim();
                    _roomDesc = txtRoomDesc.Text.Trim();
                    if (_roomName == null)
                    {
                        _roomName = string.Empty;
                    }
                    if (string.IsNullOrEmpty(_roomName))
                    {
                        MessageBoxEx.Show("工作组名称不能为空，请输入！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRoomName.Focus();
                        return;
                    }
                    // Tested before the separate checks, so when both fields contain special
                    // characters the user sees one combined message, with focus on the name.
                    if (RegValue.GroupRegStr(_roomName) && (RegValue.GroupRegStr(_roomDesc)))
                    {
                        MessageBoxEx.Show("工作组名称与描述不得含有特殊字符！", "信息提示",
                                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRoomName.Focus();
                        return;
                    }
                    if (RegValue.GroupRegStr(_roomName))
                    {
                        MessageBoxEx.Show("工作组名称中不得含有特殊字符！", "信息提示",
                                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRoomName.Focus();
                        return;
                    }
                    if (RegValue.GroupRegStr(_roomDesc))
                    {
                        MessageBoxEx.Show("工作组描述中不得含有特殊字符！", "信息提示",
                                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRoomDesc.Focus();
                        return;
                    }
                    // Matches are reported as text; a trailing full-width comma is trimmed so that
                    // only a result with actual words counts as a hit.
                    char splitChar = '，';
                    var sensitivewords = KeywordsManager.CheckContent(_roomName).Trim().TrimEnd(splitChar);
                    if (sensitivewords.Length > 0)
                    {
                        MessageBoxEx.Show("工作组名称中包含敏感词：" + sensitivewords + "！", "信息提示",
                                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRoomName.Focus();
                        return;
                    }
                    // The description is checked only after the name has passed, so at most one
                    // sensitive-word message is shown per click.
                    sensitivewords = KeywordsManager.CheckContent(_roomDesc).Trim().TrimEnd(splitChar);
                    if (sensitivewords.Length > 0)
                    {
                        MessageBoxEx.Show("工作组描述中包含敏感词：" + sensitivewords + "！", "信息提示",
                                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRoomDesc.Focus();
                        return;
                    }

                    // Disabled so that a second click cannot start another worker;
                    // worker_RunWorkerCompleted enables it again whatever the outcome.
                    btnSave.Enabled = false;
                    BackgroundWorker worker = new BackgroundWorker();
                    // UploadGroupMamage runs on a thread-pool thread, so it reaches the controls
                    // only through Invoke.
                    worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UploadGroupMamage);
                    worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                    worker.RunWorkerAsync();
                    ServerLog.ServerLog.InsertLog(string.Format("创建工作组成功（{0}）", _roomName), "1", "info", "INSERT", "", "0");

                }
                else
                {
                    #region 修改工作组名称

                    String chatRoomJid = null;
                    // Rename path: the same emptiness, special-character and sensitive-word checks
                    // as creation, except that it has no null fallback.
                    _roomName = txtRoomName.Text.Trim();
                    _roomDesc = txtRoomDesc.Text.Trim();
                    if (string.IsNullOrEmpty(_roomName))
                    {
                        MessageBoxEx.Show("工作组名称不能为空，请输入！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRoomName.Focus();
                        return;
                    }

                    if (RegValue.GroupRegStr(_roomName) && (RegValue.GroupRegStr(_roomDesc)))
                    {
                        MessageBoxEx.Show("工作组名称与描述不得含有特殊字符！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRoomName.Focus();
                        return;
                    }
                    if (RegValue.GroupRegStr(_roomName))
                    {
                        MessageBoxEx.Show("工作组名称中不得含有特殊字符！", "信息提示",
                                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRoomName.Focus();
                        return;
                    }
                    if (RegValue.GroupRegStr(_roomDesc))
                    {
                        MessageBoxEx.Show("工作组描述中不得含有特殊字符！", "信息提示",
                                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRoomDesc.Focus();
                        return;
                    }
                    // The new name and description pass the same sensitive-word check as at creation.
                    char splitChar = '，';
                    var sensitivewords = KeywordsManager.CheckContent(_roomName).Trim().TrimEnd(splitChar);
                    if (sensitivewords.Length > 0)
                    {
                        MessageBoxEx.Show("工作组名称中包含敏感词：" + sensitivewords + "！", "信息提示",
                                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRoomName.Focus();
                        return;
                    }
                    sensitivewords = KeywordsManager.CheckContent(_roomDesc).Trim().TrimEnd(splitChar);
                    if (sensitivewords.Length > 0)
                    {
                        MessageBoxEx.Show("工作组描述中包含敏感词：" + sensitivewords + "！", "信息提示",
                                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtRoomDesc.Focus();
                        return;
                    }
                    //重命名群主服务只有群主才能设置
                    List<String> ownerList = new List<String>();

                    // Copies the occupant values into an array so that the loop works on a fixed
                    // snapshot rather than on the room's live collection.
                    Occupant[] enumOccupants = new Occupant[_chatRoom.Occupants.Values.Count];
                    _chatRoom.Occupants.Values.CopyTo(enumOccupants, 0);

                    var occupants = enumOccupants;
                    foreach (var occupant in occupants)
                    {
                        if (occupant != null)
                        {
                            // Collects the JIDs with the admin affiliation so they can be set to
                            // admin again once the rename succeeds.
                            if (occupant.Affiliation == "admin")
                            {
                                ownerList.Add(occupant.Jid);
                            }
                        }
                    }
                    //修改群名称
                    if (renameGroupName(_roomName, _roomDesc))
                    {
                        // Runs only after the server accepted the rename: first the main window
                        // lists, then the open window's label, the room object, and the two local
                        // database tables keyed by the bare JID.
                        updateMainGroupName(_roomName, _chatRoom);
                        txtRoomName.Text = _roomName;
                        if (_frm != null)
                        {
                            _frm.lblGroupName.Text = _roomName;
                        }
                        _chatRoom.Name = _roomName;
                        txtRoomDesc.Text = _roomDesc;
                        chatRoomJid = _chatRoom.ChatRoomJid.getBareJid();
                        SELTEVIK.IMPP.DAL.IMPPDAL.Instance.UpdateGroupName(chatRoomJid, _roomName);
                        SELTEVIK.IMPP.DAL.IMPPDAL.Instance.UpdateGroupNameRecent(chatRoomJid, _roomName);
                        
                        if (ownerList != null)
                        {
                            foreach (var UserJid in ownerList)
                            {
                                // Each collected JID gets the admin affiliation again; an empty
                                // list does nothing.
                                _chatRoom.SetOccupantAffiliation(UserJid, "admin");
                            }
                        }
                        // The form closes only on success; when renameGroupName returns false it
                        // stays open without a message.
                        Close();

                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                MessageBoxEx.Show("服务端无响应，请稍后再试！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void skinPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            // Forwards the mouse-down so the borderless form can be moved by dragging its panel.
            MouseDownUpdateForm(this, e);
        }

        private void labCustomIcon_Click(object sender, EventArgs e)
        {
            // Only one icon window exists per form; later clicks bring the existing one to the
            // front.
            if (customEffigy == null)
            {
                customEffigy = new FrmCustomEffigy(_chatRoom, this, false);
                // PictrueSet receives the chosen file name, which updates the preview and
                // _pictureName for the later upload.
                customEffigy.DefautButtonClicked += PictrueSet;
                customEffigy.Show();
            }
            else
            {
                customEffigy.Activate();
            }
        }

          
        /// <summary>
        /// 群组头像上传完后，进行后续处理
        /// </summary>
        /// <param name="fileid"></param>
        private void trans_GroupUploadCompletedEvent(string fileid)
        {
            // Called synchronously on the worker thread, and only after the upload reports
            // success; fileid is the server's id for the stored image.
            try
            {
                string filePath = fileid;
                //保存头像
                ServiceManager.MUCWService.updateMUCImgInfo(_chatRoom.ChatRoomJid.getBareJid(), filePath);

                //通知服务端更新扩展信息
                _chatRoom = WorkGroupExtendManager.GetInstance().LoadWorkGroupExtendInfo(_chatRoom);

                //生成群头像的userInfo,并保存
                UserInfo myUserInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(_chatRoom);
                // The room is reloaded before the user info is built, so the saved record reflects
                // the extended information just updated.
                CustomEffigyManager.GetInstance().SaveGroupEffigyToDB(myUserInfo, filePath, CustomEffigyType.Online_85);
                _chatRoom.Extend.Portrait = filePath;

            }
            catch (NullReferenceException nrfe)
            {
                Utilities.Lib.Base.NLog.Loger.Error(nrfe);
            }
            catch (Exception ex)
            {
                // On a ticket-validation failure the counter is raised and a new service ticket is
                // requested. The user is warned only after the count exceeds CASRequestCount, and
                // the icon update itself is not retried.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);     //失效则重新获取ST
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch 
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }
                Utilities.Lib.Base.NLog.Loger.Error("trans_GroupUploadCompletedEvent", ex);
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on every completion, including a failed creation, so Save becomes usable again.
            // A worker that threw is reported to the user as a room that was not made.
            btnSave.Enabled = true;
            // e.Error is set when UploadGroupMamage throws, for example from a bad port value; a
            // null room returns normally and shows its own message instead.
            if (e.Error != null)
            {
                MessageBoxEx.Show("创建工作组失败，请检查网络连接是否正常！", "提示",
                                  MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// 更新主界面群的名字
        /// </summary>
        /// <param name="name"></param>
        /// <param name="mainChatRoom"></param>
        public static void updateMainGroupName(String name, com.vision.smack.muc.ChatRoom mainChatRoom)
        {
            try
            {
                // Static, so it works through the main window taken from IMPPManager rather than
                // through this form.
                frmMain frmMain = IMPPManager.Instance.frmMain;
                control.UCWorkGroup ucWorkGroup = frmMain.ucPnlWorkGroup1.ucWorkGroup1;

                // Cleared before the lookup; the flag is read by the work-group control.
                ucWorkGroup.isClose = false;
                var mainChatListSubItems = ucWorkGroup.GetSubItemsByOnlyGuid(mainChatRoom.ChatRoomJid.getBareJid());
                // Only the first item with a matching bare JID is renamed in each list; when there
                // is no match the list is left as it is.
                if (mainChatListSubItems.Length != 0)
                {
                    mainChatListSubItems[0].DisplayName = name;
                }
                var recentChatListSubItems = frmMain.ucRecentChat1.GetSubItemsByOnlyGuid(mainChatRoom.ChatRoomJid.getBareJid());
                if (recentChatListSubItems.Length != 0)
                {
                    recentChatListSubItems[0].DisplayName = name;
                }
            }
            catch (NullReferenceException nre)
            {
                Utilities.Lib.Base.NLog.Loger.Error(nre);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);

            }
        }

        /// <summary>
        /// 重命名工作组
        ///  rename groupName
        ///   
        /// </summary>
        /// <param name="roomName"></param>
        /// <returns></returns>
        private bool renameGroupName(String roomName, String roomDesc)
        {
            try
            {
                // The same member limit the worker passes when it creates the room.
                int maxUser = 10000;
                // Full JID including the resource, unlike the bare JID used for lookups and the
                // database.
                var roomJid = _chatRoom.ChatRoomJid.getBareJid() + "/" + _chatRoom.ChatRoomJid.Resource;

                // Any exception, whether a WebException or another kind, is logged and treated
                // like a refused update by returning false.
                if (_mucManager.updateReservedChatRoom(roomJid, roomName, roomDesc, maxUser))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (WebException webEx)
            {
                Utilities.Lib.Base.NLog.Loger.Error(webEx);
                return false;
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
                return false;
            }
        }

        private string FilterXMLSpecialChar(string inputStr)
        {
            // Each of these five characters is removed everywhere in the input. For example,
            // "a<b>&c" becomes "abc", and the result is then trimmed.
            string specialChar = "<>'\"&";
            for (int i = 0; i < specialChar.Length; i++)
            {
                inputStr = inputStr.Replace(specialChar[i].ToString(), "");
            }
            return inputStr.Trim();
        }

        /// <summary>
        /// 图片设置
        /// </summary>
        /// <param name="PictureName"></param>
        private void PictrueSet(string PictureName)
        {
            // Loads the file from the custom face folder for the preview; the name alone is kept
            // so the worker can rebuild the same path.
            Image image = UtilsFile.GetBytesImage(ConfigPath.CustomFacePath + PictureName);
            picUPhoto.BackgroundImage = image;
            _pictureName = PictureName;
        }

        private void UploadGroupMamage(object sender, DoWorkEventArgs e)
        {

            // Runs on the worker thread; anything it throws outside the guarded calls reaches
            // worker_RunWorkerCompleted as e.Error.
            int maxUser = 10000;

            // A fresh GUID makes the room's local part unique, giving "reserved_" plus the GUID,
            // at the conference subdomain of the user's domain, with the user's own JID as
            // resource.
            String desc = Guid.NewGuid().ToString();
            String chatRoomJid = "reserved_" + desc + "@conference." +
                                 _connection.Jid.Domain + "/" + _connection.Jid;

            ChatRoom chatRoom = _mucManager.createReservedChatRoom(chatRoomJid, _roomName, FilterXMLSpecialChar(_roomDesc), maxUser, true, _isInterconnection);

            // Reports the failure on the UI thread and leaves the form open; the completed handler
            // then enables Save again.
            if (chatRoom == null)
            {
                this.Invoke(new Action(() =>
                {
                    MessageBoxEx.Show("创建工作组失败，请检查网络连接是否正常！", "提示",
                                      MessageBoxButtons.OK);
                }));
                e.Result = false;
                return;
            }

            _chatRoom = chatRoom;
            // The texts are captured before Close so that the later info update sends the values
            // the user entered. Both run on the UI thread, as this runs on the worker.
            this.Invoke(new Action(() =>
            {
                _txtRoomDesc = txtRoomDesc.Text.Trim();
                _txtRoomName = txtRoomName.Text.Trim();
                Close();
            }));

            #region 调用文件服务器接口，上传文件

            // Built even when no icon was chosen, but used only when _pictureName is not blank.
            string filePath = ConfigPath.CustomFacePath + _pictureName;
            string ftpRelativePath = FileTransferManager.GetUploadFacePath(_chatRoom.ChatRoomJid.Name);
            //多域名支持
            string ImageDomain = FileTransferManager.GetDomain(_chatRoom, "localhost");
            if (!string.IsNullOrWhiteSpace(_pictureName))
            {

                string serverIp = Config.ServerInfo.HTTPFileServer.IP;
                string port = Config.ServerInfo.HTTPFileServer.Port;
                // Convert.ToUInt16 throws for a non-numeric port or one above 65535, which ends
                // the worker after the room was already created.
                FileUploadPara _para = new FileUploadPara(serverIp, Convert.ToUInt16(port),
                                                          Config.FileURLDomain(ImageDomain),
                                                          filePath, true);
                var result = IMPPManager.Instance.Service.FileTransfer.FileUpload(_para);
                if (result.Status == FileTransferStatus.Succeed)
                {
                    // Any status other than Succeed skips the icon update silently.
                    trans_GroupUploadCompletedEvent(result.FileID);
                }
            }

            #endregion

            // Must run before MsgJoinNumberSet, which writes its settings onto the record this
            // call loads.
            GetGroupInfo(_chatRoom);
            //是否允许任何人加入工作组
            MsgJoinNumberSet();
            // Name and description are copied onto the fetched record just before it is sent,
            // which overrides whatever the server returned. Without a fetched record (the query
            // failed) nothing is sent.
            if (GroupInformation != null)
            {
                GroupInformation.naturalname = _txtRoomName;
                GroupInformation.description = _txtRoomDesc;
                try
                {
                    ServiceManager.MUCWService.updateMUCInfo(GroupInformation);
                }
                catch (Exception ex)
                {
                    Utilities.Lib.Base.NLog.Loger.Error(ex);
                }
            }
            // Set last, after the server update, whether that update was sent, threw or skipped.
            _chatRoom.IsMyOwnGroup = true;
        }

        /// <summary>
        /// 拼接群的Jid
        /// </summary>
        /// <param name="chatRoom"></param>
        /// <returns></returns>
        private string getChatRoomJid(ChatRoom chatRoom)
        {
            System.Text.StringBuilder roomJid = new System.Text.StringBuilder();
            // Name and domain joined without the resource; a Name of "n" and a Domain of "d" give
            // "n@d".
            roomJid.Append(chatRoom.ChatRoomJid.Name);
            roomJid.Append("@");
            return roomJid.Append(chatRoom.ChatRoomJid.Domain).ToString();
        }

        /// <summary>
        /// 发送群设置信息，是否允许任何人都可以加入群
        /// </summary>
        private void MsgJoinNumberSet()
        {
            // With no fetched record there is nothing to attach the settings to.
            if (GroupInformation == null)
            {
                return;
            }
            // Slot 0 holds the join mode and slot 2 the interconnect flag; slot 1 is not assigned
            // here.
            OfMucRoomExpansion[] mucexpansion = new OfMucRoomExpansion[3];
            OfMucRoomExpansion ofMucRoomExpansion = new OfMucRoomExpansion();
            ofMucRoomExpansion.type = "JOININFO";
            // Starting value, replaced by whichever radio button is checked: "0" for allow all
            // (checked by default), "1" for verification and "2" for nobody.
            ofMucRoomExpansion.expansion = (1).ToString() + string.Empty;

            #region 设置群加入方式

            //允许任何人加入工作组
            if (skinRbtAllowAll.Checked)
            {
                ofMucRoomExpansion.expansion = "0" + string.Empty;
            }
            //需要验证才能加入工作组
            if (skinRbtConfirmation.Checked)
            {
                ofMucRoomExpansion.expansion = "1" + string.Empty;
            }
            //不允许任何人加入工作组
            if (skinRbtNotAllow.Checked)
            {
                ofMucRoomExpansion.expansion = "2" + string.Empty;
            }
            mucexpansion[0] = ofMucRoomExpansion;
            #endregion

            #region 设置互联组
            var ofMucRoomExpansion2 = new OfMucRoomExpansion();
            ofMucRoomExpansion2.type = "INTERCONN";
            if (_isInterconnection)
            {
                // Also marks the new room's entry in the work-group list, when the main window and
                // the entry exist, so it is shown as an interconnect group.
                ofMucRoomExpansion2.expansion = "true";
                //刚刚创建的工作组的展现
                if (IMPPManager.Instance != null && IMPPManager.Instance.frmMain != null
                        && IMPPManager.Instance.frmMain.ucPnlWorkGroup1 != null)
                {
                    var ucl = IMPPManager.Instance.frmMain.ucPnlWorkGroup1.GetUCWorkGroup();
                    if (ucl != null)
                    {
                        var items = ucl.GetSubItemsByOnlyGuid(_chatRoom.ChatRoomJid.getBareJid());
                        if (items != null && items.Length > 0) items[0].IsInterconnect = true;
                    }
                }
                _chatRoom.IsInterconnectGroup = _isInterconnection;
            }
            else
                ofMucRoomExpansion2.expansion = "false";

            mucexpansion[2] = ofMucRoomExpansion2;

            #endregion
            // Replaces any expansion array that came back from the query.
            GroupInformation.mucexpansion = mucexpansion;
        }

        /// <summary>
        /// 群接口赋初值
        /// </summary>
        /// <param name="chatRoom"></param>
        private void GetGroupInfo(ChatRoom chatRoom)
        {
            try
            {
                //调用web服务接口，查询单个群信息
                var gpInfo = ServiceManager.MUCWService.queryMucInforByJID(getChatRoomJid(chatRoom));
                // Queried by the bare JID; on failure GroupInformation keeps its previous value,
                // which is null the first time.
                GroupInformation = WorkGroupExtendManager.GetInstance().ConvertOldType(gpInfo);
            }
            catch (WebException webEx)
            {
                Utilities.Lib.Base.NLog.Loger.Error(webEx);
            }
            catch (Exception ex)
            {
                // Same ticket-renewal handling as after the icon upload; the query is not
                // repeated, so GroupInformation stays unset.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);     //失效则重新获取ST
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch 
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }
                Utilities.Lib.Base.NLog.Loger.Error("GetGroupInfo", ex);
            }
        }

        #endregion
    }
}
