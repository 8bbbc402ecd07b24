/*
 * Builds outgoing one-to-one messages, saves them, and draws what the local user sent into the
 * receive box rtbRecvMessage: text with images and emoticons, receipts, recorded audio, and
 * finished or cancelled file transfers. For text, SaveAndShowMessage rewrites #ftp# path tags into
 * #img# file-name tags, stamps the time and saves. It then moves to the UI thread to call
 * AppendToRtbRecv. The display routines each insert a 1x1 UCfetchBackLabel marker, a name-and-time
 * header at indent 0, the body at indent 10, and a closing line break. Receipt controls are kept
 * in _receiptCtrlTable by marker id, and a file's MD5 in _fileMsgInfo is used once and then
 * removed. Other helpers add or remove plugin toolbar buttons and show the signature tip and its
 * popup.
 */
using IMPP.Client.Business.ChatManager.ImagesUpload;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Business.MessageRoam.Controls;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.Client.Controls;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Core;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Core.MessageEngine;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Forms;
using IMPP.Client.utils;
using IMPP.Common;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.Model.ChatRecord;
using IMPP.UI.SkinControl;
using SELTEVIK.IMPP.DAL;
using com.vision.smack;
using com.vision.smack.packet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
    /// <summary>
    /// 客户端之间发起的会话 功能类
    /// </summary>
    public partial class frmP2PChat : frmChatBase
    {
        #region 方法
        #region 公共方法

        #region 创建信息
        /// <summary>
        /// 跟据信息和是否阅后即焚，创建
        /// <paramref name="msgText"/> 发送的信息
        /// <paramref name="isReceipt"/> 是否是回执
        /// <paramref name="hasburn"/> 是否阅后即焚
        /// </summary>
        /// <returns></returns>
        private XmppMessage CreateMessage(string msgText, bool isReceipt, bool hasburn)
        {
            XmppMessage msg = null;
            // The chat object builds the message with null for its first and last arguments; only
            // the text, the receipt flag and the Equipment override below are set here, and the
            // hasburn argument is not read.
            msg = this._chat.CreateXmppMessage(null, msgText, isReceipt, null);
            //如果消息发送到自己的话且登录电脑端，则发往电脑端
            if (otherUserInfo.Jid == myUserInfo.Jid && RosterContactsManager.IsClientDevices == true)
            {
                // Only a message to one's own JID while IsClientDevices is true gets Mac as its
                // Equipment; in every other case the value from CreateXmppMessage stays.
                msg.Equipment = EquipmentType.Mac;
            }

            return msg;
        }

        #endregion

        /// <summary>
        /// 保存聊天信息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="images"></param>
        private void SaveAndShowMessage(XmppMessage message, List<ImageUploader> images)
        {
            try
            {
                // The raw body is read first; if message.body is null the NullReferenceException
                // catch below logs it, and nothing is saved or shown.
                var messagetxt = message.body.text;
                //为了保证本地读取和下载读取顺序一致取会话框时间为聊天时间
                message.Time = UtilsDateTime.GetOpenfireTime();
                // Regex.Split with a capturing group puts the captured path at the odd indexes.
                // For example, "a#ftp#dir/x.png#/ftp#b" splits into ["a","dir/x.png","b"], which
                // the loop rebuilds as "a#img#x.png#/img#b".
                Regex reg = new Regex(@"#ftp#([^#]*)#/ftp#");
                string[] sp = reg.Split(messagetxt);
                StringBuilder newText = new StringBuilder();
                for (int i = 0; i < sp.Length; i++)
                {
                    if (i % 2 == 0) { newText.Append(sp[i]); }

                    else
                    {
                        // Only the part after the last '/' is kept as the image name; a path
                        // without '/' is kept whole.
                        string[] strArr = sp[i].Split('/');
                        newText.Append("#img#" + strArr[strArr.Length - 1] + "#/img#");
                    }
                }
                // The type is forced to "PERSON" before saving, whatever CreateXmppMessage set.
                message.type = "PERSON"; //通多类型。
                message.body.text = newText.ToString();
                //单人会话为顾客发起会话，转发的顾客消息
                if (this._chat.SaveAsCustomerJid != null && !string.IsNullOrEmpty(this._chat.SaveAsCustomerJid.getBareJid()))
                {
                    // The recipient is swapped for the customer's bare JID before SaveMessage
                    // runs, so the saved record carries that address instead of the chat
                    // partner's.
                    message.to = this._chat.SaveAsCustomerJid.getBareJid();
                }

                //保存单人聊天记录
                SaveMessage(message, myUserInfo);

                // AppendToRtbRecv writes to controls, so a call from a worker thread is marshalled
                // with Invoke, which blocks until the drawing is done.
                if (InvokeRequired)
                {
                    Invoke(new Action(delegate
                    {
                        AppendToRtbRecv(message, images);
                    }));
                }
                else
                {
                    AppendToRtbRecv(message, images);
                }
            }
            catch (NullReferenceException ex)
            {
                // A failure anywhere in the block is only logged. If it happens before the display
                // step, the message is neither saved nor shown, and nothing is passed back to the
                // caller.
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }
        /// <summary>
        /// 添加会话数据到会话显示框
        /// </summary>
        /// <param name="message"></param>
        /// <param name="images"></param>
        private void AppendToRtbRecv(XmppMessage message, List<ImageUploader> images)
        {
            // The visible text comes from getMessageContent, but the color and font below are
            // taken from the raw body text, which still carries its own formatting.
            string sendmsg = FrmUtils.getMessageContent(message.body.text);
            if (message.IsReceipt == true)
            {
                sendmsg = "[回执消息]" + sendmsg; //回执,增加消息前缀
            }
            //判断是否有链接
            Regex reg = new Regex(@"#img#([^#]*)#/img#");
            // Even indexes are plain text and odd indexes are the names inside #img# tags, which
            // SaveAndShowMessage wrote.
            string[] sp = reg.Split(sendmsg);
            string dtime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
            // The header always uses the local user's name and the current server time, not
            // message.Time.
            string from = MyChatUserName + " " + dtime + "\r\n";
            UCfetchBackLabel ucLabel = new UCfetchBackLabel();
            // The 1x1 label is an invisible anchor at the start of the entry; it carries the id,
            // JID and version stamp used to find this message later.
            ucLabel.Width = 1;
            ucLabel.Height = 1;

            //屏蔽已撤回消息的会话显示
            if (new Jid(message.from).getBareJid() == new Jid(message.to).getBareJid())
            {
                // When sender and recipient share a bare JID (a chat with oneself), the anchor
                // gets the fixed id "HasBack" instead of the message id. That same id is also the
                // key for the receipt control below.
                ucLabel.MessageId = "HasBack";
            }
            else
            {
                ucLabel.MessageId = message.id;
            }
            Jid jid = IMPPManager.Instance.Connection.Jid;
            // The anchor records the bare JID of the live connection, so the connection must exist
            // when this runs.
            ucLabel.Jid = jid.getBareJid();
            ucLabel.MessageStamp = message.MsgVersion;
            this.rtbRecvMessage.InsertControl(ucLabel);
            // Moving the caret to the end with an empty selection makes the Selection* settings
            // apply to the text appended next.
            this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
            this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
            this.rtbRecvMessage.SelectionFont = new Font("宋体", 9);
            this.rtbRecvMessage.SelectionIndent = 0;
            this.rtbRecvMessage.AppendText(from);
            Color color = FrmUtils.getMessageColor(message.body.text);
            Font font = FrmUtils.getMessageFont(message.body.text);

            this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
            this.rtbRecvMessage.SelectionColor = color;
            this.rtbRecvMessage.SelectionFont = font;

            // Body lines are indented 10 so they sit under the header, which uses indent 0.
            this.rtbRecvMessage.SelectionIndent = 10;
            // imgIndex walks the images list in step with the non-emoticon image tags; auxIndex
            // counts only the placeholders inserted for images missing on disk.
            int imgIndex = 0;
            int auxIndex = 0;
            for (int i = 0; i < sp.Length; i++)
            {
                if (i % 2 == 0)
                {
                    // Color and font are set again before each text segment, because inserting an
                    // image or control in between can move the selection formatting.
                    this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                    this.rtbRecvMessage.SelectionColor = color;
                    this.rtbRecvMessage.SelectionFont = font;
                    this.rtbRecvMessage.AppendText(sp[i]);
                }
                else //图片标签
                {
                    //表情
                    if (sp[i].StartsWith("Face_") && sp[i].EndsWith("gif"))
                    {
                        string emotictonspath = ConfigPath.Common.DefaultEmoticonsPath + sp[i];
                        this.rtbRecvMessage.InsertImage(emotictonspath);
                    }//图片
                    else
                    {
                        string imagespath = ConfigPath.User.ImagesPath;
                        //如果文件名中含有'/'号
                        string fileName = imagespath + sp[i];
                        // Two local paths are tried. For "sub/x.png" these are
                        // ImagesPath+"sub/x.png" and then ImagesPath+"x.png".
                        string shortFileName = imagespath + System.IO.Path.GetFileName(sp[i]);
                        FileInfo oFileOriginalInfo = new FileInfo(fileName);
                        FileInfo oFileOriginalInfo2 = new FileInfo(shortFileName);
                        //判断文件是否存在
                        if (oFileOriginalInfo.Exists)
                        {
                            // images must hold an uploader for this tag's position; a found file
                            // with no matching entry throws and stops the rest of the entry.
                            this.rtbRecvMessage.InsertImageWithUploader(fileName, images[imgIndex]);
                        }
                        else if (oFileOriginalInfo2.Exists)
                        {
                            this.rtbRecvMessage.InsertImageWithUploader(shortFileName, images[imgIndex]);
                        }//文件不存在的情况
                        else
                        {
                            // When neither file exists, a RoamImg placeholder takes the message
                            // body, sender and id, so the picture can be fetched later instead of
                            // shown now.
                            RoamImg uc = new RoamImg();
                            uc.Body = message.body.text;
                            uc.MsgFrom = message.from;
                            uc.MsgType = MsgType.OTO_PIC;
                            uc.MsgId = message.id;
                            this.rtbRecvMessage.InsertControl(uc);
                            auxIndex++;
                            // RoamCount is the 1-based position of this placeholder among the
                            // missing images of the same message, set after the control is
                            // inserted.
                            uc.RoamCount = auxIndex;
                        }
                        // The index moves on for missing files too, so later tags still line up
                        // with their own uploaders.
                        imgIndex++;
                    }
                }
            }
            if (message.IsReceipt == true)//插入回执的消息
            {
                // A receipt message gets a control in the SenderBefore state, tied to the anchor
                // id and the partner's bare JID.
                UCReceiptControl control = new UCReceiptControl(ucLabel.MessageId, _chat.OtherJid.getBareJid());
                control.SetState(UCReceiptControl.ReceiptControlState.SenderBefore, "");
                this.rtbRecvMessage.AppendText("\r\n");
                this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                this.rtbRecvMessage.SelectionFont = new Font("宋体", 9);
                this.rtbRecvMessage.InsertControl(control);
                // The control is stored under the anchor id so later receipt updates can find it
                // by message id.
                _receiptCtrlTable.Add(ucLabel.MessageId, control);
            }
            // Every entry ends with a line break so the next anchor starts on a new line.
            this.rtbRecvMessage.AppendText("\r\n");
        }

        /// <summary>
        /// 更新会话消息到会话显示框
        /// </summary>
        /// <param name="content"></param>
        /// <param name="ctrl"></param>
        /// <param name="isMyMsg"></param>
        private void AppendToRichTxtBox(string content, UCCustomerQuestionList ctrl, bool isMyMsg = true)
        {
            try
            {
                // On a worker thread the method calls itself again through Invoke, and the else
                // branch then runs on the UI thread.
                if (InvokeRequired)
                {
                    Invoke(new Action(delegate
                    {
                        AppendToRichTxtBox(content, ctrl, isMyMsg);
                    }));
                }
                else
                {
                    string sendmsg = content;
                    //判断是否有链接
                    Regex reg = new Regex(@"#img#([^#]*)#/img#");
                    string[] sp = reg.Split(sendmsg);
                    string dtime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
                    // isMyMsg picks both the header name and its color: the local user's name and
                    // color for true, the partner's for false.
                    string from = (isMyMsg ? MyChatUserName : OtherChatUserName) + " " + dtime + "\r\n";
                    UCfetchBackLabel ucLabel = new UCfetchBackLabel();
                    ucLabel.Width = 1;
                    ucLabel.Height = 1;
                    // Text here always uses 宋体 9 in black; the content carries no formatting of
                    // its own.
                    Font font = new Font("宋体", 9);

                    // This anchor gets only the connection's bare JID, with no message id or
                    // stamp.
                    Jid jid = IMPPManager.Instance.Connection.Jid;
                    ucLabel.Jid = jid.getBareJid();
                    this.rtbRecvMessage.InsertControl(ucLabel);
                    this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                    this.rtbRecvMessage.SelectionColor = isMyMsg ? ConfigSystemManager.ChatTo_UserName_Color : ConfigSystemManager.ChatForm_UserName_Color;
                    this.rtbRecvMessage.SelectionFont = font;
                    this.rtbRecvMessage.SelectionIndent = 0;
                    this.rtbRecvMessage.AppendText(from);
                    Color color = Color.Black;

                    this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                    this.rtbRecvMessage.SelectionColor = color;
                    this.rtbRecvMessage.SelectionFont = font;

                    this.rtbRecvMessage.SelectionIndent = 10;
                    // Only even segments are appended, so any #img# tag in content is dropped and
                    // its image is not shown.
                    for (int i = 0; i < sp.Length; i++)
                    {
                        if (i % 2 == 0)
                        {
                            this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                            this.rtbRecvMessage.SelectionColor = color;
                            this.rtbRecvMessage.SelectionFont = font;
                            this.rtbRecvMessage.AppendText(sp[i]);
                        }
                    }
                    // The question-list control, when given, goes after the text on the same body
                    // line.
                    if (ctrl != null)
                    {
                        this.rtbRecvMessage.InsertControl(ctrl);
                    }
                    this.rtbRecvMessage.AppendText("\r\n");
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged with the method name; a partly drawn entry stays in the
                // box.
                Utilities.Lib.Base.NLog.Loger.Error("AppendToRichTxtBox", ex);
            }
        }
        #region AppendToRtbRecv （自己发送的消息显示）
        /// <summary>  
        /// 添加自己经过安全服务器发送的聊天信息
        /// </summary>
        /// <param name="xmppMessage"></param>
        private void addShowMessage(XmppMessage xmppMessage)
        {
            // This follows the same steps as AppendToRtbRecv but shows text only: image tags are
            // dropped, there is no receipt prefix, and the anchor always uses the message id.
            string sendmsg = FrmUtils.getMessageContent(xmppMessage.body.text);
            //判断是否有链接
            Regex reg = new Regex(@"#img#([^#]*)#/img#");
            string[] sp = reg.Split(sendmsg);
            string dtime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
            string from = MyChatUserName + " " + dtime + "\r\n";
            UCfetchBackLabel ucLabel = new UCfetchBackLabel();

            ucLabel.Width = 1;
            ucLabel.Height = 1;
            ucLabel.MessageId = xmppMessage.id;
            Jid jid = IMPPManager.Instance.Connection.Jid;
            ucLabel.Jid = jid.getBareJid();
            ucLabel.MessageStamp = xmppMessage.MsgVersion;
            // No InvokeRequired check is made here, so callers must already be on the UI thread.
            this.rtbRecvMessage.InsertControl(ucLabel);
            this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
            this.rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
            this.rtbRecvMessage.SelectionFont = new Font("宋体", 9);
            this.rtbRecvMessage.SelectionIndent = 0;
            this.rtbRecvMessage.AppendText(from);
            Color color = FrmUtils.getMessageColor(xmppMessage.body.text);
            Font font = FrmUtils.getMessageFont(xmppMessage.body.text);

            this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
            this.rtbRecvMessage.SelectionColor = color;
            this.rtbRecvMessage.SelectionFont = font;

            this.rtbRecvMessage.SelectionIndent = 10;
            for (int i = 0; i < sp.Length; i++)
            {
                if (i % 2 == 0)
                {
                    this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                    this.rtbRecvMessage.SelectionColor = color;
                    this.rtbRecvMessage.SelectionFont = font;
                    this.rtbRecvMessage.AppendText(sp[i]);
                }
            }
            if (xmppMessage.IsReceipt == true)//插入回执的消息
            {
                UCReceiptControl control = new UCReceiptControl(ucLabel.MessageId, _chat.OtherJid.getBareJid());
                control.SetState(UCReceiptControl.ReceiptControlState.SenderBefore, "");
                this.rtbRecvMessage.AppendText("\r\n");
                this.rtbRecvMessage.Select(this.rtbRecvMessage.TextLength, 0);
                this.rtbRecvMessage.SelectionFont = new Font("宋体", 9);
                this.rtbRecvMessage.InsertControl(control);
                // The receipt control is keyed by the message id, as in AppendToRtbRecv.
                _receiptCtrlTable.Add(ucLabel.MessageId, control);
            }
            this.rtbRecvMessage.AppendText("\r\n");
        }
        #endregion
        #endregion
        #region 私有方法
        #region 移除自定义事件
        /// <summary>
        /// 在断开后，移除相关的自定义事件
        /// </summary>
        private void removeCustomMethod()
        {
            // The -= must name the same handler methods that were added, so that these two
            // connection events stop calling back into this form.
            IMPPManager.Instance.Connection.OnConnectError -= this._connection_OnConnectError;
            IMPPManager.Instance.Connection.OnReConnectOk -= this.OnReConnectOk; //重连成功
        }
        #endregion

        #region 处理超级会话消息
        private bool CheckSuperMessage(XmppMessage message)
        {
            // True for a SuperXmppMessage or any subclass; false for other messages and for null,
            // because "is" is false on null.
            if (message is SuperXmppMessage)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 插件菜单出来
        /// <summary>
        /// 加载插件菜单
        /// </summary>
        private void LoadPlugin()
        {
            // Each plugin can add several buttons. Every entry in UserChatToolbar is cast to
            // UserChatToolItem, and any other type throws InvalidCastException.
            List<IMPlugin> plugins = PluginManager.GetInstance().GetPluginList();
            if (plugins != null)
            {
                for (int i = 0; i < plugins.Count; i++)
                {
                    ArrayList toolbar = plugins[i].UserChatToolbar;
                    for (int j = 0; j < toolbar.Count; j++)
                    {
                        UserChatToolItem toolitem = (UserChatToolItem)toolbar[j];
                        // Each button is built for the current chat partner, otherUserInfo.
                        this.toolMenuUp.Items.Add(toolitem.GetToolStripButtonInstance(otherUserInfo));
                    }
                }
            }
        }
        /// <summary>
        ///  移除插件菜单
        /// </summary>
        /// <param name="pluginID"></param>
        private void RemovePluginMenu(string pluginID)
        {
            foreach (object item in this.toolMenuUp.Items)
            {
                ToolStripButton btn = item as ToolStripButton;
                // The match is on the button Name, ignoring case, and only ToolStripButton items
                // are checked.
                if ((btn != null) && (btn.Name.Equals(pluginID, StringComparison.OrdinalIgnoreCase)))
                {
                    this.toolMenuUp.Items.Remove(btn);
                    // The loop stops right after Remove, because changing Items during the foreach
                    // would break the enumerator. So only the first matching button is removed.
                    break;
                }
            }
        }
        /// <summary>
        ///  增加插件菜单
        /// </summary>
        /// <param name="plugin"></param>
        private void AddPluginMenu(IMPlugin plugin)
        {
            // This is the same per-plugin step that LoadPlugin runs for each loaded plugin, used
            // for a plugin added later.
            ArrayList toolbar = plugin.UserChatToolbar;
            for (int j = 0; j < toolbar.Count; j++)
            {
                UserChatToolItem toolitem = (UserChatToolItem)toolbar[j];
                this.toolMenuUp.Items.Add(toolitem.GetToolStripButtonInstance(otherUserInfo));
            }
        }
        #endregion

        #region 功能Label

        /// <summary>
        /// 刷新 功能标签
        /// </summary>
        /// <param name="frmWidth"></param>
        private void updateSkinTip(int frmWidth)
        {
            string showTip = string.Empty;
            MyRoster roster = null;
            // With no signature the method returns before changing skinTip, so its earlier size,
            // place and visibility stay.
            if (string.IsNullOrEmpty(this._signature))
            {
                return;
            }
            else
            {
                Font tipStrFont = new Font("微软雅黑", 9f, FontStyle.Regular);
                // A 1x1 bitmap gives a Graphics object only for measuring text width; nothing is
                // drawn on it.
                Graphics gp = Graphics.FromImage(new Bitmap(1, 1));
                showTip = "个性签名:" + this._signature;
                roster = RosterRemarksManager.GetRosterByJid(otherUserInfo.Jid);
                // The measured name is "remark(name)" when the partner has a roster remark entry,
                // and otherwise the plain name.
                SizeF nickSize = roster != null ? gp.MeasureString(RosterRemarksManager.GetSubStringRosterRemarks(roster) + "(" + otherUserInfo.Name + ")", tipStrFont) : gp.MeasureString(otherUserInfo.Name, tipStrFont);
                int nameLabelWidth = (int)nickSize.Width + 1;
                // The tip fills the room left of the other header items. For frmWidth 600 and a
                // measured width of 79.4, nameLabelWidth is 80, Width is 600-92-35-80-15 = 378,
                // and X is 35+80+5 = 120.
                this.skinTip.Width = frmWidth - 92 - 35 - nameLabelWidth - 15;
                this.skinTip.Height = 28;
                this.skinTip.Location = new Point(35 + nameLabelWidth + 5, 2);
                this.skinTip.Visible = true;
                showMsgBackup = string.Empty;
                // The text is kept in showMsgBackup instead of being written to skinTip; the popup
                // shows it later.
                showMsgBackup = showTip;
                return;
            }
        }

        /// <summary>
        /// 隐藏气泡框
        /// </summary>
        private void hiddenTipFrm()
        {
            if (_frmShowTipCommon != null)
            {
                // After Close and Dispose the field is set to null, so calling this again does
                // nothing and the next show makes a new form.
                _frmShowTipCommon.Close();
                _frmShowTipCommon.Dispose();
                _frmShowTipCommon = null;
            }
        }

        /// <summary>
        /// 弹出气泡框
        /// </summary>
        /// <param name="showTip"></param>
        private void showTipFrm(string showTip)
        {
            // The mouse position is read before the check and passed to the popup as its anchor
            // point.
            Point p = Control.MousePosition;

            // IsNullOrWhiteSpace also covers null and empty, so blank or whitespace-only text
            // shows nothing.
            if (string.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip))
            {
                return;
            }
            else
            {
                _frmShowTipCommon = new FrmShowTipCommon(showTip, p);
                // Reading Handle creates the window handle that the ShowWindow call needs.
                IntPtr pShw = _frmShowTipCommon.Handle;

                ShowWindow(pShw, 4);
            }
        }

        #endregion

        #region 图片
        #region 上传图片回调

        private void UploadImageCallBack(MessageInfo info, bool success, AutoResetEvent resetEvent)
        {
            // The message is sent only after a successful upload; on failure nothing is sent and
            // nothing is shown here.
            if (success)
            {
                SendMessage(info.MessageEntity);
            }
        }

        #endregion

        #region 语音

        private void Vrecend(bool isSend)
        {
            // The method acts only while recording is active (recorder, file path and timer all
            // set). Setting the recorder and timer to null below makes a second call do nothing.
            if (_recorder != null && _sendAudioFilePath != null && _timer != null)
            {
                _recorder.RecStop();
                _recorder = null;
                _timer.Stop();
                _timer = null;
                pProBar.Abort();

                if (isSend)
                {
                    try
                    {
                        AudioBuilder builder = new AudioBuilder();
                        // The read-after-burn state is copied to the builder before sending
                        // starts.
                        builder.ReadAfterBurnState = _isBrun;
                        // The completion handler is attached before GetSendAudioControl, so it is
                        // in place before sending starts.
                        builder.TransCompleted += builder_TransCompleted;
                        builder.GetSendAudioControl(_chat, _sendAudioFilePath);
                    }
                    catch (WebException ex)
                    {
                        Utilities.Lib.Base.NLog.Loger.Error(ex);
                        // On a network error the clip is still shown, in the SendFailed state,
                        // under a header and a "FileState" anchor.
                        panel1.Visible = true;
                        AudioControl ctrl = new AudioControl(_sendAudioFilePath, GetAudioSeconds.GetSeconds(_sendAudioFilePath).ToString());
                        ctrl.SetState(AudioControl.AudioControlState.SendFailed);

                        //文件消息漫游
                        UCfetchBackLabel fileStateCtrl = new UCfetchBackLabel();
                        fileStateCtrl.Width = 1;
                        fileStateCtrl.Height = 1;
                        fileStateCtrl.MessageId = "FileState";
                        rtbRecvMessage.InsertControl(fileStateCtrl);

                        string dtime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());

                        rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                        rtbRecvMessage.SelectionIndent = 0;
                        rtbRecvMessage.AppendText(MyChatUserName + " " + dtime + "\r\n");
                        rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                        rtbRecvMessage.SelectionIndent = 10;
                        rtbRecvMessage.InsertControl(ctrl);

                        rtbRecvMessage.AppendText("\r\n");
                    }
                    catch (Exception ex)
                    {
                        Utilities.Lib.Base.NLog.Loger.Error(ex);
                        // Only errors whose message holds the "自定义错误：" prefix are shown to the
                        // user, with the prefix removed; other errors are only logged.
                        if (ex.Message.Contains("自定义错误："))
                        {
                            rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                            rtbRecvMessage.SelectionIndent = 0;
                            rtbRecvMessage.AppendText(ex.Message.Replace("自定义错误：", ""));
                        }
                    }
                }
                else
                {
                    // When the recording is not sent, the recorded file is deleted.
                    UtilsFile.DeleteFile(_sendAudioFilePath, false);
                }
                pProBar.Visible = false;
                // The path is cleared to empty after either choice, so the same recording cannot
                // be sent or deleted twice.
                _sendAudioFilePath = string.Empty;
            }
        }
        #endregion

        #region 发送文件操作
        /// <summary>
        /// 文件发送操作完成
        /// </summary>
        /// <param name="fileSendCtrl"></param>
        /// <param name="sendMessage"></param>
        private void FileSendCompleted(UC_FileSend fileSendCtrl, XmppMessage sendMessage)
        {
            try
            {
                //发送文件
                string openfireTime = UtilsDateTime.GetOpenfireTime();
                string showTime = UtilsDateTime.getDTime(openfireTime);

                //文件消息漫游
                UCfetchBackLabel fileStateCtrl = new UCfetchBackLabel();
                fileStateCtrl.Width = 1;
                fileStateCtrl.Height = 1;
                // File entries use the fixed anchor id "FileState"; the real message id is kept in
                // FileMsgId.
                fileStateCtrl.MessageId = "FileState";
                fileStateCtrl.MessageStamp = sendMessage.MsgVersion;
                fileStateCtrl.FileMsgId = sendMessage.id;
                fileStateCtrl.Jid = IMPPManager.Instance.UserInfo.Jid;
                rtbRecvMessage.InsertControl(fileStateCtrl);

                rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                rtbRecvMessage.SelectionIndent = 0;
                rtbRecvMessage.AppendText(MyChatUserName + " " + showTime + "\r\n");

                string filePath = ""; //文件路径
                string fileSize = fileSendCtrl.FileSize.ToString(); //文件大小
                // The type is "FILE_SEND_OK" for a file and "Folder_Send_OK" for a folder. It goes
                // into both the saved XmppMessage and the database record.
                string sendType = "FILE_SEND_OK"; //Xmpp消息的类型

                //若是文件夹则需要显示文件夹的名称
                if (fileSendCtrl.FileType == FileTransferType.Folder)
                {
                    sendType = "Folder_Send_OK";
                    filePath = fileSendCtrl.FilePath;
                    string[] fileArr = fileSendCtrl.FilePath.Split('\\');
                    string fileNameStr = fileArr.Last();
                }
                else
                {
                    filePath = fileSendCtrl.FilePath;
                    string fileName = new System.IO.FileInfo(filePath).Name;
                }


                rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                rtbRecvMessage.SelectionIndent = 10;
                // The last argument is true only when the partner is someone other than the local
                // user.
                UC_ChatFile sendFileCtrl = new UC_ChatFile(FileTransferMethod.Send
                    , fileSendCtrl.FileType, MsgType.OTO_FILE, filePath, openfireTime, fileSendCtrl.FileSize, fileSendCtrl.MessageGuid,
                    otherUserInfo.Jid != myUserInfo.Jid);
                sendFileCtrl.Tag = sendMessage.id;
                rtbRecvMessage.InsertControl(sendFileCtrl);

                rtbRecvMessage.AppendText("\r\n");

                //添加文件漫游Params
                sendFileCtrl.SetFetchBackParam(sendMessage.id, rtbRecvMessage.TextLength, _chat.OtherJid.getBareJid(), rtbRecvMessage);

                //消息入库
                XmppMessage xmppMessage = new XmppMessage(sendMessage.id, _chat.myJid.ToString(), _chat.OtherJid.ToString(), sendType);
                // The saved message reuses the sent message's id and stores the local path as its
                // body.
                xmppMessage.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
                xmppMessage.body.text = filePath;

                string myNickName = myUserInfo.Name;
                string sendJid = myUserInfo.Jid;
                string FileMD5 = "";

                // A cloud MD5 recorded for this message id replaces the version stamp on the
                // anchor and is later sent as the receipt.
                if (_fileMsgInfo != null && _fileMsgInfo.ContainsKey(sendMessage.id))
                {
                    KeyValuePair<string, string> filesend = _fileMsgInfo.FirstOrDefault(p => p.Key == sendMessage.id);
                    if (!GeneralUtil.IsNull(filesend))
                    {
                        FileMD5 = filesend.Value;
                        fileStateCtrl.MessageStamp = FileMD5;
                    }
                }

                IMPP.Common.UserInfo userInfo = UserInfoManager.getUserInfo(otherUserInfo.Jid, true);
                // The database record is written before the transfer control is removed and before
                // the folder zip is deleted.
                IMPPDAL.Instance.AddSendFileMessage_tblPerson(userInfo, xmppMessage.id,
                    sendJid, myNickName, filePath, fileSize, otherUserInfo.Jid, otherUserInfo.Name, UtilsDateTime.GetOpenfireTime(), sendType, FileMD5);

                //文件发送完成后删除流
                fnRemoveFlow(fileSendCtrl);
                //删除临时压缩文件
                if (fileSendCtrl.FileType == FileTransferType.Folder)
                {
                    // For a folder, the temporary zip made for upload is deleted once the send is
                    // done.
                    UtilsFile.DeleteFile(fileSendCtrl.UploadFolderZipPath, true);
                }

                //回执消息MD5
                if (!string.IsNullOrEmpty(FileMD5))
                {
                    // The receipt is sent with the MD5, then the entry is removed so the MD5 is
                    // used only once.
                    _chat_SendMsgReceipt(sendMessage.id, FileMD5);
                    _fileMsgInfo.Remove(sendMessage.id);
                }
                this.ucChatSendMessageBox1.rtbSendMessage.Focus();
            }
            catch (NullReferenceException ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        /// <summary>
        /// This works like FileSendCompleted, but it starts from FileTransferArgs, always shows a
        /// File entry and writes no database record.
        /// </summary>
        private void addSendFileControl(FileTransferArgs fileArgs, XmppMessage xmppMessage)
        {
            try
            {
                //发送文件
                //文件消息漫游
                UCfetchBackLabel fileStateCtrl = new UCfetchBackLabel();
                fileStateCtrl.Width = 1;
                fileStateCtrl.Height = 1;
                fileStateCtrl.MessageId = "FileState";
                fileStateCtrl.Jid = IMPPManager.Instance.UserInfo.Jid;
                // xmppMessage may be null; the anchor then gets empty stamp and id, and the MD5
                // lookup below is skipped.
                if (xmppMessage != null)
                {
                    fileStateCtrl.MessageStamp = xmppMessage.MsgVersion;
                    fileStateCtrl.FileMsgId = xmppMessage.id;
                }
                else
                {
                    fileStateCtrl.MessageStamp = "";
                    fileStateCtrl.FileMsgId = "";
                }

                //得到云盘的md5值
                string FileMD5 = "";

                if (xmppMessage != null && _fileMsgInfo != null && _fileMsgInfo.ContainsKey(xmppMessage.id))
                {
                    KeyValuePair<string, string> filesend = _fileMsgInfo.FirstOrDefault(p => p.Key == xmppMessage.id);
                    if (!GeneralUtil.IsNull(filesend))
                    {
                        FileMD5 = filesend.Value;
                        fileStateCtrl.MessageStamp = FileMD5;
                    }
                }

                rtbRecvMessage.InsertControl(fileStateCtrl);

                rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                rtbRecvMessage.SelectionColor = ConfigSystemManager.ChatTo_UserName_Color;
                rtbRecvMessage.SelectionIndent = 0;
                string openfireTime = UtilsDateTime.GetOpenfireTime();
                string showTime = UtilsDateTime.getDTime(openfireTime);
                rtbRecvMessage.AppendText(MyChatUserName + " " + showTime + "\r\n");

                rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
                rtbRecvMessage.SelectionIndent = 10;

                UC_ChatFile sendFileCtrl = new UC_ChatFile(FileTransferMethod.Send
                    , FileTransferType.File, MsgType.OTO_FILE, fileArgs.LocalFilePath, openfireTime, fileArgs.FileSize, fileArgs.FileGuid, true);
                // The control is tagged with the file GUID, not a message id, and fetch-back is
                // set up under the GUID too.
                sendFileCtrl.Tag = fileArgs.FileGuid;
                rtbRecvMessage.InsertControl(sendFileCtrl);

                rtbRecvMessage.AppendText("\r\n");

                //添加文件漫游Params
                sendFileCtrl.SetFetchBackParam(fileArgs.FileGuid, rtbRecvMessage.TextLength, _chat.OtherJid.getBareJid(), rtbRecvMessage);

                string myNickName = myUserInfo.Name;
                string sendJid = myUserInfo.Jid;

                // FileMD5 is non-empty only when xmppMessage was non-null and had an entry, so
                // xmppMessage.id is set here.
                if (!string.IsNullOrEmpty(FileMD5))
                {
                    _chat_SendMsgReceipt(xmppMessage.id, FileMD5);
                    _fileMsgInfo.Remove(xmppMessage.id);
                }
                this.ucChatSendMessageBox1.rtbSendMessage.Focus();
            }
            catch (NullReferenceException ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        /// <summary>
        /// 取消文件发送
        /// </summary>
        /// <param name="fileSendCtrl"></param>
        private void FileSendCancel(UC_FileSend fileSendCtrl)
        {
            try
            {
                // A null control does nothing; the notice, save and cleanup happen only for a real
                // transfer.
                if (fileSendCtrl != null)
                {
                    //取消文件发送
                    string openfireTime = UtilsDateTime.getDTime(UtilsDateTime.GetOpenfireTime());
                    string showMsg = "你取消了“" + fileSendCtrl.ShowFileName + "”文件发送。";
                    // The cancellation notice uses the partner-side color and an empty sender
                    // name.
                    DisplayMessage("", openfireTime, ConfigSystemManager.ChatForm_UserName_Color, showMsg, "");

                    //消息入库
                    XmppMessage xmppMessage = new XmppMessage(null, _chat.myJid.ToString(), _chat.OtherJid.ToString(), "FILE_SEND_CANCEL");
                    xmppMessage.Time = UtilsDateTime.getDTimeAll(UtilsDateTime.GetOpenfireDateTime());
                    xmppMessage.body.text = showMsg;
                    //添加聊天信息
                    MessageManager.SaveFileCancelMsgChat(_chat, xmppMessage);
                    //删除流
                    fnRemoveFlow(fileSendCtrl);
                    //删除临时压缩文件
                    if (fileSendCtrl.FileType == FileTransferType.Folder)
                    {
                        // As with a finished send, a cancelled folder upload deletes its temporary
                        // zip.
                        UtilsFile.DeleteFile(fileSendCtrl.UploadFolderZipPath, true);
                    }
                    this.ucChatSendMessageBox1.rtbSendMessage.Focus();
                }
            }
            catch (NullReferenceException ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        #endregion
        #endregion
        #endregion
        #endregion
    }
}
