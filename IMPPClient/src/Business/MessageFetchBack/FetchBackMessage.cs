/*
 * Turns a chat message into a recall notice in the chat view and keeps local records and cached
 * files in step with the recall. The methods treat each UCfetchBackLabel embedded in a
 * ChatRichTextBox as the start of a message, carrying its sender Jid and MessageId. They list the
 * box's OLE objects and keep only those labels plus UCReminderMessage, UCNoticeInfo and
 * UCHistorySplitter notices. They then find the label whose MessageId matches and replace the text
 * between it and the next label, or the trailing notices, with one space and a UCFetchBack notice
 * control. SendMessageFetchBack does this for the user's own message and then sends a MESSAGEBACK
 * or GROUP_MESSAGEBACK command; RecvMessageFileFetchBack handles that command by marking the chat,
 * redrawing the open form on its UI thread and deleting cached image or voice files. A handled
 * label's MessageId is overwritten with "HasBack" so the same recall does not match it again.
 */
using RalreRio;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Forms;
using IMPP.Client.Framework.DataBase.ChatRecord;
using IMPP.Client.Framework.Utils;
using IMPP.Helper.Config;
using IMPP.Model.ChatRecord;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SELTEVIK.IMPP.DAL;
using com.vision.smack;
using com.vision.smack.commandCenter;
using com.vision.smack.muc;
using com.vision.smack.packet;
using IMPP.Client.Business.ChatManager.BaseControl;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.MessageFetchBack
{
    /// <summary>
    /// Holds no state of its own apart from the shared instance: GetInstance returns one object
    /// whose instance methods serve the receive and share-file paths, while the send path and the
    /// label lookup are static.
    /// </summary>
    public class FetchBackMessage
    {
        /// <summary>
        /// Created by the first GetInstance call and returned by every later call.
        /// </summary>
        private static FetchBackMessage _instance = null;

        public static FetchBackMessage GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FetchBackMessage();
            }

            return _instance;
        }

        public static List<string> GetP2PMessageByGUID(ChatRichTextBox textBox, int lines)
        {
            // poleobj is a COM IUnknown pointer; Marshal.GetObjectForIUnknown turns it back into
            // the managed control so its type can be tested.
            List<REOBJECT> list = textBox.RichEditOle.GetAllREOBJECT();
            List<int> indexs = new List<int>();
            int index = 0;
            for (int i = 0; i < list.Count; i++)
            {
                // Exact type comparison, so subclasses of UCfetchBackLabel are not counted; cp is
                // the object's character position, turned into a line number so it can be compared
                // with lines.
                if (Marshal.GetObjectForIUnknown(list[i].poleobj).GetType() == typeof(UCfetchBackLabel))
                {
                    indexs.Add(textBox.GetLineFromCharIndex(list[i].cp));
                }
            }
            int min = 0;
            for (int i = 0; i < indexs.Count; i++)
            {
                if (min == 0)
                {
                    // A negative distance means the label lies below the requested line and is
                    // ignored.
                    if ((lines - indexs[i] >= 0) && (min < lines - indexs[i]))
                    {
                        min = lines - indexs[i];
                        index = indexs[i];
                    }
                }
                else
                {
                    if ((lines - indexs[i] >= 0) && (min > lines - indexs[i]))
                    {
                        min = lines - indexs[i];
                        index = indexs[i];
                    }
                }
            }

            // The second pass maps the chosen line back to a label; the first label in list order
            // on that line wins.
            int innerindex = index;
            for (int i = 0; i < list.Count; i++)
            {
                object tag = Marshal.GetObjectForIUnknown(list[i].poleobj);
                if (tag.GetType() == typeof(UCfetchBackLabel) && innerindex == textBox.GetLineFromCharIndex(list[i].cp))
                {
                    UCfetchBackLabel fetchbacklabel = (UCfetchBackLabel)tag;

                    return new List<string> { fetchbacklabel.Jid, fetchbacklabel.MessageId };
                }
            }

            // Reached when no label is on the chosen line, including when the box has no labels at
            // all.
            return null;
        }

        //类型定义
        public delegate void RecentlyMessageFetchBackHandler(Chat pChat, XmppMessage pMessage);

        /// <summary>
        /// Handles an incoming recall command: MESSAGEBACK is treated as a one-to-one recall and
        /// any other command as a group recall. It returns true without touching the view when no
        /// local record of the message exists. Otherwise it returns the record's read state after
        /// the open form is redrawn and cached files are deleted.
        /// </summary>
        public bool RecvMessageFileFetchBack(CommandMessage command)
        {
            // Set before any work, so the command stays marked handled on the early returns and if
            // a later step throws.
            command.Handled = true;

            string cmd = command.Command;
            var FileBackMessageids = command.Parameters;
            string Messageid = FileBackMessageids.Messageid;
            string fileBackID = string.Empty;
            string msgType = string.Empty;
            string msgText = string.Empty;
            string SendPerson = string.Empty;
            bool MsgReadState = false;
            Chat FetchBackChat = null;

            // A command with no Messageid is keyed as its fileID plus "_notify"; that key is what
            // gets recorded in FetchBackedFileIDS and looked up in the store. Example: fileID
            // "abc" gives "abc_notify".
            if (Messageid == null)
            {
                string fileID = command.Parameters.fileID;
                Messageid = command.Parameters.fileID + "_notify";
            }

            // MESSAGEBACK is the command SendMessageFetchBack sends for a P2PChat;
            // GROUP_MESSAGEBACK and every other command go to the group branch.
            if (cmd.Equals("MESSAGEBACK"))
            {
                string Jid = string.Empty;
                // For a synced command the one-to-one chat is keyed by the command's to address,
                // otherwise by its sender.
                if (command.IsSyncMsg)
                {
                    Jid = command.to;
                }
                else
                {
                    Jid = command.CommandSender;
                }
                // The explicit cast throws InvalidCastException if GetChat returns a chat that is
                // not a P2PChat.
                FetchBackChat = (P2PChat)IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, Jid, null, null);
                // The ID is added under the collection's SyncRoot lock and before the record
                // lookup, so it stays recorded even when the lookup below finds nothing.
                lock (FetchBackChat.FetchBackedFileIDS.SyncRoot)
                {
                    FetchBackChat.FetchBackedFileIDS.Add(Messageid);
                }
                //根据消息ID号获取相关内容
                var tbl = ChatRecordDbHelper.GetPersonMessaeByID(Messageid);
                // No stored message means nothing to redraw or delete, so true is returned and the
                // view is left as it is.
                if (tbl == null)
                {
                    return true;
                }
                msgType = tbl.MsgType;
                msgText = tbl.MsgText;
                SendPerson = tbl.SndPersonId;
                MsgReadState = tbl.MsgReadState;
            }
            else
            {
                // Group recall: the sender's user info is requested by bare JID, and SendPerson is
                // taken from the bare form of the from address.
                Jid sendJid = new Jid(command.CommandSender);

                IMPP.Common.UserInfoManager.getUserInfo(sendJid.getBareJid(), true);
                Jid fromJid = new Jid(command.from);
                SendPerson = fromJid.getBareJid();
                try
                {
                    // The room comes from ParentGroupJid when that yields a non-empty bare JID.
                    // Otherwise, or if building or resolving it throws, the sender's bare JID is
                    // used as the room key. "RESERVED" is passed in every case.
                    Jid Groupjid = new Jid(command.ParentGroupJid);
                    if (Groupjid != null && !string.IsNullOrEmpty(Groupjid.getBareJid()))
                    {
                        FetchBackChat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, Groupjid.getBareJid(), null, "RESERVED");
                    }
                    else
                    {
                        FetchBackChat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, SendPerson, null, "RESERVED");
                    }
                }
                catch (System.Exception ex)
                {
                    // The failure is logged and the lookup is retried with the sender's bare JID,
                    // so a bad ParentGroupJid does not stop the recall.
                    Loger.Error("RecvMessageFileFetchBack", ex);
                    FetchBackChat = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, SendPerson, null, "RESERVED");
                }

                lock (FetchBackChat.FetchBackedFileIDS.SyncRoot)
                {
                    FetchBackChat.FetchBackedFileIDS.Add(Messageid);
                }
                // The cast requires the open form for a room to be a frmChatRoom; if one is open,
                // its shared-file entry for the message is removed before the record lookup.
                var curChat = (frmChatRoom)UtilsForm.GetChatOpenForm(FetchBackChat);
                if (curChat != null)
                {
                    curChat.DeleteGroupShareFile(Messageid);
                }
                //根据消息ID号获取相关内容
                var tbl = IMPPDAL.Instance.GetGroupMessaeByID(Messageid);
                // As in the one-to-one branch, no stored group message ends the handling with
                // true.
                if (tbl == null)
                {
                    return true;
                }
                msgType = tbl.MsgType;
                msgText = tbl.MsgText;
                MsgReadState = tbl.MsgReadState;
            }

            // Looked up again as the base form type, so the redraw below works for both one-to-one
            // and group chats.
            var curChat2 = UtilsForm.GetChatOpenForm(FetchBackChat);
            if (curChat2 != null)
            {
                // Control.Invoke blocks until the lambda has run on the form's UI thread, so the
                // file deletion and return below happen after the view change.
                curChat2.Invoke(new Action(() =>
                {
                    ChatRichTextBox textBox = curChat2.BaseRtbRecvMessage;
                    List<REOBJECT> list = textBox.RichEditOle.GetAllREOBJECT();
                    List<REOBJECT> Object = new List<REOBJECT>();
                    List<REOBJECT> tempObject = new List<REOBJECT>();
                    // Placeholder, so the MessageId check after the loop has an object even when
                    // no label is read.
                    UCfetchBackLabel tempfetchbacklabel = new UCfetchBackLabel();
                    int indexs = 0;
                    int tempIndex = 0;
                    int notifyCount = 0;
                    int tempIndex3 = 0;

                    //剔除不需要展示的控件标记
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Only labels and the three notice control types are copied into Object,
                        // so other embedded objects drop out and neighbours in Object are marker
                        // to marker.
                        object tag = Marshal.GetObjectForIUnknown(list[i].poleobj);

                        if (tag.GetType() == typeof(UCfetchBackLabel) || tag.GetType() == typeof(IMPP.Client.Business.MessageReceipt.UCReminderMessage) || tag.GetType() == typeof(IMPP.Client.Business.ChatManager.WorkGroup.Controls.UCNoticeInfo) || tag.GetType() == typeof(IMPP.Client.Business.UnreadMsgDisplay.UCHistorySplitter))
                        {
                            Object.Add(list[i]);
                        }

                        // tempObject ends up holding only the last label in document order; that
                        // label decides which branch below handles the scan.
                        if (tag.GetType() == typeof(UCfetchBackLabel))
                        {
                            tempObject.Clear();
                            tempObject.Add(list[i]);
                        }
                    }

                    for (int i = 0; i < Object.Count; i++)
                    {
                        // The last label has no label after it, so its message end comes from the
                        // text length instead of the next marker's line.
                        if (tempObject.Count > 0 && tempObject[0].cp == Object[i].cp)
                        {
                            // The inner scan starts at index 0 and walks every marker looking for
                            // the label with the matching ID.
                            for (int j = 0; j < Object.Count; j++)
                            {
                                object tag = Marshal.GetObjectForIUnknown(Object[j].poleobj);

                                // tempIndex2 counts the notices directly after marker j and stops
                                // at the first label; those notices are kept outside the replaced
                                // range.
                                int tempIndex2 = 0;
                                for (int k = 1; j + k < Object.Count; k++)
                                {
                                    object tag2 = null;
                                    tag2 = Marshal.GetObjectForIUnknown(Object[j + k].poleobj);
                                    if (tag2.GetType() == typeof(IMPP.Client.Business.MessageReceipt.UCReminderMessage) || tag2.GetType() == typeof(IMPP.Client.Business.ChatManager.WorkGroup.Controls.UCNoticeInfo) || tag2.GetType() == typeof(IMPP.Client.Business.UnreadMsgDisplay.UCHistorySplitter))
                                    {
                                        tempIndex2++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                if (tag.GetType() == typeof(UCfetchBackLabel))
                                {
                                    tempfetchbacklabel = (UCfetchBackLabel)tag;
                                    if (tempfetchbacklabel.MessageId == Messageid)
                                    {
                                        // When the label's Jid is the current user's, nothing is
                                        // deleted; only a "you recalled this message" notice and a
                                        // line break are inserted.
                                        if (tempfetchbacklabel.Jid == IMPPManager.Instance.UserInfo.Jid)
                                        {
                                            int index2 = 0;
                                            // Position before the trailing notices, reserving two
                                            // characters for each notice plus one. Example:
                                            // TextLength 120 and 2 notices give 120 - 5 = 115, so
                                            // the control goes in at 116.
                                            tempIndex3 = textBox.TextLength - (tempIndex2 * 2 + 1);
                                            index2 = tempIndex3;

                                            UCFetchBack fetchBack1 = new UCFetchBack();
                                            textBox.Select(index2 + 1, 1);
                                            textBox.SelectionIndent = 10;
                                            fetchBack1.SetMessage("你撤回了这条消息", 1);
                                            textBox.InsertControl(fetchBack1, (index2 + 1));
                                            textBox.SelectedText = "\r\n";

                                            // If the next marker is a history splitter, the indent
                                            // after the inserted line break becomes half of the
                                            // box width minus 148; a 500-pixel-wide box gives 176.
                                            if ((j + 1) < Object.Count)
                                            {
                                                object tempTag = Marshal.GetObjectForIUnknown(Object[(j + 1)].poleobj);
                                                if (tempTag.GetType() == typeof(UnreadMsgDisplay.UCHistorySplitter))
                                                {
                                                    textBox.SelectionIndent = (textBox.Width - 148) / 2;
                                                }
                                            }
                                            break;
                                        }

                                        //定位当前行
                                        tempIndex = textBox.GetLineFromCharIndex(Object[j].cp);
                                        //确定有效消息起始位置
                                        indexs = textBox.GetFirstCharIndexFromLine(tempIndex + 1);

                                        //确定有效消息结束位置
                                        if (tempIndex2 != 0)
                                        {
                                            // End of the body is before the trailing notices, or
                                            // the last character when there are none.
                                            tempIndex3 = textBox.TextLength - (tempIndex2 * 2 + 1);
                                        }
                                        else
                                        {
                                            tempIndex3 = textBox.TextLength - 1;
                                        }

                                        int index1 = 0;
                                        index1 = tempIndex3;
                                        //确定消息总长度
                                        int length = textBox.TextLength;
                                        UCFetchBack fetchBack = new UCFetchBack();
                                        // Example: start 150 and end 199 select characters 150 to
                                        // 198, 49 in all, which collapse into one space. That
                                        // space takes the 9-point SimSun font, and the "other user
                                        // has recalled this message" control is inserted at 150.
                                        textBox.Select(indexs, index1 - indexs);
                                        textBox.SelectedText = " ";
                                        textBox.Select(indexs, 1);
                                        textBox.SelectionFont = new Font("宋体", 9);
                                        fetchBack.SetMessage("对方用户已经撤回这条消息", 0);
                                        textBox.InsertControl(fetchBack, indexs);

                                        // If the object right after the marker Object[i] in the
                                        // full object list is an AudioControl, WinPlayer playback
                                        // is stopped, so a voice message being removed does not
                                        // keep playing.
                                        for (int x = 0; x < list.Count; x++)
                                        {
                                            if (Object[i].cp == list[x].cp)
                                            {
                                                if ((x + 1) < list.Count)
                                                {
                                                    object tempTag = Marshal.GetObjectForIUnknown(list[x + 1].poleobj);
                                                    if (tempTag.GetType() == typeof(AudioControl))
                                                    {
                                                        WinPlayer.Stop();
                                                    }
                                                }
                                            }
                                        }
                                        // Leaves only the inner scan; the outer loop continues
                                        // over the remaining markers after the last label, which
                                        // are notices and match nothing.
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A label with another label after it: both ends of its body come from
                            // line numbers of neighbouring markers.
                            object tag = Marshal.GetObjectForIUnknown(Object[i].poleobj);

                            int tempIndex2 = 0;
                            // Because this label is not the last one, the run of notices counted
                            // here ends at another label, so Object[i + 1 + tempIndex2] read below
                            // exists.
                            for (int j = 1; i + j < Object.Count; j++)
                            {
                                object tag2 = null;
                                tag2 = Marshal.GetObjectForIUnknown(Object[i + j].poleobj);
                                if (tag2.GetType() == typeof(IMPP.Client.Business.MessageReceipt.UCReminderMessage) || tag2.GetType() == typeof(IMPP.Client.Business.ChatManager.WorkGroup.Controls.UCNoticeInfo) || tag2.GetType() == typeof(IMPP.Client.Business.UnreadMsgDisplay.UCHistorySplitter))
                                {
                                    tempIndex2++;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (tag.GetType() == typeof(UCfetchBackLabel))
                            {
                                tempfetchbacklabel = (UCfetchBackLabel)tag;
                                if (tempfetchbacklabel.MessageId == Messageid)
                                {
                                    if (tempfetchbacklabel.Jid == IMPPManager.Instance.UserInfo.Jid)
                                    {
                                        int index2 = 0;
                                        tempIndex3 = textBox.GetLineFromCharIndex(Object[(i + 1 + tempIndex2)].cp);
                                        indexs = textBox.GetFirstCharIndexFromLine(tempIndex3 - tempIndex2) - 1;
                                        index2 = indexs;

                                        UCFetchBack fetchBack1 = new UCFetchBack();
                                        textBox.Select(index2 + 1, 1);
                                        textBox.SelectionIndent = 10;
                                        fetchBack1.SetMessage("你撤回了这条消息", 1);
                                        int ct = textBox.SelectionStart;
                                        textBox.InsertControl(fetchBack1, index2 + 1);
                                        textBox.SelectedText = "\r\n";

                                        // Object[i + 1] exists because this label is not the last
                                        // one.
                                        if (Marshal.GetObjectForIUnknown(Object[(i + 1)].poleobj).GetType() == typeof(UnreadMsgDisplay.UCHistorySplitter))
                                        {
                                            textBox.SelectionIndent = (textBox.Width - 148) / 2;
                                        }
                                        else
                                        {
                                            textBox.SelectionIndent = 0;
                                        }

                                        // Breaks out of the outer loop, so only one label is
                                        // handled and tempfetchbacklabel is left pointing at it.
                                        break;
                                    }
                                    
                                    //定位当前行
                                    tempIndex = textBox.GetLineFromCharIndex(Object[i].cp);
                                    //确定有效消息起始位置
                                    indexs = textBox.GetFirstCharIndexFromLine(tempIndex + 1);
                                    // tempIndex5 is one before the first character of the line of
                                    // the very next marker, which is a notice when tempIndex2 is
                                    // above zero. The start computation that follows repeats the
                                    // one just made and gives the same value.
                                    int tempIndex4 = textBox.GetLineFromCharIndex(Object[(i + 1)].cp);
                                    int tempIndex5 = textBox.GetFirstCharIndexFromLine(tempIndex4) - 1;

                                    //定位当前行
                                    tempIndex = textBox.GetLineFromCharIndex(Object[i].cp);
                                    //确定有效消息起始位置
                                    indexs = textBox.GetFirstCharIndexFromLine(tempIndex + 1);

                                    //确定有效消息结束位置
                                    tempIndex3 = textBox.GetLineFromCharIndex(Object[(i + 1 + tempIndex2)].cp);
                                    // End when no notices follow: one before the first character
                                    // of the line where the next label's preceding notices begin.
                                    int endIndex = textBox.GetFirstCharIndexFromLine(tempIndex3 - tempIndex2) - 1;

                                    int index1 = 0;
                                    index1 = endIndex;
                                    UCFetchBack fetchBack = new UCFetchBack();
                                    // With notices following, the body stops before the first
                                    // notice. Without them both ends are the same, because the
                                    // next marker is the label itself.
                                    if (tempIndex2 > 0)
                                    {
                                        textBox.Select(indexs, tempIndex5 - indexs);
                                    }
                                    else
                                    {
                                        textBox.Select(indexs, index1 - indexs);
                                    }

                                    textBox.SelectedText = " ";
                                    textBox.Select(indexs, 1);
                                    textBox.SelectionFont = new Font("宋体", 9);
                                    fetchBack.SetMessage("对方用户已经撤回这条消息", 0);
                                    textBox.InsertControl(fetchBack, indexs);

                                    for (int x = 0; x < list.Count; x++)
                                    {
                                        if (Object[i].cp == list[x].cp)
                                        {
                                            if ((x + 1) < list.Count)
                                            {
                                                object tempTag = Marshal.GetObjectForIUnknown(list[x + 1].poleobj);
                                                if (tempTag.GetType() == typeof(AudioControl))
                                                {
                                                    WinPlayer.Stop();
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }

                    // "HasBack" keeps later recalls and GetP2PMessageByGUID callers from matching
                    // this label again. If no label matched, the comparison fails and nothing
                    // changes.
                    if (tempfetchbacklabel.MessageId == Messageid)
                    {
                        tempfetchbacklabel.MessageId = "HasBack";
                    }
                }));
            }

            //清除撤回消息的本地目录图片文件
            DeleteImageOrAudioFile(msgText, msgType);

            // Cached files are removed even when no form is open; the returned read state is the
            // stored record's.
            return MsgReadState;
        }

        /// <summary>
        /// Recalls one of the user's own messages: redraws it in textBox as a "you recalled this
        /// message" notice, then sends the recall command to the peer or room and updates and
        /// deletes the local record. Only an exact P2PChat or ChatRoom gets the command and record
        /// change; other chat types get only the redraw. ismessagerecord gives the notice the box's
        /// background colour.
        /// </summary>
        public static void SendMessageFetchBack(ChatRichTextBox textBox, string Messageid, Chat chatType,bool ismessagerecord=false)
        {
            List<REOBJECT> list = textBox.RichEditOle.GetAllREOBJECT();
            List<REOBJECT> Object = new List<REOBJECT>();
            List<REOBJECT> tempObject = new List<REOBJECT>();
            // Placeholder replaced by each label the scans read; the final "HasBack" assignment
            // writes to whichever label was read last.
            UCfetchBackLabel fetchbacklabel = new UCfetchBackLabel();
            int index = 0;
            int indexs = 0;
            int tempIndex = 0;
            int tempIndex3 = 0;

            //剔除不需要展示的控件标记
            for (int i = 0; i < list.Count; i++)
            {
                object tag = Marshal.GetObjectForIUnknown(list[i].poleobj);

                // Same marker filter as the receive path: labels and the three notice types only.
                if (tag.GetType() == typeof(UCfetchBackLabel) || tag.GetType() == typeof(IMPP.Client.Business.MessageReceipt.UCReminderMessage) || tag.GetType() == typeof(IMPP.Client.Business.ChatManager.WorkGroup.Controls.UCNoticeInfo) || tag.GetType() == typeof(IMPP.Client.Business.UnreadMsgDisplay.UCHistorySplitter))
                {
                    Object.Add(list[i]);
                }

                if (tag.GetType() == typeof(UCfetchBackLabel))
                {
                    tempObject.Clear();
                    tempObject.Add(list[i]);
                }
            }
            for (int i = 0; i < Object.Count; i++)
            {
                if (tempObject[0].cp == Object[i].cp)
                {
                    // Here the scan starts at the last label's own index, so only it and any later
                    // markers are checked.
                    for (int j = i; j < Object.Count; j++)
                    {
                        object tag = Marshal.GetObjectForIUnknown(Object[j].poleobj);

                        // Counts notices directly after marker j; the scan stops at the first
                        // non-notice marker.
                        int tempIndex2 = 0;
                        object tag2 = new object();
                        for (int k = 1; j + k < Object.Count; k++)
                        {
                            tag2 = Marshal.GetObjectForIUnknown(Object[j + k].poleobj);
                            if (tag2.GetType() == typeof(IMPP.Client.Business.MessageReceipt.UCReminderMessage) || tag2.GetType() == typeof(IMPP.Client.Business.ChatManager.WorkGroup.Controls.UCNoticeInfo) || tag2.GetType() == typeof(IMPP.Client.Business.UnreadMsgDisplay.UCHistorySplitter))
                            {
                                tempIndex2++;
                            }
                            else
                            {
                                break;
                            }
                        }

                        if (tag.GetType() == typeof(UCfetchBackLabel))
                        {
                            fetchbacklabel = (UCfetchBackLabel)tag;
                            if (fetchbacklabel.MessageId == Messageid)
                            {
                                int index1 = 0;

                                //定位当前行
                                tempIndex = textBox.GetLineFromCharIndex(Object[i].cp);
                                //确定有效消息起始位置
                                indexs = textBox.GetFirstCharIndexFromLine(tempIndex + 1);

                                //确定有效消息结束位置
                                tempIndex3 = textBox.TextLength - (tempIndex2 * 2 + 1);
                                // End before the trailing notices: TextLength minus two characters
                                // per notice, minus one. Example: TextLength 80 with no notices
                                // gives 79.
                                index1 = tempIndex3;

                                // len is the line number at the end of the text. When at least one
                                // more line follows the line after the label, the body is replaced
                                // in place; otherwise the notice is placed at the end position
                                // followed by a line break.
                                int len = textBox.GetLineFromCharIndex(textBox.TextLength);
                                if (tempIndex + 1 < len)
                                {
                                    // The body collapses to a single space at indexs, and the
                                    // notice is inserted one character later, at indexs + 1, with
                                    // an indent of 10.
                                    textBox.Select(indexs, index1 - indexs);
                                    textBox.SelectedText = " ";

                                    UCFetchBack fetchBack = new UCFetchBack();
                                    textBox.Select(indexs + 1, 1);
                                    textBox.SelectionIndent = 10;
                                    textBox.SelectionFont = new Font("宋体", 9);
                                    fetchBack.SetMessage("你撤回了这条消息", 1);
                                    if (ismessagerecord)
                                    {
                                        fetchBack.BackColor = textBox.BackColor;
                                    }
                                    textBox.InsertControl(fetchBack, indexs + 1);

                                    textBox.SelectionIndent = 0;
                                }
                                else
                                {
                                    // Nothing is deleted in this case: the notice goes in at
                                    // index1 + 1 and a line break is added after it.
                                    UCFetchBack fetchBack = new UCFetchBack();
                                    textBox.Select(index1 + 1, 1);
                                    textBox.SelectionIndent = 10;
                                    fetchBack.SetMessage("你撤回了这条消息", 1);
                                    if (ismessagerecord)
                                    {
                                        fetchBack.BackColor = textBox.BackColor;
                                    }
                                    textBox.InsertControl(fetchBack, index1 + 1);
                                    textBox.SelectedText = "\r\n";

                                    // Same splitter indent rule as the receive path: half of the
                                    // box width minus 148.
                                    if ((j + 1) < Object.Count)
                                    {
                                        object tempTag = Marshal.GetObjectForIUnknown(Object[(j + 1)].poleobj);
                                        if (tempTag.GetType() == typeof(UnreadMsgDisplay.UCHistorySplitter))
                                        {
                                            textBox.SelectionIndent = (textBox.Width - 148) / 2;
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // A label with another label after it; its end is taken from line numbers, as
                    // in the receive path.
                    object tag = Marshal.GetObjectForIUnknown(Object[i].poleobj);

                    int tempIndex2 = 0;
                    object tag2 = new object();
                    for (int j = 1; i + j < Object.Count; j++)
                    {
                        tag2 = Marshal.GetObjectForIUnknown(Object[i + j].poleobj);
                        if (tag2.GetType() == typeof(IMPP.Client.Business.MessageReceipt.UCReminderMessage) || tag2.GetType() == typeof(IMPP.Client.Business.ChatManager.WorkGroup.Controls.UCNoticeInfo) || tag2.GetType() == typeof(IMPP.Client.Business.UnreadMsgDisplay.UCHistorySplitter))
                        {
                            tempIndex2++;
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (tag.GetType() == typeof(UCfetchBackLabel))
                    {
                        fetchbacklabel = (UCfetchBackLabel)tag;
                        if (fetchbacklabel.MessageId == Messageid)
                        {
                            int index1 = 0;
                            //定位当前行
                            tempIndex = textBox.GetLineFromCharIndex(Object[i].cp);
                            //确定有效消息起始位置
                            indexs = textBox.GetFirstCharIndexFromLine(tempIndex + 1);
                            // Object[i + 1] exists because a later label ends the run of notices
                            // after this one.
                            int tempIndex4 = textBox.GetLineFromCharIndex(Object[(i + 1)].cp);
                            int tempIndex5 = textBox.GetFirstCharIndexFromLine(tempIndex4) - 1;

                            //确定有效消息结束位置
                            index = textBox.GetLineFromCharIndex(Object[(i + 1 + tempIndex2)].cp);
                            // One before the first character of the line where the next label's
                            // preceding notices begin.
                            tempIndex3 = textBox.GetFirstCharIndexFromLine(index - tempIndex2) - 1;

                            index1 = tempIndex3;

                            int len = textBox.GetLineFromCharIndex(textBox.TextLength);
                            if (tempIndex + 1 < len)
                            {
                                // With notices after the label, the range stops before the first
                                // notice instead.
                                if (tempIndex2 > 0)
                                {
                                    textBox.Select(indexs, tempIndex5 - indexs);
                                }
                                else
                                {
                                    textBox.Select(indexs, index1 - indexs);
                                }

                                textBox.SelectedText = " ";

                                UCFetchBack fetchBack = new UCFetchBack();
                                textBox.Select(indexs + 1, 1);
                                textBox.SelectionIndent = 10;
                                textBox.SelectionFont = new Font("宋体", 9);
                                fetchBack.SetMessage("你撤回了这条消息", 1);
                                if (ismessagerecord)
                                {
                                    fetchBack.BackColor = textBox.BackColor;
                                }
                                int ct = textBox.SelectionStart;
                                textBox.InsertControl(fetchBack, indexs + 1);

                                textBox.SelectionIndent = 0;
                            }
                            else
                            {
                                UCFetchBack fetchBack = new UCFetchBack();
                                textBox.Select(index1 + 1, 1);
                                textBox.SelectionIndent = 10;
                                fetchBack.SetMessage("你撤回了这条消息", 1);
                                if (ismessagerecord)
                                {
                                    fetchBack.BackColor = textBox.BackColor;
                                }
                                int ct = textBox.SelectionStart;
                                textBox.InsertControl(fetchBack, index1 + 1);
                                textBox.SelectedText = "\r\n";

                                // Indent after the line break is the splitter rule when the next
                                // marker is a history splitter, and 0 otherwise.
                                if (Marshal.GetObjectForIUnknown(Object[(i + 1)].poleobj).GetType() == typeof(UnreadMsgDisplay.UCHistorySplitter))
                                {
                                    textBox.SelectionIndent = (textBox.Width - 148) / 2;
                                }
                                else
                                {
                                    textBox.SelectionIndent = 0;
                                }
                            }
                            break;
                        }
                    }
                }
            }

            var connect = IMPPManager.Instance.Connection;

            // Exact type match: a subclass of P2PChat or ChatRoom passes neither test, so nothing
            // is sent or stored for it.
            if (chatType.GetType() == typeof(P2PChat))
            {
                P2PChat chat = (P2PChat)chatType;
                string Jid = chatType.myJid.getBareJid();
                // The command JSON is built by string concatenation with Messageid and the
                // sender's bare JID inserted as is. The receiver tells it apart from the group
                // form by the command name MESSAGEBACK.
                string commandPacket = "{\"AppId\":\"cmdsender@imserver108\",\"Title\":\"\",\"Body\":{\"command\":\"" + "MESSAGEBACK" + "\",\"args\":{\"Messageid\":\"" + Messageid + "\"},\"commandSender\":\"" + Jid + "\"},\"IsPlugin\":\"false\",\"nodify\":\"false\"}";
                // Addressed to the other party's bare JID with message type chat and a fresh GUID
                // as packet ID.
                MessageFetchBackCommand p = new MessageFetchBackCommand(Guid.NewGuid().ToString(), connect.Jid.ToString(), chat.OtherJid.getBareJid(), "chat");
                p.body = new XmppMessage.Body(commandPacket);

                // Sent before the local record changes, so the record is updated only after
                // connect.send returns.
                connect.send(p.toXML());

                // Local record updated with a null text under MessageText, then the one-to-one row
                // is deleted through IMPPDAL.
                ChatRecordDbHelper.FetchBackFileMessage(Messageid, null, MsgType.MessageText);//更改本地消息记录

                SELTEVIK.IMPP.DAL.IMPPDAL.Instance.DeleteP2PMsg(Messageid);
            }
            else if (chatType.GetType() == typeof(ChatRoom))
            {
                ChatRoom chat = (ChatRoom)chatType;
                string Jid = chatType.myJid.ToString();
                // The group form carries the full myJid string as sender, not the bare JID used
                // for one-to-one recalls.
                string commandPacket = "{\"AppId\":\"cmdsender@imserver108\",\"Title\":\"\",\"Body\":{\"command\":\"" + "GROUP_MESSAGEBACK" + "\",\"args\":{\"Messageid\":\"" + Messageid + "\"},\"commandSender\":\"" + Jid + "\"},\"IsPlugin\":\"false\",\"nodify\":\"false\"}";
                // Addressed to the room's bare JID with message type groupchat.
                MessageFetchBackCommand p = new MessageFetchBackCommand(Guid.NewGuid().ToString(), connect.Jid.ToString(), chat.ChatRoomJid.getBareJid(), "groupchat");
                p.body = new XmppMessage.Body(commandPacket);

                connect.send(p.toXML());

                // Same record update and row deletion as the one-to-one case, under GroupChat and
                // DeleteGroupMsg.
                ChatRecordDbHelper.FetchBackFileMessage(Messageid, null, MsgType.GroupChat);

                SELTEVIK.IMPP.DAL.IMPPDAL.Instance.DeleteGroupMsg(Messageid);
            }
            // Runs after both branches and for any chat type, on the label last read by the scans.
            fetchbacklabel.MessageId = "HasBack";
        }

        /// <summary>
        /// Redraws a shared-file message in the chat's open form as an "other user has recalled
        /// this message" notice, whoever sent it. It then stores "the other party has recalled this
        /// message" as the record text under GroupChat. The record is updated even when no form is
        /// open.
        /// </summary>
        public void FetchBackShareFileMessage(Chat chat, string MessageId)
        {
            var curChat = UtilsForm.GetChatOpenForm(chat);
            if (curChat != null)
            {
                // Control.Invoke runs the redraw on the form's UI thread and waits for it before
                // the record update below.
                curChat.Invoke(new Action(() =>
                {
                    ChatRichTextBox textBox = curChat.BaseRtbRecvMessage;
                    List<REOBJECT> list = textBox.RichEditOle.GetAllREOBJECT();
                    List<REOBJECT> Object = new List<REOBJECT>();
                    List<REOBJECT> tempObject = new List<REOBJECT>();
                    UCfetchBackLabel fetchbacklabel = new UCfetchBackLabel();
                    int index = 0;
                    int indexs = 0;
                    int tempIndex = 0;
                    int tempIndex3 = 0;

                    //剔除不需要展示的控件标记
                    for (int i = 0; i < list.Count; i++)
                    {
                        object tag = Marshal.GetObjectForIUnknown(list[i].poleobj);

                        if (tag.GetType() == typeof(UCfetchBackLabel) || tag.GetType() == typeof(IMPP.Client.Business.MessageReceipt.UCReminderMessage) || tag.GetType() == typeof(IMPP.Client.Business.ChatManager.WorkGroup.Controls.UCNoticeInfo) || tag.GetType() == typeof(IMPP.Client.Business.UnreadMsgDisplay.UCHistorySplitter))
                        {
                            Object.Add(list[i]);
                        }

                        if (tag.GetType() == typeof(UCfetchBackLabel))
                        {
                            tempObject.Clear();
                            tempObject.Add(list[i]);
                        }
                    }
                    for (int i = 0; i < Object.Count; i++)
                    {
                        // The last label's body is measured from the text length; the logic
                        // mirrors the other-party branch of RecvMessageFileFetchBack, without the
                        // own-message case.
                        if (tempObject.Count > 0 && tempObject[0].cp == Object[i].cp)
                        {
                            for (int j = 0; j < Object.Count; j++)
                            {
                                object tag = Marshal.GetObjectForIUnknown(Object[j].poleobj);

                                int tempIndex2 = 0;
                                for (int k = 1; j + k < Object.Count; k++)
                                {
                                    object tag2 = Marshal.GetObjectForIUnknown(Object[j + k].poleobj);
                                    if (tag2.GetType() == typeof(IMPP.Client.Business.MessageReceipt.UCReminderMessage) || tag2.GetType() == typeof(IMPP.Client.Business.ChatManager.WorkGroup.Controls.UCNoticeInfo) || tag2.GetType() == typeof(IMPP.Client.Business.UnreadMsgDisplay.UCHistorySplitter))
                                    {
                                        tempIndex2++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                if (tag.GetType() == typeof(UCfetchBackLabel))
                                {
                                    fetchbacklabel = (UCfetchBackLabel)tag;
                                    if (fetchbacklabel.MessageId == MessageId)
                                    {
                                        int index1 = 0;
                                        //定位当前行
                                        tempIndex = textBox.GetLineFromCharIndex(Object[j].cp);
                                        //确定有效消息起始位置
                                        indexs = textBox.GetFirstCharIndexFromLine(tempIndex + 1);

                                        //确定有效消息结束位置
                                        if (tempIndex2 != 0)
                                        {
                                            // Two characters per trailing notice plus one are kept
                                            // out of the range. Example: TextLength 90 and 1
                                            // notice give an end of 87.
                                            tempIndex3 = textBox.TextLength - (tempIndex2 * 2 + 1);
                                        }
                                        else
                                        {
                                            tempIndex3 = textBox.TextLength - 1;
                                        }

                                        index1 = tempIndex3;
                                        //确定消息总长度
                                        int length = textBox.TextLength;
                                        UCFetchBack fetchBack = new UCFetchBack();
                                        // The body collapses to one space at indexs, which then
                                        // holds the 9-point SimSun font and the notice control.
                                        textBox.Select(indexs, index1 - indexs);
                                        textBox.SelectedText = " ";
                                        textBox.Select(indexs, 1);
                                        textBox.SelectionFont = new Font("宋体", 9);
                                        fetchBack.SetMessage("对方用户已经撤回这条消息", 0);
                                        textBox.InsertControl(fetchBack, indexs);

                                        // Stops WinPlayer if the object right after the marker
                                        // Object[i] in the full list is an AudioControl.
                                        for (int x = 0; x < list.Count; x++)
                                        {
                                            if (Object[i].cp == list[x].cp)
                                            {
                                                if ((x + 1) < list.Count)
                                                {
                                                    object tempTag = Marshal.GetObjectForIUnknown(list[x + 1].poleobj);
                                                    if (tempTag.GetType() == typeof(AudioControl))
                                                    {
                                                        WinPlayer.Stop();
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            object tag = Marshal.GetObjectForIUnknown(Object[i].poleobj);

                            int tempIndex2 = 0;
                            for (int j = 1; i + j < Object.Count; j++)
                            {
                                object tag2 = Marshal.GetObjectForIUnknown(Object[i + j].poleobj);
                                if (tag2.GetType() == typeof(IMPP.Client.Business.MessageReceipt.UCReminderMessage) || tag2.GetType() == typeof(IMPP.Client.Business.ChatManager.WorkGroup.Controls.UCNoticeInfo) || tag2.GetType() == typeof(IMPP.Client.Business.UnreadMsgDisplay.UCHistorySplitter))
                                {
                                    tempIndex2++;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (tag.GetType() == typeof(UCfetchBackLabel))
                            {
                                fetchbacklabel = (UCfetchBackLabel)tag;
                                if (fetchbacklabel.MessageId == MessageId)
                                {
                                    int index1 = 0;
                                    //定位当前行
                                    tempIndex = textBox.GetLineFromCharIndex(Object[i].cp);
                                    //确定有效消息起始位置
                                    indexs = textBox.GetFirstCharIndexFromLine(tempIndex + 1);
                                    // Line of the next label minus the notices before it gives the
                                    // line where those notices begin; one before its first
                                    // character ends this body.
                                    index = textBox.GetLineFromCharIndex(Object[(i + 1 + tempIndex2)].cp);
                                    tempIndex3 = textBox.GetFirstCharIndexFromLine(index - tempIndex2) - 1;

                                    index1 = tempIndex3;
                                    UCFetchBack fetchBack = new UCFetchBack();
                                    // Unlike the receive path, the end here always comes from that
                                    // line computation, with or without notices.
                                    textBox.Select(indexs, index1 - indexs);
                                    textBox.SelectedText = " ";
                                    textBox.Select(indexs, 1);
                                    textBox.SelectionFont = new Font("宋体", 9);
                                    fetchBack.SetMessage("对方用户已经撤回这条消息", 0);
                                    textBox.InsertControl(fetchBack, indexs);

                                    for (int x = 0; x < list.Count; x++)
                                    {
                                        if (Object[i].cp == list[x].cp)
                                        {
                                            if ((x + 1) < list.Count)
                                            {
                                                object tempTag = Marshal.GetObjectForIUnknown(list[x + 1].poleobj);
                                                if (tempTag.GetType() == typeof(AudioControl))
                                                {
                                                    WinPlayer.Stop();
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // Marks the matched label so it is not matched again; an unmatched last label
                    // keeps its ID.
                    if (fetchbacklabel.MessageId == MessageId)
                    {
                        fetchbacklabel.MessageId = "HasBack";
                    }
                }));
            }
            // The record update is outside the Invoke and runs whether or not a form was open.
            ChatRecordDbHelper.FetchBackFileMessage(MessageId, "对方已撤回了这条消息", MsgType.GroupChat);
        }

        /// <summary>
        /// Deletes the local files a recalled message refers to. Voice messages name one file;
        /// other messages may embed several #img# paths, and only those resolving inside the user's
        /// images directory are deleted.
        /// </summary>
        private void DeleteImageOrAudioFile(string msgText, string msgType)
        {
            string p;
            // VOICE text is a path alone, or a path followed by ';' and more; the part before the
            // first ';' is deleted.
            if ("VOICE" == msgType)
            {
                p = string.Empty;
                if (msgText.Contains(";"))
                {
                    p = msgText.Split(';')[0];
                }
                else
                {
                    p = msgText;
                }
                DeleteFile(p);
                return;
            }
            //图片文件消息格式#img#图片路径#/img#
            Regex reg = new Regex(@"#img#([^#]*)#/img#");
            // Regex.Split keeps the capturing group's text in the result, so captured paths land
            // at odd indices. Example: "hi#img#IMG_1.png#/img#bye" splits into "hi", "IMG_1.png"
            // and "bye", and only index 1 is treated as a path.
            string[] strs = reg.Split(msgText);
            //默认存放图片的目录
            string strDirectory = ConfigPath.User.ImagesPath;
            for (int i = 0; i < strs.Length; i++)
            {
                if (i % 2 == 1)
                {
                    // Names starting with Face_ and ending with gif are skipped and never deleted.
                    if (strs[i].StartsWith("Face_") && strs[i].EndsWith("gif"))
                    {
                        continue;
                    }
                    else
                    {
                        string path = null;
                        // IMG_ names are joined onto the images directory by plain concatenation,
                        // with no separator added. Text containing ';' uses its second segment as
                        // the file name, and anything else is taken as a full path.
                        if (strs[i].StartsWith("IMG_"))
                        {
                            path = strDirectory + strs[i];
                        }
                        else if(strs[i].Contains(";"))
                        {
                            path = strDirectory + strs[i].Split(';')[1];
                        }
                        else
                        {
                            path = strs[i];
                        }
                        // Paths outside the images directory, and empty or unparsable ones, are
                        // skipped.
                        if (!IsInDirectory(path, strDirectory))
                        {
                            continue;
                        }
                        DeleteFile(path);
                    }
                }
            }
        }

        private static bool IsInDirectory(string path, string directory)
        {
            // Null or empty paths are never inside.
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                string fullPath = Path.GetFullPath(path);
                // Relative paths resolve against the current working directory, and an empty
                // directory means that directory itself.
                string baseDir = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
                if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseDir += Path.DirectorySeparatorChar;
                }
                // Ordinal comparison that ignores case, matching how Windows compares file names.
                return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (System.Exception ex)
            {
                // GetFullPath throws on malformed paths; the error is logged and the path counts
                // as outside.
                Loger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes path if it exists; every failure is logged and none reaches the caller.
        /// </summary>
        private void DeleteFile(String path)
        {
            try
            {
                if (File.Exists(path))
                {
                    FileInfo fi = new FileInfo(path);
                    // File.Delete refuses read-only files, so when the attribute text contains
                    // ReadOnly, all attributes are reset to Normal first.
                    if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                    {
                        fi.Attributes = FileAttributes.Normal;
                    }
                    File.Delete(path);
                }
            }
            catch (IOException ioE)
            {
                // Covers errors such as a file held open elsewhere.
                Loger.Error(ioE);
            }
            catch (System.Exception sysE)
            {
                // Catches everything else, such as UnauthorizedAccessException, which is not an
                // IOException.
                Loger.Error(sysE);
            }
        }
    }
}
