/*
 * Builds the message-composing part of a chat window: a rich text box with a toolbar above it and
 * send, close and send-mode buttons below. Most buttons only raise events such as
 * OnSendMessageClick, OnCloseClick or OnSendFiles, which the hosting chat form handles. The
 * control itself handles editing: clipboard cut, copy and paste of embedded GIF controls, images,
 * text and file lists; size checks on inserted images; an @-mention popup listing room members;
 * and drag-and-drop of files and folders. The send key, the hide-window-while-capturing option and
 * the font are read from ConfigSystemManager settings and saved back there.
 * HideReadBurnedButtonSet rewires several handlers so that images go out through
 * DefautBurnImageMessageClicked instead of being inserted into the box.
 */
#region

using RalreRio;
using IMPP.Client.Business.Logon;
using IMPP.Client.Business.MessageReadBurned.WindowFrom;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.UserAuthority;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Utils;
using IMPP.Client.utils;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.UI;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using System;
using IMPP.Client.Business.RosterManager;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using Utilities.Lib.Base.NLog;
using FrmCapture = IMPP.UI.SkinControl.FrmCapture;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.Controls;
using IMPP.Client.Business.ChatManager.ImagesUpload;
using IMPP.Client.Business.Help;

#endregion

namespace IMPP.Client
{
    public partial class UCChatSendMessageBox : UserControl
    {
        /// <summary>
        /// Warning text shown each time an image is rejected for its file size, its pixel size, or
        /// because it cannot be loaded.
        /// </summary>
        public const string IMAGE_SIZE_EXCEEDS_LIMIT = "图片尺寸过大，建议转为文件方式发送。";

        #region --字段定义--

        /// <summary>
        /// Backing field for FaceForm. It stays null until the emoticon popup is first used, and
        /// Dispose only unhooks and closes it if it was created.
        /// </summary>
        private ImagePopup _faceForm = null;

        /// <summary>
        /// Set only by HideReadBurnedButtonSet. While true, a pasted bitmap goes to SendImage,
        /// which raises the read-burn event, instead of being inserted into the box.
        /// </summary>
        private bool _readBurnedTab = false;
        /// <summary>
        /// Copied from the CutImageHideWindow setting when a capture starts. When true,
        /// frmCapture_FormClosed shows and activates CaptrueParentWindow again.
        /// </summary>
        bool isShowThisWindow = false;
        /// <summary>
        /// Set by rtbSendMessage_DragEnter so that the drop handler afterwards gives focus back to
        /// this control.
        /// </summary>
        bool isResetSendBoxFocus;

        /// <summary>
        /// The open @-member popup, or null when there is none. It is cleared when the popup closes
        /// itself, when Escape is pressed, when a search finds no members, and when the text
        /// shrinks back to Atstar.
        /// </summary>
        private IMPP.Client.Forms.frmAtMemberList frmAtList;

        private int Atstar = 0;

        #endregion 字段定义

        #region --属性定义--

        /// <summary>
        /// Chat session passed to the read-burn window by btnburn_Click and used there to find the
        /// open chat form.
        /// </summary>
        public com.vision.smack.Chat ChatObject { get; set; }
        /// <summary>
        /// 操作系统截图
        /// </summary>
        public Image CaptureImage { get; set; }
        /// <summary>
        /// 截屏父窗体
        /// </summary>
        public CCSkinMain CaptrueParentWindow { get; set; }

        /// <summary>
        /// @成员列表窗体
        /// </summary>
        public frmAtMemberList AtMemberList
        {
            get { return frmAtList; }
            set { this.frmAtList = value; }
        }

        /// <summary>
        /// 表情Form
        /// </summary>
        public ImagePopup FaceForm
        {
            // Built on first access. After construction the popup has Selected hooked to
            // _faceForm_AddFace and takes CaptrueParentWindow as its parent, read at that moment.
            // A parent window assigned later does not reach an already built popup.
            get
            {
                if (_faceForm == null)
                {
                    _faceForm = new ImagePopup()
                    {
                        ImagePath = ConfigPath.Common.DefaultEmoticonsPath,
                        CustomImagePath = ConfigPath.User.CustomEmoticonsPath,
                        CanManage = true,
                        ShowDemo = true
                    };
                    _faceForm.Init(24, 24, 6, 6, 15, 6);
                    // If Init loaded no images, the custom emoticon database file Images.db is
                    // deleted and Init runs once more. If the second run also finds nothing, the
                    // popup is kept as it is, with no further retry.
                    if (_faceForm.Images == null || _faceForm.Images.Count < 1)
                    {
                        //创建自定义表情数据库
                        UtilsFile.DeleteFile(_faceForm.CustomImagePath + "Images.db", false);
                        _faceForm.Init(24, 24, 6, 6, 15, 6);
                    }
                    _faceForm.Selected += new ImagePopup.SelectFaceHnadler(_faceForm_AddFace);
                    _faceForm.SetParentWindow(this.CaptrueParentWindow);
                }
                return _faceForm;
            }
        }

        /// <summary>
        /// True while the box is 7 pixels wider than its layout width because a vertical scroll bar
        /// is showing. SetScrollposition flips it, and UCChatSendMessageBox_SizeChanged re-applies
        /// the 7 pixels after each layout.
        /// </summary>
        private bool _isAddWidth;

        private bool _RobotFlag = false;
        /// <summary>
        /// Setting true disables the receipt, emoticon, picture, voice, read-burn and history
        /// controls. Setting false only stores the flag; nothing here enables those controls again.
        /// </summary>
        public bool RobotFlag
        {
            get { return _RobotFlag; }
            set
            {
                _RobotFlag = value;
                if (_RobotFlag)
                {
                    this.cBoxReceipt.Enabled = false;
                    this.btnSmile.Enabled = false;
                    this.btnPicture.Enabled = false;
                    this.btnMic.Enabled = false;
                    this.btnburn.Enabled = false;
                    this.btnChatRecord.Enabled = false;
                }
            }
        }
        #endregion 属性定义

        #region --事件定义--

        public delegate void DefautImageMessageHandle(string fileName);

        public delegate void SendDirectorysHandler(string[] directorys);

        public delegate void SendFilesHandler(string[] files);

        /// <summary>
        /// Raised by the control-level drop handler with the dropped entries that are directories.
        /// It is raised only when at least one exists.
        /// </summary>
        public event SendDirectorysHandler OnSendDirectory;

        /// <summary>
        /// Raised with dropped regular files, and with every path of a pasted file-drop list,
        /// whether file or folder.
        /// </summary>
        public event SendFilesHandler OnSendFiles;

        public delegate void ChatRecordClickHandler();

        public delegate void SendMessageClickHandler();

        public delegate void CloseClickHandler();

        public delegate void ShowMessageManagerHandler();

        public delegate void ClearScreenHandler();

        /// <summary>
        /// The argument tells subscribers the burn button's state; btnburn_Click always passes
        /// false.
        /// </summary>
        public delegate void BurnClickHandler(bool burnclickstate);

        public event ChatRecordClickHandler OnChatRecordClick;

        public event SendMessageClickHandler OnSendMessageClick;

        public event CloseClickHandler OnCloseClick;

        public event ShowMessageManagerHandler OnShowMessageManagerClick;

        public event ClearScreenHandler OnClearScreenClick;

        public event EventHandler OnMicClick;

        public event BurnClickHandler OnBurnClick;

        /// <summary>
        /// The read-burn send path. SendImage raises it once for each path that passes the header,
        /// size and extension checks.
        /// </summary>
        public event DefautImageMessageHandle DefautBurnImageMessageClicked;

        /// <summary>
        /// Lays out the box between the left spacer, the toolbar and the bottom bar. For a 436x166
        /// control the result is 436 - 5 = 431 wide and 166 - 35 - 38 = 93 high, as in the
        /// designer. A scroll-bar widening that is in force is then added back.
        /// </summary>
        private void UCChatSendMessageBox_SizeChanged(object sender, EventArgs e)
        {
            rtbSendMessage.Width = Width - skinPanel1.Width;//右边有先隔一个控件间距，方便调整文本与消息界面的宽度
            rtbSendMessage.Height = Height - toolMenuDown.Height - spnl_Bottom.Height;

            if (_isAddWidth)
            {
                rtbSendMessage.Width += 7;
            }
        }

