/*
 * Routes mouse events from a ChatRichTextBox to the message controls embedded in it, and parses
 * the inline markup of message text. For clicks, right clicks and moves, the handlers hit-test the
 * box by selection start or pointer position to find the embedded control, then dispatch on its
 * exact runtime type. Left clicks go first to OpenFile and, if no control claims them, to
 * dragging; right clicks build a RichTextBoxContextMenu; moves forward hover handling and open or
 * close the file and image tips. The static _audio and tip flags carry hover state from one move
 * to the next, so RecvMouseMove, RecvMouseLeave and SetAudioEmpty share them. The string helpers
 * read #font# style blocks and turn #img# and #ftp# tags into placeholders.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using RalreRio;
using IMPP.Client.control;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Controls;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Controls.Robot;
using IMPP.Client.Forms;
using IMPP.Client.Business.WorkGroupFileShare;
using IMPP.Client.Business.ChatManager;
using IMPP.Client.Business.MessageReadBurned;
using IMPP.Client.Controls.Audio;
using IMPP.Client.Business.MessageReadBurned.Controls;
using IMPP.Client.Business.UserAuthority;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.VirtualGroup.Controls;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.Client.Business.MessageFetchBack.Controls;

namespace IMPP.Client.utils
{
    /// <summary>
    /// 消息相关的静态方法类
    /// </summary>
    public class FrmUtils
    {
        /// <summary>
        /// 发送者目录
        /// </summary>
        public static string JidFtpImagePath = null;

        /// <summary>
        /// 当前正在播放 或待播放消息 的控件
        /// </summary>
        private static AudioControl _audio = null;

        /// <summary>
        /// 是否显示文件提示框
        /// </summary>
        private static bool _isShowTipFile = false;

        /// <summary>
        /// 是否显示图片提示框
        /// </summary>
        private static bool _isShowTipGif = false;

        /// <summary>
        /// 默认消息撤回时限
        /// </summary>
        public static int FetchBackTimeLimit = 2;

        /// <summary>
        /// Clipboard format id for an enhanced metafile, the only format GetEnhMetafileOnClipboard
        /// reads.
        /// </summary>
        private const int CF_ENHMETAFILE = 0xE;

        /// <summary>
        /// Win32 clipboard calls used by GetEnhMetafileOnClipboard, where each successful
        /// OpenClipboard is paired with CloseClipboard.
        /// </summary>
        [DllImport("user32")]
        private static extern bool OpenClipboard(IntPtr hWndNewOwner);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern Int32 IsClipboardFormatAvailable(Int32 wFormat);

        [DllImport("user32")]
        private static extern IntPtr GetClipboardData(Int32 wFormat);

        [DllImport("user32")]
        private static extern Int32 CloseClipboard();

        /// <summary>
        /// 鼠标拖放事件获得拖动对象为图片或文件
        /// </summary>
        /// <param name="pFrm"></param>
        /// <param name="pRtb"></param>
        /// <param name="e"></param>
        public static void DoMouseDragFile(Form pFrm, ChatRichTextBox pRtb, MouseEventArgs e)
        {
            // 打开文件
            if (FrmUtils.OpenFile(pRtb, e))
            {
                // OpenFile returned true, meaning an embedded control claimed the click, so no
                // drag is started.
                return;
            }
            // Only a left-button press can start dragging content out of the box.
            if (e.Button.Equals(MouseButtons.Left))
            {
                // Exactly one embedded object is selected (the Object flag alone, not combined
                // with other flags).
                if (pRtb.SelectionType.Equals(RichTextBoxSelectionTypes.Object))
                {
                    Point pt = new Point(e.X, e.Y);
                    // Character index under the pointer, compared below with SelectionStart to
                    // decide which character holds the clicked control.
                    int count = pRtb.GetCharIndexFromPosition(pt);
                    Point p = pRtb.GetPositionFromCharIndex(count - 1);

                    int g1 = pRtb.SelectionStart;//起始
                    int g2 = count;
                    // An embedded control takes one character, so a pointer index one away from
                    // the selection start is treated as a click on the selected object. Example:
                    // SelectionStart 40 and pointer index 41 gives g2 = 40; pointer index 45 keeps
                    // g2 = 45.
                    if (count - g1 == 1 || count - g1 == -1)
                    {
                        g2 = g1; //如果两个位置相差一个 那么取 g1,鼠标点击
                    }
                    Point p1 = pRtb.GetPositionFromCharIndex(g2);
                    Control c = pRtb.GetControl(p1);
                    // If no control sits at g2's position, the character just before it is tried,
                    // since the hit index can land on the character after the control.
                    if (c == null)
                    {
                        p1 = pRtb.GetPositionFromCharIndex(g2 - 1);
                        c = pRtb.GetControl(p1);
                    }
                    if (c != null)
                    {
                        int index = pRtb.GetCharIndexFromPosition(p1);
                        // Exact type checks, so subclasses of these controls fall through without
                        // any action.
                        if (c.GetType() == typeof(UC_ChatFile))
                        {
                            UC_ChatFile item = (UC_ChatFile)c;
                            // Files still marked IsSaveAsFile are not offered for dragging;
                            // otherwise the local path is dragged out as a one-item FileDrop with
                            // the copy effect.
                            if (!item.IsSaveAsFile)
                            {
                                string path = item.FilePathName;
                                if (path != null)
                                {
                                    pFrm.DoDragDrop(new DataObject(DataFormats.FileDrop, new string[] { path }), DragDropEffects.Copy);
                                }
                            }
                        }
                        else if (c.GetType() == typeof(GifBox))
                        {
                            // An image is dragged out by its file name when it has one.
                            string path = ((GifBox)c).FileName;
                            if (path != null)
                            {
                                pFrm.DoDragDrop(new DataObject(DataFormats.FileDrop, new string[] { path }), DragDropEffects.Copy);
                            }
                        }
                        else if (c.GetType() == typeof(AtOtherLable))
                        {
                            // Dragging an @-mention copies it into the send box as a new
                            // AtOtherLable with the send box font and the same AtMemberJid, then
                            // puts the caret at the end of the text. The casts require pFrm to be
                            // a frmChatBase; any failure is logged and the drag is abandoned.
                            try
                            {
                                string txt = c.Text;
                                Font f = ((frmChatBase)pFrm).BaseRtbSendMessage.Font;
                                AtOtherLable lab = new AtOtherLable(txt, f);
                                lab.AtMemberJid = ((AtOtherLable)c).AtMemberJid;
                                ((frmChatBase)pFrm).BaseRtbSendMessage.InsertControl(lab);
                                ((frmChatBase)pFrm).BaseRtbSendMessage.Focus();
                                ((frmChatBase)pFrm).BaseRtbSendMessage.Select(((frmChatBase)pFrm).BaseRtbSendMessage.TextLength, 0);
                            }
                            catch (Exception ex)
                            {
                                Loger.Error(ex);
                                return;
                            }
                        }
                        else if (c.GetType() == typeof(UC_MessageReadBurned))
                        {
                            ((UC_MessageReadBurned)c).OnCtrlMouseDown(pRtb, e, index);
                        }
                    }
                }
                else if (pRtb.SelectionType.ToString().Contains("Text"))
                {
                    // ToString of the flags enum lists every set flag, so this matches Text alone
                    // and combinations such as "Text, MultiChar"; the selection is dragged as
                    // plain text.
                    string txt = pRtb.SelectedText;
                    pFrm.DoDragDrop(txt, DragDropEffects.All);
                }
            }
        }

        /// <summary>
        /// 打开文件操作
        /// </summary>
        /// <param name="pRtb"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private static bool OpenFile(ChatRichTextBox pRtb, MouseEventArgs e)
        {
            // Returns true only when an embedded control claimed the left click; DoMouseDragFile
            // then skips dragging.
            if (e.Button.Equals(MouseButtons.Left))
            {
                if (pRtb.SelectionType.Equals(RichTextBoxSelectionTypes.Object))
                {
                    // Unlike DoMouseDragFile, the control is looked up only at the selection
                    // start, with no fallback to the neighbouring character.
                    int g1 = pRtb.SelectionStart;//起始
                    Point p1 = pRtb.GetPositionFromCharIndex(g1);
                    Control c = pRtb.GetControl(p1);
                    if (c != null)
                    {
                        // Passed to the controls as their character position in the box.
                        int index = pRtb.GetCharIndexFromPosition(p1);
                        if (c.GetType() == typeof(UC_ChatFile))
                        {
                            // File, audio, burn-after-reading and receipt controls decide for
                            // themselves whether they handled the click; every type checked after
                            // UCReceiptControl is always reported as handled.
                            return ((UC_ChatFile)c).OnCtrlMouseDown(pRtb, e, index);
                        }
                        else if (c.GetType() == typeof(AudioControl))
                        {
                            AudioControl audioControl = c as AudioControl;
                            return audioControl.OnChatRichTextBox_Click(pRtb, e);
                        }
                        else if (c.GetType() == typeof(UC_MsgVoiceReadBurn))
                        {
                            UC_MsgVoiceReadBurn audioControl = c as UC_MsgVoiceReadBurn;
                            return audioControl.OnChatRichTextBox_Click(pRtb, e);
                        }
                        else if (c.GetType() == typeof(UC_MessageReadBurned))
                        {
                            UC_MessageReadBurned classControl = c as UC_MessageReadBurned;
                            return classControl.OnCtrlMouseDown(pRtb, e, index);
                        }
                        else if (c.GetType() == typeof(UCReceiptControl))
                        {
                            UCReceiptControl item = c as UCReceiptControl;
                            return item.linkLabel1_LinkClicked(pRtb, e);
                        }
                        else if (c.GetType() == typeof(UC_WorkGroupFile))
                        {
                            UC_WorkGroupFile classControl = c as UC_WorkGroupFile;
                            classControl.OnCtrlMouseDown(pRtb, e, index);
                            return true;
                        }
                        else if (c.GetType() == typeof(ApprovalSuperMessage))
                        {
                            ApprovalSuperMessage classControl = c as ApprovalSuperMessage;
                            classControl.MouseDown(pRtb, e, index);
                            return true;
                        }
                        else if (c.GetType() == typeof(UCSuperMessage))
                        {
                            UCSuperMessage classControl = c as UCSuperMessage;
                            classControl.MouseDown(pRtb, e, index);
                            return true;
                        }
                        else if (c.GetType() == typeof(UCCustomerQuestionList))
                        {
                            UCCustomerQuestionList classControl = c as UCCustomerQuestionList;
                            classControl.MouseDown(pRtb, e, index);
                            return true;
                        }
                        else if (c.GetType() == typeof(HeatAlert))
                        {
                            HeatAlert classControl = c as HeatAlert;
                            classControl.MouseDown(pRtb, e, index);
                            return true;
                        }
                        else if (c.GetType() == typeof(CommonQuestion))
                        {
                            CommonQuestion classControl = c as CommonQuestion;
                            classControl.MouseDown(pRtb, e, index);
                            return true;
                        }
                        else if (c.GetType() == typeof(AlertDetails))
                        {
                            AlertDetails classControl = c as AlertDetails;
                            classControl.MouseDown(pRtb, e, index);
                            return true;
                        }
                        else if (c.GetType() == typeof(AlertLog))
                        {
                            AlertLog classControl = c as AlertLog;
                            classControl.MouseDown(pRtb, e, index);
                            return true;
                        }
                        else if (c.GetType() == typeof(UCMenu))
                        {
                            UCMenu classControl = c as UCMenu;
                            classControl.OnCtrlMouseDown(pRtb, e, index);
                            return true;
                        }
                        else if (c.GetType() == typeof(UCAlarm))
                        {
                            UCAlarm classControl = c as UCAlarm;
                            classControl.OnCtrlMouseDown(pRtb, e, index);
                            return true;
                        }
                        else if (c.GetType() == typeof(UCGroupCard))
                        {
                            UCGroupCard classControl = c as UCGroupCard;
                            classControl.MouseDown(pRtb, e, index);
                            return true;
                        }
                        else if (c.GetType() == typeof(UCMessageReply))
                        {
                            UCMessageReply classControl = c as UCMessageReply;
                            classControl.MouseDown(pRtb, e, index);
                            return true;
                        }
                    }
                }
            }
            // Right button, a non-object selection, no control, or an unlisted control type all
            // leave the click to the caller.
            return false;
        }

        /// <summary>
        /// 消息右键菜单
        /// </summary>
        /// <param name="pRtb"></param>
        /// <param name="e"></param>
        public static void MouseRightContentMenu(ChatRichTextBox pRtb, MouseEventArgs e, com.vision.smack.Chat chat, bool ismessagerecord = false, ChatRichTextBox sRtb = null)
        {
            // Other buttons do nothing. Three cases follow: empty selection, a single object, or
            // anything else, which is treated as text.
            if (e.Button == MouseButtons.Right)
            {
                // Stays empty unless the empty-area branch finds a message; the object and text
                // menus always receive "".
                string JID = "";
                if (pRtb.SelectionType.Equals(RichTextBoxSelectionTypes.Empty))
                {
                    string otherJid = "";
                    #region 右键点击空白区域添加撤回菜单功能
                    // The hit test uses the right edge of the box at the pointer's height, so the
                    // index falls on the clicked line whatever the pointer's x.
                    int mouseY = e.Location.Y;
                    int RichWidth = pRtb.Width;
                    Point newPoint = new Point(RichWidth, mouseY);//获取RichEditBoxWidth的Point
                    int charIndex = pRtb.GetCharIndexFromPosition(newPoint);//charindex获取鼠标选择的字符顺序
                    int lineIndex = pRtb.GetLineFromCharIndex(charIndex);  //获取鼠标所在行的lineIndex          
                    string CurrentJid = IMPPManager.Instance.Connection.Jid.getBareJid().ToString();
                    //获取点击空白区域上一条消息的guid
                    List<String> message = FetchBackMessage.GetP2PMessageByGUID(pRtb, lineIndex);
                    // Element 0 is compared below with the current user's bare JID as the sender,
                    // and element 1 becomes JID and is checked against the HasBack and FileState
                    // markers. A null result leaves both empty, which leads to the plain menu.
                    if (message != null)
                    {
                        JID = message[1];
                        otherJid = message[0];
                    }
                    bool Isok;//消息撤回功能启动开关
                    // Recall is enabled only when the user has MsgBack authority and the
                    // configured limit is nonzero. Without authority the default
                    // FetchBackTimeLimit is still passed on, with Isok false. Any exception while
                    // reading authority or config disables recall with a limit of 0.
                    int MsgTimelimit = FetchBackTimeLimit;
                    try
                    {
                        if (UserAuthorityManager.HasAuthority(AuthorityName.MsgBack))
                        {
                            MsgTimelimit = Config.BaseConfig.MsgBack();
                            Isok = MsgTimelimit != 0 ? true : false;
                        }
                        else
                        {
                            Isok = false;
                        }

                    }
                    catch (NullReferenceException ne)
                    {
                        Loger.Error(ne);
                        MsgTimelimit = 0;
                        Isok = false;
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
                        MsgTimelimit = 0;
                        Isok = false;
                    }

                    // The recall-capable menu is shown only for the user's own message that is not
                    // already recalled and is not marked FileState; every other case gets the
                    // plain empty-area menu.
                    if (JID != null && JID != "HasBack" && JID != "FileState" && CurrentJid == otherJid)//是本人发送的消息并且不是已经消息撤回的消息                  
                    {
                        #region 执行右键菜单
                        // Copy is enabled only when some text is selected.
                        bool SelectTxt = !string.IsNullOrEmpty(pRtb.SelectedText);
                        RichTextBoxContextMenu rmenu = new RichTextBoxContextMenu(pRtb, sRtb);
                        rmenu.CopyMenuItemEnable = SelectTxt;
                        rmenu.LoadRecvContextEmptyMenuGUID(e, JID, chat, Isok, MsgTimelimit, ismessagerecord);
                        #endregion
                    }
                    else
                    {
                        #region 执行右键菜单
                        RichTextBoxContextMenu rmenu = new RichTextBoxContextMenu(pRtb, sRtb);
                        rmenu.LoadRecvContextEmptyMenu(e, JID, chat);
                        #endregion
                    }
                    #endregion
                }
                else if (pRtb.SelectionType == RichTextBoxSelectionTypes.Object)
                {
                    // The object menu is chosen by exact type at the selection start; any other
                    // embedded control type shows no menu.
                    int g1 = pRtb.SelectionStart;  //起始                  
                    Point p1 = pRtb.GetPositionFromCharIndex(g1);
                    Control c = pRtb.GetControl(p1);
                    if (c != null)
                    {
                        if (c.GetType() == typeof(GifBox))
                        {
                            RichTextBoxContextMenu rmenu = new RichTextBoxContextMenu(pRtb, sRtb);
                            rmenu.LoadRecvContextPicMenu(e, JID, chat);
                        }
                        else if (c.GetType() == typeof(UC_ChatFile))
                        {
                            UC_ChatFile item = (UC_ChatFile)c;
                            RichTextBoxContextMenu rmenu = new RichTextBoxContextMenu(pRtb, sRtb);
                            rmenu.LoadRecvContextUserFileMenu(e, item);
                        }
                        else if (c.GetType() == typeof(UCfetchBackLabel))
                        {
                            // A recalled-message label gets the same menu as blank space.
                            RichTextBoxContextMenu rmenu = new RichTextBoxContextMenu(pRtb, sRtb);
                            rmenu.LoadRecvContextEmptyMenu(e, JID, chat);
                        }
                    }
                }
                else
                {
                    // Text and multi-item selections get the general received-message menu.
                    RichTextBoxContextMenu rmenu = new RichTextBoxContextMenu(pRtb, sRtb);
                    rmenu.LoadRecvContextMenu(e, JID, chat);
                }
            }
        }

        /// <summary>
        /// 消息鼠标经过事件
        /// </summary>
        /// <param name="pRichTextBox"></param>
        /// <param name="e"></param>
        public static void RecvMouseMove(ChatRichTextBox pRichTextBox, MouseEventArgs e)
        {
            // All hit-test and dispatch errors are swallowed, so a mouse move never throws.
            try
            {
                // Hit test at the pointer: character index, then its position, then the control
                // embedded there.
                int charIndex = pRichTextBox.GetCharIndexFromPosition(e.Location);//charindex获取鼠标选择的字符顺序
                Point selectPoint = pRichTextBox.GetPositionFromCharIndex(charIndex);//根据指定的字符索引位置获取pChatRichTextBox.GetControl()当前字符索引处的控件实例
                Control selectCon = pRichTextBox.GetControl(selectPoint);//获取该位置控件  NULL表示空值

                // No control is under the pointer. A tip is closed only if the previous move was
                // not over that kind of item. When it was, the tip gets one more move before the
                // flags are reset, and the next empty move closes it.
                if (selectCon == null)//关闭消息
                {
                    //关闭文件消息弹窗
                    if (!_isShowTipFile)
                    {
                        FrmShowTip.IsClosedChatFile = true;
                    }
                    //关闭图片消息弹窗
                    if (!_isShowTipGif)
                    {
                        FrmShowTipGif.IsClosedGif = true;
                    }
                    _isShowTipFile = false;
                    _isShowTipGif = false;

                    // Retry one character to the left, since the pointer can sit just right of an
                    // embedded control. A hit there is handled below with the decremented
                    // charIndex.
                    charIndex--;
                    //向左偏移一位获取当前消息内容
                    selectPoint = pRichTextBox.GetPositionFromCharIndex(charIndex);
                    selectCon = pRichTextBox.GetControl(selectPoint);

                    //停止音频消息播放
                    if (null != _audio)
                    {
                        // Leaving the last hovered audio control resets its play button, and the
                        // reference is dropped so this runs only once.
                        _audio.LeavePlayButton();
                        _audio = null;
                    }
                }
                if (selectCon != null)//消息不空
                {
                    // The flags are re-derived on each hit and set only for file or image
                    // controls, which keeps their tips open.
                    _isShowTipFile = false;
                    _isShowTipGif = false;
                    if (selectCon.GetType() == typeof(UC_ChatFile))//文件消息
                    {
                        _isShowTipFile = true;
                        ((UC_ChatFile)selectCon).OnCtrlMouseMove(pRichTextBox, e, charIndex);
                    }
                    else if (selectCon.GetType() == typeof(AudioControl))//音频消息
                    {
                        // The hovered audio control is kept so that a later move onto empty space
                        // can call LeavePlayButton on it.
                        _audio = selectCon as AudioControl;
                        _audio.OnCtrlMouseMove(pRichTextBox, e);
                    }
                    else if (selectCon.GetType() == typeof(UCReceiptControl))//回执消息
                    {
                        ((UCReceiptControl)selectCon).OnCtrlMouseMove(pRichTextBox, e, charIndex);
                    }
                    else if (selectCon.GetType() == typeof(UC_WorkGroupFile))
                    {
                        ((UC_WorkGroupFile)selectCon).OnCtrlMouseMove(pRichTextBox, e, charIndex);
                    }
                    else if (selectCon.GetType() == typeof(UC_MessageReadBurned))
                    {
                        ((UC_MessageReadBurned)selectCon).OnCtrlMouseMove(pRichTextBox, e, charIndex);
                    }
                    else if (selectCon.GetType() == typeof(GifBox))//图片消息
                    {
                        _isShowTipGif = true;
                        ((GifBox)selectCon).OnCtrlMouseMove(pRichTextBox, e, charIndex);
                    }
                    else if (selectCon.GetType() == typeof(HeatAlert))
                    {
                        HeatAlert control = selectCon as HeatAlert;
                        control.MouseMove(pRichTextBox, e, charIndex);
                        // These controls force the arrow cursor while the pointer is over them.
                        if (pRichTextBox.Cursor != Cursors.Arrow)//改变pRichTextBox鼠标形状 
                        {
                            pRichTextBox.Cursor = Cursors.Arrow;
                        }
                    }
                    else if (selectCon.GetType() == typeof(ApprovalSuperMessage))
                    {
                        ApprovalSuperMessage classControl = selectCon as ApprovalSuperMessage;
                        classControl.MouseMove(pRichTextBox, e, charIndex);
                        if (pRichTextBox.Cursor != Cursors.Arrow)
                        {
                            pRichTextBox.Cursor = Cursors.Arrow;
                        }
                    }
                    else if (selectCon.GetType() == typeof(UCSuperMessage))
                    {
                        UCSuperMessage classControl = selectCon as UCSuperMessage;
                        classControl.MouseMove(pRichTextBox, e, charIndex);
                    }
                    else if (selectCon.GetType() == typeof(UCCustomerQuestionList))
                    {
                        UCCustomerQuestionList classControl = selectCon as UCCustomerQuestionList;
                        classControl.MouseMove(pRichTextBox, e, charIndex);
                    }
                    else if (selectCon.GetType() == typeof(CommonQuestion))
                    {
                        CommonQuestion control = selectCon as CommonQuestion;
                        control.MouseMove(pRichTextBox, e, charIndex);
                        if (pRichTextBox.Cursor != Cursors.Arrow)//改变pRichTextBox鼠标形状 
                        {
                            pRichTextBox.Cursor = Cursors.Arrow;
                        }
                    }
                    else if (selectCon.GetType() == typeof(AlertLog))
                    {
                        AlertLog classControl = selectCon as AlertLog;
                        classControl.MouseMove(pRichTextBox, e, charIndex);
                        if (pRichTextBox.Cursor != Cursors.Arrow)
                        {
                            pRichTextBox.Cursor = Cursors.Arrow;
                        }
                    }
                    else if (selectCon.GetType() == typeof(UCMenu))
                    {
                        UCMenu classControl = selectCon as UCMenu;
                        classControl.OnCtrlMouseMove(pRichTextBox, e, charIndex);
                    }
                    else if (selectCon.GetType() == typeof(UCAlarm))
                    {
                        UCAlarm classControl = selectCon as UCAlarm;
                        classControl.OnCtrlMouseMove(pRichTextBox, e, charIndex);
                    }
                    else if (selectCon.GetType() == typeof(UCGroupCard))
                    {
                        UCGroupCard classControl = selectCon as UCGroupCard;
                        classControl.MouseMove(pRichTextBox, e, charIndex);
                    }
                    else if (selectCon.GetType() == typeof(UCMessageReply))
                    {
                        UCMessageReply classControl = selectCon as UCMessageReply;
                        classControl.MouseMove(pRichTextBox, e, charIndex);
                    }
                    // Hovering any other control type closes both the file and image tips at once.
                    if (selectCon.GetType() != typeof(GifBox) && selectCon.GetType() != typeof(UC_ChatFile))//文件图片消息提示处理
                    {
                        FrmShowTip.IsClosedChatFile = true;
                        FrmShowTipGif.IsClosedGif = true;
                    }
                }
                else//改变pRichTextBox鼠标形状 
                {
                    // Over plain text, with no control on either side, the cursor reverts to the
                    // I-beam.
                    if (pRichTextBox.Cursor != Cursors.IBeam)
                    {
                        pRichTextBox.Cursor = Cursors.IBeam;
                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// 接受消息显示区 鼠标离开
        /// </summary>
        /// <param name="pRichTextBox"></param>
        /// <param name="e"></param>
        public static void RecvMouseLeave(ChatRichTextBox pRichTextBox, EventArgs e)
        {
            //关闭文件消息弹窗
            FrmShowTip.IsClosedChatFile = true;
            //关闭图片消息弹窗
            FrmShowTipGif.IsClosedGif = true;
            //隐藏下载、取消下载按钮
            try
            {
                // The timers are static on UC_ChatFile and GifBox, so this stops them for every
                // instance; each one is checked for null first.
                if (UC_ChatFile._timer != null && UC_ChatFile._timer.Enabled)
                {
                    UC_ChatFile._timer.Enabled = false;
                }
                if (GifBox._timer != null && GifBox._timer.Enabled)
                {
                    GifBox._timer.Enabled = false;
                }
            }
            catch (NullReferenceException ne)
            {
                Loger.Error(ne);
            }
            catch (Exception ex)
            {
                Loger.Error("RecvMouseLeave", ex);
            }
        }

        /// <summary>
        /// 得到剪切板中的Image
        /// </summary>
        /// <returns>Image</returns>
        /// <summary>
        /// 得到剪切板中拥有的图片内容，不使用.NET Framework原有的ClipBoard class ，
        /// 因为若没有text，ClipBoard.GetText()将引发异常，而且ClipBoard 无法clear
        /// ，而且尝试clear后，用ClipBoard.GetImage 无法 得到内容（null），却可以
        /// 用SetText再GetText().............
        /// </summary>
        /// <returns></returns>
        public static Metafile GetEnhMetafileOnClipboard(IntPtr hWnd)
        {
            // Returns null when the clipboard cannot be opened for hWnd or holds no enhanced
            // metafile.
            Metafile r = null;
            if (OpenClipboard(hWnd))
            {
                try
                {
                    if (IsClipboardFormatAvailable(CF_ENHMETAFILE) != 0)
                    {
                        r = new Metafile(GetClipboardData(CF_ENHMETAFILE), true);
                    }
                }
                finally
                {
                    // Closed in finally so the clipboard is released even if wrapping the handle
                    // throws; it runs only after a successful OpenClipboard.
                    CloseClipboard();
                }
            }
            return r;
        }


        /// <summary>
        /// 获取消息内容
        /// </summary>
        /// <param name="p_message"></param>
        /// <returns></returns>
        public static String getMessageContent(String p_message)
        {
            // Message text is followed by a #font#...#/font# style block. Because the pattern has
            // a capturing group, Split also returns the captured style text, and element 0 is
            // everything before the first block. Example: "hi#font#c=Red#/font#" splits into "hi",
            // "c=Red", "" and returns "hi"; text without a block comes back whole.
            Regex r = new Regex(@"#font#([^#]*)#/font#");
            String[] strArray = r.Split(p_message);
            if (strArray.Length == 0)
            {
                return string.Empty;
            }
            return strArray[0];
        }

        /// <summary>
        /// 替换图片消息 没有了#img#这几个标志符 现在全是#ftp#这个标志符
        /// </summary>
        /// <param name="imgStr"></param>
        /// <param name="replaceStr"></param>
        /// <returns></returns>
        public static String replaceImageContent(String imgStr, String replaceStr)
        {
            // Every #img#name#/img# tag, name included, is replaced by replaceStr; #ftp# tags are
            // left untouched.
            Regex r = new Regex(@"#img#([^#]*)#/img#");
            return r.Replace(imgStr, replaceStr);
        }

        /// <summary>
        /// 获取消息样式信息
        /// </summary>
        /// <param name="p_message"></param>
        /// <returns></returns>
        public static Hashtable getMessageInfor(String p_message)
        {
            Regex r = new Regex(@"#font#([^#]*)#/font#");
            String[] strArray = r.Split(p_message);
            // Element 1 is the captured text of the first #font# block; fewer than two elements
            // means there is no block, so the result is null.
            if (strArray.Length < 2)
            {
                return null;
            }
            // The block holds semicolon-separated key=value pairs. Each pair must contain '=' and
            // each key must be unique, since Hashtable.Add rejects duplicates. Example:
            // "c=Red;b=True;s=9" gives c to Red, b to True, s to 9.
            String[] array = strArray[1].Split(';');
            Hashtable _Ht = new Hashtable();
            foreach (String str in array)
            {
                String[] keyValue = str.Split('=');
                _Ht.Add(keyValue[0], keyValue[1]);
            }
            return _Ht;
        }

        /// <summary>
        /// Name-to-Color table shared by all calls and filled by getColor on first use.
        /// </summary>
        private static Hashtable _Ht_Color = new Hashtable();

        /// <summary>
        /// 得到指定名称的Color
        /// </summary>
        /// <param name="p_colorName"></param>
        /// <returns></returns>
        public static Color getColor(String p_colorName)
        {
            // Filled only once, while the table is still empty.
            if (_Ht_Color.Count < 1)
            {
                _Ht_Color.Add("Black", Color.Black);
                _Ht_Color.Add("Maroon", Color.Maroon);
                _Ht_Color.Add("Green", Color.Green);
                _Ht_Color.Add("Olive", Color.Olive);
                _Ht_Color.Add("Navy", Color.Navy);
                _Ht_Color.Add("Purple", Color.Purple);
                _Ht_Color.Add("Teal", Color.Teal);
                _Ht_Color.Add("Gray", Color.Gray);
                _Ht_Color.Add("Silver", Color.Silver);
                _Ht_Color.Add("Red", Color.Red);
                _Ht_Color.Add("Lime", Color.Lime);
                _Ht_Color.Add("Yellow", Color.Yellow);
                _Ht_Color.Add("Blue", Color.Blue);
                _Ht_Color.Add("Fuchsia", Color.Fuchsia);
                _Ht_Color.Add("Aqua", Color.Aqua);
                _Ht_Color.Add("White", Color.White);
            }
            // Lookup is case-sensitive, and unknown names fall back to black; for example "red" or
            // "Orange" both give Color.Black.
            if (_Ht_Color.Contains(p_colorName))
            {
                return (Color)_Ht_Color[p_colorName];
            }
            return Color.Black;
        }

        /// <summary>
        /// 获取消息颜色
        /// </summary>
        /// <param name="p_message"></param>
        /// <returns></returns>
        public static Color getMessageColor(String p_message)
        {
            // No style block means black; otherwise the "c" value is looked up through getColor.
            Hashtable _ht = getMessageInfor(p_message);
            if (_ht == null)
            {
                return Color.Black;
            }
            return getColor((String)_ht["c"]);
        }

        /// <summary>
        /// 获取消息字体
        /// </summary>
        /// <param name="p_message"></param>
        /// <returns></returns>
        public static Font getMessageFont(String p_message)
        {
            Hashtable _ht = getMessageInfor(p_message);
            if (_ht == null)
            {
                return new Font("宋体", 9);
            }
            // When a block exists, n (used as the font name), b, i, u and s (parsed as the size)
            // must all be present. st and v are optional.
            String fontName = (String)_ht["n"];
            String bold = (String)_ht["b"];
            String italic = (String)_ht["i"];
            String underlined = (String)_ht["u"];
            String fontSize = (String)_ht["s"];
            String vertify = (String)_ht["v"];
            bool flag = true;
            string strikeout = string.Empty;
            if (_ht["st"] != null)
            {
                strikeout = _ht["st"].ToString();
            }
            // Styles are combined with bitwise OR, and only the exact string "True" turns one on.
            // Example: b=True, i=False, u=True gives Bold | Underline.
            FontStyle style = FontStyle.Regular;
            if (bold.Equals("True"))
            {
                style |= FontStyle.Bold;
            }
            if (italic.Equals("True"))
            {
                style |= FontStyle.Italic;
            }
            if (underlined.Equals("True"))
            {
                style |= FontStyle.Underline;
            }
            // flag stays true when v is absent or "True", and becomes false for any other v value.
            if ((vertify != null) && (!vertify.Equals("True")))
            {
                flag = false;
            }
            if (strikeout.Equals("True"))
            {
                style |= FontStyle.Strikeout;
            }
            // When v is present, the font is built with GDI character set 1 and flag as
            // gdiVerticalFont; otherwise the three-argument constructor is used. The size is
            // parsed with float.Parse in the current culture, so s=10.5 gives 10.5 pt.
            if (vertify != null)
            {
                return new Font(fontName, float.Parse(fontSize), style, GraphicsUnit.Point, 1, flag);
            }
            return new Font(fontName, float.Parse(fontSize), style);
        }

        /// <summary>
        /// 静态方法
        /// </summary>
        public static void SetAudioEmpty()
        {
            // Clears the hovered audio control, so RecvMouseMove will not call LeavePlayButton on
            // it when the pointer next reaches empty space.
            _audio = null;
        }

        /// <summary>
        /// 把img转换为str
        /// </summary>
        /// <param name="temp"></param>
        /// <returns></returns>
        /// 
        public static String ImgToStr(String temp)
        {
            // #ftp# tags are first rewritten as #img#, so both kinds become placeholders.
            temp = temp.Replace("#ftp#", "#img#").Replace("#/ftp#", "#/img#");
            string result = string.Empty;
            Regex r = new Regex("#img#([^#]*)#/img#");
            // Scans left to right, consuming one tag or one character per pass, so text between
            // tags is copied unchanged. Example: "a#ftp#Face_1.gif#/ftp#b#img#p.png#/img#" gives
            // "a[表情]b[图片]".
            while (temp.Length > 0)
            {
                // Only a complete tag at the very start is replaced. Split's element 1 is then
                // that tag's file name, because the leftmost match is the leading tag.
                if (temp.StartsWith("#img#") && Regex.IsMatch(temp, @"^#img#[^#]*#/img#"))
                {
                    String[] strArray = r.Split(temp);
                    // Names starting with Face_ and ending with gif count as emoticons; all others
                    // count as pictures.
                    if (strArray[1].StartsWith("Face_") && strArray[1].EndsWith("gif"))
                    {
                        result += "[表情]";
                    }
                    else
                    {
                        result += "[图片]";
                    }
                    // 11 is the length of "#img#" (5) plus "#/img#" (6), so this drops exactly one
                    // tag and its file name. An opening tag with no matching close is copied as
                    // plain text below.
                    temp = temp.Substring(11 + strArray[1].Length);
                }
                else
                {
                    result += temp[0];
                    temp = temp.Substring(1);
                }
            }
            return result;
        }
    }
}
