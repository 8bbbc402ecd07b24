/*
 * Lets a user or a work group pick a portrait or icon, preview it, and save and upload it. An
 * image comes from the current portrait, a local file, a preset in UCDefaultHeadImg, or the
 * CustomEffigyManager change event. Each source goes through loadCustomEffigy, which swaps in a
 * new UCCustom editor that draws into skinPBHeadImg and pnlRight. Saving writes that preview to
 * the custom face folder under a new name. A BackgroundWorker then uploads it, and its completion
 * handler stores the file id and closes the form through Invoke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using System.ComponentModel;
using IMPP.Common;
using IMPP.UI;
using IMPP.Client.Business.CustomEffigy.Controls;
using IMPP.Client.Forms;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using System.Collections.Generic;
using IMPP.Client.Business.WorkGroupManage;
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.CustomEffigy
{
    public partial class FrmCustomEffigy : CCSkinMain
    {
        private UserInfo _userInfo;

        private String _fileFullName;

        private UCCustom ucCustom;

        private frmLinkmainInfo _frmLinkmainInfo;

        private frmSettings _frmSetting;

        private FrmWorkGroupManage _frmworkGroupManage;

        private FrmCreateReservedRoom _frmCreateReservedRoom;

        /// <summary>
        /// Set by btnOK_Click before a worker starts; the worker methods read it to find the file
        /// to upload and to build the "FileID;name" value.
        /// </summary>
        private String _fileName = "";

        private ChatRoom _chatRoom;

        /// <summary>
        /// Created in a constructor only when a user or chat room is given; the upload completion
        /// handlers call it to persist the new image.
        /// </summary>
        private CustomEffigyManager customEffigy;

        /// <summary>
        /// Read by btnOK_Click: when true with no chat room and no user, the first save branch is
        /// skipped.
        /// </summary>
        public bool FoundChatRoom;
        /// <summary>
        /// 设置头像转变委托
        /// </summary>
        /// <param name="fileName"></param>
        public delegate void DefautButtonClickHandle(String fileName);
        /// <summary>
        /// 设置头像转变事件
        /// </summary>
        public event DefautButtonClickHandle DefautButtonClicked;


        /// <summary>
        /// Copies the event's image into a new Bitmap before loading, so the editor works on its
        /// own copy.
        /// </summary>
        private void CustomEffigy_CustomEffigyChanged(object sender, Image newImage)
        {
            Bitmap bitMap = new Bitmap(newImage);
            loadCustomEffigy(bitMap);
        }

        /// <summary>
        /// The point and arguments are shifted 60 pixels up before use, and the scroll step is
        /// fixed at 40 with its sign flipped. For example, a wheel-up with Delta 120 passes -40 to
        /// the preset list.
        /// </summary>
        private void FrmCustomEffigy_MouseWheel(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            p.Y -= 60;
            if (this.tctlContacts.SelectedIndex == 1)  //默认头像
            {
                if (ucDefaultHeadImg1.ClientRectangle.Contains(p))
                {
                    Console.WriteLine(e.X.ToString() + "   " + e.Y.ToString());
                }
            }
            // Only the Delta of this new argument is used.
            MouseEventArgs arg;
            if (e.Delta>0)
                arg = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y - 60, -40);
            else
                arg = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y - 60, 40);
            ucDefaultHeadImg1.mouseScrollMove(arg.Delta);
        }


        /// <summary>
        /// Group constructor: presets come from the "GroupDefault" set. If several image sources
        /// apply, later loads replace earlier ones, so an existing room's current 85-size image
        /// wins over the creation default.
        /// </summary>
        public FrmCustomEffigy(ChatRoom chatRoom, CCSkinMain frm, bool foundChatRoom)
        {
            InitializeComponent();
            ucDefaultHeadImg1.LoadDefauleHeadImg("GroupDefault");
            _chatRoom = chatRoom;
            this.FoundChatRoom = foundChatRoom;
            this.MouseWheel += new MouseEventHandler(FrmCustomEffigy_MouseWheel);
            if (frm is FrmWorkGroupManage)
            {
                _frmworkGroupManage = (FrmWorkGroupManage)frm;
                tabPageCommon.Text = "自定义图标";
                tabPageQuick.Text = "预置图标";
                skinlblHeadText.Text = "图标预览";
                this.Text = "设置工作组图标";
            }
            if (frm is FrmCreateReservedRoom)
            {
                _frmCreateReservedRoom = (FrmCreateReservedRoom)frm;
                tabPageCommon.Text = "自定义图标";
                tabPageQuick.Text = "预置图标";
                skinlblHeadText.Text = "图标预览";
                this.Text = "设置工作组图标";
                Bitmap bitMap = new Bitmap(ResManager<Bitmap>.Resource("group_Big_Head"));
                loadCustomEffigy(bitMap);
            }
            // The room's icon is loaded through a UserInfo built from the room, at the Online_85
            // size used again when saving.
            if (chatRoom != null)
            {
                UserInfo userInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(chatRoom);
                customEffigy = new CustomEffigyManager(userInfo, CustomEffigyType.Online_85);
                Bitmap bitMap = new Bitmap(customEffigy.CustomEffigyImage);
                loadCustomEffigy(bitMap);
            }
        }

        /// <summary>
        /// User constructor: presets come from the "Default" set, and the opener is recorded only
        /// if it is a contact-info or settings form.
        /// </summary>
        public FrmCustomEffigy(UserInfo userInfo, CCSkinMain frm )
        {
            InitializeComponent();
            this.MouseWheel += new MouseEventHandler(FrmCustomEffigy_MouseWheel);
            // A static event holds this form as a handler target, so FormClosing must unsubscribe
            // it.
            CustomEffigyManager.CustomEffigyPublicChanged += new CustomEffigyChangedHandler(CustomEffigy_CustomEffigyChanged);
            ucDefaultHeadImg1.LoadDefauleHeadImg("Default");
            _userInfo = userInfo;
            if (frm is frmLinkmainInfo)
            {
                _frmLinkmainInfo = (frmLinkmainInfo)frm;
            }
            else if (frm is frmSettings)
            {
                _frmSetting = (frmSettings)frm;
            }
            if (_userInfo != null)
            {
                customEffigy = new CustomEffigyManager(_userInfo, CustomEffigyType.Online_70);
                Bitmap bitMap = new Bitmap(customEffigy.CustomEffigyImage);
                loadCustomEffigy(bitMap);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (skinPBHeadImg.Image == null)
            {
                return;
            }
            // Written through a file stream: GDI+'s own file save (under Mono) takes the path's
            // backslashes literally.
            string filepath = IMPP.Helper.Config.ConfigPath.CustomFacePath;
            // One branch applies: no group and no person (a group not yet created takes the file
            // name), an existing group, or a person; each saves its own copy under a new name.
            if (_chatRoom == null && !this.FoundChatRoom && _userInfo == null)
            {
                _fileName = Guid.NewGuid().ToString() + ".jpg";
                using (Stream file = File.Create(filepath + _fileName)) (skinPBHeadImg.Image.Clone() as Bitmap).Save(file, System.Drawing.Imaging.ImageFormat.Png);
                if (DefautButtonClicked != null)
                {
                    DefautButtonClicked(_fileName);
                }
                this.Close();
            }
            if (_chatRoom != null)
            {
                _fileName = Guid.NewGuid().ToString() + ".jpg";
                using (Stream file = File.Create(filepath + _fileName)) (skinPBHeadImg.Image.Clone() as Bitmap).Save(file, System.Drawing.Imaging.ImageFormat.Png);
                // Disabled until worker_RunWorkerCompleted, so a second click cannot start another
                // upload while _fileName is in use.
                btnOK.Enabled = false;
                BackgroundWorker bgGroupWorker = new BackgroundWorker();
                bgGroupWorker.DoWork += new DoWorkEventHandler(UploadGroupPictrue);
                bgGroupWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                bgGroupWorker.RunWorkerAsync();
            }
            if (_userInfo != null)
            {
                _fileName = Guid.NewGuid().ToString() + ".jpg";
                using (Stream file = File.Create(filepath + _fileName)) (skinPBHeadImg.Image.Clone() as Bitmap).Save(file, System.Drawing.Imaging.ImageFormat.Png);
                btnOK.Enabled = false;
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(worker_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                bw.RunWorkerAsync();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on every close path, including the Close calls made by the upload completion
        /// handlers.
        /// </summary>
        private void FrmCustomEffigy_FormClosing(object sender, FormClosingEventArgs e)
        {
            ucDefaultHeadImg1.Dispose();
            // Removing a handler that was never added, as in the group constructor, does nothing.
            CustomEffigyManager.CustomEffigyPublicChanged -= CustomEffigy_CustomEffigyChanged;
            // Only one of these opener fields is set by either constructor; its customEffigy field
            // on the opener is cleared.
            if (_frmLinkmainInfo != null)
            {
                _frmLinkmainInfo.customEffigy = null;
            }
            if (_frmSetting != null)
            {
                _frmSetting.CustomEffigy = null;
            }
            if (_frmworkGroupManage != null)
            {
                _frmworkGroupManage.customEffigy = null;
            }
            if (_frmCreateReservedRoom != null)
            {
                _frmCreateReservedRoom.customEffigy = null;
            }
        }

        /// <summary>
        /// Draws the preview image itself and then a 3-pixel ring in the page background color. The
        /// ring's rectangle is one pixel up and left of the image, so it frames the circle inside
        /// the 66×66 square.
        /// </summary>
        private void pnlRight_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            Bitmap headImg = skinPBHeadImg.Image as Bitmap;
            if (headImg == null)
                return;

            // Same position and size as skinPBHeadImg in the designer, so the drawing lies over
            // the picture box's area.
            Rectangle rect2 = new Rectangle(39, 41, 66, 66);
            e.Graphics.DrawImage(headImg, rect2);
            Pen pen = new Pen(Color.FromArgb(250, 250, 250));
            pen.Width = 3;
            Rectangle rect = new Rectangle(38, 40, 66, 66);
            e.Graphics.DrawEllipse(pen, rect);
            pen.Dispose();
        }

        /// <summary>
        /// The preset control gets the preview targets here, after InitializeComponent set them to
        /// null.
        /// </summary>
        private void FrmCustomEffigy_Load(object sender, EventArgs e)
        {
            ucDefaultHeadImg1.skinPB = skinPBHeadImg;
            ucDefaultHeadImg1.skinPL = pnlRight;
        }

        /// <summary>
        /// Runs whether the upload succeeded, failed or threw, so the save button always comes
        /// back.
        /// </summary>
        private void worker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Checks the chosen file's size before it is decoded, and shows the red notice instead of
        /// loading when it is too large.
        /// </summary>
        private void btnLocalPicture_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = true;
            fileDialog.Title = "请选择文件";
            fileDialog.Filter = "文件(*.gif *.jpeg *.jpg *.bmp *.png)|*.gif;*.jpeg;*.jpg;*.bmp;*.png|" + "gif(*.gif)|*.gif|" + "jpeg(*.jpeg)|*.jpeg|" + "jpg(*.jpg)|*.jpg|"+ 
                                "bmp(*.bmp)|*.bmp|" + "png(*png)|*.png";

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                _fileFullName = fileDialog.FileName;
                // The size is compared in whole kilobytes, and the limit is 512 * 10 = 5120 KB.
                // For example, 5,242,880 bytes gives 5120, which passes. 5,243,904 bytes gives
                // 5121, which is rejected.
                FileInfo info = new FileInfo(fileDialog.FileName);
                //小于5M
                if (info.Length / 1024 > (512 * 10))
                {
                    skinlblInformation.Visible = true;
                    return;
                }
                // The decoded image goes through the same loadCustomEffigy path as every other
                // source.
                Bitmap bitMap = Image.FromFile(fileDialog.FileName) as Bitmap;
                loadCustomEffigy(bitMap);
            }
        }

        /// <summary>
        /// Runs on the worker thread and uploads the saved file to the configured HTTP file server
        /// for the user's JID domain.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            string path = IMPP.Helper.Config.ConfigPath.CustomFacePath + _fileName;
            Jid jid = new Jid(_userInfo.Jid);
            string uploadPath = IMPP.Client.Core.FileTransferEngine.FileTransferManager.GetUploadFacePath(_userInfo.Id);
            String ip = Config.ServerInfo.HTTPFileServer.IP;
            String port = (Config.ServerInfo.HTTPFileServer.Port);
            // Convert.ToUInt16 throws when the configured port is not a number from 0 to 65535.
            // Any exception here ends the worker, and the completion handler still re-enables the
            // button.
            FileUploadPara uploadPara = new FileUploadPara(ip, Convert.ToUInt16(port), Config.FileURLDomain(jid.Domain), path, true);
            FileUploadResult uploadRet = IMPPManager.Instance.Service.FileTransfer.FileUpload(uploadPara);
            // Any other status leaves the form open with nothing stored.
            if (uploadRet.Status == FileTransferStatus.STATUS_COMPLETED)
            {
                trans_UploadCompletedEvent(uploadRet.FileID + ";" + _fileName);
            }
        }

        /// <summary>
        /// Group counterpart of worker_DoWork. The file-server domain comes from the room JID
        /// instead of the user's.
        /// </summary>
        private void UploadGroupPictrue(object sender, DoWorkEventArgs e)
        {
            var path = IMPP.Helper.Config.ConfigPath.CustomFacePath + _fileName;
            // Takes the second dot-separated label of the room's domain. For example,
            // "conference.example.com" gives "example".
            string domain=_chatRoom.ChatRoomJid.Domain.Split('.')[1];

            var uploadPath = IMPP.Client.Core.FileTransferEngine.FileTransferManager.GetUploadFacePath(_chatRoom.ChatRoomJid.Name);
            string ip = Config.ServerInfo.HTTPFileServer.IP;
            string port =(Config.ServerInfo.HTTPFileServer.Port);
            FileUploadPara uploadPara = new FileUploadPara(ip, Convert.ToUInt16(port), Config.FileURLDomain(domain), path, true);
            FileUploadResult uploadRet =  IMPPManager.Instance.Service.FileTransfer.FileUpload(uploadPara);
            if (uploadRet.Status == FileTransferStatus.STATUS_COMPLETED)
            {
                trans_GroupUploadCompletedEvent(uploadRet.FileID + ";" + _fileName);
            }
        }


        /// <summary>
        /// The argument is the combined "FileID;localName" string built by worker_DoWork.
        /// </summary>
        void trans_UploadCompletedEvent(string fileid)
        {            
            // It is stored at the same Online_70 size that was loaded. The Portrait expansion is
            // then emptied. This runs on the upload worker, so the form is closed on the UI thread.
            customEffigy.SaveEffigyFileToServer(fileid, CustomEffigyType.Online_70);
            _userInfo.SetExpansion(UserInfoExpansionType.Portrait, "");
            this.Invoke(new Action(() => this.Close()));
        }
        /// <summary>
        /// 更新图像服务器上的图片，保存到数据库中
        /// </summary>
        /// <param name="fileid"></param>
        void trans_GroupUploadCompletedEvent(string fileid)
        {
            try
            {
                // The combined "FileID;localName" string is what is sent to the service and kept
                // as the room's portrait.
                string imagePath = fileid;
                IMPP.Common.ServiceManager.MUCWService.updateMUCImgInfo(_chatRoom.ChatRoomJid.getBareJid(), imagePath);
                UserInfo _userInfo = WorkGroupExtendManager.GetInstance().CreateUserInfo(_chatRoom);
                //更新DB中图标缓存
                customEffigy.SaveGroupEffigyToDB(_userInfo, fileid, CustomEffigyType.Online_85);
                _chatRoom.Extend.Portrait = imagePath;
                _chatRoom.Extend.TwoDimenPic = "";
            }
            catch (System.Net.WebException webex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(webex);
            }
            catch (Exception ex)
            {
                // On a ticket validation failure, the counter rises and a new service ticket is
                // requested. The user sees the message only after the count passes
                // CASRequestCount(), and the Invoke is needed because this runs off the UI thread.
                if (ex.Message.Contains("票据验证失败"))
                {
                    IMPP.Common.Soap.Tickets.StCount++;
                    try
                    {
                        IMPP.Common.Soap.GetTicket.GetSt(IMPP.Common.Soap.Tickets.TokenUrl);
                        if (IMPP.Common.Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            this.Invoke(new Action(() => MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示")));
                        }
                    }
                    catch
                    {
                        if (IMPP.Common.Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            this.Invoke(new Action(() => MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示")));
                        }
                    }
                }
                Utilities.Lib.Base.NLog.Loger.Error("trans_GroupUploadCompletedEvent", ex);
            }
            // The form closes whether or not the update succeeded, on the UI thread, as this runs on
            // the upload worker.
            this.Invoke(new Action(() => this.Close()));
        }


        /// <summary>
        /// 加载自定义图标
        /// </summary>
        /// <param name="bitMap"></param>
        private void loadCustomEffigy(Bitmap _bitMap)
        {
            // The placeholder panel and the plain picture box are hidden because the UCCustom
            // editor and pnlRight_Paint take over showing the image.
            skinlblInformation.Visible = false;
            skinPanel6.Visible = false;
            skinPBHeadImg.Visible = false;
            // The previous editor is taken off the page so only the newest image is editable.
            if (ucCustom != null)
            {
                tabPageCommon.Controls.Remove(ucCustom);
            }
            // The editor receives the preview box and panel it updates, plus the highlight color
            // (120, 193, 239).
            ucCustom = new UCCustom(_bitMap, Color.FromArgb(120, 193, 239), skinPBHeadImg, pnlRight);
            tabPageCommon.Controls.Add(ucCustom);
            ucCustom.Location = new Point(84, 46);
            ucCustom.Size = new Size(350, 266);
            ucCustom.Show();
        }

    }
}
