/*
 * Shows the notices of one chat-room work group in a read-only rich text box, with numbered
 * selector buttons and an add button painted in a strip underneath. Init needs ChatRoomNew set
 * first, and it starts SearchHandler. SearchHandler queries the web service on a worker task and
 * hands the array back to the UI thread through groupNoticeLoad, which stores it, shows the
 * selected notice and redraws. DrawClient paints into an off-screen bitmap and records the
 * rectangles that the mouse handlers test to switch notices or open the add/update/delete menu.
 * The edit and delete handlers act on the notice at _noticeNumber, and delete reloads afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Forms;
using IMPP.UI;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using IMPP.Common;
using IMPP.Client.Business.ResourceManage;
using System.Threading.Tasks;
using IMPP.Common.Soap;
using Utilities.Lib.Base.NLog;


namespace IMPP.Client.control
{
    /// <summary>
    /// The loaded notices, the selected index and the painted hit rectangles are state shared by
    /// the loader, the painter and the mouse handlers.
    /// </summary>
    public class UCGroupNotice : UserControl
    {
        private string _groupId;                             //工作组id
        private string _groupName;                           //工作组名字
        private string _personAddGroup;                      //添加工作组的人
        private List<GroupNoticeDTO> _groupNoticeList;       //公告的结果集
        private int _noticeNumber;                           //当前公告的下标
        private GroupNoticeDTO[] _groupNotice;               //获取公告为数组形式
        private ChatRoom _chatRoom;
        /// <summary>
        /// Number of loaded notices. It is reset to 0 at the start of each load, so after a failed
        /// load DrawClient shows the empty-state image.
        /// </summary>
        private int _noticeCount;
        /// <summary>
        /// Set while the text box is widened for a scroll bar. It is cleared at the start of every
        /// width update.
        /// </summary>
        private bool _isAddWidth;
        /// <summary>
        /// When set from outside, the index must stay below the notice count. Otherwise the load
        /// falls into its catch and the text is cleared.
        /// </summary>
        public int NoticeNumber
        {
            get { return _noticeNumber; }
            set { _noticeNumber = value; }
        }

        /// <summary>
        /// The room whose notices are shown. It must be assigned before Init, which reads its JID.
        /// </summary>
        public ChatRoom ChatRoomNew
        {
            get { return _chatRoom; }
            set { _chatRoom = value; }
        }

        /// <summary>
        /// Passes straight through to the rich text box's background colour.
        /// </summary>
        public Color TextBackColor
        {
            get { return skinGroupNotice.BackColor; }
            set { skinGroupNotice.BackColor = value; }
        }


        public UCGroupNotice()
        {
            InitializeComponent();
            // The size handler keeps the text box above the 20-pixel strip where the selector
            // buttons are painted.
            this.SizeChanged += UCGroupNotice_SizeChanged;
            this.Disposed += UCGroupNotice_Disposed;
        }

        private void UCGroupNotice_Disposed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 重新获取公告
        /// </summary>
        public void SearchHandler()
        {
            try
            {
                try
                {
                    // Reading Handle forces window-handle creation, because Invoke from the worker
                    // task below needs a handle to marshal to. Any failure here is ignored.
                    var handle = this.Handle;
                }
                catch
                {
                }
                // The web-service call runs off the UI thread. The room JID is the group id plus
                // '@' plus the room JID's domain, e.g. name@domain.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                    var queryGroupNoticeResult = SearchGroupNotice(_groupId + "@" + _chatRoom.ChatRoomJid.Domain);
                       // Controls must be touched on their own thread, so the result goes back
                       // through Invoke. A null result from a failed query is passed on as well.
                       this.Invoke(new Action(() =>{
                           groupNoticeLoad(queryGroupNoticeResult);
                       }));
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
                    }
                });

            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            
        }

        /// <summary>
        /// Completion handler for the asynchronous form of the query. It loads the result only when
        /// the call reported no error.
        /// </summary>
        private void im_queryGroupNoticeCompleted(object sender, queryGroupNoticeCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                groupNoticeLoad(e.Result);
            }
        }

        public void groupNoticeLoad(GroupNoticeDTO[] groupNotices)
        {
            // Cleared before anything can throw, so after a failed load DrawClient falls back to
            // the empty-state image.
            _noticeCount = 0;
            try
            {
                if (_chatRoom != null)
                {
                    _groupName = _chatRoom.Name;
		            // The current user's name@domain, taken from the room's own JID and later
		            // passed to the notice form.
		            _personAddGroup= _chatRoom.myJid.Name+"@"+_chatRoom.myJid.Domain;
                    _groupNotice = groupNotices;
                    // The array and the list hold the same items. A null array makes ToList throw,
                    // and the catch below then leaves the text empty.
                    _groupNoticeList = _groupNotice.ToList();
                    _noticeCount = _groupNoticeList.Count;
                    if (_groupNoticeList.Count > 0)
                    {
                        // Shows the notice at the current index, with title and content mapped by
                        // changeSpecialCharacter and joined by a carriage return.
                        changeSpecialCharacter(_groupNoticeList[_noticeNumber].title, _groupNoticeList[_noticeNumber].content);
                        skinGroupNotice.Visible = true;
                        skinGroupNotice.Text = _noticeTitle + "\r" + _noticeContent;
                        updateGroupNoticeWidth();
                    }
                    else
                    {
                        skinGroupNotice.Visible = false;
                        skinGroupNotice.Text = "";
                    }
                }
                // Decides whether the current user sees the add button before the redraw uses that
                // flag.
                updateNoticeVisible();
                
                DrawClient();
            }
            catch (NullReferenceException)
            {
                // Any failure, such as a null array or an index past the end, only clears the
                // text. No redraw is made on this path.
                skinGroupNotice.Text = "";
            }
            catch (Exception)
            {
                skinGroupNotice.Text = "";
            }
        }

        /// <summary>
        /// 从服务器获取工作组公告
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public GroupNoticeDTO[] SearchGroupNotice(string groupId)
        {
            // Returns the server's notice array. When the call throws, the caller gets null
            // instead of an exception.
            try
            {
                return ServiceManager.webService.queryGroupNotice(groupId); //工作组公告
            }
            catch (Exception ex)
            {
                #region 当Ticket过期再请求一波Ticket，并获取新的数据
                // A ticket-validation failure adds one to the ticket counter and requests a new
                // service ticket, but the query is not repeated. Once the counter exceeds
                // CASRequestCount, the user is told to log in again.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;

                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch
                    {
                        // The limit check is repeated here so the prompt still appears when
                        // fetching the new ticket itself throws.
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }
                #endregion

                return null;
            }
        }

        /// <summary>
        /// Requires ChatRoomNew to be set, because the group id is the name part of the room JID.
        /// The fetch started here fills the control asynchronously.
        /// </summary>
        public void Init()
        {
            this.BackColor = IMPPManager.SessionColor;
            skinGroupNotice.BackColor = IMPPManager.SessionColor;

            _groupId = this._chatRoom.ChatRoomJid.Name;
            SearchHandler(); 
        }

        #region 自绘

        /// <summary>
        /// Off-screen buffer rebuilt on every DrawClient call; the previous one is disposed first.
        /// </summary>
        private Bitmap _bitMap;

        //工作组公告圆圈
        private Rectangle _rctFirst;
        /// <summary>
        /// Each flag says whether that numbered button was drawn in the last paint, and it gates
        /// the matching click in OnMouseUp.
        /// </summary>
        private bool _isDrawFirstNotice;
        private Rectangle _rctSecond;
        private bool _isDrawSecondNotice;
        private Rectangle _rctThird;
        private bool _isDrawThirdNotice;
        private Rectangle _rctFourth;
        private bool _isDrawFourthNotice;
        private Rectangle _rctFifth;
        private bool _isDrawFifthNotice;

        //工作组新增，修改，删除
        private bool _isShowAddNoticeButton;
        /// <summary>
        /// Hit rectangle of the add button. It stays empty, so Contains is never true, until a
        /// paint with the button shown sets it.
        /// </summary>
        private Rectangle _rctAddGroupNotice;

        /// <summary>
        /// Paints the background, selector buttons, empty-state image and add button into the
        /// bitmap, then copies it to the screen. Width and Height must be non-zero, since Bitmap
        /// rejects a zero size.
        /// </summary>
        public void DrawClient()
        {
            if (_bitMap != null)
            {
                _bitMap.Dispose();
            }
            _bitMap = new Bitmap(this.Width, this.Height);
            using (var g = Graphics.FromImage(_bitMap))
            using (var backBrush = new SolidBrush(IMPPManager.SessionColor))
            using (var numberFont = new Font("微软雅黑", 9f))
            using (var numberBrush = new SolidBrush(Color.Black))
            {
                g.FillRectangle(backBrush, new Rectangle(0, 0, this.Width, this.Height));
                // The flags are reset on every paint, so buttons that are no longer drawn after
                // the list shrinks stop accepting clicks.
                _isDrawFirstNotice = false;
                _isDrawSecondNotice = false;
                _isDrawThirdNotice = false;
                _isDrawFourthNotice = false;
                _isDrawFifthNotice = false;

                if (_noticeCount > 0)
                {
                    // Highlights the selected index and also records the five hit rectangles that
                    // OnMouseUp tests.
                    DrawGroupNoticeBackGround(g, _noticeNumber);
                    // Only indices 0–4 get a button: a sixth or later notice is counted but cannot
                    // be selected. The numbers sit 21 pixels apart starting at x = 7, 16 pixels
                    // above the bottom, e.g. y = 138 for the default height of 154.
                    for (var i = 0; i < _noticeCount; i++)
                    {
                        if (i == 0)
                        {
                            _isDrawFirstNotice = true;
                            g.DrawString((i + 1).ToString(), numberFont, numberBrush,
                                new PointF(7, this.Height - 16)); //工作组公告1
                        }
                        else if (i == 1)
                        {
                            _isDrawSecondNotice = true;
                            g.DrawString((i + 1).ToString(), numberFont, numberBrush,
                                new PointF(28, this.Height - 16)); //工作组公告2
                        }
                        else if (i == 2)
                        {
                            _isDrawThirdNotice = true;
                            g.DrawString((i + 1).ToString(), numberFont, numberBrush,
                                new PointF(49, this.Height - 16)); //工作组公告3
                        }
                        else if (i == 3)
                        {
                            _isDrawFourthNotice = true;
                            g.DrawString((i + 1).ToString(), numberFont, numberBrush,
                                new PointF(70, this.Height - 16)); //工作组公告4
                        }
                        else if (i == 4)
                        {
                            _isDrawFifthNotice = true;
                            g.DrawString((i + 1).ToString(), numberFont, numberBrush,
                                new PointF(91, this.Height - 16)); //工作组公告5
                        }
                    }
                }
                else //没有暂时没有公告
                {
                    // The empty-state picture is centred: for 158 × 154 it lands at (31, 27) with
                    // size 97 × 95.
                    g.DrawImage(ResManager<Image>.Resource("groupnotice_nothing"),
                        new Rectangle(this.Width / 2 - 48, this.Height / 2 - 50, 97, 95));
                }

                // The add button appears only when updateNoticeVisible allowed it, and its image
                // follows _mouseState.
                if (_isShowAddNoticeButton) 
                {
                    // Bottom-right 16-pixel square, e.g. (137, 138) for the default 158 × 154
                    // size.
                    _rctAddGroupNotice = new Rectangle(this.Width - 21, this.Height - 16, 16, 16);
                    switch (_mouseState)
                    {
                        case MouseState.Down:
                            g.DrawImage(ResManager<Image>.Resource("groupnotice_down"), _rctAddGroupNotice);
                            break;
                        case MouseState.Hover:
                            g.DrawImage(ResManager<Image>.Resource("groupnotice_hover"), _rctAddGroupNotice);
                            break;
                        default:
                            g.DrawImage(ResManager<Image>.Resource("groupnotice_normal"), _rctAddGroupNotice);
                            break;
                    }
                }
            }
            // Drawing through CreateGraphics shows the frame at once, so the mouse handlers get
            // feedback without waiting for a paint message.
            using (var screen = this.CreateGraphics())
            {
                screen.DrawImage(_bitMap, 0, 0);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawClient();
        }

        /// <summary>
        /// Hover state depends only on the add button, and every move triggers a full redraw.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // The cursor's screen position is mapped to client coordinates, the same space as the
            // stored rectangles.
            var m = new Point(MousePosition.X, MousePosition.Y);
            m = PointToClient(m);
            
            if (_rctAddGroupNotice.Contains(m))
            {
                _mouseState = MouseState.Hover;
                DrawClient();
            }
            else
            {
                _mouseState = MouseState.None;
                DrawClient();
            }
        }



        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Buttons are tested in order, each only if it was drawn in the last paint. A hit on
            // the add button clears its pressed look and opens the menu, and focus then moves to
            // the parent.
            base.OnMouseUp(e);



            var m = new Point(MousePosition.X, MousePosition.Y);
            m = PointToClient(m);

            if (_rctFirst.Contains(m) && _isDrawFirstNotice)
            {
                _noticeNumber = 0;
                upGroupList();
            }
            else if (_rctSecond.Contains(m) && _isDrawSecondNotice)
            {
                _noticeNumber = 1;
                upGroupList();
            }
            else if (_rctThird.Contains(m) && _isDrawThirdNotice)
            {
                _noticeNumber = 2;
                upGroupList();
            }
            else if (_rctFourth.Contains(m) && _isDrawFourthNotice)
            {
                _noticeNumber = 3;
                upGroupList();
            }
            else if (_rctFifth.Contains(m) && _isDrawFifthNotice)
            {
                _noticeNumber = 4;
                upGroupList();
            }
            else if (_rctAddGroupNotice.Contains(m))
            {
                _mouseState = MouseState.None;
                OnClickAddGroupNotice();
            }
            DrawClient();

            Parent.Focus();
        }

        //鼠标移除控件外面
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the control clears the add button's hover or pressed look.
            _mouseState = MouseState.None;
            DrawClient();
        }
        //鼠标按下
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var m = new Point(MousePosition.X, MousePosition.Y);
            m = PointToClient(m);
            // The pressed look is shown only when the press starts on the add button.
            if (_rctAddGroupNotice.Contains(m))
            {
                _mouseState = MouseState.Down;
                DrawClient();
            }
            else
            {
                _mouseState = MouseState.None;
                DrawClient();
            }
        }

        /// <summary>
        /// Rebuilds the five hit rectangles from the current Height, 21 pixels apart starting at x
        /// = 5. It draws the highlight only for a number from 0 to 4; any other value gets no
        /// highlight.
        /// </summary>
        private void DrawGroupNoticeBackGround(Graphics g, int number)
        {
            _rctFirst = new Rectangle(5, this.Height - 16, 16, 16);
            _rctSecond = new Rectangle(26, this.Height - 16, 16, 16);
            _rctThird = new Rectangle(47, this.Height - 16, 16, 16);
            _rctFourth = new Rectangle(68, this.Height - 16, 16, 16);
            _rctFifth = new Rectangle(89, this.Height - 16, 16, 16);
            if (number == 0)
            {
                g.DrawImage(ResManager<Image>.Resource("groupnotice_back"), _rctFirst);
            }
            else if (number == 1)
            {
                g.DrawImage(ResManager<Image>.Resource("groupnotice_back"), _rctSecond);
            }
            else if (number == 2)
            {
                g.DrawImage(ResManager<Image>.Resource("groupnotice_back"), _rctThird);
            }
            else if (number == 3)
            {
                g.DrawImage(ResManager<Image>.Resource("groupnotice_back"), _rctFourth);
            }
            else if (number == 4)
            {
                g.DrawImage(ResManager<Image>.Resource("groupnotice_back"), _rctFifth);
            }
        }


        //鼠标选中某个公告命名
        private MouseState _mouseState = MouseState.None;

        private enum MouseState
        {
            None,
            Hover,
            Down
        }

        #endregion

        /// <summary>
        /// 点击新增按钮
        /// </summary>
        private void OnClickAddGroupNotice()
        {
            // The menu opens at the cursor. Update and Delete are added only when notices exist,
            // because both act on the selected one.
            var p = Control.MousePosition;
            var m = new SkinContextMenuStrip();
            m.ItemRadiusStyle = RoundStyle.None;
            m.BackRadius = 1;
            m.ItemRadius = 1;
            m.TitleRadius = 1;
            var mItem = new ToolStripMenuItem("新增");

            mItem.Click += addNotice_Click;
            m.Items.Add(mItem);
            if (_noticeCount != 0)
            {
                var mItem1 = new ToolStripMenuItem("修改");
                mItem1.Click += updateNotice_Click;
                m.Items.Add(mItem1);

                var mItem2 = new ToolStripMenuItem("删除");
                mItem2.Click += deleteNotice_Click;
                m.Items.Add(mItem2);
            }
            m.Show(p);
        }

        /// <summary>
        /// 弹出公告操作菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolMessageBox_Click(object sender, EventArgs e)
        {
            // Builds the same menu as OnClickAddGroupNotice.
            var point = Control.MousePosition;
            var menu = new SkinContextMenuStrip();
            menu.ItemRadiusStyle = RoundStyle.None;
            menu.BackRadius = 1;
            menu.ItemRadius = 1;
            menu.TitleRadius = 1;
            var addItem = new ToolStripMenuItem("新增");

            addItem.Click += addNotice_Click;
            menu.Items.Add(addItem);
            if (_noticeCount != 0)
            {
                var updateItem = new ToolStripMenuItem("修改");
                updateItem.Click += updateNotice_Click;
                menu.Items.Add(updateItem);

                var deleteItem = new ToolStripMenuItem("删除");
                deleteItem.Click += deleteNotice_Click;
                menu.Items.Add(deleteItem);
            }
            menu.Show(point);
        }

        /// <summary>
        /// Title and content of the selected notice after changeSpecialCharacter. They keep their
        /// old values when null is passed in.
        /// </summary>
        private string _noticeTitle = "";
        private string _noticeContent = "";

        /// <summary>
        /// 添加工作组公告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addNotice_Click(object sender, EventArgs e)
        {

            // A fresh GUID becomes the new notice's id, title and content are null, and the mode
            // string is "add". The form is registered as the main window's current modal form
            // before ShowDialog blocks.
            var addGroupForm = new frmAddGroupNotice(Guid.NewGuid().ToString(), _groupId + "@" + _chatRoom.ChatRoomJid.Domain, _groupName, null, null, _personAddGroup,this, "add", _chatRoom.ChatRoomJid.Resource);
            IMPPManager.Instance.frmMain.CurrentModalForm = addGroupForm;

            addGroupForm.ShowDialog(); 
        }

        /// <summary>
        /// 修改工作组公告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private  void updateNotice_Click(object sender, EventArgs e)
        {
            // The index must fall inside the loaded list; otherwise a warning is shown instead.
            if (_noticeNumber < _groupNoticeList.Count)
            {
                
                // The existing notice id is reused, with mode "update".
                var addGroupForm = new frmAddGroupNotice(_groupNotice[_noticeNumber].noticeGuid, _groupId + "@" + _chatRoom.ChatRoomJid.Domain, _groupName, _groupNotice[_noticeNumber].title, _groupNotice[_noticeNumber].content, _personAddGroup, this, "update", _chatRoom.ChatRoomJid.Resource);

                changeSpecialCharacter(_groupNoticeList[_noticeNumber].title, _groupNoticeList[_noticeNumber].content);
                // An empty or whitespace title leaves the form's title box untouched.
                if (!string.IsNullOrWhiteSpace(_noticeTitle))
                {
                    addGroupForm.skinTitle.Text = _noticeTitle;
                }
                // Line breaks in the content are normalized to \r\n for the edit box, and the
                // character counter is filled from the resulting length.
                addGroupForm.skinNotices.Text = replaceGroupNotice(_noticeContent);
                addGroupForm.skinlblStrCount.Text = addGroupForm.skinNotices.Text.Length.ToString();

                IMPPManager.Instance.frmMain.CurrentModalForm = addGroupForm;

                addGroupForm.ShowDialog();
            }
            else
            {
                MessageBoxEx.Show("工作组没有公告，不能进行删除修改操作！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 删除工作组公告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private  void deleteNotice_Click(object sender, EventArgs e)
        {
            try
            {
            if (_noticeNumber < _groupNoticeList.Count)
            {
                if (MessageBoxEx.Show("确定要删除当前公告吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Only the exact reply "success" counts as deleted.
                    if (ServiceManager.webService.deleteGroupNotice(_groupNotice[_noticeNumber].noticeGuid, _groupId + "@" + _chatRoom.ChatRoomJid.Domain) == "success")
                    {
                        MessageBoxEx.Show("删除公告成功！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBoxEx.Show("删除公告失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Whatever the outcome, the selection returns to the first notice and a reload
                    // starts. The DrawClient call here repaints the old data until the reload
                    // finishes and draws again.
                    _noticeNumber = 0;
                    SearchHandler();
                    DrawClient();
                }
            }
            else
            {
                MessageBoxEx.Show("工作组没有公告，不能进行删除操作！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            }
            catch (Exception ex)
            {
                #region 当Ticket过期再请求一波Ticket，并获取新的数据
                // Same ticket-expiry handling as in SearchGroupNotice; nothing is reloaded
                // afterwards.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;

                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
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
                #endregion
            }
        }


        /// <summary>
        /// 向上翻滚
        /// </summary>
        private void upGroupList()
        {
            // Swaps the text box to the notice at _noticeNumber, joined the same way as in
            // groupNoticeLoad, and refits its width.
            if (_groupNoticeList.Count > 0)
            {
                changeSpecialCharacter(_groupNoticeList[_noticeNumber].title, _groupNoticeList[_noticeNumber].content);
                skinGroupNotice.Text = _noticeTitle + "\r" + _noticeContent;
                updateGroupNoticeWidth();
           }
        }

        private void UCGroupNotice_SizeChanged(object sender, EventArgs e)
        {
            // The text box ends 20 pixels above the bottom, leaving room for the 16-pixel button
            // row, e.g. height 134 for 154.
            skinGroupNotice.Height = this.Height - 20;
            updateGroupNoticeWidth();
        }

        private void skinGroupNotice_SizeChanged(object sender, EventArgs e)
        {
            // Refits whenever the text box itself resizes, which includes the height change made
            // by the control's own size handler.
            updateGroupNoticeWidth();
        }
        //控制是否控件是否需要变
        private void updateNoticeVisible()
        {
            // Finds the current user among the room occupants by bare JID. Owner or admin
            // affiliation shows the add button; if the user is not found, the flag keeps its
            // previous value.
            var jid = IMPPManager.Instance.Connection.Jid;
            var occupant = _chatRoom.Occupants[jid.getBareJid()] as Occupant;
            if (occupant != null)
            {
                if ("owner" == occupant.Affiliation ||  "admin" == occupant.Affiliation )
                {
                    _isShowAddNoticeButton = true;
                }
                else
                {
                    _isShowAddNoticeButton = false;

                }
            } 
        }

        private string replaceGroupNotice(string groupNotcie)
        {
            // Text that contains \r\n is kept as is. Otherwise every \n, or failing that every \r,
            // becomes \r\n, e.g. "a\nb" → "a\r\nb". The tests use > 0, so text whose first break
            // is at index 0 is returned unchanged.
            string str = null;
            if (groupNotcie.IndexOf("\r\n")>0)
            {
                str = groupNotcie;
            }
            else if (groupNotcie.IndexOf("\n") > 0){
                str = groupNotcie.Replace("\n", "\r\n");
            }
            else if (groupNotcie.IndexOf("\r") > 0)
            {
                str = groupNotcie.Replace("\r", "\r\n");
            }
            else
            {
                str = groupNotcie;
            }
            
            return str;
        }

   /// <summary>
   /// 更换公告中的特殊字符
   /// </summary>
   /// <param name="title"></param>
   /// <param name="area"></param>
        private void changeSpecialCharacter(string title,string area)
        {
            // Full-width Ｂ becomes '+' in both title and content, and Α becomes a space in the
            // content.
            if (title != null) 
            {
                _noticeTitle = title.Replace("Ｂ", "+");
            }

            if (area != null)
            {
               _noticeContent = area.Replace("Α", " ").Replace("Ｂ", "+");
            }
        }

        /// <summary>
        /// 更新公告的宽度
        /// </summary>
        private void updateGroupNoticeWidth()
        {
            // With the flag reset first, a visible scroll bar gives Width + 7 (158 → 165), putting
            // the box's right 7 pixels outside the control. Otherwise the width is Width − 1
            // (157).
            _isAddWidth = false; 
            if (IsVerticalScrollBarVisible(skinGroupNotice)&& !_isAddWidth)
            {
                _isAddWidth = true;
                 skinGroupNotice.Width = this.Width + 7;
            }
            else if ( !IsVerticalScrollBarVisible(skinGroupNotice) && _isAddWidth)
            {
                _isAddWidth = false;
                skinGroupNotice.Width = skinGroupNotice.Width - 7;
            }
            else {
                skinGroupNotice.Width = this.Width-1;
            }
        }

        /// <summary>
        /// GetWindowLong is used here to read the window's style word.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hwnd, int nIndex);

        /// <summary>
        /// Tests the WS_VSCROLL bit of the window style. Without a handle it returns false rather
        /// than reading Handle, which would create one.
        /// </summary>
        internal static bool IsVerticalScrollBarVisible(Control ctrl)
        {
            if (!ctrl.IsHandleCreated)
            {
                return false;
            }
            return (GetWindowLong(ctrl.Handle, GWL_STYLE) & WS_VSCROLL) != 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.skinGroupNotice = new SkinChatRichTextBox();
            this.SuspendLayout();
            // 
            // skinGroupNotice
            // 
            this.skinGroupNotice.BackColor = Color.FromArgb(254, 254, 255);
            this.skinGroupNotice.BorderStyle = BorderStyle.None;
            this.skinGroupNotice.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.skinGroupNotice.Location = new Point(0, 0);
            this.skinGroupNotice.Name = "skinGroupNotice";
            this.skinGroupNotice.ReadOnly = true;
            this.skinGroupNotice.Size = new Size(163, 118);
            this.skinGroupNotice.TabIndex = 7;
            this.skinGroupNotice.Text = "";
            this.skinGroupNotice.Visible = false;
            this.skinGroupNotice.SizeChanged += new EventHandler(this.skinGroupNotice_SizeChanged);
            // 
            // UCGroupNotice
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(254, 254, 255);
            this.Controls.Add(this.skinGroupNotice);
            this.Name = "UCGroupNotice";
            this.Size = new Size(158, 154);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Win32 vertical-scroll-bar style bit, and the GetWindowLong index of the style word.
        /// </summary>
        private const int WS_VSCROLL = 0x200000;
        private const int GWL_STYLE = -0x10;

        private int w = 0;

        private IContainer components;
        private SkinChatRichTextBox skinGroupNotice;
}
}
