/*
 * Draws a group card object that sits inside a chat rich text box and handles clicks on its three
 * text links (join, add as subgroup, forward). The host text box passes mouse moves and presses to
 * this control along with the character index of the embedded object. The link rectangles are
 * worked out while painting and then used for hit testing, so clicks only register after at least
 * one paint. The join and subgroup actions query the server on a BackgroundWorker and show dialogs
 * in the completion handler. There, a bool result means failure or a full group, and a MucInforDTO
 * result carries the room data.
 */
using RalreRio;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.Business.VirtualGroup;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Framework.Utils;
using IMPP.Client.Forms;
using IMPP.Common;
using IMPP.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.VirtualGroup;
using IMPP.Client.Business.RosterContacts;
using com.vision.smack.muc;
using IMPP.Client.Business.ChatManager.SingleChat;
using IMPP.Client.Business.ChatManager.WorkGroup;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.VirtualGroup.Controls
{
    /// <summary>
    /// Fixed-size card control that is embedded as an OLE object in a ChatRichTextBox; it paints
    /// itself and receives mouse input through the internal MouseMove and MouseDown methods.
    /// </summary>
    public class UCGroupCard : UserControl
    {
        /// <summary>
        /// Looks up the chat room for the card's jid, builds a UserInfo from it and loads its 56px
        /// online avatar, falling back to the "chat_Group" resource image when no avatar is found.
        /// Any exception is logged and swallowed, so fields assigned after the failing step keep
        /// their defaults. If the failure comes early, Messgae stays null and HasGroupCardCtrl can
        /// never match this card.
        /// </summary>
        public UCGroupCard(GroupCardMessage messgae)
        {
            InitializeComponent();

            try
            {
                this._chatRoom = IMPPManager.Instance.MucManager.GetGroup(IMPPManager.Instance.Connection, messgae.GroupCardJid, null, null);
                UserInfo info = WorkGroupExtendManager.GetInstance().CreateUserInfo(this._chatRoom);
                this._groupHead = CustomEffigyManager.GetInstance().GetCustomEffigyImage(info, CustomEffigyType.Online_56);
                this._groupName = messgae.GroupCardName;
                Messgae = messgae;
                if (this._groupHead == null)
                {
                    this._groupHead = ResManager<Image>.Resource("chat_Group");
                }
            }
            catch (Exception ex)
            {
                Loger.Error("群组名片构造异常", ex);
            }
        }

        /// <summary>
        /// Returns true when the text box already holds a UCGroupCard whose message id equals id.
        /// It enumerates the box's OLE objects and keeps those whose underlying object is exactly
        /// UCGroupCard (subclasses do not match), then filters on Messgae.id. An empty text box
        /// returns false.
        /// </summary>
        public static bool HasGroupCardCtrl(ChatRichTextBox textBox, string id)
        {
            if (textBox.InvokeRequired)
            {
                // Filled inside the Invoke delegate; Invoke blocks until the UI thread has run it,
                // so the list is complete before the query below reads it.
                List<REOBJECT> labelcontrol = new List<REOBJECT>();
                textBox.Invoke(new Action(() =>
                {
                    List<REOBJECT> objectList = textBox.RichEditOle.GetAllREOBJECT();
                    for (int i = 0; i < objectList.Count; i++)
                    {
                        if (Marshal.GetObjectForIUnknown((objectList[i]).poleobj).GetType() == typeof(UCGroupCard))
                        {
                            labelcontrol.Add(objectList[i]);
                        }
                    }
                }));

                // The id filter runs on the calling thread and also skips cards whose Messgae is
                // null.
                var q2 = (from REOBJECT label in labelcontrol
                          let s = Marshal.GetObjectForIUnknown(label.poleobj)
                          where s != null && s.GetType() == typeof(UCGroupCard) && (s as UCGroupCard).Messgae != null && (s as UCGroupCard).Messgae.id == id
                          select s).ToList();

                // True as soon as at least one embedded card carries the requested id.
                return q2 != null && q2.Count > 0;
            }
            else
            {
                // Same enumeration as above, run directly because the caller is already on the
                // text box's thread.
                List<REOBJECT> objectList = textBox.RichEditOle.GetAllREOBJECT();
                List<REOBJECT> labelcontrol = new List<REOBJECT>();
                for (int i = 0; i < objectList.Count; i++)
                {
                    if (Marshal.GetObjectForIUnknown((objectList[i]).poleobj).GetType() == typeof(UCGroupCard))
                    {
                        labelcontrol.Add(objectList[i]);
                    }
                }

                var q = (from REOBJECT label in labelcontrol
                         let s = Marshal.GetObjectForIUnknown(label.poleobj)
                         where s != null && s.GetType() == typeof(UCGroupCard) && (s as UCGroupCard).Messgae != null && (s as UCGroupCard).Messgae.id == id
                         select s).ToList();

                return q != null && q.Count > 0;
            }
        }

        /// <summary>
        /// Clears to white, then draws the border before the content so the text and avatar paint
        /// over the separator lines.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            this.DrawBorder(e.Graphics);
            this.DrawContent(e.Graphics);
        }

        /// <summary>
        /// Traces a rounded outline whose corners are 10×10 arc boxes (radius 5), inset to Width-1
        /// and Height-1 so the right and bottom strokes stay inside the client area. It then adds
        /// two horizontal separators: one at y=22 below the hint, and one 32 above the bottom above
        /// the link row. At the default 285×142 size, right=284, bottom=141 and the lower separator
        /// sits at y=109.
        /// </summary>
        private void DrawBorder(Graphics g)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            float margin = 0;
            float right = this.Width - 1;
            float top = 0;
            float bottom = this.Height - 1;
            RectangleF topLeft = new RectangleF(margin, top, 10, 10);
            RectangleF topRight = new RectangleF(right - 10, top, 10, 10);
            RectangleF bottomRight = new RectangleF(right - 10, bottom - 10, 10, 10);
            RectangleF bottomLeft = new RectangleF(margin, bottom - 10, 10, 10);

            PointF pt1 = new PointF(0, top + 22);
            PointF pt2 = new PointF(right, top + 22);
            PointF pt3 = new PointF(0, bottom - 32);
            PointF pt4 = new PointF(right, bottom - 32);

            // The path runs clockwise from the top edge, and each arc starts where the previous
            // straight line ends, giving one closed outline.
            path.AddLine(margin + 5, top, right - 5, top);
            path.AddArc(topRight, -90, 90);
            path.AddLine(right, top + 5, right, bottom - 5);
            path.AddArc(bottomRight, 0, 90);
            path.AddLine(right - 5, bottom, margin + 5, bottom);
            path.AddArc(bottomLeft, 90, 90);
            path.AddLine(margin, bottom - 5, margin, top + 5);
            path.AddArc(topLeft, 180, 90);

            g.DrawPath(Pens.LightGray, path);

            g.DrawLine(Pens.LightGray, pt1, pt2);
            g.DrawLine(Pens.LightGray, pt3, pt4);

            // Only the path is disposed here; the Graphics belongs to the paint event.
            path.Dispose();
        }
        /// <summary>
        /// Lays out all content from fixed offsets. At the default height (141 after the -1), the
        /// links sit at y=115, with "加入" at x=128, "群组加入" at x=176 and "转发" at x=243. The 70×70
        /// avatar goes at (9,31) and the name at (85,30). Any drawing error is logged and the rest
        /// of the painting stops.
        /// </summary>
        private void DrawContent(Graphics g)
        {
            try
            {
                float x = 0;
                float y = 0;
                float height = this.Height - 1;

                Font font10_regular = new Font("宋体", 9);
                Font font13_regular = new Font("宋体", 12);
                Brush theme = new SolidBrush(Color.FromArgb(30, 142, 255));

                PointF pointHint = new PointF(x + 7, y + 6);
                PointF GroupName = new PointF(x + 85, y + 30);
                PointF welcome = new PointF(GroupName.X + 1, GroupName.Y + 21);//加入本工作组
                PointF addGroup = new PointF(x + 128, height - 26);
                PointF sendGroup = new PointF(addGroup.X + 48, addGroup.Y);
                PointF cancle3 = new PointF(sendGroup.X + 67, addGroup.Y);
                PointF cancle1 = new PointF(x + 9, y + 31);
                PointF cancle2 = new PointF(GroupName.X, GroupName.Y + 25);
                PointF cancle2_1 = new PointF((float)(cancle2.X + 1), cancle2.Y + 21);

                // These rectangles are stored in fields and later tested by MouseMove and
                // MouseDown, in coordinates relative to the card's top-left corner.
                this._rcAdd = new RectangleF(addGroup.X, addGroup.Y, 30, 12);
                this._rcAddGroup = new RectangleF(sendGroup.X, sendGroup.Y, 55, 12);
                this._rcSend = new RectangleF(cancle3.X, cancle3.Y, 30, 12);

                g.DrawString(_hint, font10_regular, Brushes.Gray, pointHint);//绘制提示文字
                //判断是否超出群名片宽度
                try
                {
                    // Wraps the name when its width plus the 85 left offset and a 10 margin
                    // exceeds the control width (285 by default).
                    if ((g.MeasureString(this._groupName, font13_regular).Width + GroupName.X + 10) > this.Width)
                    {
                        string tempName = this._groupName;
                        string firstLine = string.Empty;
                        string secondLine = string.Empty;

                        // Removes one trailing character at a time until the rest fits, and the
                        // removed tail becomes the second line, which is not measured again.
                        // Example: for a 10-character name whose first 7 characters fit, i=3 gives
                        // firstLine = the first 7 and secondLine = the last 3.
                        for (int i = 1; i <= this._groupName.Length; i++)
                        {
                            tempName = this._groupName.Substring(0, this._groupName.Length - i);
                            if ((g.MeasureString(tempName, font13_regular).Width + GroupName.X + 10) < this.Width)
                            {
                                firstLine = tempName;
                                secondLine = this._groupName.Substring(this._groupName.Length - i, i);
                                break;
                            }
                        }

                        g.DrawString(firstLine, font13_regular, Brushes.Black, GroupName); //绘制名字                    
                        // In the wrapped case the second line goes at y=55 and the welcome text
                        // moves down to y=76, instead of y=51 when the name fits on one line.
                        g.DrawString(secondLine, font13_regular, Brushes.Black, cancle2); //绘制名字第二行

                        g.DrawString("欢迎加入本工作组", font10_regular, Brushes.Gray, cancle2_1);//加入本工作组 
                    }
                    else
                    {
                        g.DrawString(this._groupName, font13_regular, Brushes.Black, GroupName); //绘制名字

                        g.DrawString("欢迎加入本工作组", font10_regular, Brushes.Gray, welcome);//加入本工作组 
                    }
                }
                catch
                {
                    // If measuring or substring work throws, the name is drawn unwrapped on one
                    // line as a fallback.
                    g.DrawString(this._groupName, font13_regular, Brushes.Black, GroupName); //绘制名字

                    g.DrawString("欢迎加入本工作组", font10_regular, Brushes.Gray, welcome);//加入本工作组 
                }

                g.DrawString("加入", font10_regular, theme, this._rcAdd);//加入 
                g.DrawString("群组加入", font10_regular, theme, this._rcAddGroup);//群组加入 
                g.DrawString("转发", font10_regular, theme, this._rcSend);//转发                
                // If the constructor failed before an image was set, this call throws and the
                // outer catch logs it, after the text and links are already drawn.
                g.DrawImage(this._groupHead, cancle1.X, cancle1.Y, 70, 70); //绘制头像                
            }
            catch (Exception ex)
            {
                Loger.Error("群名片绘制异常", ex);
            }
        }

        /// <summary>
        /// Does nothing while the left button is held, so a text selection drag keeps the current
        /// cursor. It converts the mouse point into card coordinates by subtracting the screen
        /// position of the object's character. Example: with the character at (40,200) and the
        /// mouse at (180,320), the local point is (140,120), which falls in _rcAdd (x 128–158, y
        /// 115–127), so the cursor becomes a hand.
        /// </summary>
        internal void MouseMove(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            if ((e.Button & MouseButtons.Left) != MouseButtons.None)
                return;
            Point t = richTextBox.GetPositionFromCharIndex(pos);
            int xx = e.Location.X - t.X;
            int yy = e.Location.Y - t.Y;
            bool isMouseOnControl = this._rcAdd.Contains(xx, yy) || this._rcAddGroup.Contains(xx, yy) || this._rcSend.Contains(xx, yy);
            this.SetCursor(richTextBox, isMouseOnControl);
        }
        /// <summary>
        /// Uses the same coordinate translation as MouseMove and checks no button, so any button
        /// press over a link fires it. At most one handler runs, tested in the order join,
        /// subgroup, forward.
        /// </summary>
        internal void MouseDown(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            Point t = richTextBox.GetPositionFromCharIndex(pos);
            int xx = e.Location.X - t.X;
            int yy = e.Location.Y - t.Y;
            if (this._rcAdd.Contains(xx, yy))
            {
                this.AddMouseDown();
            }
            else if (this._rcAddGroup.Contains(xx, yy))
            {
                this.AddGroupMouseDown();
            }
            else if (this._rcSend.Contains(xx, yy))
            {
                this.SendMouseDown();
            }
        }
        /// <summary>
        /// Assigns the cursor only when it differs, so repeated mouse moves do not reset it over
        /// and over.
        /// </summary>
        private void SetCursor(ChatRichTextBox richTextBox, bool isMouseOnControl)
        {
            if (isMouseOnControl)
            {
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
        /// <summary>
        /// If the local MUC manager already tracks this room and it is the user's own group, opens
        /// its chat window; in every other case it starts the join request. Exceptions, including a
        /// null _chatRoom from a failed constructor, are logged.
        /// </summary>
        private void AddMouseDown()
        {
            try
            {
                string chatRoomJid = this._chatRoom.ChatRoomJid.getBareJid();
                if (IMPPManager.Instance.MucManager.JidChats.ContainsKey(chatRoomJid))
                {
                    com.vision.smack.XMPPConnection con = IMPPManager.Instance.Connection;
                    com.vision.smack.muc.ChatRoom chatObj = (com.vision.smack.muc.ChatRoom)IMPPManager.Instance.MucManager.GetChat(con, chatRoomJid, null, "RESERVED");
                    if (chatObj.IsMyOwnGroup)
                    {
                        UtilsForm.ShowChatFrmLevel(chatObj, false);
                    }
                    else
                    {
                        this.AddInGroup(chatRoomJid);
                    }
                }
                else
                {
                    this.AddInGroup(chatRoomJid);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("AddMouseDown", ex);
            }
        }

        /// <summary>
        /// 申请加入群组
        /// </summary>
        private void AddInGroup(string chatRoomJid)
        {
            // A new worker is created for each click; the bare jid passed here comes back as
            // e.Argument in DoWork.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += this.AddInGroupWorker_DoWork;
            bw.RunWorkerCompleted += this.AddInGroupWorker_RunWorkerCompleted;
            bw.RunWorkerAsync(chatRoomJid);
        }
        /// <summary>
        /// Set from the card message in the constructor; drawn on the card and sent as the group
        /// name in subgroup requests.
        /// </summary>
        private string _groupName = string.Empty;
        /// <summary>
        /// Caption drawn in gray at the top-left, above the upper separator.
        /// </summary>
        private const string _hint = "推荐群组";
        /// <summary>
        /// 添加群组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddInGroupWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string jid = (string)e.Argument;
                // A true result stops here, and the completion handler shows the "member limit
                // reached" warning.
                bool isMember = IMPP.Common.ServiceManager.MUCWService.checkMucMemberIsLimit(jid);
                if (isMember)
                {
                    e.Result = isMember;
                    return;
                }

                MucInforDTO roomInfo = ServiceManager.MUCWService.queryMucInforByJID(jid);//搜索结果群组信息
                try
                {
                    // Administrator entries are two-element arrays of [id, role]; the first entry
                    // whose role string is "10" is stored as _chatRoomOwner. Errors in this lookup
                    // are ignored, so the field keeps its earlier value, which may be null.
                    MucInfoDTO mucInfo = WorkGroupExtendManager.GetInstance().ConvertOldType(roomInfo);
                    if (mucInfo.administrator != null)
                    {
                        foreach (object[] item in mucInfo.administrator)
                        {
                            if (item.Length == 2 && item[1].ToString() == "10")
                            {
                                _chatRoomOwner = UserInfoManager.getUserInfo(item[0].ToString(), false);
                                break;
                            }
                        }
                    }
                }
                catch
                { }
                e.Result = roomInfo;
            }
            catch (Exception ex)
            {
                Loger.Error("AddInGroupWorker_DoWork", ex);
                // Any failure also produces true, so the completion handler shows the same
                // member-limit warning.
                e.Result = true;
            }
        }
        /// <summary>
        /// Written on the worker thread in DoWork and read in the completion handler once the work
        /// has finished.
        /// </summary>
        private UserInfo _chatRoomOwner;
        /// <summary>
        /// Dispatches on the result type. A bool shows the limit warning only when true, a
        /// MucInforDTO continues the join, and any other value, including null, shows nothing.
        /// </summary>
        private void AddInGroupWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result is bool)
                {
                    if ((bool)e.Result)
                    {
                        MessageBoxEx.Show("该群组人员已达到上限，无法加入。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (e.Result is MucInforDTO)
                {
                    MucInforDTO roomInfo = (MucInforDTO)e.Result;
                    MucInfoDTO mucInfo = WorkGroupExtendManager.GetInstance().ConvertOldType(roomInfo);
                    string owner = this._chatRoom.OwnerJid;//将确认邀请消息发送给群组的群主
                    bool isInterconn = false;
                    if (mucInfo != null && mucInfo.mucexpansion != null)
                    {
                        // The INTERCONN expansion counts as interconnected only when its value is
                        // "true", ignoring case.
                        OfMucRoomExpansion pa = mucInfo.mucexpansion.Cast<OfMucRoomExpansion>().FirstOrDefault(p => p.type == "INTERCONN");
                        if (pa != null)
                        {
                            isInterconn = mucInfo.mucexpansion.Cast<OfMucRoomExpansion>().FirstOrDefault(p => p.type == "INTERCONN").expansion.ToLower() == "true" ? true : false;
                        }
                    }
                    string g = isInterconn ? "互联组" : "工作组";
                    if (this._chatRoom != null)
                    {
                        // This is refused only when neither the local room nor the server's
                        // INTERCONN entry marks the group as interconnected and the owner's
                        // CompanyID differs from Config.OrganizeID. It is skipped when DoWork
                        // did not find the owner.
                        if (!this._chatRoom.IsInterconnectGroup && _chatRoomOwner != null && _chatRoomOwner.CompanyID != Config.OrganizeID && !isInterconn)
                        {
                            MessageBoxEx.Show("工作组中不能添加其他企业人员，请选择互联组加入！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    if (mucInfo.mucexpansion != null && mucInfo.mucexpansion.Length > 0)
                    {
                        for (int i = 0; i < mucInfo.mucexpansion.Length; i++)
                        {
                            // A JOININFO entry whose value is "0" adds the user directly through
                            // GroupMemberManager and reports success, without opening the join
                            // dialog.
                            if (mucInfo.mucexpansion[i].expansion == "0" && mucInfo.mucexpansion[i].type.ToUpper() == "JOININFO")
                            {
                                GroupMemberManager.GroupAddMember(mucInfo.name, this._chatRoom.Name);//入群信息加入
                                MessageBoxEx.Show("您已成功加入" + g + "！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }

                    // When the local room has no owner jid, the owner falls back to the first
                    // administrator entry with role "10".
                    if (mucInfo.administrator != null && string.IsNullOrEmpty(owner))
                    {
                        foreach (object[] item in mucInfo.administrator)
                        {
                            if (item.Length == 2 && item[1].ToString() == "10")
                            {
                                owner = item[0].ToString();
                                break;
                            }
                        }
                    }

                    if (mucInfo != null)
                    {
                        // The display name falls back to the raw owner string when no UserInfo is
                        // returned.
                        UserInfo creatorInfo = UserInfoManager.getUserInfo(owner, true);
                        MucRoomVO vo = new MucRoomVO()
                        {
                            naturalname = !string.IsNullOrEmpty(this._chatRoom.Name) ? this._chatRoom.Name : mucInfo.naturalname,
                            name = this._chatRoom.ChatRoomJid.getBareJid(),
                            muccreatorname = creatorInfo != null ? creatorInfo.Name : owner,
                            description = roomInfo.description,
                            roomid = roomInfo.roomid
                        };
                        //加入原始加入回话框
                        if (IMPPManager.Instance.AddInGroup == null)
                        {
                            IMPPManager.Instance.AddInGroup = new IMPP.Client.Forms.AddInGroup();
                            IMPPManager.Instance.AddInGroup.UserJid = vo;
                            IMPPManager.Instance.AddInGroup.MucInfo = mucInfo;
                            IMPPManager.Instance.AddInGroup.Show();
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("加入" + g + "失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("AddInGroupWorker_RunWorkerCompleted", ex);
            }
        }

        /// <summary>
        /// 加入群组
        /// </summary>
        private void AddGroupMouseDown()
        {
            try
            {
                // Reads the room jid on the UI thread before starting the worker; DoWork only
                // fetches the room info.
                string jid = this._chatRoom.ChatRoomJid.getBareJid();
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += this.AddGroupInGroupWorker_DoWork;
                bw.RunWorkerCompleted += this.AddGroupInGroupWorker_RunWorkerCompleted;
                bw.RunWorkerAsync(jid);
            }
            catch (Exception ex)
            {
                Loger.Error("AddGroupMouseDown", ex);
            }
        }

        /// <summary>
        /// Produces the room info, or true on any exception, which the completion handler shows as
        /// "添加群组失败".
        /// </summary>
        private void AddGroupInGroupWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string jid = (string)e.Argument;
                MucInforDTO roomInfo = ServiceManager.MUCWService.queryMucInforByJID(jid);//搜索结果群组信息
                e.Result = roomInfo;
            }
            catch (Exception ex)
            {
                Loger.Error("AddGroupInGroupWorker_DoWork", ex);
                e.Result = true;
            }
        }

        /// <summary>
        /// 添加工作组为子群
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddGroupInGroupWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A true result means the query failed; any other non-room value is ignored.
                if (e.Result is bool)
                {
                    if ((bool)e.Result)
                    {
                        MessageBoxEx.Show("添加群组失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (e.Result is MucInforDTO)
                {
                    MucInforDTO roomInfo = (MucInforDTO)e.Result;
                    MucInfoDTO mucInfo = WorkGroupExtendManager.GetInstance().ConvertOldType(roomInfo);

                    bool isInterconn = false;
                    if (mucInfo != null && mucInfo.mucexpansion != null)
                    {
                        OfMucRoomExpansion pa = mucInfo.mucexpansion.Cast<OfMucRoomExpansion>().FirstOrDefault(p => p.type == "INTERCONN");
                        if (pa != null)
                        {
                            isInterconn = mucInfo.mucexpansion.Cast<OfMucRoomExpansion>().FirstOrDefault(p => p.type == "INTERCONN").expansion.ToLower() == "true" ? true : false;
                        }
                    }
                    // Interconnect groups, known from either the local room or the server's
                    // INTERCONN entry, cannot take subgroups, so the flow stops here.
                    if (this._chatRoom != null && (this._chatRoom.IsInterconnectGroup || isInterconn))
                    {
                        MessageBoxEx.Show("互联组中不能添加其他群组为子群！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (mucInfo != null)
                    {
                        // Request recipients are the administrator ids whose role string is "10"
                        // or "20"; entries with any other length or role are skipped.
                        List<string> authMemberList = new List<string>();
                        if (mucInfo.administrator != null)
                        {
                            foreach (object[] item in mucInfo.administrator)
                            {
                                if (item.Length == 2)
                                {
                                    if (item[1].ToString() == "10" || item[1].ToString() == "20")
                                    {
                                        authMemberList.Add(item[0].ToString());
                                    }
                                }
                            }
                        }
                        // Opens the contact picker for this room, limited by its member limit;
                        // only the selected groups are used below.
                        FrmSelectContacts fm = new FrmSelectContacts(this._chatRoom.Extend.MemberLimit, true, false, true, false, null, this._chatRoom, false, null, true, true, true, true, this._chatRoom.IsInterconnectGroup, true, null);
                        if (fm.ShowDialog(this) == DialogResult.OK)
                        {
                            if (fm.SelectedGroupList != null && fm.SelectedGroupList.Count > 0)
                            {
                                string existMemberName = "";
                                foreach (com.vision.smack.muc.ChatRoom item in fm.SelectedGroupList)
                                {
                                    // With no Groups dictionary, every selected group gets a
                                    // request. Otherwise groups already keyed in Groups are
                                    // skipped and their names collected.
                                    if (this._chatRoom.Groups == null)
                                    {
                                        string content = string.Format("“{0}”的群组“{1}”申请加入工作组", IMPPManager.Instance.UserInfo.Name, item.Name);
                                        GroupAuthManager.GetInstance().SendGroupAuth(authMemberList, content, this._chatRoom.ChatRoomJid.getBareJid(), _groupName, item.ChatRoomJid.getBareJid(), item.Name);
                                    }
                                    else
                                    {
                                        if (this._chatRoom.Groups.ContainsKey(item.ChatRoomJid.getBareJid()))
                                        {
                                            // Names are joined with "、". Example: groups A and B
                                            // already present give "A、B、", and the Substring below
                                            // trims this to "A、B".
                                            existMemberName += item.Name + "、";
                                            continue;
                                        }
                                        else
                                        {
                                            string content = string.Format("“{0}”的群组“{1}”申请加入工作组", IMPPManager.Instance.UserInfo.Name, item.Name);
                                            GroupAuthManager.GetInstance().SendGroupAuth(authMemberList, content, this._chatRoom.ChatRoomJid.getBareJid(), _groupName, item.ChatRoomJid.getBareJid(), item.Name);
                                        }
                                    }
                                }
                                if (!string.IsNullOrEmpty(existMemberName))
                                {
                                    MessageBoxEx.Show(existMemberName.Substring(0, existMemberName.Length - 1) + "群组已经是该工作组子群", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("加入工作组失败！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error("AddGroupInGroupWorker_RunWorkerCompleted", ex);
            }
        }

        /// <summary>
        /// 转发
        /// </summary>
        private void SendMouseDown()
        {
            try
            {
                FrmSelectContacts fm = new FrmSelectContacts(this._chatRoom.Extend.MemberLimit, true, true, true, false, null, this._chatRoom, false, null, true, true, true, false, this._chatRoom.IsInterconnectGroup, true, null);
                if (fm.ShowDialog(this) == DialogResult.OK)
                {
                    if (fm.SelectUserInfoList != null && fm.SelectUserInfoList.Count > 0)
                    {
                        foreach (UserInfo item in fm.SelectUserInfoList)
                        {
                            // Each selected user gets a one-to-one "chat" session; the form is
                            // null-checked before use.
                            frmP2PChat fcp2p = (frmP2PChat)UtilsForm.GetChatCreateForm(IMPPManager.Instance.P2PChatManager.GetChat(IMPPManager.Instance.Connection, item.Jid, "", "chat"), null, false, "");
                            if (fcp2p != null)
                            {
                                fcp2p.SendGroupCardMsg(this._chatRoom);
                                fcp2p.WindowState = FormWindowState.Normal;
                                fcp2p.StartPosition = FormStartPosition.CenterScreen;
                                fcp2p.Show();
                                fcp2p.Activate();
                            }
                        }
                    }
                    if (fm.SelectedGroupList != null && fm.SelectedGroupList.Count > 0)
                    {
                        foreach (com.vision.smack.muc.ChatRoom item in fm.SelectedGroupList)
                        {
                            // Each selected group gets a "groupchat" session opened by its bare
                            // jid.
                            frmReserveChatRoom frmcp2p = (frmReserveChatRoom)UtilsForm.GetChatCreateForm(IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, item.ChatRoomJid.getBareJid(), "", "groupchat"), null, false, "");
                            if (frmcp2p != null)
                            {
                                frmcp2p.SendGroupCardMsg(this._chatRoom);
                                frmcp2p.WindowState = FormWindowState.Normal;
                                frmcp2p.StartPosition = FormStartPosition.CenterScreen;
                                frmcp2p.Show();
                                frmcp2p.Activate();
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Loger.Error("SendMouseDown", ex);
            }

        }

        /// <summary>
        /// Disposes the designer container only when disposing is true and a container exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 285×142 size that all the fixed offsets in DrawBorder and DrawContent assume.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "UCGroupCard";
            this.Size = new Size(285, 142);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Public so HasGroupCardCtrl can compare Messgae.id across embedded cards; null when
        /// construction failed early.
        /// </summary>
        public GroupCardMessage Messgae;
        /// <summary>
        /// 群头像图片
        /// </summary>
        private Image _groupHead;
        /// <summary>
        /// Empty until the first paint; an empty rectangle has no width, so Contains is false and
        /// clicks before painting hit nothing.
        /// </summary>
        private RectangleF _rcAdd;
        private RectangleF _rcAddGroup;
        private RectangleF _rcSend;
        /// <summary>
        /// Resolved once in the constructor and used by every action; null when that lookup failed.
        /// </summary>
        private com.vision.smack.muc.ChatRoom _chatRoom;
        private IContainer components;
    }
}
