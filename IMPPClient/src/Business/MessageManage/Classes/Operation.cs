/*
 * Static helpers that fill the message-history window: they style buttons, list sent and received
 * file records in a grid, and render stored person, group and system messages into a
 * ChatRichTextBox. LoadMessage is the main path: it clears the box with ChartRichTboxCls and then
 * writes each record through fnShowMsg. Records whose body holds a group card, as detected by
 * IsGroupCardMsg, go through frmChatBase.InsertGroupCardMessage instead, with AddUserTitle or
 * AddLinkID writing the sender line. FillDataToDataGridView stores each record in its row's Tag,
 * and ShowFileInfo later reads it back from the current row. Shared state is reached only through
 * the IMPPManager singleton, which supplies the current user and holds the single frmMsgView that
 * OpenMsgManageForm creates on first use.
 */
using RalreRio;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.MessageManage.WindowForm;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.utils;
using IMPP.Client.Forms;
using IMPP.Client.Controls.Audio;
using IMPP.Helper.Config;
using IMPP.Model.ChatRecord;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;
using com.vision.smack;
using com.vision.smack.VirtualGroup;
using com.vision.smack.packet;
using IMPP.Helper.Utils;
using IMPP.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace IMPP.Client.Business.MessageManage.Classes
{
    /// <summary>
    /// Holds no state of its own; every member is static and works on the controls and lists passed
    /// in, plus the IMPPManager singleton.
    /// </summary>
    internal class Operation
    {
        #region consts

        /// <summary>
        /// Win32 window-style bit that is set while a window shows a vertical scroll bar; it is
        /// masked against the style value read with GWL_STYLE.
        /// </summary>
        private const int WS_VSCROLL = 2097152;
        /// <summary>
        /// Index that makes GetWindowLong return the window's style bits rather than another window
        /// value.
        /// </summary>
        private const int GWL_STYLE = -16;

        #endregion

        #region DllImports

        /// <summary>
        /// Used only by IsVerticalScrollBarVisible, to read the style bits of a control's native
        /// window.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hwnd, int nIndex);

        #endregion

        /// <summary>
        /// 设置 btnTalkObj 样式
        /// </summary>
        /// <param name="btnTalkObj"></param>
        public static void SetBtnTalkObjStyle(Button btnTalkObj)
        {
            // Produces a flat, borderless 139x42 button at the container origin, with the image
            // left of left-aligned text and no padding or margin, so stacked talk buttons sit
            // flush against each other.
            btnTalkObj.BackColor = Color.Transparent;
            btnTalkObj.FlatAppearance.BorderColor = Color.FromArgb(250, 250, 250);
            btnTalkObj.FlatAppearance.BorderSize = 0;
            btnTalkObj.FlatAppearance.MouseDownBackColor = Color.FromArgb(250, 250, 250);
            btnTalkObj.FlatAppearance.MouseOverBackColor = Color.Silver;
            btnTalkObj.FlatStyle = FlatStyle.Flat;
            btnTalkObj.ForeColor = Color.Black;
            btnTalkObj.Location = new Point(0, 0);
            btnTalkObj.Height = 42;
            btnTalkObj.Width = 139;
            btnTalkObj.ImageAlign = ContentAlignment.MiddleLeft;
            btnTalkObj.TextAlign = ContentAlignment.MiddleLeft;
            btnTalkObj.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnTalkObj.Padding = new Padding(0, 0, 0, 0);
            btnTalkObj.Margin = new Padding(0, 0, 0, 0);
        }

        /// <summary>
        /// FillDataToDataGridView
        /// </summary>
        /// <param name="dgvFile"></param>
        /// <param name="flpDataGrid"></param>
        /// <param name="sendFileList"></param>
        /// <param name="recevieFileList"></param>
        public static void FillDataToDataGridView(SkinDataGridView dgv, SkinFlowLayoutPanel flpDataGrid, List<SendFileRecord> sendFileList, List<ReceiveFileRecord> recevieFileList)
        {
            var userInfo = IMPPManager.Instance.UserInfo;
            // The grid is emptied first, so each call replaces the list: sent records come first,
            // then received ones, in the order of the two lists.
            dgv.Rows.Clear();
            if (sendFileList != null && sendFileList.Count > 0)
            {
                foreach (SendFileRecord oFile in sendFileList)
                {
                    int nRowIndex = dgv.Rows.Add();
                    Icon icon = null;
                    // A "Folder" record gets the system directory icon; anything else asks for the
                    // icon that matches its FileType.
                    if (oFile.FileType == "Folder")
                    {
                        icon = SystemIcon.GetDirectoryIcon(false);
                    }
                    else
                    {
                        icon = SystemIcon.GetIcon(oFile.FileType, false);
                    }
                    dgv.Rows[nRowIndex].Cells[0].Value = icon;
                    dgv.Rows[nRowIndex].Cells[1].Value = oFile.FileName;

                    var receiverName = oFile.ReceivePersonName;
                    // Counterparts whose JID starts with "reserved_" or "tmp_" keep the stored
                    // name; every other JID is shown by its roster remark.
                    if (!oFile.ReceivePersonJid.StartsWith("reserved_") && !oFile.ReceivePersonJid.StartsWith("tmp_"))
                    {
                        receiverName = RosterRemarksManager.GetRosterRemarksByJid(oFile.ReceivePersonJid);
                    }
                    // When the counterpart is the current user and other client devices are
                    // present, the row is labelled with the fixed phone label instead.
                    if (oFile.ReceivePersonJid == userInfo.Jid && RosterContactsManager.IsClientDevices)
                    {
                        receiverName = "我的手机";
                    }
                    dgv.Rows[nRowIndex].Cells[2].Value = receiverName;
                    // Cells 0 to 5 hold icon, name, counterpart, formatted size, time and message
                    // GUID; size goes through CountSize, e.g. 1536 bytes shows as "1.50 KB".
                    dgv.Rows[nRowIndex].Cells[3].Value = CountSize(Convert.ToInt64(oFile.FileSize));
                    dgv.Rows[nRowIndex].Cells[4].Value = oFile.ReceiveTime;
                    dgv.Rows[nRowIndex].Cells[5].Value = oFile.SendMsgGuid;
                    // ShowFileInfo reads this Tag back from the current row, so the Tag must stay
                    // the record object.
                    dgv.Rows[nRowIndex].Tag = oFile;
                    // Recomputed after every row, this makes the grid tall enough for all rows
                    // without its own scrolling, assuming each row is as tall as row 0.
                    dgv.Height = dgv.ColumnHeadersHeight + dgv.Rows.Count * dgv.Rows[0].Height;
                }
                // Only reached when this list added rows, so Rows[0] exists here.
                dgv.Rows[0].Selected = true;
            }

            if (recevieFileList != null && recevieFileList.Count > 0)
            {
                foreach (ReceiveFileRecord oFile in recevieFileList)
                {
                    int nRowIndex = dgv.Rows.Add();
                    Icon icon = null;
                    if (oFile.FileType == "Folder")
                    {
                        icon = SystemIcon.GetDirectoryIcon(false);
                    }
                    else
                    {
                        icon = SystemIcon.GetIcon(oFile.FileType, false);
                    }
                    dgv.Rows[nRowIndex].Cells[0].Value = icon;
                    dgv.Rows[nRowIndex].Cells[1].Value = oFile.FileName;

                    var senderName = oFile.SendPersonName;
                    // Unlike the sent branch, only the "reserved_" prefix skips the remark lookup
                    // for received files.
                    if (!oFile.SendPersonJid.StartsWith("reserved_"))
                    {
                        senderName = RosterRemarksManager.GetRosterRemarksByJid(oFile.SendPersonJid);
                    }
                    if (oFile.SendPersonJid == userInfo.Jid && RosterContactsManager.IsClientDevices)
                    {
                        senderName = "我的手机";
                    }
                    dgv.Rows[nRowIndex].Cells[2].Value = senderName;
                    dgv.Rows[nRowIndex].Cells[3].Value = CountSize(Convert.ToInt64(oFile.FileSize));
                    dgv.Rows[nRowIndex].Cells[4].Value = oFile.SendTime;
                    dgv.Rows[nRowIndex].Cells[5].Value = oFile.ReceiveMsgGuid;
                    dgv.Rows[nRowIndex].Tag = oFile;
                    dgv.Height = dgv.ColumnHeadersHeight + dgv.Rows.Count * dgv.Rows[0].Height;
                }
                // If both lists have rows, row 0, the first sent file, ends up selected.
                dgv.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// 显示文件消息到富文本框
        /// </summary>
        /// <param name="fileObjType"></param>
        /// <param name="dgvFile"></param>
        /// <param name="oChatRichTextBox"></param>
        public static void ShowFileInfo(string fileObjType, SkinDataGridView dgv, ChatRichTextBox crTxtBox, bool isShowAcctNo = false)
        {
            // The box is cleared even when no row is current, so a call with an empty grid leaves
            // it blank.
            ChartRichTboxCls(crTxtBox);
            if (dgv.CurrentRow != null)
            {
                // "btnSendFile" selects the sent-record path; any other value treats the Tag as a
                // received record, and a Tag of the other type makes the cast yield null so
                // nothing is shown.
                if (fileObjType == "btnSendFile")
                {
                    SendFileRecord oFile = dgv.CurrentRow.Tag as SendFileRecord;
                    if (oFile != null)
                    {
                        string msgType = "FILE_SEND_OK";
                        if (oFile.FileType == "Folder") { msgType = "Folder_Send_OK"; }

                        string date = string.Empty;
                        // The header is the current user's name and the file's ReceiveTime, with
                        // the user Id in parentheses when isShowAcctNo is set.
                        if (!isShowAcctNo)
                        {
                            date = IMPPManager.Instance.UserInfo.Name + " " + oFile.ReceiveTime;
                        }
                        else
                        {
                            date = $"{IMPPManager.Instance.UserInfo.Name}({IMPPManager.Instance.UserInfo.Id}) {oFile.ReceiveTime}";
                        }

                        // The full path is FilePath plus a backslash plus FileName; the send
                        // branch passes true here where the receive branch passes false.
                        crTxtBox.fnShowMsg(string.Empty, msgType, date, oFile.FilePath + "\\" + oFile.FileName, oFile.ReceiveTime.ToString(), MsgType.SYSTEM, oFile.FilePath, oFile.SendMsgGuid, oFile.SourceID, true, oFile.ReceivePersonJid);
                    }
                }
                else
                {
                    ReceiveFileRecord oFile = dgv.CurrentRow.Tag as ReceiveFileRecord;
                    if (oFile != null)
                    {
                        // The account is the part before the last '@'; for example, "u1@host"
                        // gives "u1", and a JID without '@' is used whole.
                        int index = oFile.SendPersonJid.LastIndexOf("@");
                        string account = index != -1 ? oFile.SendPersonJid.Substring(0, index) : oFile.SendPersonJid;
                        string msgType = "FILE";
                        if (oFile.FileType == "Folder") { msgType = "Folder"; }

                        string date = string.Empty;
                        if (!isShowAcctNo)
                        {
                            date = RosterRemarksManager.GetRosterRemarksByJid(oFile.SendPersonJid) + " " + oFile.SendTime;
                        }
                        else
                        {
                            date = $"{RosterRemarksManager.GetRosterRemarksByJid(oFile.SendPersonJid)}({account}) {oFile.SendTime}";
                        }

                        crTxtBox.fnShowMsg(string.Empty, msgType, date, oFile.FilePath + "\\" + oFile.FileName, oFile.SendTime.ToString(), MsgType.SYSTEM, oFile.FilePath, oFile.ReceiveMsgGuid, oFile.SendPersonJid, false, oFile.SendPersonJid);
                    }
                }
            }
        }

        /// <summary>
        /// 文件大小计算单位
        /// </summary>
        /// <param name="Size"></param>
        /// <returns></returns>
        public static string CountSize(long Size)
        {
            string m_strSize = "";
            long FactSize = 0;
            FactSize = Size;
            // Picks the largest unit that keeps the value below 1024 and prints two decimals; for
            // example, 500 gives "500.00 B" and 3145728 gives "3.00 MB". Negative sizes fall into
            // the byte branch.
            if (FactSize < 1024.00)
                m_strSize = FactSize.ToString("F2") + " B";
            else if (FactSize >= 1024.00 && FactSize < 1048576)
                m_strSize = (FactSize / 1024.00).ToString("F2") + " KB";
            else if (FactSize >= 1048576 && FactSize < 1073741824)
                m_strSize = (FactSize / 1024.00 / 1024.00).ToString("F2") + " MB";
            else if (FactSize >= 1073741824)
                m_strSize = (FactSize / 1024.00 / 1024.00 / 1024.00).ToString("F2") + " GB";
            return m_strSize;
        }

        /// <summary>
        /// 根据系统类型返回系统名称
        /// </summary>
        /// <param name="msgType"></param>
        /// <returns></returns>
        public static string GetSysShowTypeName(string msgType)
        {
            string sysNmae = "";
            // Only "WORK" has a display name; every other type returns an empty string.
            if (msgType == "WORK")
            {
                sysNmae = "工作组";
            }
            return sysNmae;
        }

        /// <summary>
        /// ChartRichTboxCls
        /// </summary>
        /// <param name="rchEdit"></param>
        public static void ChartRichTboxCls(ChatRichTextBox rchEdit)
        {
            try
            {
                // Frees the box's embedded content before clearing its text. Any exception is
                // logged and swallowed, so callers such as LoadMessage go on rendering into the
                // box.
                rchEdit.FreeMemory();
                rchEdit.ResetText();
            }
            catch(Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// 加载消息
        /// </summary>
        /// <param name="P2PMsgList"></param>
        /// <param name="groupMsgList"></param>
        /// <param name="sysMsgList"></param>
        /// <param name="rchEdit"></param>
        /// <param name="JID"></param>
        /// <param name="panelMsg"></param>
        public static void LoadMessage(List<tblPersonMsg> P2PMsgList, List<tblMsgGroupPersonMsg> groupMsgList, List<SystemMessageRecord> sysMsgList, ChatRichTextBox rchEdit, string JID, SkinPanel panelMsg, bool isShowAcctNo = false)
        {
            // The box stays hidden while it is cleared and refilled, and is shown again only after
            // all three lists are written.
            rchEdit.Visible = false;
            //清除富文本框的里控件同时构分空间占用的内存
            ChartRichTboxCls(rchEdit);
            string sndAccount = JID.Contains("@") ? JID.Substring(0, JID.IndexOf("@")) : JID;
            //获取Iamge路径
            string ImagesPath = ConfigPath.User.ImagesPath;

            panelMsg.Padding = new Padding(5, 5, 0, 5);

            int len = 0;
            string strJid = "";
            string sndPersonId = string.Empty;
            string nickname = "";

            #region 渲染个人消息
            // The three lists are rendered one after another, person, then group, then system;
            // they are not merged by time.
            if (P2PMsgList != null && P2PMsgList.Count > 0)
            {
                foreach (tblPersonMsg oBean in P2PMsgList)
                {
                    // The receipt prefix is written into the record itself, so the caller's list
                    // also sees the changed text.
                    if (oBean.IsReceipt && oBean.MsgType.Equals("PERSON"))
                    {
                        oBean.MsgText = "[回执消息]" + oBean.MsgText;
                    }

                    // strJid is the sender's account, the part before the first '@' or the whole
                    // id if there is none.
                    len = oBean.SndPersonId.IndexOf("@");
                    strJid = len != -1 ? oBean.SndPersonId.Substring(0, len) : oBean.SndPersonId;

                    string date = string.Empty;
                    if (!isShowAcctNo)
                    {
                        date = oBean.SndPerson + " ";
                    }
                    else
                    {
                        // A display name that already ends in ")" gets the account inside those
                        // parentheses: "A(B)" with account "u1" becomes "A(B  u1)". Other names
                        // become "A(u1)".
                        if (oBean.SndPerson.Contains(")"))
                        {
                            date = $"{oBean.SndPerson.Substring(0, oBean.SndPerson.Length - 1)}  {strJid})";
                        }
                        else
                        {
                            date = $"{oBean.SndPerson}({strJid})";
                        }
                    }
                    // A message the user sent to their own JID while other devices are present is
                    // labelled with the phone label if it came from the phone, and the computer
                    // label otherwise.
                    if (oBean.SndPersonId == oBean.RecvPersonId && RosterContactsManager.IsClientDevices)
                    {
                        if (oBean.SndPerson != "我的手机")
                        {
                            date = $"我的电脑";
                        }
                        else
                        {
                            date = $"我的手机";
                        }
                    }
                    nickname = "";
                    sndPersonId = "";
                    string timeStr = oBean.ActionTime.ToString();
                    string actionTime = UtilsDateTime.getDTime(oBean.ActionTime);
                    Jid senderJid = new Jid(oBean.SndPersonId);
                    Jid receiveJid = new Jid(oBean.RecvPersonId);
                    // Group-card payloads are shown as a card with the text "推荐群组：" plus the group
                    // name. The card is addressed from the current user to the card's group JID
                    // and stamped with the server time, not the stored ActionTime.
                    if (IsGroupCardMsg(oBean.MessageBody, out sndPersonId, out nickname))
                    {
                        var userJid = IMPPManager.Instance.UserInfo.Jid;
                        GroupCardMessage msg = new GroupCardMessage(Guid.NewGuid().ToString(), userJid, sndPersonId, "chat");
                        msg.body = new XmppMessage.Body("推荐群组：" + nickname);
                        msg.GroupCardName = nickname;
                        msg.GroupCardJid = sndPersonId;
                        msg.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
                        // The callback captures this iteration's record and writes the sender
                        // title through AddUserTitle when InsertGroupCardMessage calls it.
                        Action callback = () =>
                        {
                            AddUserTitle(rchEdit, oBean.SndPerson, senderJid, receiveJid
                                , actionTime, oBean.Id, oBean.MsgRecaptionState, oBean.MsgType, oBean.InterOut, oBean.MsgVersion);
                        };
                        frmChatBase.InsertGroupCardMessage(rchEdit, msg, callback);
                    }
                    else
                    {
                        var ctrl = rchEdit.fnShowMsg(oBean.InterOut, oBean.MsgType, date + " " + oBean.ActionTime, oBean.MsgText, oBean.ActionTime.ToString()
                                   , IMPP.Model.ChatRecord.MsgType.USER, ImagesPath, oBean.Id, oBean.SndPersonId, oBean.MsgRecaptionState, oBean.RecvPersonId, true
                                   , oBean.BurnAfterRead, oBean.IsBurned, oBean.FStatus);
                        //如果消息为语音消息且已读，则将语音控件的状态设为发送成功
                        if (ctrl != null && typeof(AudioControl) == ctrl.GetType() && oBean.MsgReceiptState)
                        {
                            ((AudioControl)ctrl).SetState(IMPP.Client.Controls.Audio.AudioControl.AudioControlState.SendSuccess);
                        }
                        // Receipt controls are added for messages that were not recalled, and for
                        // the user's own messages even when recalled.
                        if (!oBean.MsgRecaptionState || oBean.SndPersonId == IMPPManager.Instance.UserInfo.Jid)
                        {
                            //回复回执消息
                            if (oBean.IsReceipt && oBean.MsgType.Equals("PERSON"))
                            {
                                ReceiptProcessor.GetInstance().InsertP2PReceiptControl(oBean, JID, rchEdit);
                            }
                        }
                        // The user's own recalled messages also get a notice control, matched to
                        // the box background and followed by a line break, so the next message
                        // starts on a new line.
                        if (oBean.MsgRecaptionState && oBean.SndPersonId == IMPPManager.Instance.UserInfo.Jid)
                        {
                            UCFetchBack ucFetchBack = new UCFetchBack();
                            ucFetchBack.SetMessage("你撤回了这条消息", 1);
                            ucFetchBack.BackColor = rchEdit.BackColor;
                            rchEdit.InsertControl(ucFetchBack);
                            rchEdit.SelectedText = "\r\n";
                        }
                    }
                }
            }
            #endregion

            #region 渲染群消息
            if (groupMsgList != null && groupMsgList.Count > 0)
            {
                foreach (tblMsgGroupPersonMsg oBean in groupMsgList)
                {
                    // Group messages default to GROUP and switch to WORK when the group type is
                    // "WORK", which changes how fnShowMsg renders them.
                    MsgType sysMsgType = MsgType.GROUP;

                    //用户名(账号)
                    string date = string.Empty;
                    if (!isShowAcctNo)
                    {
                        // Unlike the person branch, the group header already contains the message
                        // time.
                        date = oBean.SndPerson + " " + oBean.MsgTime;
                    }
                    else
                    {
                        if(oBean.SndPerson.Contains(")"))
                        {
                            // Split('@')[0] yields the whole id when there is no '@'; the name
                            // rule is the same as for person messages, so "A(B)" becomes "A(B
                            // u1)".
                            date = $"{oBean.SndPerson.Substring(0, oBean.SndPerson.Length - 1)} {oBean.SndPersonId.Split('@')[0]}) {oBean.MsgTime}";
                        }
                        else
                        {
                            date = $"{oBean.SndPerson}({oBean.SndPersonId.Split('@')[0]}) {oBean.MsgTime}";
                        }
                    }

                    if (oBean.GroupType == "WORK")
                    {
                        sysMsgType = MsgType.WORK;
                    }

                    if (oBean.IsReceipt)
                    {
                        oBean.MsgText = "[回执消息]" + oBean.MsgText;
                    }
                    len = oBean.SndPersonId.IndexOf("@");
                    strJid = len != -1 ? oBean.SndPersonId.Substring(0, len) : oBean.SndPersonId;

                    nickname = "";
                    sndPersonId = "";
                    string timeStr = oBean.MsgTime.ToString();
                    string actionTime = UtilsDateTime.getDTime(oBean.MsgTime);
                    Jid senderJid = new Jid(oBean.SndPersonId);
                    if (IsGroupCardMsg(oBean.MessageBody, out sndPersonId, out nickname))
                    {
                        var userJid = IMPPManager.Instance.UserInfo.Jid;
                        GroupCardMessage msg = new GroupCardMessage(Guid.NewGuid().ToString(), userJid, sndPersonId, "chat");
                        msg.body = new XmppMessage.Body("推荐群组：" + nickname);
                        msg.GroupCardName = nickname;
                        msg.GroupCardJid = sndPersonId;
                        msg.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
                        Action callback = () =>
                        {
                            // Group cards write their sender line through AddLinkID, which makes
                            // the sender's name a clickable link.
                            AddLinkID(rchEdit, oBean.SndPerson, senderJid, actionTime, oBean.Id, oBean.MsgRecaptionState
                            , oBean.MsgType, oBean.InterOut, oBean.MsgVersion);
                        };
                        frmChatBase.InsertGroupCardMessage(rchEdit, msg, callback);
                    }
                    else
                    {
                        // Group messages pass the group id where person messages pass the
                        // receiver, and add the session title.
                        rchEdit.fnShowMsg(oBean.InterOut, oBean.MsgType, date, oBean.MsgText
                                   , oBean.MsgTime.ToString(), sysMsgType, ImagesPath, oBean.Id, oBean.SndPersonId,
                                   oBean.MsgRecaptionState, oBean.MsgGroupId, true, false, false, oBean.SessionTitle);
                        if (!oBean.MsgRecaptionState || oBean.SndPersonId == IMPPManager.Instance.UserInfo.Jid)
                        {
                            if (oBean.IsReceipt)
                            {
                                ReceiptProcessor.GetInstance().InsertGroupReceiptControl(oBean, rchEdit);
                            }
                        }

                        if (oBean.MsgRecaptionState && oBean.SndPersonId == IMPPManager.Instance.UserInfo.Jid)
                        {
                            UCFetchBack ucFetchBack = new UCFetchBack();
                            ucFetchBack.SetMessage("你撤回了这条消息", 1);
                            ucFetchBack.BackColor = rchEdit.BackColor;
                            rchEdit.InsertControl(ucFetchBack);
                            rchEdit.SelectedText = "\r\n";
                        }
                    }
                }
            }
            #endregion

            #region 渲染系统消息
            if (sysMsgList != null && sysMsgList.Count > 0)
            {
                foreach (SystemMessageRecord oBean in sysMsgList)
                {
                    // System messages use their time string as the header and are rendered as
                    // NOTICE, with no receipt or recall handling.
                    rchEdit.fnShowMsg(string.Empty, oBean.MsgType, oBean.MsgTime.ToString(), oBean.MsgText
                          , oBean.MsgTime.ToString(), IMPP.Model.ChatRecord.MsgType.NOTICE, ImagesPath, oBean.MsgGuid, oBean.SendPersonJid);
                }
            }
            #endregion

            rchEdit.Visible = true;
            // Checked only after the box is visible again; IsVerticalScrollBarVisible reports
            // false for a control without a window handle. The width is panel width plus 2 with a
            // scroll bar and minus 5 without.
            if (IsVerticalScrollBarVisible(rchEdit))
            {
                rchEdit.Width = panelMsg.Width + 2;
            }
            else
            {
                rchEdit.Width = panelMsg.Width - 5;
            }
        }

        /// <summary>
        /// 显示消息窗体
        /// </summary>
        /// <param name="msgType">消息源</param>
        public static void OpenMsgManageForm(MsgType msgSource, string JID)
        {
            try
            {
                // One shared history window is kept on IMPPManager and created on first use; later
                // calls reuse it.
                if (IMPPManager.Instance.frmMsgView == null)
                {
                    IMPPManager.Instance.frmMsgView = new frmMsgView();
                }

                string objType = "";
                // Maps the source to the name of the window's section button. Sources other than
                // USER, Group and ChatRoom leave it empty.
                switch (msgSource)
                {
                    case MsgType.USER: objType = "btnP2P"; break;
                    case MsgType.Group: objType = "btnWorkGroup"; break;
                    case MsgType.ChatRoom: objType = "btnTempGroup"; break;
                }
                string[] array = { objType, JID };
                // TypeArray is set before Show, so the window receives the section and contact for
                // this call.
                IMPPManager.Instance.frmMsgView.TypeArray = array;
                IMPPManager.Instance.frmMsgView.Show();
                // Restoring the window state and bringing it to front makes a minimized or hidden
                // window come back into view.
                IMPPManager.Instance.frmMsgView.WindowState = FormWindowState.Normal;
                IMPPManager.Instance.frmMsgView.BringToFront();
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so a caller never sees an exception from
                // opening the window.
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// IsVerticalScrollBarVisible
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        internal static bool IsVerticalScrollBarVisible(Control ctrl)
        {
            // Reading Handle would create the window handle, so a control without one is reported
            // as having no scroll bar.
            if (!ctrl.IsHandleCreated) return false;
            return ((GetWindowLong(ctrl.Handle, GWL_STYLE) & WS_VSCROLL) != 0);
        }

        /// <summary>
        /// 是否是群名片消息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="groupCardJid"></param>
        /// <param name="groupCardName"></param>
        /// <returns></returns>
        public static bool IsGroupCardMsg(string msg, out string groupCardJid, out string groupCardName)
        {
            // Both outputs are empty unless a card is found, including on every false return.
            groupCardJid = "";
            groupCardName = "";
            try
            {
                // Only bodies starting with "<message" are parsed; plain text returns false
                // without XML work, and external entities are not resolved.
                if (msg.StartsWith("<message"))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(msg);
                    // Searches the root's direct "ralderia" children for a "groupcard" element and
                    // returns its groupjid and groupname attributes. The first match anywhere ends
                    // the search.
                    foreach (XmlElement elem in doc.DocumentElement.ChildNodes)
                    {
                        if ("ralderia".Equals(elem.Name))
                        {
                            foreach (XmlElement child in elem.ChildNodes)
                            {
                                if ("groupcard".Equals(child.Name))
                                {
                                    groupCardJid = child.GetAttribute("groupjid");
                                    groupCardName = child.GetAttribute("groupname");
                                    // Only the first groupcard under an ralderia element counts.
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception, such as malformed XML, a non-element child node or a null body,
                // is logged and reported as "not a card".
                Loger.Error("IsGroupCardMsg", ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the one-line sender header for a person message: an invisible 1x1 label carrying
        /// message state, followed by the coloured name, time and interOut text.
        /// </summary>
        public static void AddUserTitle(ChatRichTextBox textBox, string Nick, Jid sendJid, Jid receiveJid, string TimeStr,
                string MessageID, bool MsgRecaptionState, string MsgType, string interOut, string stamp)
        {
            string sText = string.Empty;
            string nickNameStr = string.Empty;

            // With the user-trait setting off only the nick is shown. With it on, the account is
            // added in the same way LoadMessage does: "A(B)" becomes "A(B acct)", and other nicks
            // become "A(acct)".
            if (!Config.BaseConfig.IsShowUserTrait())
            {
                sText = string.Format("{0}", Nick);
            }
            else
            {
                if (Nick.Contains(")"))
                {
                    nickNameStr = Nick.Substring(0, Nick.Length - 1);
                    sText = string.Format("{0} {1})", nickNameStr, sendJid.Name);
                }
                else
                    sText = string.Format("{0}({1})", Nick, sendJid.Name);
            }

            // The user's own messages use the ChatTo colour and others the ChatForm colour.
            // Self-chat with other devices replaces the text with the computer or phone label, and
            // the phone label takes the ChatForm colour.
            if (sendJid.getBareJid().Equals(IMPPManager.Instance.UserInfo.Jid))
            {
                textBox.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                if (sendJid.getBareJid() == receiveJid.getBareJid() && RosterContactsManager.IsClientDevices)
                {
                    if (Nick != "我的手机")
                    {
                        sText = " 我的电脑";
                    }
                    else
                    {
                        sText = " 我的手机";
                        textBox.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
                    }
                }
            }
            else
            {
                textBox.SelectionColor = ConfigSystemManager.ChatForm_UserName_Color;
            }

            // The chosen colour is saved before the label is inserted and reapplied afterwards, so
            // the header text keeps it whatever the insertion leaves in the selection.
            Color c = textBox.SelectionColor;

            UCfetchBackLabel ucLabel = new UCfetchBackLabel();
            ucLabel.Width = 1;
            ucLabel.Height = 1;

            // The full JID string, not the bare one, is compared here; the user's own recalled or
            // self-chat messages get "HasBack" instead of their id.
            if (sendJid.ToString() == IMPPManager.Instance.UserInfo.Jid)
            {
                if (!MsgRecaptionState && sendJid.getBareJid() != receiveJid.getBareJid())
                    ucLabel.MessageId = MessageID;
                else
                    ucLabel.MessageId = "HasBack";
            }
            else
            {
                ucLabel.MessageId = MessageID;
            }

            ucLabel.Jid = sendJid.getBareJid();
            ucLabel.MessageStamp = stamp;

            // File and folder messages mark the label "FileState" and keep the real id in
            // FileMsgId, overriding the id chosen above.
            if (MsgType == "FILE_SEND_OK" || MsgType == "FILE" || MsgType == "FILE_INFO" || MsgType == "Folder" || MsgType == "Folder_Send_OK")
            {
                ucLabel.MessageId = "FileState";
                ucLabel.FileMsgId = MessageID;
            }

            // The label goes at the caret, immediately before the header text written below.
            textBox.InsertControl(ucLabel, textBox.SelectionStart);
            textBox.SelectionColor = c;
            textBox.SelectionFont = new Font("宋体", 9);
            textBox.SelectionIndent = 0;
            // The header ends with "\r\n", so the message body that follows starts on its own
            // line.
            textBox.SelectedText = sText + " " + TimeStr + " " + interOut + "\r\n";
        }

        /// <summary>
        /// Writes the sender header for a group message. Unlike AddUserTitle, the other sender's
        /// name or account is inserted as a link whose target is the bare JID followed by " text".
        /// </summary>
        public static void AddLinkID(ChatRichTextBox textBox, string Nick, Jid sendJid, string TimeStr,
            string MessageID, bool MsgRecaptionState, string MsgType, string interOut, string stamp)
        {
            // The user's own messages use the ChatTo colour and everyone else the ChatForm colour.
            Color c = ConfigSystemManager.ChatTo_UserName_Color;

            if (sendJid.getBareJid().Equals(IMPPManager.Instance.UserInfo.Jid))
            {
                c = ConfigSystemManager.ChatTo_UserName_Color;
            }
            else
            {
                c = ConfigSystemManager.ChatForm_UserName_Color;
            }

            UCfetchBackLabel ucLabel = new UCfetchBackLabel();
            ucLabel.Width = 1;
            ucLabel.Height = 1;
            // Own messages get "HasBack" once recalled. There is no self-chat case here, unlike
            // AddUserTitle.
            if (sendJid.ToString() == IMPPManager.Instance.UserInfo.Jid)
            {
                if (!MsgRecaptionState)
                    ucLabel.MessageId = MessageID;
                else
                    ucLabel.MessageId = "HasBack";
            }
            else
            {
                ucLabel.MessageId = MessageID;
            }

            ucLabel.Jid = sendJid.getBareJid();
            if (MsgType == "FILE_SEND_OK" || MsgType == "FILE" || MsgType == "FILE_INFO" || MsgType == "Folder" || MsgType == "Folder_Send_OK")
            {
                ucLabel.MessageId = "FileState";
            }
            ucLabel.Jid = sendJid.getBareJid();
            ucLabel.MessageStamp = stamp;
            // FileMsgId always holds the real id, even when MessageId was replaced by "FileState"
            // or "HasBack".
            ucLabel.FileMsgId = MessageID;


            textBox.InsertControl(ucLabel, textBox.SelectionStart);
            textBox.SelectionColor = c;
            textBox.SelectionIndent = 0;
            textBox.SelectionFont = new Font("宋体", 9);

            string strName = string.Empty;
            int index = 0;

            // With the user-trait setting off, the user's own header is plain text. For others, a
            // nick like "A(B)" is split so only "B" becomes a link.
            if (!Config.BaseConfig.IsShowUserTrait())
            {
                if (sendJid.ToString() == IMPPManager.Instance.UserInfo.Jid)
                {
                    textBox.SelectionColor = c;
                    textBox.SelectedText = Nick + " " + TimeStr + " " + interOut + "\r\n";
                }
                else
                {
                    if (Nick.IndexOf("(") > 0)
                    {
                        // For "A(B)", IndexOf("(") is 1, so index is 2 and strName is Substring(2,
                        // 4 - 2 - 1), which is "B"; "A(" is written plain and the link is followed
                        // by ")". A nick whose "(" is at position 0 is linked whole.
                        index = Nick.IndexOf("(") + 1; //(+1 == 》去除(
                        strName = Nick.Substring(index, Nick.Length - index - 1);  //() 括号中的属性   
                        textBox.SelectedText = Nick.Substring(0, index);
                        textBox.SelectionColor = c;
                        textBox.InsertLink(strName, sendJid.getBareJid() + " text");
                        textBox.SelectionColor = c;
                        textBox.SelectedText = ") " + TimeStr + " " + interOut + "\r\n";
                    }
                    else
                    {
                        textBox.InsertLink(Nick, sendJid.getBareJid() + " text");
                        textBox.SelectionColor = c;
                        textBox.SelectedText = " " + TimeStr + " " + interOut + "\r\n";
                    }
                }
            }
            else
            {
                // With the setting on, the account name is shown in parentheses, as plain text for
                // the user's own messages and as a link for others.
                if (sendJid.ToString() == IMPPManager.Instance.UserInfo.Jid)
                {
                    textBox.SelectedText = Nick + "(";
                    textBox.SelectedText = sendJid.Name;
                    textBox.SelectionColor = c;
                    textBox.SelectedText = ") " + TimeStr + " " + interOut + "\r\n";
                }
                else
                {
                    // A nick already ending in ")" reopens its parentheses: "A(B)" is written as
                    // "A(B " followed by the linked account and ")".
                    if (Nick.Contains(")"))
                    {
                        textBox.SelectedText = Nick.Substring(0, Nick.Length - 1) + " ";
                    }
                    else
                        textBox.SelectedText = Nick + "(";
                    textBox.InsertLink(sendJid.Name, sendJid.getBareJid() + " text");
                    textBox.SelectionColor = c;
                    textBox.SelectedText = ") " + TimeStr + " " + interOut + "\r\n";
                }
            }
        }
    }
}