        /// <summary>
        /// For file drops, any entry whose attributes are exactly Directory causes the folder list
        /// to be stored in the drag data. The list is then extended with that entry. Whatever was
        /// dragged, the control takes focus and flags the drop handler to restore that focus.
        /// </summary>
        private void rtbSendMessage_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                List<string> folders = new List<string>();
                foreach (string item in fileNames)
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(item);
                    if (fi.Attributes == System.IO.FileAttributes.Directory)
                    {
                        e.Data.SetData(folders);
                        folders.Add(item);
                    }
                }
            }

            isResetSendBoxFocus = true;
            this.Focus();
        }

        /// <summary>
        /// Dropped text takes precedence over files and replaces the current selection at the
        /// caret. For file drops, files and folders are raised separately, files first, each only
        /// if subscribed and non-empty, so a mixed drop fires both events.
        /// </summary>
        private void UCChatSendMessageBox_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))//文字
            {
                string text = (string)e.Data.GetData(DataFormats.Text);
                rtbSendMessage.SelectedText = text;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))//文件
            {
                string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                List<string> files = new List<string>();
                List<string> folders = new List<string>();
                foreach (string item in fileNames)
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(item);
                    // Any entry whose attributes include Directory counts as a folder.
                    // Every other entry is sent as a file.
                    if ((fi.Attributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
                    {
                        folders.Add(item);
                    }
                    else
                    {
                        files.Add(item);
                    }
                }

                if (OnSendFiles != null && files.Count > 0)
                {
                    OnSendFiles(files.ToArray());
                }
                if (OnSendDirectory != null && folders.Count > 0)
                {
                    OnSendDirectory(folders.ToArray());
                }
            }

            if (isResetSendBoxFocus)
            {
                this.Focus();
            }
        }

        /// <summary>
        /// Components go first, then the base control. Only when disposing are handlers unhooked
        /// and the captured image and face popup released. The embedded controls of the text box
        /// are disposed before the box, then the other child controls, the background image and the
        /// @ popup. A finalizer call (disposing false) runs only the base dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing)
            {
                rtbSendMessage.DragDrop -= new DragEventHandler(UCChatSendMessageBox_DragDrop);
                rtbSendMessage.Click -= rtbSendMessage_Click;
                rtbSendMessage.TextChanged -= rtbSendMessage_TextChanged;
                rtbSendMessage.KeyDown -= new KeyEventHandler(rtbSendMessage_KeyDown);
                rtbSendMessage.KeyUp -= new KeyEventHandler(rtbSendMessage_KeyUp);
                rtbSendMessage.MouseUp -= new MouseEventHandler(rtbSendMessage_MouseDown);
                rtbSendMessage.Resize -= new EventHandler(rtbSendMessage_Resize);
                SendMenu.Closed -= new ToolStripDropDownClosedEventHandler(SendMenu_Closed);
                SendMenu.Opening -= new CancelEventHandler(SendMenu_Opening);
                toolEnterSendMessage.Click -= new EventHandler(toolEnterSendMessage_Click);
                toolCtrlEnterSendMessage.Click -= new EventHandler(toolCtrlEnterSendMessage_Click);
                if (CaptureImage != null)
                {
                    CaptureImage.Dispose();
                }
                if (_faceForm != null)
                {
                    _faceForm.Selected -= new ImagePopup.SelectFaceHnadler(_faceForm_AddFace);
                    _faceForm.Close();
                }
                CaptrueParentWindow = null;
                if (rtbSendMessage != null)
                {
                    foreach (Control ctrl in rtbSendMessage.Controls)
                    {
                        ctrl.Dispose();
                    }
                    rtbSendMessage.Dispose();
                }
                if (this.Controls.Count > 0)
                {
                    foreach (Control ctrl in this.Controls)
                    {
                        ctrl.Dispose();
                    }
                }
                if (this.BackgroundImage != null)
                {
                    this.BackgroundImage.Dispose();
                }
                if (this.BackgroundImage != null)
                {
                    this.BackgroundImage.Dispose();
                }
                if (frmAtList != null)
                {
                    frmAtList.Dispose();
                    frmAtList = null;
                }
            }

        }
        #endregion


        public event DefautButtonClickHandle DefautButtonClicked;
        public delegate void DefautButtonClickHandle();

        /// <summary>
        /// Raises DefautButtonClicked when it has subscribers and does nothing otherwise.
        /// </summary>
        private void btnShake_Click(object sender, EventArgs e)
        {
            if (this.DefautButtonClicked != null)
            {
                DefautButtonClicked();
            }
        }

        /// <summary>
        /// Handler for FrmCapture closing. A null Image from the capture form means no capture and
        /// skips the insert. A capture is written into the user files folder under a new GUID name,
        /// in PNG format although the name ends in .bmp. It is then inserted at the caret by path,
        /// with focus given before and after. The parent window is re-shown whenever the hide
        /// option was on at the start of the capture.
        /// </summary>
        public void frmCapture_FormClosed(object sender, FormClosedEventArgs e)
        {
            CaptureImage = ((FrmCapture)sender).Image;
            if (CaptureImage != null)
            {
                string Screenshot = ConfigPath.User.FilesPath + System.Guid.NewGuid() + ".bmp";
                System.Windows.Forms.PictureBox ShotImage = new System.Windows.Forms.PictureBox();
                ShotImage.Image = CaptureImage;
                // through a managed file stream: GDI+'s own file save under Mono takes the path's backslashes literally
                using (System.IO.Stream file = System.IO.File.Create(Screenshot)) ShotImage.Image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                SelectFaceArgs e1 = new SelectFaceArgs(new ImageEntity(Screenshot, false));

                rtbSendMessage.Focus();
                rtbSendMessage.InsertImage(e1.Img.FullName, rtbSendMessage.SelectionStart, null);
                rtbSendMessage.Focus();
            }
            if (isShowThisWindow)
            {
                CaptrueParentWindow.Show();
                CaptrueParentWindow.Activate();
            }
        }

        /// <summary>
        /// Text seen by the previous TextChanged call. Events that leave the plain text unchanged
        /// return at once, so the mention logic runs only on real edits.
        /// </summary>
        string _lastInputText = string.Empty;

        /// <summary>
        /// Tracks @-mentions and the scroll-bar width on each text change. ParentForm must be a
        /// frmChatBase (or null), otherwise the cast below throws.
        /// </summary>
        private void rtbSendMessage_TextChanged(object sender, EventArgs e)
        {
            string str = rtbSendMessage.Text;
            if (str.Equals(_lastInputText))
            {
                return;
            }
            _lastInputText = str;
            IMPP.Client.Forms.frmChatBase frmChat = (IMPP.Client.Forms.frmChatBase)this.ParentForm;
            //判断输入是否为@，如果是则调出成员列表
            string[] astrs = str.Substring(0, rtbSendMessage.SelectionStart).Split('@');
            // Splitting the text before the caret on '@' gives more than one part only if an '@'
            // precedes the caret. The last part is the search key: for "hello @li" with the caret
            // at the end, the parts are "hello " and "li", and the key is "li".
            if (astrs.Length > 1)
            {
                string key = astrs[astrs.Length - 1];
                // Mentions are offered only in the two room form types; in other chat forms an '@'
                // has no effect here.
                if ((frmChat.GetType() == typeof(frmReserveChatRoom) || frmChat.GetType() == typeof(frmTempChatRoom)))
                {
                    /*当按题@按键后，若与窗口中上一个@Key相同，则窗体不重复生成，减少提高代码效率
                     * 但应用作用当正常使用状态下非@状态连续输入时，不生成@窗体
                    */
                    if (frmAtList == null || !key.Equals(_lastKey))
                    {
                        // The popup is rebuilt only when none is open or the key changed, so
                        // typing that leaves the key unchanged does not recreate it. The '@'
                        // position is clamped at 0.
                        Atstar = rtbSendMessage.SelectionStart - key.Length - 1;
                        if (Atstar < 0)
                        {
                            Atstar = 0;
                        }
                        FaceForm.Visible = false;
                        this.rtbSendMessage.Focus();
                        _lastKey = key;
                        AtMenu((com.vision.smack.muc.ChatRoom)frmChat.BaseChat, key, Atstar);
                        if (!FaceForm.Visible)
                        {
                            this.rtbSendMessage.Focus();
                        }
                        this.CausesValidation = true;

                    }
                }
            }

            //设置滚动条显示
            SetScrollposition();

            //@内容被删除时关闭成员列表窗体
            if (frmAtList != null)
            {
                // Once the text is no longer than the '@' position, the mention has been deleted,
                // so the popup is closed and forgotten.
                if ((rtbSendMessage.TextLength == Atstar || rtbSendMessage.TextLength < Atstar))
                {
                    frmAtList.Close();
                    frmAtList = null;
                }
            }

        }

        #region --方法--

        /// <summary>
        /// InitializeComponent must run first because it creates every control used below. The
        /// session colour overrides the designer colours, the drag handlers are attached here
        /// rather than in the designer, and the IME mode set here replaces the designer value.
        /// </summary>
        public UCChatSendMessageBox()
        {
            InitializeComponent();
            rtbSendMessage.BackColor = IMPPManager.SessionColor;
            this.skinPanel1.BackColor = IMPPManager.SessionColor;
            this.toolMenuDown.BackColor = IMPPManager.SessionColor;
            this.spnl_Bottom.BackColor = IMPPManager.SessionColor;
            //Set to true to enable drag and drop capability.
            rtbSendMessage.AllowDrop = true;
            //用户权限初始化
            InitAuthority();

            rtbSendMessage.DragEnter += new DragEventHandler(rtbSendMessage_DragEnter);
            rtbSendMessage.DragDrop += new DragEventHandler(UCChatSendMessageBox_DragDrop);
            this.SizeChanged += new EventHandler(UCChatSendMessageBox_SizeChanged);
            this.rtbSendMessage.ImeMode = ImeMode.OnHalf;
            //消息是否以回执方式发送的消息提示
            string tt = "选择发送回执消息，可即时了解消息被查看" + Environment.NewLine + "的情况";
            toolTipInfo.SetToolTip(this.cBoxReceipt, tt);
            //发送消息快捷键
            string sendMsgKeyPress = ConfigSystemManager.GetSettingsInstance.SendMsgKeyPress;
            // The send-button tooltip follows the SendMsgKeyPress setting. Values other than
            // "Enter" and "CtrlEnter" leave it empty.
            string showAtContent = string.Empty;
            if (sendMsgKeyPress == "Enter")
            {
                showAtContent = "按Enter键发送消息，按Ctrl+Enter键换行";
            }
            else if (sendMsgKeyPress == "CtrlEnter")
            {
                showAtContent = "按Ctrl+Enter键发送消息，按Enter键换行";
            }
            toolTipInfo.SetToolTip(this.btnSend, showAtContent);

        }


        /// <summary>
        /// 隐藏移动端没有的功能
        /// </summary>
        public void HideMobileDevice()
        {
            this.cBoxReceipt.Visible = false;
            this.btnSmile.Visible = false;
            this.btnburn.Visible = false;
        }

        public ChatRichTextBox GetChatRichTextBox()
        {
            return rtbSendMessage;
        }

        public SkinCheckBox GetReceiptCheckBox()
        {
            return cBoxReceipt;
        }

        /// <summary>
        /// 右键Menu,复制/粘贴
        /// </summary>
        public void LoadSendContextMenu(MouseEventArgs e)
        {
            // A new menu and new items are built on every right-click; none are kept on the
            // control. Copy is disabled when SelectedText is empty. The menu opens at the mouse
            // position relative to the text box.
            ContextMenuStrip menu = new ContextMenuStrip();
            ToolStripMenuItem tmiCut = new ToolStripMenuItem("剪切", ResManager<Image>.Resource("CutHS"));
            ToolStripMenuItem tmiCopy = new ToolStripMenuItem("复制", ResManager<Image>.Resource("CopyHS"));
            ToolStripMenuItem tmiPaste = new ToolStripMenuItem("粘贴", ResManager<Image>.Resource("PasteHS"));
            ToolStripMenuItem tmiFont = new ToolStripMenuItem("字体", ResManager<Image>.Resource("FontDialogHS"));
            ToolStripMenuItem tmiPic = new ToolStripMenuItem("图片", ResManager<Image>.Resource("InsertPictureHS"));
            //Set the tags
            tmiCut.Enabled = true;
            tmiCopy.Enabled = true;
            tmiPaste.Enabled = true;
            tmiFont.Enabled = true;
            tmiPic.Enabled = true;

            //add them to 'menu' and attach their individual event handlers to the Click event handler
            menu.Items.Add(tmiCut);
            tmiCut.Click += new EventHandler(tmiCut_Click);
            menu.Items.Add(tmiCopy);
            tmiCopy.Click += new EventHandler(tmiCopy_Click);
            menu.Items.Add(tmiPaste);
            tmiPaste.Click += new EventHandler(tmiPaste_Click);
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(tmiFont);
            tmiFont.Click += new EventHandler(tmiFont_Click);
            menu.Items.Add(tmiPic);
            tmiPic.Click += new EventHandler(tmiPic_Click);
            if (string.IsNullOrEmpty(rtbSendMessage.SelectedText))
            {
                tmiCopy.Enabled = false;
            }
            menu.Show(rtbSendMessage, e.Location);

        }

        /// <summary>
        /// The menu text is built from the configured hotkey letter, and the split button's tooltip
        /// copies it. Called on mouse enter and on drop-down opening, so a changed setting shows
        /// without restarting.
        /// </summary>
        public void ResetScreenShotHotKey()
        {
            ToolItemPrint.Text = "屏幕截图 Ctrl+Alt+" + ConfigSystemManager.GetSettingsInstance.ScreenShotHotKey;
            this.btnScreen.ToolTipText = ToolItemPrint.Text;
        }

        /// <summary>
        /// Fills or refreshes the @ popup for a room and search key. An existing popup is emptied
        /// first, and a search with no results closes it and returns. The popup is placed below the
        /// caret, converted to screen coordinates through this control, and its width is always 90.
        /// </summary>
        public void AtMenu(com.vision.smack.muc.ChatRoom chatroom, string key, int atstar)
        {
            if (frmAtList != null)
            {
                frmAtList.GetListBox().Items.Clear();
            }
            List<GroupMemberInfo> plist = GroupMemberManager.SearchMember(chatroom,
                key);

            if (plist.Count == 0)
            {
                if (frmAtList != null)
                {
                    frmAtList.Close();
                    frmAtList = null;
                }

                return;
            }
            List<SkinListBoxItem> Itemlist = new List<SkinListBoxItem>();
            for (int i = 0; i < plist.Count; i++)
            {
                // Only the first five search results are considered; excluded reserved entries
                // still count toward the five.
                if (i < 5 && plist[i] != null)
                {
                    SkinListBoxItem plistitem = new SkinListBoxItem();
                    plistitem.Tag = plist[i].Jid;
                    plistitem.HoverText = " " + plist[i].Name;
                    // Display text is cut to its first five characters plus "..." when HoverText
                    // is longer than 4. Name "Alice" gives HoverText " Alice" (6 chars) and Text "
                    // Alic...". "Bob" gives " Bob" (4 chars), which is kept whole. '&' is doubled
                    // so it is not taken as a mnemonic.
                    if (plistitem.HoverText.Length > 4)
                    {
                        plistitem.Text = plistitem.HoverText.Substring(0, 5).Replace("&", "&&") + "...";
                    }
                    else
                    {
                        plistitem.Text = plistitem.HoverText;
                    }

                    // Members whose Jid starts with "reserved" (the lowercased literal) are never
                    // listed.
                    if (!plist[i].Jid.StartsWith("RESERVED".ToLower()))//禁止@保留关键字‘RESERVED’
                        Itemlist.Add(plistitem);
                }
            }

            if (frmAtList == null)
            {
                // A new popup gets the items, the '@' index and the text box, and reports its own
                // closing through OnFrmclosed. It is shown topmost with its first item selected.
                frmAtList = new frmAtMemberList(Itemlist, atstar, rtbSendMessage);
                frmAtList.OnFrmclosed += frmAtList_OnFrmclosed;

                #region 计算要显示的AtList的坐标
                Point p = GetChatRichTextBox().GetPositionFromCharIndex(rtbSendMessage.SelectionStart);
                var np = this.PointToScreen(p);
                frmAtList.StartPosition = FormStartPosition.Manual;
                frmAtList.Location = new Point(np.X + 2, np.Y + rtbSendMessage.Font.Height + 35);
                #endregion

                frmAtList.TopMost = true;
                frmAtList.Show();
                frmAtList.GetListBox().SelectedItem = 0;
            }
            else
            {
                #region 计算要显示的AtList的坐标
                Point p = GetChatRichTextBox().GetPositionFromCharIndex(rtbSendMessage.SelectionStart);
                var np = this.PointToScreen(p);
                frmAtList.Location = new Point(np.X + 2, np.Y + rtbSendMessage.Font.Height + 35);
                #endregion

                frmAtList.GetListBox().Items.AddRange(Itemlist.ToArray());
                // An existing popup is resized to 22 pixels per item. For example, 3 items give a
                // 66 pixel list and a 68 pixel form; a single item gives a 24 pixel form.
                frmAtList.GetListBox().Height = Itemlist.Count * 22;
                if (Itemlist.Count == 1)
                {
                    frmAtList.Height = 24;
                }
                else
                {
                    frmAtList.Height = Itemlist.Count * 22 + 2;
                }

            }

            frmAtList.Width = 90;
        }
        #endregion

        #region --隐藏/显示编辑控件--
        /// <summary>
        /// 隐藏编辑控件
        /// </summary>
        public void HideEditControl()
        {
            //获得编辑框的截图，放到缓存中
            Point p = this.PointToScreen(rtbSendMessage.Location);
            // Copies the screen area under the text box into a bitmap and puts it in
            // picAvoidBlink, which fills the same area behind the box. Hiding the box then leaves
            // that still image in view. The bitmap stays in picAvoidBlink until another call
            // replaces it.
            Bitmap b = new Bitmap(rtbSendMessage.Width, rtbSendMessage.Height);
            Size s = new Size(rtbSendMessage.Width, rtbSendMessage.Height);
            Graphics g = Graphics.FromImage(b);
            g.CopyFromScreen(p, new Point(0, 0), s, CopyPixelOperation.SourceCopy);
            g.Dispose();
            picAvoidBlink.Image = b;

            //虚拟图像显示
            rtbSendMessage.Visible = false;
        }

        /// <summary>
        /// 显示编辑控件
        /// </summary>
        public void ShowEditControl()
        {
            // Only restores the box; the snapshot stays in picAvoidBlink underneath.
            rtbSendMessage.Visible = true;
        }
        #endregion

        #region --阅读消失相关--
        /// <summary>
        /// 隐藏阅后即焚按钮
        /// </summary>
        public void HideReadBurn()
        {
            btnburn.Visible = false;
        }

        /// <summary>
        /// Switches the control to read-burn mode. The burn button becomes an exit that runs
        /// btnClose_Click, the picture button sends through BurnPicture_Send, drops go to
        /// rtbSendMessage_DragDrop, and the right-click menu is removed. Meant to be called once: a
        /// second call attaches the replacement handlers again, so they would fire twice.
        /// </summary>
        public void HideReadBurnedButtonSet()
        {
            _readBurnedTab = true;
            this.btnFont.Visible = false;
            this.btnSmile.Visible = false;
            this.btnScreen.Visible = false;
            this.btnburn.ToolTipText = "退出";
            this.cBoxReceipt.Visible = false;
            this.btnChatRecord.Visible = false;
            this.btnClose.Visible = false;
            this.rtbSendMessage.MouseUp -= rtbSendMessage_MouseDown;
            this.btnburn.Click -= new EventHandler(btnburn_Click);
            this.btnburn.Click += new EventHandler(btnClose_Click);
            this.btnPicture.Click -= new EventHandler(btnPicture_Click);
            this.btnPicture.Click += new EventHandler(BurnPicture_Send);
            this.rtbSendMessage.DragDrop -= new DragEventHandler(UCChatSendMessageBox_DragDrop);
            this.rtbSendMessage.DragDrop += new DragEventHandler(rtbSendMessage_DragDrop);
            this.btnburn.Image = IMPP.Client.Business.ResourceManage.ResManager<Image>.Resource("message_QuitBurn");
            this.btnburn.Size = new Size(55, 24);
            rtbSendMessage.Focus();
        }
        #endregion

        /// <summary>
        /// The dialog opens with the box's current font and colour. On OK both apply to the whole
        /// box and are persisted by SaveConfig. Focus returns to the box even after Cancel.
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            fd.Color = rtbSendMessage.ForeColor;
            fd.ShowColor = true;
            fd.AllowScriptChange = false;
            fd.Font = rtbSendMessage.Font;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                rtbSendMessage.Font = fd.Font;
                rtbSendMessage.ForeColor = fd.Color;
                SaveConfig(fd);
            }
            rtbSendMessage.Focus();
        }

        /// <summary>
        /// 打开表情窗体
        /// </summary>
        private void btnSmile_Click(object sender, EventArgs e)
        {
            // Ignored while the box is disabled. The popup opens at the mouse position, with the
            // button height passed so it can place itself next to the button.
            if (!rtbSendMessage.Enabled) return;
            FaceForm.Show(Control.MousePosition.X, Control.MousePosition.Y, ((ToolStripButton)sender).Height);
        }

        /// <summary>
        /// 自定义表情被选择后触发的事件。
        /// 可以得到表情列表中的表情对象Img )
        /// </summary>
        private void _faceForm_AddFace(object sender, SelectFaceArgs e)
        {
            // Inserts the chosen emoticon by file path at the caret; ignored while the box is
            // disabled.
            if (!rtbSendMessage.Enabled) return;
            rtbSendMessage.Focus();
            rtbSendMessage.InsertImage(e.Img.FullName, rtbSendMessage.SelectionStart, null);
            rtbSendMessage.Focus(); 
        }

        /// <summary>
        /// 发送按钮下拉菜单单击事件委托
        /// </summary>
        /// <param name="sendMessageType"></param>
        private void SaveDropDownMenu(string sendMessageType)
        {
            // Stores "Enter" or "CtrlEnter", refreshes the send-button tooltip and saves.
            // rtbSendMessage_KeyDown reads the setting on every key press, so the change applies
            // at once.
            ConfigSystemModel settingConfig = ConfigSystemManager.GetSettingsInstance;
            settingConfig.SendMsgKeyPress = sendMessageType;

            string showAtContent = string.Empty;
            if (sendMessageType == "Enter")
            {
                showAtContent = "按Enter键发送消息，按Ctrl+Enter键换行";
            }
            else if (sendMessageType == "CtrlEnter")
            {
                showAtContent = "按Ctrl+Enter键发送消息，按Enter键换行";
            }
            toolTipInfo.SetToolTip(this.btnSend, showAtContent);
            ConfigSystemManager.SaveSettings(settingConfig, true);
        }


        /// <summary>
        /// BurnPicture发送图片
        /// </summary>
        private void BurnPicture_Send(object sender, EventArgs e)
        {
            // Read-burn variant of picture selection: nothing is inserted into the box. The chosen
            // paths go to SendImage, which raises DefautBurnImageMessageClicked for each accepted
            // image.
            OpenFileDialog openfileDlg = new OpenFileDialog();
            openfileDlg.Multiselect = true;
            openfileDlg.Title = "请选择文件";
            openfileDlg.Filter =
                "文件(*.gif *.jpeg *.jpg *.bmp *.png)|*.gif;*.jpeg;*.jpg;*.bmp;*.png|" +
                "gif(*.gif)|*.gif|jpeg(*.jpeg)|*.jpeg|" +
                "jpg(*.jpg)|*.jpg|bmp(*.bmp)|*.bmp|png(*png)|*.png";

            if (DialogResult.OK == openfileDlg.ShowDialog())
            {
                string[] FilePath = openfileDlg.FileNames;
                SendImage(FilePath);
            }
            rtbSendMessage.Focus();
        }

        /// <summary>
        /// 选择图片插入发送框
        /// </summary>
        private void btnPicture_Click(object sender, EventArgs e)
        {
            // Each selected file is checked in order. A file over the size limit, larger than 5000
            // pixels in width or height, or unable to load ends the whole loop and the method, so
            // later files are skipped. A file whose header is not an image is skipped quietly.
            // Files with an accepted extension are inserted, and the result of each insert is
            // recorded.
            if (!rtbSendMessage.Enabled) return;
            List<bool> insertResults = new List<bool>();
            OpenFileDialog openfileDlg = new OpenFileDialog();
            openfileDlg.Multiselect = true;
            openfileDlg.Title = "请选择文件";
            openfileDlg.Filter =
                "文件(*.gif *.jpeg *.jpg *.bmp *.png)|*.gif;*.jpeg;*.jpg;*.bmp;*.png|" +
                "gif(*.gif)|*.gif|jpeg(*.jpeg)|*.jpeg|" +
                "jpg(*.jpg)|*.jpg|bmp(*.bmp)|*.bmp|png(*png)|*.png";

            if (DialogResult.OK == openfileDlg.ShowDialog())
            {
                foreach (string fileName in openfileDlg.FileNames)
                {
                    string fileSize = UtilsFile.GetFileSize(new System.IO.FileInfo(fileName).Length);
                    if (CheckImageSizeExceeded(fileSize))
                    {
                        return;
                    }
                    if (!FileIsImage(fileName))
                    {
                        continue;
                    }

                    //宽高大于5000的图片按尺寸异常处理
                    try
                    {
                        Image img = UtilsFile.GetBytesImage(fileName);
                        if (img.Width > 5000 || img.Height > 5000)
                        {
                            MessageBoxEx.Show(IMAGE_SIZE_EXCEEDS_LIMIT, "信息提示", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
                        MessageBoxEx.Show(IMAGE_SIZE_EXCEEDS_LIMIT, "信息提示", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }

                    string fileExt = System.IO.Path.GetExtension(fileName).ToLower();
                    if (fileExt == ".gif" || fileExt == ".jpg" || fileExt == ".jpeg" || fileExt == ".bmp" || fileExt.Equals(".png"))
                    {
                        insertResults.Add(rtbSendMessage.InsertImage(fileName, rtbSendMessage.SelectionStart, null));
                    }
                }
            }
            rtbSendMessage.Focus();
            // InsertImage returned false for at least one file, so a single message covers all of
            // them. The early returns above skip this message and the refocus.
            if (insertResults.Contains(false))
            {
                MessageBoxEx.Show("图片尺寸过大，请以文件方式发送。", "信息提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        #region --KeyUp/KeyDown--

        /// <summary>
        /// Handles the send shortcut, then custom cut, copy and paste for embedded objects, then
        /// keys for the @ popup.
        /// </summary>
        private void rtbSendMessage_KeyDown(object sender, KeyEventArgs e)
        {

            //判断ctrl+enter键是否入发
            string sendMsgKeyPress = ConfigSystemManager.GetSettingsInstance.SendMsgKeyPress;
            // Enter without Ctrl sends when the setting is "Enter"; Ctrl+Enter sends when it is
            // "CtrlEnter". The other combination falls through and reaches the box as normal
            // input.
            if (!e.Control && e.KeyCode == Keys.Return && sendMsgKeyPress == "Enter")
            {
                btnSend.PerformClick();
                // The box stays read-only until the key is released (rtbSendMessage_KeyUp) or
                // clicked (rtbSendMessage_Click).
                rtbSendMessage.ReadOnly = true;
                e.Handled = true;
                return;
            }
            if (e.Control && e.KeyCode == Keys.Return && sendMsgKeyPress == "CtrlEnter")
            {
                btnSend.PerformClick();
                rtbSendMessage.ReadOnly = true;
                e.Handled = true;
                return;
            }



            #region --自定义复制粘贴方法--
            if ((e.Control) && (e.KeyCode == Keys.V))//Ctrl+V
            {
                ProcessPaste(sender, e);
            }
            if ((e.Control) && (e.KeyCode == Keys.X))//Ctrl+X
            {
                // For an object selection, the control under the selection start decides: file
                // cards are never cut, and a GIF has its source image put on the clipboard before
                // the selection is removed. A selection with no control behind it falls back to
                // the box's own Cut.
                if (rtbSendMessage.SelectionType == RichTextBoxSelectionTypes.Object)
                {
                    int selectionStart = rtbSendMessage.SelectionStart;
                    System.Drawing.Point point = rtbSendMessage.GetPositionFromCharIndex(selectionStart);
                    Control ctrl = rtbSendMessage.GetControl(point);
                    if (ctrl != null)
                    {
                        if (ctrl.GetType() == typeof(UC_ChatFile))
                        {
                            return;
                        }
                        else if (ctrl.GetType() == typeof(GifBox))
                        {
                            string fileName = rtbSendMessage.fnGetPointFileName(point);
                            if (fileName != null)
                            {
                                Clipboard.SetImage(System.Drawing.Image.FromFile(fileName));
                            }
                            rtbSendMessage.SelectedText = "";
                            return;
                        }
                    }
                    else
                    {
                        rtbSendMessage.Cut();
                    }
                }
                else if (rtbSendMessage.SelectionType.ToString().Contains("Text"))
                {
                    rtbSendMessage.Cut();
                }
            }
            if ((e.Control) && (e.KeyCode == Keys.C))//Ctrl+C
            {
                if (rtbSendMessage.SelectionType == RichTextBoxSelectionTypes.Object)
                {
                    int selectionStart = rtbSendMessage.SelectionStart;
                    System.Drawing.Point point = rtbSendMessage.GetPositionFromCharIndex(selectionStart);
                    Control ctrl = rtbSendMessage.GetControl(point);
                    if (ctrl != null)
                    {
                        if (ctrl.GetType() == typeof(UC_ChatFile))
                        {
                            return;
                        }
                        else if (ctrl.GetType() == typeof(GifBox))
                        {
                            string fileName = rtbSendMessage.fnGetPointFileName(point);
                            if (fileName != null)
                            {
                                // The data object carries a MyGifBox, with the GIF path and image,
                                // plus a plain bitmap. Stored by type, the MyGifBox appears as the
                                // "RalreRio.MyGifBox" format that ProcessPaste checks first, so
                                // pasting in this box re-inserts the animated file.
                                DataObject dataObject = new DataObject();
                                MyGifBox myGifBox = new MyGifBox
                                {
                                    GifPath = ((GifBox)ctrl).FileName,
                                    Img = System.Drawing.Image.FromFile(fileName)
                                };

                                dataObject.SetData(myGifBox);
                                dataObject.SetData(DataFormats.Bitmap, System.Drawing.Image.FromFile(fileName));
                                Clipboard.SetDataObject(dataObject);
                                //处理过之后就将其标为true，是系统默认不再执行操作，解决贴gif动态图片时，复制操作变成粘贴的问题
                                e.Handled = true;
                            }
                        }
                    }
                    else
                    {
                        rtbSendMessage.Copy();
                    }
                }
                else if (rtbSendMessage.SelectionType.ToString().Contains("Text"))
                {
                    rtbSendMessage.Copy();
                }
            }
            #endregion --自定义复制粘贴方法--

            //按下ESC退出@Frm
            if (!e.Control && (e.KeyCode == Keys.Escape) && frmAtList != null)
            {
                frmAtList.Close();
                frmAtList = null;
            }
            if (frmAtList != null)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    frmAtList.Focus();
                    frmAtList.GetListBox().SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Raises OnChatRecordClick when it has subscribers.
        /// </summary>
        private void btnChatRecord_ButtonClick(object sender, EventArgs e)
        {
            if (OnChatRecordClick != null)
            {
                OnChatRecordClick();
            }
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Raises OnCloseClick when it has subscribers. In read-burn mode the burn button is
            // also wired here.
            if (OnCloseClick != null)
            {
                OnCloseClick();
            }
        }

        /// <summary>
        /// Ignored while the box is disabled or empty; the host form reads the box contents itself
        /// when OnSendMessageClick fires.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (!rtbSendMessage.Enabled) return;
            if (rtbSendMessage.TextLength < 1)
                return;
            if (OnSendMessageClick != null)
            {
                OnSendMessageClick();
            }
            rtbSendMessage.Focus();
        }

        private void toolShowMessageManager_Click(object sender, EventArgs e)
        {
            if (OnShowMessageManagerClick != null)
            {
                OnShowMessageManagerClick();
            }
        }

        private void toolClearScreen_Click(object sender, EventArgs e)
        {
            if (OnClearScreenClick != null)
            {
                OnClearScreenClick();
            }
            rtbSendMessage.Focus();
        }

        /// <summary>
        /// Clears the read-only state that the send shortcut set on key down.
        /// </summary>
        private void rtbSendMessage_KeyUp(object sender, KeyEventArgs e)
        {
            rtbSendMessage.ReadOnly = false;
        }

        #endregion --KeyUp/KeyDown--

        #region --鼠标点击事件（MouseDown）--

        /// <summary>
        /// Wired to MouseUp in the designer despite its name. A right-click shows the custom menu
        /// unless the selection sits on an AtOtherLable control.
        /// </summary>
        private void rtbSendMessage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (rtbSendMessage.SelectionType == RichTextBoxSelectionTypes.Object)
                {
                    int selectionStart = rtbSendMessage.SelectionStart;
                    System.Drawing.Point point = rtbSendMessage.GetPositionFromCharIndex(selectionStart);
                    Control ctrl = rtbSendMessage.GetControl(point);
                    if (ctrl != null && ctrl.GetType() == typeof(AtOtherLable))
                    {
                        return;
                    }
                }
                LoadSendContextMenu(e);
            }
        }

        /// <summary>
        /// 点击富文本框
        /// </summary>
        private void rtbSendMessage_Click(object sender, EventArgs e)
        {
            // A click also clears the read-only state left by the send shortcut.
            if (rtbSendMessage.ReadOnly)
            {
                rtbSendMessage.ReadOnly = false;
            }
        }

        #endregion --鼠标点击事件（MouseDown）--

        #region --MenuItem Event--
        /// <summary>
        /// 剪贴
        /// </summary>
        private void tmiCut_Click(object sender, EventArgs e)
        {
            // Menu version of the Ctrl+X handling: file cards stay, GIFs put their image on the
            // clipboard and are removed, and other selections use the box's own Cut.
            if (rtbSendMessage.SelectionType == RichTextBoxSelectionTypes.Object)
            {
                int selectionStart = rtbSendMessage.SelectionStart;
                System.Drawing.Point point = rtbSendMessage.GetPositionFromCharIndex(selectionStart);
                Control ctrl = rtbSendMessage.GetControl(point);
                if (ctrl != null)
                {
                    if (ctrl.GetType() == typeof(UC_ChatFile))
                    {
                        return;
                    }
                    else if (ctrl.GetType() == typeof(GifBox))
                    {
                        string fileName = rtbSendMessage.fnGetPointFileName(point);
                        if (fileName != null)
                        {
                            Clipboard.SetImage(System.Drawing.Image.FromFile(fileName));
                        }
                        rtbSendMessage.SelectedText = "";
                        return;
                    }
                }
                else
                {
                    rtbSendMessage.Cut();
                    return;
                }
            }
            else if (rtbSendMessage.SelectionType.ToString().Contains("Text"))
            {
                rtbSendMessage.Cut();
            }
        }

        /// <summary>
        /// 复制到剪贴板
        /// </summary>
        private void tmiCopy_Click(object sender, EventArgs e)
        {
            // Menu version of the Ctrl+C handling: a GIF puts both the MyGifBox and a bitmap on
            // the clipboard, and other selections use the box's own Copy.
            if (rtbSendMessage.SelectionType == RichTextBoxSelectionTypes.Object)
            {
                int selectionStart = rtbSendMessage.SelectionStart;
                System.Drawing.Point point = rtbSendMessage.GetPositionFromCharIndex(selectionStart);
                Control ctrl = rtbSendMessage.GetControl(point);
                if (ctrl != null)
                {
                    if (ctrl.GetType() == typeof(UC_ChatFile))
                    {
                        return;
                    }
                    else if (ctrl.GetType() == typeof(GifBox))
                    {
                        string fileName = rtbSendMessage.fnGetPointFileName(point);
                        if (fileName != null)
                        {
                            DataObject dataObject = new DataObject();
                            MyGifBox myGifBox = new MyGifBox
                            {
                                GifPath = ((GifBox)ctrl).FileName,
                                Img = System.Drawing.Image.FromFile(fileName)
                            };

                            dataObject.SetData(myGifBox);
                            dataObject.SetData(DataFormats.Bitmap, System.Drawing.Image.FromFile(fileName));
                            Clipboard.SetDataObject(dataObject);
                        }
                        return;
                    }
                }
                else
                {
                    rtbSendMessage.Copy();
                    return;
                }
            }
            else if (rtbSendMessage.SelectionType.ToString().Contains("Text"))
            {
                rtbSendMessage.Copy();
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        private void tmiPaste_Click(object sender, EventArgs e)
        {
            //调用键盘事件的处理
            ProcessPaste(sender, new KeyEventArgs(Keys.V));
        }

        #region --字体设置--
        /// <summary>
        /// 设置字体
        /// </summary>
        private void tmiFont_Click(object sender, EventArgs e)
        {
            // Same as btnFont_Click except that focus is not returned to the box afterwards.
            FontDialog fd = new FontDialog();
            fd.Color = rtbSendMessage.ForeColor;
            fd.ShowColor = true;
            fd.AllowScriptChange = false;
            fd.Font = rtbSendMessage.Font;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                rtbSendMessage.Font = fd.Font;
                rtbSendMessage.ForeColor = fd.Color;
                SaveConfig(fd);
            }
        }
        #endregion

        /// <summary>
        /// 插入图片
        /// </summary>
        private void tmiPic_Click(object sender, EventArgs e)
        {
            // Unlike btnPicture_Click, this inserts every file with an accepted extension without
            // header, file size or pixel size checks, and ignores InsertImage's result.
            OpenFileDialog openfileDlg = new OpenFileDialog();
            openfileDlg.Multiselect = true;
            openfileDlg.Title = "请选择文件";
            openfileDlg.Filter =
                "文件(*.gif *.jpeg *.jpg *.bmp *.png)|*.gif;*.jpeg;*.jpg;*.bmp;*.png|" +
                "gif(*.gif)|*.gif|jpeg(*.jpeg)|*.jpeg|" +
                "jpg(*.jpg)|*.jpg|bmp(*.bmp)|*.bmp|png(*png)|*.png";
            if (DialogResult.OK == openfileDlg.ShowDialog())
            {
                foreach (string strFileName in openfileDlg.FileNames)
                {
                    string fileExt = System.IO.Path.GetExtension(strFileName).ToLower();
                    if (fileExt == ".gif" || fileExt == ".jpg" || fileExt == ".jpeg" || fileExt == ".bmp" || fileExt.Equals(".png"))
                    {
                        rtbSendMessage.InsertImage(strFileName, rtbSendMessage.SelectionStart, null);
                    }
                }
            }
        }

        #endregion --MenuItem Event--

        /// <summary>
        /// WS_VSCROLL is the window-style bit for a vertical scroll bar, and GWL_STYLE is the index
        /// GetWindowLong uses to read the style.
        /// </summary>
        private const int WS_VSCROLL = 0x00200000;
        private const int GWL_STYLE = -16;
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hwnd, int nIndex);
        /// <summary>
        /// Returns false before a handle exists, because reading Handle would force the window to
        /// be created.
        /// </summary>
        internal static bool IsVerticalScrollBarVisible(Control ctrl)
        {
            if (!ctrl.IsHandleCreated) return false;
            return (GetWindowLong(ctrl.Handle, GWL_STYLE) & WS_VSCROLL) != 0;
        }

        #region --截图--

        /// <summary>
        /// Also wired to the drop-down's first item. With the hide option on and a parent window
        /// set, the parent is hidden and repainted. The open form whose title matches the active
        /// window's (read into a 50-character buffer) is then refreshed together with the other
        /// chat and settings forms and the main form. Plugin screenshot buttons are copied into new
        /// tool items, and the capture form opens non-modally.
        /// </summary>
        private void btnScreen_ButtonClick(object sender, EventArgs e)
        {
            if (!rtbSendMessage.Enabled) return;

            isShowThisWindow = ConfigSystemManager.GetSettingsInstance.CutImageHideWindow;
            if (isShowThisWindow && CaptrueParentWindow != null)
            {
                CaptrueParentWindow.Hide();
                CaptrueParentWindow.Refresh();
                CaptrueParentWindow.Update();

                IntPtr activeForm = Utils.GetActiveWindow();
                StringBuilder sbString = new StringBuilder(50);
                Utils.GetWindowText(activeForm, sbString, 50);
                foreach (Form item in Application.OpenForms)
                {
                    if (item.Text.Equals(sbString.ToString()))
                    {
                        RefreshForm(item, CaptrueParentWindow);
                        frmMain motherForm = IMPPManager.Instance.frmMain;
                        if(motherForm != null)
                            motherForm.Refresh();
                        item.Refresh();
                        break;
                    }
                }
            }
            List<ToolButton> tbtns = new List<ToolButton>();
            List<SrceenshotToolItem> tbtns2 = new List<SrceenshotToolItem>();
            foreach (SrceenshotToolItem item in UtilsPlugin.ScreenshotBtns)
            {
                tbtns2.Add(new SrceenshotToolItem
                {
                    BtnImgPath = item.BtnImgPath,
                    BtnImage = item.BtnImage,
                    MenuName = item.MenuName,
                    Name = item.MenuName,
                    Text = item.MenuName,
                    MainPluginObject = item.MainPluginObject
                });
            }

            tbtns.AddRange(tbtns2);

            FrmCapture frmCapture = new FrmCapture(tbtns);
            frmCapture.FormClosed +=
                new FormClosedEventHandler(frmCapture_FormClosed);
            frmCapture.Show();
        }

        /// <summary>
        /// 截图时是否隐藏当前窗口
        /// </summary>
        private void toolCutImageHideWindow_Click(object sender, EventArgs e)
        {
            // Toggles the check mark and saves it straight to settings; btnScreen_ButtonClick
            // reads the setting at the start of each capture.
            toolCutImageHideWindow.Checked = !toolCutImageHideWindow.Checked;

            ConfigSystemModel settingConfig = ConfigSystemManager.GetSettingsInstance;
            settingConfig.CutImageHideWindow = toolCutImageHideWindow.Checked;
            ConfigSystemManager.SaveSettings(settingConfig, true);
        }

        /// <summary>
        /// Brings the check mark and hotkey text in line with current settings each time the
        /// drop-down opens.
        /// </summary>
        private void btnScreen_DropDownOpening(object sender, EventArgs e)
        {
            toolCutImageHideWindow.Checked = ConfigSystemManager.GetSettingsInstance.CutImageHideWindow;
            ResetScreenShotHotKey();
        }

        /// <summary>
        /// 发送按钮下拉菜单事件
        /// </summary>
        private void btnSendMenu_Click(object sender, EventArgs e)
        {
            // Keeps the arrow button drawn as pressed while the menu is open; SendMenu_Closed
            // resets it. The menu opens 5 pixels below the button.
            btnSendMenu.StopState = StopStates.Down;
            SendMenu.Show(btnSendMenu, new Point(0, btnSendMenu.Height + 5));
        }

        private void toolEnterSendMessage_Click(object sender, EventArgs e)
        {
            SaveDropDownMenu("Enter");
        }

        private void toolCtrlEnterSendMessage_Click(object sender, EventArgs e)
        {
            SaveDropDownMenu("CtrlEnter");
        }

        /// <summary>
        /// Marks the active send mode with a check image. Values other than "Enter" and "CtrlEnter"
        /// leave both images as they were.
        /// </summary>
        private void SendMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string sendMsgKeyPress = ConfigSystemManager.GetSettingsInstance.SendMsgKeyPress;

            switch (sendMsgKeyPress)
            {
                case "Enter":
                    toolEnterSendMessage.Image = ResManager<Image>.Resource("menu_check");
                    toolCtrlEnterSendMessage.Image = null;
                    break;
                case "CtrlEnter":
                    toolEnterSendMessage.Image = null;
                    toolCtrlEnterSendMessage.Image = ResManager<Image>.Resource("menu_check");
                    break;
            }
        }

        /// <summary>
        /// Returns the arrow button to its normal look set back from the pressed look.
        /// </summary>
        private void SendMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            btnSendMenu.StopState = StopStates.Generic;
        }
        #endregion

        /// <summary>
        /// Ignored while the box is disabled; otherwise forwards the original sender and arguments
        /// to OnMicClick.
        /// </summary>
        private void btnMic_Click(object sender, EventArgs e)
        {
            if (!rtbSendMessage.Enabled) return;
            if (OnMicClick != null)
            {
                OnMicClick(sender, e);
            }
        }

        /// <summary>
        /// Refreshes the hotkey text so the tooltip shown on hover is current.
        /// </summary>
        private void btnScreen_MouseEnter(object sender, EventArgs e)
        {
            ResetScreenShotHotKey();
        }

        #region --加载不同模块下的配置--
        /// <summary>
        /// Persists the chosen font. Vertical GDI fonts are stored with an '@' in front of the
        /// name; size, style text and colour name are saved alongside. For a colour without a known
        /// name, Color.Name gives its ARGB value in hex.
        /// </summary>
        private void SaveConfig(FontDialog fd)
        {
            ConfigSystemModel settingConfig = ConfigSystemManager.GetSettingsInstance;
            if (fd.Font.GdiVerticalFont)
            {
                settingConfig.Font = "@" + fd.Font.Name;
            }
            else if (!fd.Font.GdiVerticalFont)
            {
                settingConfig.Font = fd.Font.Name;
            }

            settingConfig.Size = fd.Font.Size;
            settingConfig.FontStyle = fd.Font.Style.ToString();
            settingConfig.Color = fd.Color.Name;
            ConfigSystemManager.SaveSettings(settingConfig, true);
        }
        #endregion

        public void SetBtnMicVisible(bool visible)
        {
            btnMic.Visible = visible;
        }

        /// <summary>
        /// Always raises OnBurnClick(false). A read-burn window that already has a chat is closed
        /// first, then the window is opened for ChatObject. When the chat reports
        /// ConsumeFormOpened, its open chat form is hidden, and that form must then be a frmP2PChat
        /// for the cast.
        /// </summary>
        private void btnburn_Click(object sender, EventArgs e)
        {
            if (OnBurnClick != null)
            {
                OnBurnClick(false);
            }
            if (FrmMessageReadBurned.GetInstance() != null &&
                FrmMessageReadBurned.GetInstance().chat != null)
            {
                FrmMessageReadBurned.GetInstance().OnCloseClick();
            }
            FrmMessageReadBurned.GetInstance(ChatObject).Show();

            frmChatBase ChatOpenForm = UtilsForm.GetChatOpenForm(ChatObject);
            if (ChatObject.ConsumeFormOpened)
            {
                ((frmP2PChat)ChatOpenForm).Hide();
            }
        }

        /// <summary>
        /// DragDrop
        /// </summary>
        private void rtbSendMessage_DragDrop(object sender, DragEventArgs e)
        {
            // Read-burn drop handler. The target array is one slot longer than the drop, and
            // non-images leave their slot null. Dropping [a.png, c.png] gives [a.png, c.png,
            // null]; SendImage stops at the trailing null.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] _fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);

                string[] fullFilesName = new string[_fileNames.Length + 1];
                for (int i = 0; i < _fileNames.Length; i++)
                {
                    string file = _fileNames[i];
                    if (IsImage(file))
                    {
                        fullFilesName[i] = file;
                    }

                }
                SendImage(fullFilesName);
                return;
            }
        }

        /// <summary>
        /// Sends images through DefautBurnImageMessageClicked. A null entry ends the loop, and a
        /// file whose header is not an image ends the whole call. The size string's last two
        /// characters are taken as the unit: "6.2MB" splits into 6.2 and "MB" and is rejected for
        /// exceeding 5, any "GB" or "TB" is rejected, and other units pass. A rejection shows a
        /// warning and ends the call, so later files are not sent.
        /// </summary>
        private void SendImage(string[] _FileNames)
        {
            foreach (string fullFileName in _FileNames)
            {
                if (fullFileName == null)
                {
                    break;
                }
                if (!FileIsImage(fullFileName))
                {
                    return;
                }

                System.IO.FileInfo fi = new System.IO.FileInfo(fullFileName);
                string filesize = UtilsFile.GetFileSize(fi.Length);
                if (filesize.Substring(filesize.Length - 2, 2) == "MB")
                {
                    if (Convert.ToDouble(filesize.Substring(0, filesize.Length - 2)) > 5)
                    {
                        MessageBoxEx.Show(IMAGE_SIZE_EXCEEDS_LIMIT, "信息提示", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                        return;
                    }
                }
                else
                {
                    if (filesize.Substring(filesize.Length - 2, 2) == "GB")
                    {
                        MessageBoxEx.Show(IMAGE_SIZE_EXCEEDS_LIMIT, "信息提示", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                        return;
                    }
                    if (filesize.Substring(filesize.Length - 2, 2) == "TB")
                    {
                        MessageBoxEx.Show(IMAGE_SIZE_EXCEEDS_LIMIT, "信息提示", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                        return;
                    }
                }

                string fileExt = System.IO.Path.GetExtension(fullFileName).ToLower();
                if (fileExt == ".gif" || fileExt == ".jpg" || fileExt == ".jpeg" || fileExt == ".bmp" || fileExt.Equals(".png"))
                {
                    if (DefautBurnImageMessageClicked != null)
                    {
                        DefautBurnImageMessageClicked(fullFileName);
                    }
                }
            }
        }

        private void rtbSendMessage_Resize(object sender, EventArgs e)
        {
            SetScrollposition();
        }

        /// <summary>
        /// Search key the @ popup was last built for; rtbSendMessage_TextChanged rebuilds the popup
        /// only when the key differs.
        /// </summary>
        public string _lastKey = string.Empty;
        public string lastKey = string.Empty;

        /// <summary>
        /// 判断文件是否图片文件,读取文件头两个字节
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>是否为图片标识(true,false)</returns>
        public bool FileIsImage(string filePath)
        {
            // Reads the first two bytes and joins their decimal values without a separator; bytes
            // 1 and 23 would give "123". The result is compared with a fixed set of header
            // strings. A file shorter than two bytes makes ReadByte throw, and the exception is
            // rethrown after the reader and stream are closed. A file that cannot be opened throws
            // before the try.
            bool result = false;
            System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.BinaryReader r = new System.IO.BinaryReader(fs);
            string Bit = string.Empty;

            try
            {
                for (int i = 0; i < 2; i++)
                {
                    Bit += r.ReadByte().ToString();
                }
                switch (Bit)
                {
                    case "255216":
                    case "7173":
                    case "6677":
                    case "13780":
                    case "7373"://jfif
                        result = true;
                        break;

                    default:
                        result = false;
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                r.Close();
                fs.Close();
            }

            return result;
        }

        /// <summary>
        /// Tries to decode the whole file with GDI+ and disposes it at once. Any exception,
        /// including for a missing file, yields false.
        /// </summary>
        public bool IsImage(string path)
        {
            try
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(path))
                {
                }
                return true;
            }
            catch (NullReferenceException e)
            {
                return false;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// 图片文件大小是否超过5MB，超过则提示
        /// </summary>
        private bool CheckImageSizeExceeded(string fileSize)
        {
            // Same unit parsing as SendImage: "5.0MB" passes because it is not above 5, "5.1MB"
            // and any GB or TB value show the warning and return true. Callers abort when it
            // returns true.
            string unit = fileSize.Substring(fileSize.Length - 2, 2);
            if ((unit == "MB" && Convert.ToDouble(fileSize.Substring(0, fileSize.Length - 2)) > 5)
                || unit == "GB" || unit == "TB")
            {
                MessageBoxEx.Show(IMAGE_SIZE_EXCEEDS_LIMIT, "信息提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 粘贴处理：动态表情、图片、文本、图片路径及文件列表
        /// </summary>
        private void ProcessPaste(object sender, KeyEventArgs e)
        {
            // The order of the checks decides what a paste does: the app's GIF format first, then
            // DIF with an image, text, a bitmap alone, an "ImageUrl" path, a file-drop list, and
            // finally the box's default paste. Any exception is logged and the paste is dropped
            // without rethrowing.
            try
            {
                int selectionStart = rtbSendMessage.SelectionStart;
                Font currentFont = rtbSendMessage.Font;
                Color currentColor = rtbSendMessage.ForeColor;
                IDataObject clipboardData = Clipboard.GetDataObject();

                //复制的动态表情
                if (Clipboard.ContainsData("RalreRio.MyGifBox"))
                {
                    MyGifBox gifBox = clipboardData.GetData("RalreRio.MyGifBox") as MyGifBox;
                    if (gifBox != null && !string.IsNullOrEmpty(gifBox.GifPath) && rtbSendMessage.Enabled)
                    {
                        rtbSendMessage.Focus();
                        rtbSendMessage.InsertImage(gifBox.GifPath, rtbSendMessage.SelectionStart, null);
                        rtbSendMessage.Focus();
                        e.Handled = true;
                        return;
                    }
                }

                // A clipboard with DIF data and an image is inserted as an image object rather
                // than as the DIF content.
                if (clipboardData.GetDataPresent(DataFormats.Dif) && Clipboard.ContainsImage())
                {
                    rtbSendMessage.InsertImage(Clipboard.GetImage());
                    e.Handled = true;
                }
                else if (clipboardData.GetDataPresent(DataFormats.StringFormat))
                {
                    e.Handled = true;
                    string text = (string)Clipboard.GetData(DataFormats.StringFormat);
                    // Text together with a bitmap is pasted natively first. If the caret moved,
                    // the first pasted character is selected and cut, which replaces the clipboard
                    // with it, and the method runs again on that new clipboard content.
                    if (clipboardData.GetDataPresent(DataFormats.Bitmap))
                    {
                        int startBefore = rtbSendMessage.SelectionStart;
                        rtbSendMessage.Paste();
                        if (startBefore != rtbSendMessage.SelectionStart)
                        {
                            rtbSendMessage.Select(startBefore, 1);
                            rtbSendMessage.Cut();
                            ProcessPaste(sender, e);
                        }
                    }
                    else if (text != "")
                    {
                        //以纯文本方式粘贴，保留当前字体和颜色
                        try
                        {
                            // The plain-text path replaces the user's clipboard with the filtered
                            // text, so the original clipboard formats are gone afterwards. If
                            // Clipboard.Clear throws, the native EmptyClipboard call is used
                            // instead.
                            Clipboard.Clear();
                        }
                        catch (Exception)
                        {
                            Native.EmptyClipboard();
                        }
                        // The font, colour and selection start captured before the paste are
                        // restored so the text takes the box's current style. Parts matching
                        // "#.*@.* text" are removed before pasting.
                        rtbSendMessage.Font = currentFont;
                        rtbSendMessage.ForeColor = currentColor;
                        rtbSendMessage.Select(selectionStart, rtbSendMessage.SelectedText.Length);
                        string plainText = Regex.Replace(text, "#.*@.* text", "");
                        Clipboard.SetData(DataFormats.StringFormat, plainText);
                        rtbSendMessage.Paste();
                    }
                    else
                    {
                        rtbSendMessage.Paste();
                    }
                }
                else if (clipboardData.GetDataPresent(DataFormats.Bitmap))
                {
                    e.Handled = true;
                    // The clipboard bitmap is saved under a new GUID name in the user files folder
                    // so it can be inserted or sent by path.
                    string imagePath = ConfigPath.User.FilesPath + Guid.NewGuid() + ".bmp";
                    PictureBox pasteImage = new PictureBox();
                    pasteImage.Image = Clipboard.GetImage();
                    pasteImage.Image.Save(imagePath);
                    string fileSize = UtilsFile.GetFileSize(new System.IO.FileInfo(imagePath).Length);
                    SelectFaceArgs faceArgs = new SelectFaceArgs(new ImageEntity(imagePath, false));
                    rtbSendMessage.Focus();
                    if (_readBurnedTab)
                    {
                        // A two-slot array is used so that SendImage stops at the null second slot
                        // after sending the one image. This path skips CheckImageSizeExceeded
                        // because SendImage does its own size check.
                        string[] burnImages = new string[2];
                        burnImages[0] = System.IO.Path.GetFullPath(faceArgs.Img.FullName);
                        SendImage(burnImages);
                    }
                    else
                    {
                        if (CheckImageSizeExceeded(fileSize))
                        {
                            return;
                        }
                        rtbSendMessage.InsertImage(faceArgs.Img.FullName, rtbSendMessage.SelectionStart, null);
                    }
                    rtbSendMessage.Focus();
                }
                else if (clipboardData.GetDataPresent("ImageUrl"))
                {
                    e.Handled = true;
                    object imageUrl = Clipboard.GetData("ImageUrl");
                    // A path that no longer exists is ignored, but the key press still counts as
                    // handled.
                    if (System.IO.File.Exists(imageUrl.ToString()))
                    {
                        string imagePath = imageUrl.ToString();
                        string fileSize = UtilsFile.GetFileSize(new System.IO.FileInfo(imagePath).Length);
                        if (CheckImageSizeExceeded(fileSize))
                        {
                            return;
                        }
                        SelectFaceArgs faceArgs = new SelectFaceArgs(new ImageEntity(imagePath, false));
                        rtbSendMessage.Focus();
                        rtbSendMessage.InsertImage(faceArgs.Img.FullName, rtbSendMessage.SelectionStart, null);
                        rtbSendMessage.Focus();
                    }
                }
                else if (Clipboard.ContainsFileDropList())
                {
                    // All listed paths, folders included, are raised through OnSendFiles; unlike a
                    // drop, they are not split into files and folders.
                    System.Collections.Specialized.StringCollection dropFiles = Clipboard.GetFileDropList();
                    string[] files = new string[dropFiles.Count];
                    dropFiles.CopyTo(files, 0);
                    if (OnSendFiles != null)
                    {
                        OnSendFiles(files);
                    }
                    e.Handled = true;
                }
                else
                {
                    rtbSendMessage.Paste();
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Loger.Error("ProcessPaste", ex);
            }
        }

        /// <summary>
        /// 刷新除指定窗体外打开的聊天及设置窗体
        /// </summary>
        private void RefreshForm(Form frm, Form hideFrm)
        {
            // Refreshes every open chat-room, one-to-one chat, settings and about form except the
            // two passed in.
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm is frmP2PChat || openForm is frmReserveChatRoom || openForm is frmTempChatRoom
                    || openForm is frmSettings || openForm is frmAbout)
                {
                    if (openForm != frm && openForm != hideFrm)
                    {
                        openForm.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// 根据是否出现垂直滚动条调整发送框宽度
        /// </summary>
        private void SetScrollposition()
        {
            // Adds 7 pixels when a vertical scroll bar appears and removes them when it goes, for
            // example 431 to 438 and back. The flag keeps repeated calls from changing the width
            // twice. Called after text changes and resizes.
            if (IsVerticalScrollBarVisible(rtbSendMessage) && !_isAddWidth)
            {
                rtbSendMessage.Width += 7;
                _isAddWidth = true;
                return;
            }
            if (!IsVerticalScrollBarVisible(rtbSendMessage) && _isAddWidth)
            {
                rtbSendMessage.Width -= 7;
                _isAddWidth = false;
            }
        }

        /// <summary>
        /// 用户权限初始化
        /// </summary>
        private void InitAuthority()
        {
            // Without the ShowBurnMode authority the burn button is hidden; otherwise its Tag is
            // reset to "false".
            if (!UserAuthorityManager.HasAuthority(AuthorityName.ShowBurnMode))
            {
                btnburn.Visible = false;
                return;
            }
            btnburn.Tag = "false";
        }

        /// <summary>
        /// The popup reports its own closing; the reference is dropped only when the argument is
        /// true.
        /// </summary>
        private void frmAtList_OnFrmclosed(bool AtMemberListClosed)
        {
            if (AtMemberListClosed)
            {
                frmAtList = null;
            }
        }
    }
}
