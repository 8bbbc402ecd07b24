/*
 * Shows a small top-most popup with a group's name, head image, room number, online member count
 * and latest notice, kept as one shared instance returned by GetInstance. A caller runs Init with
 * the list item, its work-group control and a screen point, then Show. Init fills the labels from
 * the reserved chat room, starts a background thread that fetches the notice and hands it back
 * through Invoke, and starts a one-second timer. The timer closes the popup once the cursor leaves
 * both the popup and the item's head rectangle, and disposal clears the shared instance so the
 * next call builds a fresh form. Discussion groups hide the notice and QR-code controls and open a
 * different management window on head click.
 */
using IMPP.Client.Business;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.control;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinClass;
using IMPP.UI.SkinControl;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;
using com.vision.smack.muc;
using com.vision.smack;
using com.vision.smack.status;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Model;
using IMPP.Common.Soap;
using System.Net;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.QuickMark;
using System.Linq;
namespace IMPP.Client.Forms
{
    public partial class FrmGroupInfoShow : CCSkinMain
    {
        /// <summary>
        /// Returns the position as adjusted by Show, so after Show it holds the clamped Y rather
        /// than the point given to Init.
        /// </summary>
        public Point LoactionPoint
        {
            get
            {
                return loactionPoint;
            }
        }
        /// <summary>
        /// Shared popup, created by GetInstance and set back to null when the form is disposed.
        /// </summary>
        private static FrmGroupInfoShow instance;
        private IMPP.UI.SkinControl.ChatListSubItem item;
        /// <summary>
        /// Head rectangle of the hovered item in the work-group control's client coordinates, which
        /// is why timer_Tick converts the cursor into that space before testing it.
        /// </summary>
        private Rectangle _itemRec;
        private Point loactionPoint;
        private UCWorkGroup _workGroup;
 
        private ThreadStart threadAddNotice;
        /// <summary>
        /// Notice-loading thread; each Init replaces it, and disposal aborts the latest one.
        /// </summary>
        private Thread star;
        private int _height;
        /// <summary>
        /// Set in Init; decides which management window panelHeadImg_Click opens.
        /// </summary>
        private bool _isTempChat = false;
        /// <summary>
        /// Closing a popup opened with Show disposes it, so this runs after timer_Tick or a head
        /// click closes the form and lets GetInstance build a new one.
        /// </summary>
        private void FrmGroupInfoShow_Disposed(object sender, EventArgs e)
        {
            this.timer.Enabled = false;
            instance = null;
            if (star != null)
            {
                star.Abort();
            }
        }
        private void timer_Tick(object sender, EventArgs e)
        {
            // Form bounds are in screen coordinates but the head rectangle is relative to the
            // work-group control, so the cursor is tested in both spaces.
            Point point = _workGroup.PointToClient(Cursor.Position);
            if (!this.Bounds.Contains(Cursor.Position) && !_itemRec.Contains(point))
            {
                this.Close();
            }
        }
        public FrmGroupInfoShow()
        {
            InitializeComponent();
            this.Disposed += FrmGroupInfoShow_Disposed;
        }

        public static FrmGroupInfoShow GetInstance()
        {
            if (instance == null)
            {
                instance = new FrmGroupInfoShow();
            }
            return instance;
        }

        /// <summary>
        /// 加载窗体的显示内容
        /// </summary>
        /// <param name="Item">群列表项</param>
        /// <param name="workGroup">所在的工作组控件</param>
        /// <param name="point">窗体显示位置</param>
        /// <returns>当前窗体</returns>
        public FrmGroupInfoShow Init(IMPP.UI.SkinControl.ChatListSubItem Item, UCWorkGroup workGroup, Point point)
        {
            this._workGroup = workGroup;
            this._itemRec = Item.HeadRect;
            this.loactionPoint = point;
            this.item = Item;

            // getNote calls Invoke from another thread, which needs a window handle, so one is
            // created here before the thread starts, even if the form was never shown.
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
            threadAddNotice = () =>
            {
                getNote(Item);
            };

            star = new Thread(threadAddNotice);
            star.Start();


            // Looked up as a reserved room by the item's GUID; the same lookup is repeated in
            // GetUserInformation and both click handlers.
            ChatRoom chatrRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, Item.OnlyGuid, null, "RESERVED");
            Hashtable occupants = chatrRoom.Occupants;
            // Name is cut to 16 by RegValue.CutByteString with an ellipsis, and the full name goes
            // into a tooltip only when cutting changed the text.
            this.lbl_Name.Text = RegValue.CutByteString(chatrRoom.Name, 16, "...");
            if (this.lbl_Name.Text != chatrRoom.Name)
            {
                 this.toolTip1.SetToolTip(this.lbl_Name, chatrRoom.Name);
            }
            // Counts occupants whose cached status passes GetUserStatus; for example 3 such
            // occupants out of 10 shows "3/10".
            int counter = 0;
            foreach (Occupant occupant in chatrRoom.Occupants.Values)
            {
                if (GetUserStatus(occupant, chatrRoom))
                {
                    counter += 1;
                }
            }
            this.lbl_GroupMember.Text = counter + "/" + occupants.Count.ToString() ?? "";
            lbl_GroupID.Text = chatrRoom.Extend.RoomID.ToString();
            userInfoVisiable(true);
            GetUserInformation();
            this.Height = this.Height + _height;
            this.timer.Enabled = true;

