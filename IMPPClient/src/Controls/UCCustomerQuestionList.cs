/*
 * Renders a clickable list of customer-service questions that is embedded in a chat rich text box.
 * The constructor measures the text once and stores a rectangle on each question and on the "More"
 * item of the shared entity. OnPaint draws into those same rectangles, and MouseMove and MouseDown
 * hit-test against them, so all three must agree on the layout. The host calls MouseMove and
 * MouseDown with the character index where the control sits, and each converts the mouse point
 * into control coordinates. A question click raises SendQuestion, falls back to the parent form,
 * or in group mode raises QueryQuestionListByGroupId. A "More" click opens one knowledge web
 * window built from the gateway server address, and the parent's transfer event opens an
 * agent-group picker whose chosen JID is relayed outward.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RalreRio;
using IMPP.Client.Business.Account;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Forms;
using IMPP.UI;

namespace IMPP.Client.Controls
{
    /// <summary>
    ///     客服常见问题列表控件
    /// </summary>
    public class UCCustomerQuestionList : UserControl
    {
        #region Properties

        /// <summary>
        /// The shared entity carries the question texts and also receives the layout, because the
        /// constructor writes each Content.rect and More.rect and every later method reads them
        /// back.
        /// </summary>
        private readonly QuestionListEntity _entity;
        private readonly frmP2PChat _parent;
        /// <summary>
        /// Group mode sends a clicked item's text and id through QueryQuestionListByGroupId, always
        /// shows the plain title, and opens the all-knowledge page from "More".
        /// </summary>
        private readonly bool _isGroupList;
        /// <summary>
        /// This prefix is drawn before every question and is also included when the width is
        /// measured, so the stored rectangle fits the drawn text.
        /// </summary>
        private const string _flag = "☺ ";
        private const string _questionListHint = "常见问题";
        private const string _questionConfirmedHint = "问题确认";
        private const string _defaultGroupHint = "技能分组";
        private const string _knowlegeHint = "知识条目";
        /// <summary>
        /// The gateway is read once at construction and stays null when Config.ServerInfo is null,
        /// in which case a "More" click only shows a warning.
        /// </summary>
        private Server _gatewayServer;
        public const string DefaultMsg = "您好，有什么能帮到您？";
        /// <summary>
        /// In each template the first three placeholders are the protocol, IP and port of a gateway
        /// server, as filled in MouseDown, and any later ones are query values.
        /// </summary>
        public const string QueryQuestionListPath = @"{0}://{1}:{2}/plugin-problem/v1/statistics/getKfKnowledgeList?id={3}";
        public const string QueryQuestionGroupPath = @"{0}://{1}:{2}/plugin-problem/v1/user/problem/initPluginPrSystem";
        public const string QueryWelcomeMsgPath = @"{0}://{1}:{2}/allChannelService/app/chat/getWelcomeMsg?type=1&transfer_id={3}&user_id={4}&customer_id={5}&conversation_source={6}";
        public const string GetToCustomerPath = @"{0}://{1}:{2}/allChannelService/route/match/getToCustomer?systemId={3}&userId={4}&isTransfer=1";
        /// <summary>
        /// Placeholder {3} is the systemId, which MouseDown fills with the entity's CurGroupId.
        /// </summary>
        public const string GetMoreQuestionListPath = @"{0}://{1}:{2}/plugin-problem/static/pc/talk-knowledge.html?systemId={3}";
        /// <summary>
        /// Needs only protocol, IP and port, so it opens the same page whatever the current group.
        /// </summary>
        public const string GetGroupQustionsAll = @"{0}://{1}:{2}/plugin-problem/static/pc/all-knowledge.html";
        public const string ChatStartPath = @"{0}://{1}:{2}/allChannelService/app/chat/addCustomerChats";
        public const string ChatUpdatePath = @"{0}://{1}:{2}/allChannelService/app/chat/updCustomerStatusByUserIdAndCustomerId";
        public const string ChatEndPath = @"{0}://{1}:{2}/allChannelService/app/chat/updCustomerChatStatus";
        public const string QueryQuestionDefaultGroupPath = @"{0}://{1}:{2}/plugin-problem/v1/user/problem/initPluginPrSystemTop5";

        #endregion

        #region 开始

        /// <summary>
        /// isQuestionList selects between the question-list layout, which has a "More" row, and the
        /// confirmation layout, which has none; isGroupList selects click-to-query-group behaviour.
        /// </summary>
        public UCCustomerQuestionList(QuestionListEntity entity, frmP2PChat parent, bool isQuestionList = true, bool isGroupList = false)
        {
            // InitializeComponent sets the designer size of 290 x 240, so the width caps below use
            // that Width while Height is recalculated from the row count.
            InitializeComponent();
            _entity = entity;
            _parent = parent;
            _isQuestionList = isQuestionList;
            _isGroupList = isGroupList;
            if (Config.ServerInfo != null)
            {
                _gatewayServer = Config.ServerInfo.GateWayServer_HTTP;
            }
            if (_parent != null)
            {
                // The subscription holds a reference to this control, and Dispose removes it
                // again.
                _parent.ChatFormTransferEvent += _parent_ChatFormTransferEvent;
            }
            if (_entity != null)
            {
                if (_entity.contents != null)
                {
                    // Reading Handle forces the window handle to exist so that a Graphics object
                    // is available for text measurement before the control is shown.
                    Graphics g = Graphics.FromHwnd(Handle);
                    var font = new Font("微软雅黑", 9);
                    // The title's measured height is used as the common row height for the total
                    // Height.
                    SizeF size = g.MeasureString("常见问题", font);
                    try
                    {

                        if (_isQuestionList || _isGroupList)
                        {
                            // One row per question, plus a title row and one for "More"; the
                            // confirmation variant has no "More" row. For example, 3 questions at
                            // a row height of 17 give 10 + 27 * 5 = 145.
                            Height = (int)(_offset + (size.Height + _offset) * (_entity.contents.Count + 2));
                        }
                        else
                        {
                            // The confirmation layout reserves the title row and the question rows
                            // only; for example, 3 questions at a row height of 17 give 10 + 27 *
                            // 4 = 118.
                            Height = (int)(_offset + (size.Height + _offset) * (_entity.contents.Count + 1));
                        }
                        // Row 0 is the title, so questions start at index 1. The loop's final
                        // index places the "More" row.
                        int index = 1;
                        foreach (Content c in _entity.contents)
                        {
                            // Each question is measured with its own text, so its rectangle height
                            // and its row spacing follow that measurement.
                            size = g.MeasureString(_flag + c.content, font);
                            // Question rectangles are capped at Width - 20, so long text ends in
                            // an ellipsis when painted.
                            int width = ((size.Width + 1) > (Width - 20)) ? (Width - 20) : ((int)size.Width + 1);
                            // A row's top is _startY plus index rows of height plus offset; for
                            // example, the first question at height 17 sits at 10 + 1 * 27 = 37,
                            // with x fixed at 10.
                            c.rect = new Rectangle(_startX, _startY + (index * ((int)size.Height + _offset)), width, (int)size.Height);
                            index++;
                        }
                        // More is dereferenced without a null check. Any exception here leaves
                        // later rectangles empty, and those rows are neither drawn nor clickable.
                        SizeF textsize = g.MeasureString(_entity.More.content, font);
                        // After the loop the index equals the question count plus one; for
                        // example, 3 questions put "More" at 10 + 4 * 27 = 118, inside the 145 px
                        // height reserved above.
                        _entity.More.rect = new Rectangle(_startX, _startY + (index * ((int)textsize.Height + _offset)), (int)textsize.Width + 1, (int)textsize.Height);
                    }
                    catch (Exception e)
                    {
                    }
                    finally
                    {
                        // The temporary Graphics and Font are released whether or not the layout
                        // succeeded.
                        g.Dispose();
                        font.Dispose();
                    }


                }
            }

        }

        #endregion

        #region 处理转人工事件

        /// <summary>
        /// Each transfer event opens a new group picker, and that picker's selection flows back
        /// through Frm_TransferToLaborEvent.
        /// </summary>
        private void _parent_ChatFormTransferEvent()
        {
            //处理转人工事件
            try
            {
                // Transfer to a human agent is only possible when the entity carries agent groups.
                if (_entity != null && _entity.Groups != null && _entity.Groups.Count > 0)
                {
                    var form = new frmCustomerGroup(_entity.Groups, string.Empty, false);
                    form.TransferToLaborEvent += Frm_TransferToLaborEvent;
                    form.Show();
                }
                else
                {
                    // Without agent groups, the user gets a warning instead of a picker.
                    MessageBoxEx.Show("未检测到客服分组列表！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception e)
            {
              
            }
        }
        /// <summary>
        /// 点击客服分组并获取到员工JID事件
        /// </summary>
        public event Action<string> TransferToLaborEvent;
        /// <summary>
        /// Relays the agent JID chosen in the group form to this control's subscribers.
        /// </summary>
        private void Frm_TransferToLaborEvent(string customerJid)
        {
            // The null check means a transfer choice is simply dropped when nothing is subscribed.
            if (TransferToLaborEvent != null)
            {
                TransferToLaborEvent(customerJid);
            }
        }

        #endregion

        #region 发送下一级问题

        /// <summary>
        /// Raised with the clicked question's text outside group mode; when it has no subscriber,
        /// MouseDown calls the parent form's QuestionListCtrl_SendQuestion instead.
        /// </summary>
        public event Action<string> SendQuestion;
        /// <summary>
        /// 分组问题列表
        /// </summary>
        public event Action<string, string> QueryQuestionListByGroupId;
        private void Frm_QueryQuestionListByGroupId(string groupName,string groupId)
        {
            if (QueryQuestionListByGroupId != null)
            {
                QueryQuestionListByGroupId(groupName, groupId);
            }
        }

        #endregion 

        #region 弹出窗口关闭事件

        /// <summary>
        /// Holds at most one open knowledge window per control, and it is reset to null when that
        /// window closes.
        /// </summary>
        private frmGeneral _frmShowMore;

        /// <summary>
        ///     了解更多窗口释放资源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _frmShowMore_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Clearing the field lets the next "More" click open a new window instead of
                // raising a disposed one.
                _frmShowMore.Dispose();
                _frmShowMore = null;
            }
            catch (Exception err)
            {
                // The field is cleared even if Dispose throws, so the next click can still create
                // a window.
                _frmShowMore = null;
            }
        }

        #endregion

        #region 绘制常见问题列表

        /// <summary>
        /// When true, the title reads "常见问题" and the "More" row is drawn; when false, the
        /// confirmation title is shown without "More".
        /// </summary>
        private bool _isQuestionList = true;
        /// <summary>
        /// Serves both as the vertical gap between rows and as the right margin where the divider
        /// lines stop.
        /// </summary>
        private readonly int _offset = 10;
        private readonly int _startX = 10;
        private readonly int _startY = 10;
        /// <summary>
        /// Paint recomputes no positions; it relies on the rectangles the constructor stored, so a
        /// question that got no rectangle draws into an empty area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            var font = new Font("微软雅黑", 9);
            var brush = new SolidBrush(Color.FromArgb(0, 102, 204));
            var format = new StringFormat
            {
                Trimming = StringTrimming.EllipsisCharacter, //超出显示范围则用省略号代替
            };
            var pen = new Pen(new SolidBrush(Color.FromArgb(231, 231, 231)));
            // Used only to place the divider under the title, with the same font the constructor
            // measured.
            SizeF size = g.MeasureString("常见问题", font);
            try
            {

                // The background is cleared first, so the border and text are drawn over white on
                // every repaint.
                g.Clear(Color.White);
                DrawBorder(g);

                if (_entity != null && _entity.contents != null)
                {
                    // Y position of the divider drawn under the title.
                    int offset = _startY + (int)size.Height + 5;
                    // Group mode always shows the plain title; otherwise the question list
                    // prefixes a non-empty Title with a dash, and the confirmation layout shows
                    // "问题确认".
                    if (_isGroupList)
                    {
                        g.DrawString("常见问题", font, Brushes.Black, _startX, _startY);
                    }
                    else
                    {
                        if (_isQuestionList)
                        {
                            var groupName = "";
                            if (!string.IsNullOrEmpty(_entity.Title))
                            {
                                groupName = _entity.Title;
                                g.DrawString(groupName + "—" + "常见问题", font, Brushes.Black, _startX, _startY);
                            }
                            else
                            {
                                g.DrawString("常见问题", font, Brushes.Black, _startX, _startY);
                            }
                            
                        }
                        else
                        {
                            g.DrawString("问题确认", font, Brushes.Black, _startX, _startY);
                        }
                    }
                    // With the designer width of 290, the divider runs from x = 10 to x = 280.
                    g.DrawLine(pen, new Point(_startX, offset), new Point(Width - _offset, offset));
                    int index = 0;
                    foreach (Content c in _entity.contents)
                    {
                        // Questions are drawn into the rectangles computed in the constructor, so
                        // hit-testing and drawing share the same layout.
                        g.DrawString(_flag + c.content, font, brush, c.rect, format);
                        index++;
                    }

                    // The "More" link and its divider are drawn only for the list variants,
                    // matching the extra row reserved in the constructor.
                    if (_isQuestionList || _isGroupList)
                    {
                        // The divider sits 5 px above the "More" rectangle, in the 10 px gap
                        // between the last question and the link.
                        g.DrawLine(pen, new Point(_startX, _entity.More.rect.Top - 5), new Point(Width - _offset, _entity.More.rect.Top - 5));
                        g.DrawString(_entity.More.content, font, brush, _entity.More.rect, format);
                    }
                }
            }
            catch (Exception err)
            {
            }
            finally
            {
                font.Dispose();
                brush.Dispose();
                format.Dispose();
            }
            // The base call runs after the custom drawing, so any Paint handlers draw on top of
            // the list.
            base.OnPaint(e);
        }


        /// <summary>
        /// Rounded-rectangle border with 10 px corner arcs, which is why each straight edge stops 5
        /// px short of the corners.
        /// </summary>
        private void DrawBorder(Graphics g)
        {
            var gp = new GraphicsPath();
            float left = 0f;
            // Right and bottom are one pixel inside the size so that the edge lines stay within
            // the client area.
            float right = (Width) - 1;
            float top = 0f;
            float bottom = (Height) - 1;
            var topLeftArc = new RectangleF(left, top, 10f, 10f);
            var topRightArc = new RectangleF(right - 10f, top, 10f, 10f);
            var bottomRightArc = new RectangleF(right - 10f, bottom - 10f, 10f, 10f);
            var bottomLeftArc = new RectangleF(left, bottom - 10f, 10f, 10f);
            gp.AddLine(left + 5f, top, right - 5f, top);
            // Each 90° arc joins the end of one straight edge to the start of the next, so the
            // path runs clockwise as one continuous outline.
            gp.AddArc(topRightArc, -90, 90);
            gp.AddLine(right, top + 5, right, bottom - 5);
            gp.AddArc(bottomRightArc, 0, 90);
            gp.AddLine(right - 5, bottom, left + 5, bottom);
            gp.AddArc(bottomLeftArc, 90, 90);
            gp.AddLine(left, bottom - 5, left, top + 5);
            gp.AddArc(topLeftArc, 180, 90);
            g.DrawPath(Pens.LightGray, gp);

            gp.Dispose();

        }

        /// <summary>
        ///     处理鼠标移动事件
        /// </summary>
        /// <param name="richTextBox"></param>
        /// <param name="e"></param>
        /// <param name="pos"></param>
        internal void MouseMove(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            // Mouse coordinates are taken relative to the control's top-left corner in the rich
            // text box, the same space as the stored rectangles.
            Point pt = richTextBox.GetPositionFromCharIndex(pos);
            int x = e.Location.X - pt.X;
            int y = e.Location.Y - pt.Y;
            // The cursor becomes a hand over any question or over "More" and an I-beam everywhere
            // else.
            var isMouseOnControl = false;
            if (_entity != null && _entity.contents != null)
            {
                foreach (Content c in _entity.contents)
                {
                    // The first matching rectangle is enough, because only the yes-or-no result is
                    // needed.
                    if (c.rect.Contains(x, y))
                    {
                        isMouseOnControl = true;
                        break;
                    }
                }
                // "More" is hit-tested even for the confirmation variant, where it is not drawn.
                if (_entity.More.rect.Contains(x, y))
                {
                    isMouseOnControl = true;
                }
            }
            // The cursor is set on the rich text box rather than on this control, since the box
            // receives the mouse events.
            SetCursor(richTextBox, isMouseOnControl);
        }

        /// <summary>
        /// This uses the same coordinate conversion as MouseMove; at most one question is handled
        /// because of the break, and "More" is checked separately afterwards.
        /// </summary>
        internal void MouseDown(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            Point pt = richTextBox.GetPositionFromCharIndex(pos);
            int x = e.Location.X - pt.X;
            int y = e.Location.Y - pt.Y;
            if (_entity != null && _entity.contents != null)
            {
                foreach (Content c in _entity.contents)
                {
                    if (c.rect.Contains(x, y))
                    {
                        //发送常见问题列表延伸问题
                        if (_isGroupList)
                        {
                            // In group mode the item's id is passed with its text, so the receiver
                            // can load that group's questions.
                            if (QueryQuestionListByGroupId != null)
                            {
                                QueryQuestionListByGroupId(c.content, c.id);
                            }
                        }
                        else
                        {
                            if (SendQuestion != null)
                            {
                                // A subscriber takes priority, and the parent's method is used
                                // only when no handler is attached.
                                SendQuestion(c.content);
                            }
                            else
                            {
                                if (_parent != null)
                                {
                                    _parent.QuestionListCtrl_SendQuestion(c.content);
                                }
                            }
                        }

                        break;
                    }

                }
                // The "More" rectangle is tested even when a question was just handled, though the
                // two rows do not overlap in the computed layout.
                if (_entity.More.rect.Contains(x, y))
                {
                    //转换到常见问题列表
                    if (_gatewayServer != null)
                    {
                        if (_isGroupList)
                        {
                            // Only one knowledge window is kept per control; later clicks bring
                            // the open one to the front.
                            if (_frmShowMore == null)
                            {
                                // This template has only three placeholders, so only the gateway
                                // address is filled in.
                                string url = string.Format(GetGroupQustionsAll, _gatewayServer.GetProtocol(), _gatewayServer.IP, _gatewayServer.Port);
                                _frmShowMore = new frmGeneral(url);
                                _frmShowMore.Padding = new Padding(1, 30, 1, 1);
                                _frmShowMore.Text = "知识条目";
                                // The FormClosed handler resets _frmShowMore, which is what lets a
                                // later click create a fresh window.
                                _frmShowMore.FormClosed += _frmShowMore_FormClosed;
                                _frmShowMore.Show();
                            }
                            else
                            {
                                _frmShowMore.BringToFront();
                            }
                        }
                        else
                        {
                            // Outside group mode the page is tied to the current group id, but the
                            // window still opens only once until it is closed.
                            if (_frmShowMore == null)
                            {
                                // The more-questions page is scoped to the current group id.
                                var url = string.Format(GetMoreQuestionListPath, _gatewayServer.GetProtocol(), _gatewayServer.IP,
                                 _gatewayServer.Port, _entity.CurGroupId);
                                _frmShowMore = new frmGeneral(url);
                                _frmShowMore.Padding = new Padding(1, 30, 1, 1);
                                _frmShowMore.Text = "知识条目";
                                _frmShowMore.FormClosed += _frmShowMore_FormClosed;
                                _frmShowMore.Show();
                            }
                            else
                            {
                                _frmShowMore.BringToFront();
                            }
                        }

                    }
                    else
                    {
                        // Without gateway information no URL can be built, so the user is warned
                        // instead.
                        MessageBoxEx.Show("未获取到网关服务器信息！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        ///     设置鼠标样式
        /// </summary>
        /// <param name="richTextBox"></param>
        /// <param name="isMouseOnControl"></param>
        private void SetCursor(ChatRichTextBox richTextBox, bool isMouseOnControl)
        {
            // The cursor is assigned only when it actually changes, which avoids resetting it on
            // every mouse move.
            if (isMouseOnControl)
            {
                // Comparing first avoids reassigning the cursor on every mouse move when it is
                // already the hand.
                if (richTextBox.Cursor != Cursors.Hand)
                {
                    richTextBox.Cursor = Cursors.Hand;
                }
            }
            else
            {
                if (richTextBox.Cursor != Cursors.IBeam)
                {
                    richTextBox.Cursor = Cursors.IBeam;
                }
            }
        }
        #endregion

        #region 设计器代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Unsubscribing lets the parent form drop its reference to this control and stops
            // transfer events from reaching a disposed instance.
            if (disposing && _parent != null)
            {
                _parent.ChatFormTransferEvent -= _parent_ChatFormTransferEvent;
            }
            // The base class then releases the window handle and the remaining control resources.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        ///     设计器支持所需的方法 - 不要修改
        ///     使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCCustomerQuestionList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.Name = "UCCustomerQuestionList";
            this.Size = new System.Drawing.Size(290, 240);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
