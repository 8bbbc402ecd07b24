/*
 * Handles revocation of sent files in one-to-one and group chats, in both directions.
 * ProcessFileFetchBack takes an incoming revoke command, records the file ID on the chat, checks
 * that the revoker is the original sender, deletes or cancels the local copy, and swaps the file's
 * control in an open chat window for a revoked notice. P2pFileFetchBack sends the user's own
 * revoke request to the work-group service and updates the local records and the sender's view.
 * The two lookup helpers find embedded file controls inside a ChatRichTextBox by the GUID stored
 * in their Tag. UI edits are run through Invoke on the rich text box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using RalreRio;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Forms;
using IMPP.Client.Framework.DataBase.ChatRecord;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.Helper.Utils;
using IMPP.Model.ChatRecord;
using IMPP.UI;
using Utilities.Lib.Base.NLog;
using IMPP.Model;
using System.Data;

namespace IMPP.Client.Business.MessageFetchBack
{
    /// <summary>
    /// Process-wide singleton reached through GetInstance; it holds no state of its own beyond the
    /// instance.
    /// </summary>
    public class FetchBackFileManager
    {
        static FetchBackFileManager()
        {
        }

        /// <summary>
        /// Created on the first GetInstance call and reused after that.
        /// </summary>
        private static FetchBackFileManager _instance;
        private FetchBackFileManager() { }

        public static FetchBackFileManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FetchBackFileManager();
            }
            return _instance;
        }

        /// <summary>
        /// 处理消息撤回
        /// </summary>
        /// <param name="command"></param>
        public void ProcessFileFetchBack(com.vision.smack.commandCenter.CommandMessage command)
        {
            // Marked handled before any work, so the command counts as consumed even when a check
            // below returns early or an exception is logged.
            command.Handled = true;
            try
            {
                // Group commands are also kept as a system message, timestamped with the local
                // clock shifted back by OpenfireTimeSpan.
                if (command.type.Equals("groupchat"))
                {
                    var commandMessage = new SystemMessageRecord(Guid.NewGuid().ToString(), "command", command.body.text);
                    IMPPDAL.Instance.AddSyetemMessageTime(DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan), commandMessage);
                }
                string commandType = command.Command;
                string fileID = command.Parameters.fileId;
                string receiveJid = string.Empty;
                string msgType = string.Empty;
                string savePath = string.Empty;
                // Stays P2p unless the group branch runs; later record updates and deletions use
                // it to pick the one-to-one or group tables.
                MsgType msgSource = MsgType.P2p;//消息来源，单聊或群聊
                com.vision.smack.Chat chat = null;
                // "FILEBACK" marks a one-to-one revoke; any other command value takes the group
                // path.
                if (commandType.Equals("FILEBACK"))
                {
                    //单聊文件在一方撤回
                    chat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, command.CommandSender, null, null);
                    // The fetched-back ID set belongs to the chat object and may be read
                    // elsewhere, so it is changed under its SyncRoot. The ID is added before the
                    // sender check, so it is recorded even when the revoke is then ignored.
                    lock (chat.FetchBackedFileIDS.SyncRoot)
                    {
                        chat.FetchBackedFileIDS.Add(fileID);
                    }
                    tblPersonMsg tblpersonmsg = ChatRecordDbHelper.GetPersonMessaeByID(fileID);
                    // No stored message with this ID means nothing local to revoke.
                    if (tblpersonmsg == null)
                    {
                        return;
                    }
                    //只处理由原发送方撤回的文件
                    if (string.IsNullOrEmpty(tblpersonmsg.SndPersonId) ||
                        !string.Equals(new Jid(tblpersonmsg.SndPersonId).getBareJid(),
                                       new Jid(command.CommandSender).getBareJid(),
                                       StringComparison.OrdinalIgnoreCase))
                    {
                        // Bare JIDs drop the resource and are compared ignoring case. For example,
                        // "a@x/pc" and "A@x/phone" both reduce to the same user and pass. A
                        // different user, or a record with no sender, stops processing.
                        return;
                    }
                    msgType = tblpersonmsg.MsgType;
                    // For file messages MsgText holds the local save path, which the FILE/Folder
                    // branch deletes.
                    savePath = tblpersonmsg.MsgText;
                    receiveJid = tblpersonmsg.SndPersonId;//获取对方用户的JID
                }
                else
                {
                    //群聊文件在一方撤回
                    FetchBackDFileNoitify(command);

                    Jid jid = new Jid(command.from);
                    receiveJid = jid.getBareJid();
                    // The room JID is the bare form of the command's from address.
                    chat = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, receiveJid, null, "RESERVED");
                    //群文件撤回提醒消息
                    lock (chat.FetchBackedFileIDS.SyncRoot)
                    {
                        chat.FetchBackedFileIDS.Add(fileID);
                    }
                    // If the room window is open, the shared file is also removed from its
                    // share-file list.
                    var chatRoom = (frmChatRoom)IMPP.Client.Framework.Utils.UtilsForm.GetChatOpenForm(chat);
                    if (chatRoom != null)
                    {
                        chatRoom.DeleteGroupShareFile(fileID);
                    }
                    // A revoke made by this user in a group stops here, so no reminder record is
                    // written and no local file is removed.
                    if (new Jid(command.CommandSender).getBareJid().Equals(IMPPManager.Instance.Connection.Jid.getBareJid()))
                        return;
                    // The reminder record uses its own ID, the file ID plus "_notify", so it does
                    // not clash with the file message itself.
                    string fileID_notify = fileID + "_notify";
                    ChatRecordDbHelper.FetchBackFileMessage(fileID_notify, null, MsgType.群聊);
                    IMPP.Client.Business.MessageFetchBack.FetchBackMessage.GetInstance().FetchBackShareFileMessage(chat, fileID_notify);
                    tblMsgGroupPersonMsg tblGroupPersonmsg = IMPPDAL.Instance.GetGroupMessaeByID(fileID);
                    if (tblGroupPersonmsg == null)
                    {
                        return;
                    }
                    //只处理由原发送方撤回的文件
                    if (string.IsNullOrEmpty(tblGroupPersonmsg.SndPersonId) ||
                        !string.Equals(new Jid(tblGroupPersonmsg.SndPersonId).getBareJid(),
                                       new Jid(command.CommandSender).getBareJid(),
                                       StringComparison.OrdinalIgnoreCase))
                    {
                        return;
                    }
                    msgType = tblGroupPersonmsg.MsgType;
                    savePath = tblGroupPersonmsg.MsgText;
                    msgSource = MsgType.群聊;
                }
                // Null when no window is open for the chat; then only the stored data is updated.
                var form = IMPP.Client.Framework.Utils.UtilsForm.GetChatOpenForm(chat);
                // Offline files are not saved locally yet, so the pending receive control is
                // cancelled instead of deleting a file.
                if (msgType.Equals("OFFLINE_FILE") || //离线单文件
                    msgType.Equals("OffLine_Folder")) //离线文件夹
                {
                    if (form != null)
                    {
                        FlowLayoutPanel flowPanel = form.FlowPanelFile;
                        if (flowPanel != null)
                        {
                            //找到ControlID相同的文件显示一个撤销按钮
                            foreach (UC_FileBase ctrl in flowPanel.Controls)
                            {
                                if (ctrl is UC_FileReceive)
                                {
                                    UC_FileReceive fileReceiveCtrl = (UC_FileReceive)ctrl;
                                    if (fileReceiveCtrl.Message.id.Equals(fileID))
                                    {
                                        // Cleared before Cancel so the cancel is treated as a
                                        // revocation by the sender.
                                        fileReceiveCtrl.SaveCancelTip = false;//标记为自己撤回
                                        fileReceiveCtrl.Cancel();

                                        UCReminderMessage msgCtrl = new UCReminderMessage();
                                        string sendName = string.Empty;
                                        // One-to-one reminders use the fixed label for the other
                                        // user; group reminders show the revoker's roster remark.
                                        if (commandType.Equals("FILEBACK"))
                                        {
                                            sendName = "对方用户";
                                        }
                                        else
                                        {
                                            sendName = RosterRemarksManager.GetRosterRemarksByJid(new Jid(command.CommandSender).getBareJid(), "");
                                        }
                                        // The name is cut to 10 bytes with "..." and the file name
                                        // is shortened to 20. Ampersands are doubled, the WinForms
                                        // escape for showing a literal & in control text.
                                        string reminderMsg = string.Format("{0}撤回了\"{1}\"",
                                        RegValue.CutByteString(sendName, 10, "...").Replace("&", "&&"),
                                        UtilsText.CaptureFileName(fileReceiveCtrl.ShowFileName, 20, true));

                                        msgCtrl.SetMessage(reminderMsg, 1);
                                        var richBoxRecvMessages = form.BaseRtbRecvMessage;
                                        if (richBoxRecvMessages != null)
                                        {
                                            // Invoke runs the insertion on the thread that owns
                                            // the rich text box, as WinForms requires.
                                            richBoxRecvMessages.Invoke(new Action(() =>
                                            {
                                                // Centres the reminder, less 15 pixels. For example,
                                                // width 600 and legal width 200 give (600 - 200) / 2
                                                // - 15 = 185.
                                                msgCtrl.setLeftDistance((richBoxRecvMessages.Width - msgCtrl.getLegalWidth()) / 2 - 15);
                                                richBoxRecvMessages.InsertControl(msgCtrl);
                                                richBoxRecvMessages.AppendText("\r\n");
                                                richBoxRecvMessages.ScrollToCaret();
                                            }));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //删除普通文件消息撤回通知消息
                    IMPPDAL.Instance.DeleteFetchedFileMessage(fileID, msgSource);
                }
                else if (msgType.Equals("FILE") || msgType.Equals("Folder"))//单聊｜群聊文件／夹
                {
                    string filepath = savePath;
                    // The message is marked as revoked before the delete is tried, so the record
                    // changes even if deletion fails.
                    ChatRecordDbHelper.FetchBackFileMessage(fileID, null, msgSource);
                    try
                    {
                        if (msgType.Equals("FILE"))
                        {
                            if (File.Exists(filepath))
                            {
                                FileInfo file = new FileInfo(filepath);
                                // Read-only is cleared first so the delete is not refused by the
                                // file's attributes.
                                if (file.Attributes.ToString().IndexOf("ReadOnly") != -1)
                                    file.Attributes = FileAttributes.Normal;
                                UtilsFile.DeleteFile(filepath, false);
                            }
                        }
                        else
                        {
                            if (Directory.Exists(filepath))
                            {
                                // A FileInfo on a folder path still exposes the folder's
                                // attributes, so the same read-only reset is used before the
                                // recursive delete.
                                FileInfo di = new FileInfo(filepath);
                                if (di.Attributes.ToString().IndexOf("ReadOnly") != -1)
                                    di.Attributes = FileAttributes.Normal;
                                Directory.Delete(filepath, true);
                            }
                        }
                    }
                    catch (IOException ex)
                    {
                        Loger.Error(ex);
                    }
                    catch (Exception exe)
                    {
                        Loger.Error(exe);
                    }

                    if (form != null)
                    {
                        ChatRichTextBox richBoxRecvMessages = form.BaseRtbRecvMessage;
                        if (richBoxRecvMessages != null)
                            lock (richBoxRecvMessages)
                            {
                                richBoxRecvMessages.Invoke(new Action(() =>
                                {
                                    List<UC_ChatFile> listUCChatFiles = GetChatFileByGUID(richBoxRecvMessages, fileID);
                                    for (int i = 0; i < listUCChatFiles.Count; i++)
                                    {
                                        UC_ChatFile UCFile = listUCChatFiles[i];
                                        // Only received-file controls are replaced; a control
                                        // showing the user's own sent copy is left alone.
                                        if (UCFile.isFileReceice() && UCFile != null)
                                        {
                                            int controlPosition = UCFile.CtrlPosition;
                                            UCFetchBack UCFetch = new UCFetchBack();
                                            // The one-character slot of the embedded control is
                                            // overwritten with a space, then the notice is
                                            // inserted at the same position.
                                            richBoxRecvMessages.Select(controlPosition, 1);
                                            richBoxRecvMessages.SelectedText = " ";
                                            UCFetch.SetMessage("对方用户已经撤回这条消息", 0);
                                            richBoxRecvMessages.SelectionIndent = 10;
                                            richBoxRecvMessages.InsertControl(UCFetch, controlPosition);
                                        }
                                    }
                                }));
                            }
                    }
                }
                //删除需要撤回的消息
                IMPPDAL.Instance.DeleteReceiveMessage(fileID);
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception exe)
            {
                Loger.Error(exe);
            }
        }

        /// <summary>
        /// 撤回p2p文件
        /// </summary>
        /// <param name="fileID"></param>
        /// <param name="receiveJid"></param>
        public void P2pFileFetchBack(string fileID, int position, string receiveJid, ChatRichTextBox richBox, UC_ChatFile ctrl)
        {
            try
            {
                if (ServiceManager.WorkGroupService != null)
                {
                    // Group chats are told apart from one-to-one chats by "@conference" in the
                    // receiver JID.
                    bool isChatRoom = receiveJid.Contains("@conference");
                    string jid = IMPPManager.Instance.Connection.Jid.getBareJid();
                    // The link is disabled before the server call to block repeat clicks. It is
                    // re-enabled only in the general exception path.
                    ctrl.UnenableFetchBackLink();
                    if (isChatRoom)
                    {
                        // If no room chat exists for the bare JID, the method returns with the
                        // link still disabled.
                        if (IMPPManager.Instance.MucManager.GetChat(new Jid(receiveJid).getBareJid()) == null)
                        {
                            return;
                        }
                        // The client version is added as the resource of the room JID sent to the
                        // service.
                        receiveJid = receiveJid + "/" + CommMethod.GetVersion();
                        ServiceManager.WorkGroupService.fetchBackMucShareFile(fileID, receiveJid);
                        // Local records are changed only after the service call returns without
                        // throwing.
                        ChatRecordDbHelper.FetchBackFileMessage(fileID, null, MsgType.群聊);
                        IMPPDAL.Instance.DeleteGroupMsg(fileID);
                    }
                    else
                    {
                        ServiceManager.WorkGroupService.fetchBackP2PFile(fileID, jid, receiveJid);
                        ChatRecordDbHelper.FetchBackFileMessage(fileID, null, MsgType.P2p);
                        IMPPDAL.Instance.DeleteP2PMsg(fileID);
                    }
                    ctrl.HideFetchBackLink();
                    richBox.Invoke(new Action(() =>
                    {
                        // Replaces only the sender-side copies of the file, those where
                        // isFileReceice is false, with the revoked notice.
                        List<UC_ChatFile> listUCChatFiles = GetChatFileByGUID(richBox, fileID);
                        for (int i = 0; i < listUCChatFiles.Count; i++)
                        {
                            UC_ChatFile UCFile = listUCChatFiles[i];
                            if (UCFile.isFileReceice() == false)
                            {
                                int controlPosition = UCFile.CtrlPosition;
                                UCFetchBack UCFetch = new UCFetchBack();
                                // Two characters are replaced here, the control's slot and the
                                // character after it, and a line break is written after the
                                // notice.
                                richBox.Select(controlPosition, 2);
                                richBox.SelectedText = " ";
                                UCFetch.SetMessage("你撤回了这条消息", 1);
                                richBox.SelectionIndent = 10;
                                richBox.InsertControl(UCFetch, controlPosition);
                                richBox.SelectedText = "\r\n";
                            }
                        }
                    }));
                }
            }
            catch (System.Net.WebException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception exe)
            {
                // A ticket-validation failure triggers CAS re-authentication. StCount counts these
                // attempts, and once it is above CASRequestCount the user is told to log in again.
                // The alert can show whether or not fetching the new ticket throws.
                if (exe.Message.Contains("票据验证失败"))
                {
                    #region CAS登录
                    IMPP.Common.Soap.Tickets.StCount += 1;
                    try
                    {
                        IMPP.Common.Soap.GetTicket.GetSt(IMPP.Common.Soap.Tickets.TokenUrl);
                        if (IMPP.Common.Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch (Exception e)
                    {
                        if (IMPP.Common.Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    #endregion
                }
                // Lets the user retry after any failure other than a network error.
                ctrl.ResumeFetchBackLink();
                Loger.Error(exe);
            }

        }

        /// <summary>
        /// 根据GUID获取群共享文件控件
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public IMPP.Client.Business.WorkGroupFileShare.UC_WorkGroupFile GetGroupFileByGUID(ChatRichTextBox textBox, string guid)
        {
            // Reads all OLE objects embedded in the box, each with its character position (cp).
            List<REOBJECT> listRichEditOle = textBox.RichEditOle.GetAllREOBJECT();

            for (int i = 0; i < listRichEditOle.Count; i++)
            {
                int position = listRichEditOle[i].cp;
                // Gets the managed control behind each embedded OLE object.
                object obj = Marshal.GetObjectForIUnknown(listRichEditOle[i].poleobj);
                // The exact type must match, so subclasses of the group file control are skipped.
                if (obj.GetType() == typeof(IMPP.Client.Business.WorkGroupFileShare.UC_WorkGroupFile))
                {
                    IMPP.Client.Business.WorkGroupFileShare.UC_WorkGroupFile Ctrl = (IMPP.Client.Business.WorkGroupFileShare.UC_WorkGroupFile)obj;
                    if (Ctrl.Tag != null && ((string)Ctrl.Tag).Equals(guid))
                    {
                        // The position is stored on the control so callers can select and replace
                        // it. The first match is returned, or null if none.
                        Ctrl.CtrlPosition = position;
                        return Ctrl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据GUID获取聊天文件控件
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public List<UC_ChatFile> GetChatFileByGUID(ChatRichTextBox textBox, string guid)
        {
            // Same search as GetGroupFileByGUID but for chat file controls. It returns every
            // match, each with CtrlPosition set, and an empty list when none match.
            List<REOBJECT> listRichEditOle = textBox.RichEditOle.GetAllREOBJECT();
            List<UC_ChatFile> listUCChatfile = new List<UC_ChatFile>();
            for (int i = 0; i < listRichEditOle.Count; i++)
            {
                int position = listRichEditOle[i].cp;
                object obj = Marshal.GetObjectForIUnknown(listRichEditOle[i].poleobj);
                if (obj.GetType() == typeof(UC_ChatFile))
                {
                    UC_ChatFile f = (UC_ChatFile)obj;
                    if (f.Tag != null && ((string)f.Tag).Equals(guid))
                    {
                        f.CtrlPosition = position;
                        listUCChatfile.Add(f);

                    }
                }
            }
            return listUCChatfile;
        }

        /// <summary>
        /// 处理群文件撤回时插入的提醒消息
        /// </summary>
        /// <param name="command"></param>
        private void FetchBackDFileNoitify(com.vision.smack.commandCenter.CommandMessage command)
        {
            // Used only by the group path of ProcessFileFetchBack. Its errors are logged and
            // swallowed so processing there continues.
            try
            {
                Jid jid = new Jid(command.from);
                string receiveJid = jid.getBareJid();

                // Looks up the room window from the bare JID of the command sender address;
                // nothing changes if the room is not open.
                var form = (frmChatRoom)IMPP.Client.Framework.Utils.UtilsForm.GetChatOpenForm(IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, receiveJid, null, "RESERVED"));
                if (form != null)
                {
                    ChatRichTextBox richBoxRecvMessages = form.BaseRtbRecvMessage;
                    if (richBoxRecvMessages != null)
                    {
                        richBoxRecvMessages.Invoke(new Action(() =>
                        {
                            // Finds the share-file control by the command's file ID and puts the
                            // revoked notice at its position.
                            IMPP.Client.Business.WorkGroupFileShare.UC_WorkGroupFile v = GetGroupFileByGUID(richBoxRecvMessages, command.Parameters.fileId);
                            if (v != null)
                            {
                                UCFetchBack UCFetch = new UCFetchBack();
                                int controlPosition = v.CtrlPosition;
                                richBoxRecvMessages.Select(controlPosition, 1);
                                richBoxRecvMessages.SelectedText = " ";
                                UCFetch.SetMessage("对方用户已经撤回这条消息", 0);
                                richBoxRecvMessages.SelectionIndent = 10;
                                richBoxRecvMessages.InsertControl(UCFetch, controlPosition);
                            }
                        }));
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception exe)
            {
                Loger.Error(exe);
            }
        }
    }
}