            #region 按钮状态
            // A room tagged with type INSTANT, or a GUID starting with "tmp_", is treated as a
            // discussion group.
            var isTemp = Item.Tag != null && Item.Tag is ChatRoom
                        && (Item.Tag as ChatRoom).Type == "INSTANT";
            var isLocalTemp = !string.IsNullOrEmpty(Item.OnlyGuid)
                        && Item.OnlyGuid.StartsWith("tmp_");
            
            if (isTemp || isLocalTemp)
            {
                lbl_GroupNote.Visible = false;
                lbl_GroupNote_Name.Visible = false;
                btnQuickMark.Visible = false;
                _isTempChat = true;
            }
            else
            {
                lbl_GroupNote.Visible = true;
                lbl_GroupNote_Name.Visible = true;
                btnQuickMark.Visible = true;
                _isTempChat = false;
            }
            #endregion


            return this;
        }

        private bool GetUserStatus(Occupant occupant, ChatRoom chatRoom)
        {
            // Only the cached statuses "chat" and "xa" count as online; any other value returns
            // false.
            string status = StatusCachePool.GetInstance().GetStatus(occupant.Jid).Status;
            if (status == "chat" || status == "xa")
            {
                return true;
            }
            else { return false; }
        }
        public new void Show()
        {
            // Keeps the popup inside the working area's height: with height 1040, form height 171
            // and Y 950, the bottom would be 1121, so Y becomes 869.
            if (this.loactionPoint.Y + this.Height>Screen.GetWorkingArea(this).Height)
            {
                //y轴坐标减去它比工作区所高的高度
                this.loactionPoint.Y =Screen.GetWorkingArea(this).Height-this.Height;
            }
            this.Location = new Point(this.loactionPoint.X, this.loactionPoint.Y);
            base.Show();
        }
        /// <summary>
        /// 头像更新
        /// </summary>
        public void GetUserInformation()
        {
            ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, this.item.OnlyGuid, null, "RESERVED");

            // Discussion rooms get a fixed image, rooms whose extended data is ready get a
            // generated head image, and all others get the default group image.
            if (chatRoom != null && chatRoom.Type == "INSTANT")
            {
                panelHeadImg.BackgroundImage = ResManager<Image>.Resource("chat_Discuss");
            }
            else if (chatRoom.ExtendReady)
            {
                CustomEffigyManager customEffigyManager = new CustomEffigyManager(WorkGroupExtendManager.GetInstance().CreateUserInfo(chatRoom), CustomEffigyType.Online_85);
                panelHeadImg.BackgroundImage = customEffigyManager.CustomEffigyImage;
            }
            else
            {
                panelHeadImg.BackgroundImage = ResManager<Image>.Resource("chat_Group");
            }

            // 设置互联互通标识
            try
            {
                pnlInterconnect.Visible = false;
                if (chatRoom.IsInterconnectGroup)
                {
                    var img = ResManager<Image>.LocalImage("interconnectGroup");
                    if (img != null)
                    {
                        // Scales the tag to 45% of the head width, anchored to the bottom-right
                        // corner: a 50 px head and a 40x40 image give scale 0.5625, size 22x22 and
                        // position (28, 28).
                        float scale = (float)(panelHeadImg.Width * 0.45 / img.Width);
                        Size _tagSize = new Size((int)(img.Width * scale), (int)(img.Height * scale));
                        Point _tagPt = new Point(panelHeadImg.Width - _tagSize.Width, panelHeadImg.Height - _tagSize.Height);
                        Action showTag = () =>
                        {
                            pnlInterconnect.Visible = true;
                            pnlInterconnect.Location = _tagPt;
                            pnlInterconnect.Size = _tagSize;
                            pnlInterconnect.BackgroundImage = img;
                            pnlInterconnect.BackgroundImageLayout = ImageLayout.Zoom;
                        };
                        // Runs on the UI thread, since control properties may only be set there.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(showTag);
                        }
                        else
                        {
                            showTag();
                        }
                    }
                }
            }
            catch { }
        }

        private void userInfoVisiable(bool isVisiable)
        {
            lbl_GroupID.Visible = isVisiable;
            lbl_GroupMember_Name.Visible = isVisiable;
            lbl_GroupMember.Visible = isVisiable;
        }

        /// <summary>
        /// Runs on the thread started by Init. The web query blocks that thread, and only the label
        /// updates are marshalled to the UI thread.
        /// </summary>
        private void getNote(IMPP.UI.SkinControl.ChatListSubItem Item)
        {
            try
            {
                GroupNoticeDTO[] groupNoticeInfoes = ServiceManager.webService.queryGroupNotice(Item.OnlyGuid);
                this.Invoke(new Action(() =>
                {
                    // The first returned notice is shown, cut to 28 with a tooltip holding the
                    // full title when cut; an empty result shows the "no notice" text.
                    if (groupNoticeInfoes.Length != 0)
                    {
                        string topContent = groupNoticeInfoes[0].title;
                        this.lbl_GroupNote.Text = RegValue.CutNoticeByteString(topContent, 28, "...");
                        if (this.lbl_GroupNote.Text != topContent)
                        {
                            this.toolTip1.SetToolTip(this.lbl_GroupNote, topContent);
                        }
                    }
                    else
                    {
                        this.lbl_GroupNote.Text = "暂无公告";
                    }
                }));
            }
            catch (WebException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                // On a ticket-validation failure message, the failure counter is raised and a new
                // ticket is requested. The login-failure box appears only once the counter exceeds
                // the allowed request count, whether or not the new request throws.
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
            }
        }
        /// <summary>
        /// 绘制边
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmGroupInfoShow_Paint(object sender, PaintEventArgs e)
        {
            // Draws two light grey separators at y 31 and 61 across the 240 px info panel, between
            // the room number, member and notice rows at y 7, 38 and 69.
            Pen pen = new Pen(ColorTranslator.FromHtml("#f2f2f2"));
            pen.Width = 1;
            Point pf1 = new Point(0, 31); Point pf2 = new Point(240, 31);
            Point pf3 = new Point(0, 61); Point pf4 = new Point(240, 61);
            e.Graphics.DrawLine(pen, pf1, pf2);
            e.Graphics.DrawLine(pen, pf3, pf4);
            pen.Dispose();
        }
        /// <summary>
        /// 点击打开群组管理窗口
        /// </summary>
        private void panelHeadImg_Click(object sender, EventArgs e)
        {
            // Reserved groups open the group management window, and discussion groups open the
            // discussion management window for the INSTANT room.
            if (!_isTempChat)
            {
                ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, item.OnlyGuid, null, "RESERVED");
                Client.Business.WorkGroupManage.FrmWorkGroupManage frm = Client.Business.WorkGroupManage.FrmWorkGroupManage.GetInstance(chatRoom);
                
               frmChatBase frmOpen = UtilsForm.GetChatOpenForm(chatRoom);
               if (frmOpen != null)
               {
                   if (frmOpen is Client.Business.ChatManager.WorkGroup.frmReserveChatRoom)
                   {
                       // If that group's chat window is open, it is subscribed to the management
                       // window's setting-change event so it sees changes made there.
                       frm.WorkGroupSettingChanged += (frmOpen as Client.Business.ChatManager.WorkGroup.frmReserveChatRoom).Frm_WorkGroupSettingChanged;
                   }
               }
                frm.Show();
            }
            else
            {
                // 临时讨论组
                ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, item.OnlyGuid, null, "INSTANT");
                frmDiscussManage.GetInstance(chatRoom).Show();
            }
            // Closes the popup after either window is shown; disposal then clears the shared
            // instance.
            this.Close();
        }
             
        /// <summary>
        /// 鼠标按下，改变图片
        /// </summary>
        private void btnQuickMark_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed image; btnQuickMark_MouseUp restores the default one.
            this.btnQuickMark.Image = ResManager<Image>.Resource("callingcard_quickmark_down");
        }

        /// <summary>
        /// 点击二维码，调出二维码名片
        /// </summary>
        private void btnQuickMark_Click(object sender, EventArgs e)
        {
            // Opens the QR-code card for the reserved room of the current item.
            FrmQuickMark.OpenFrmQuickMarkGroupWindow((ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, item.OnlyGuid, null, "RESERVED"));
        }

        /// <summary>
        /// 鼠标松开，改变图片
        /// </summary>
        private void btnQuickMark_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnQuickMark.Image = ResManager<Image>.Resource("callingcard_quickmark_default");
        }

        public enum ChatType
        {
            P2PChat = 0,
            GroupChat = 1,
            TempChat = 2,
        }
        
    }
    
}
