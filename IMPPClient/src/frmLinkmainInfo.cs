using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;

namespace IMPP.Client
{
    /// <summary>
    /// 联系人资料窗口：头像和个人信息；查看自己的资料时（EditFlag）点击头像可设置自定义头像
    /// </summary>
    public class frmLinkmainInfo : CCSkinMain
    {
        private string _userJid;

        private bool _editFlag;

        private UserInfo _userInfo;

        /// <summary>
        /// 打开中的自定义头像窗口，关闭时由它自己置空
        /// </summary>
        public FrmCustomEffigy customEffigy;

        private readonly SkinPictureBox picHeadImage = new SkinPictureBox();
        private readonly SkinLabel lblName = new SkinLabel();
        private readonly SkinLabel lblEditTip = new SkinLabel();
        private readonly SkinLabel[] lblValues = new SkinLabel[6];
        private static readonly string[] Captions = { "性别：", "部门：", "职务：", "电话：", "手机：", "邮箱：" };

        /// <summary>
        /// 显示的联系人
        /// </summary>
        public string UserJid
        {
            get { return _userJid; }
            set
            {
                _userJid = value;
                LoadUserInfo();
            }
        }

        /// <summary>
        /// 是否可编辑（查看的是登录人自己）
        /// </summary>
        public bool EditFlag
        {
            get { return _editFlag; }
            set
            {
                _editFlag = value;
                picHeadImage.Cursor = value ? Cursors.Hand : Cursors.Default;
                lblEditTip.Visible = value;
            }
        }

        public frmLinkmainInfo()
        {
            Text = "联系人资料";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 330);
            CanResize = false;
            MaximizeBox = false;
            ShowInTaskbar = true;
            BackColor = IMPPManager.SessionColor;

            picHeadImage.SetBounds(20, 40, 70, 70);
            picHeadImage.SizeMode = PictureBoxSizeMode.StretchImage;
            picHeadImage.Click += picHeadImage_Click;
            Controls.Add(picHeadImage);

            lblName.SetBounds(105, 50, 200, 26);
            lblName.Font = new Font("微软雅黑", 12F);
            lblName.BackColor = Color.Transparent;
            Controls.Add(lblName);

            lblEditTip.SetBounds(105, 82, 200, 20);
            lblEditTip.Font = new Font("微软雅黑", 9F);
            lblEditTip.BackColor = Color.Transparent;
            lblEditTip.ForeColor = Color.Gray;
            lblEditTip.Text = "点击头像设置自定义头像";
            lblEditTip.Visible = false;
            Controls.Add(lblEditTip);

            for (int i = 0; i < lblValues.Length; i++)
            {
                SkinLabel caption = new SkinLabel();
                caption.SetBounds(20, 130 + i * 30, 60, 22);
                caption.Font = new Font("微软雅黑", 9F);
                caption.BackColor = Color.Transparent;
                caption.Text = Captions[i];
                Controls.Add(caption);
                lblValues[i] = new SkinLabel();
                lblValues[i].SetBounds(80, 130 + i * 30, 225, 22);
                lblValues[i].Font = new Font("微软雅黑", 9F);
                lblValues[i].BackColor = Color.Transparent;
                lblValues[i].AutoEllipsis = true;
                Controls.Add(lblValues[i]);
            }

            CustomEffigyManager.CustomEffigyPublicChanged += CustomEffigyManager_CustomEffigyPublicChanged;
            FormClosed += frmLinkmainInfo_FormClosed;
        }

        private void LoadUserInfo()
        {
            _userInfo = string.IsNullOrEmpty(_userJid) ? null : UserInfoManager.getUserInfo(_userJid, true);
            if (_userInfo == null)
            {
                lblName.Text = _userJid;
                foreach (SkinLabel label in lblValues)
                {
                    label.Text = "";
                }
                picHeadImage.Image = null;
                return;
            }
            Text = _userInfo.Jid == IMPPManager.Instance.UserInfo.Jid ? "个人资料" : "联系人资料";
            lblName.Text = _userInfo.Name;
            lblValues[0].Text = _userInfo.Sex;
            lblValues[1].Text = _userInfo.DeptName;
            lblValues[2].Text = _userInfo.Duty;
            lblValues[3].Text = _userInfo.Tel;
            lblValues[4].Text = _userInfo.Mobile;
            lblValues[5].Text = _userInfo.Email;
            picHeadImage.Image = new CustomEffigyManager(_userInfo, CustomEffigyType.Online_70).CustomEffigyImage;
        }

        private void CustomEffigyManager_CustomEffigyPublicChanged(object sender, Image newImage)
        {
            if (IsDisposed || _userInfo == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action(LoadUserInfo));
                return;
            }
            LoadUserInfo();
        }

        private void picHeadImage_Click(object sender, EventArgs e)
        {
            if (!_editFlag || _userInfo == null)
            {
                return;
            }
            if (customEffigy == null || customEffigy.IsDisposed)
            {
                customEffigy = new FrmCustomEffigy(_userInfo, this);
            }
            customEffigy.Show();
            customEffigy.Activate();
        }

        private void frmLinkmainInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            CustomEffigyManager.CustomEffigyPublicChanged -= CustomEffigyManager_CustomEffigyPublicChanged;
            // the window is shared through IMPPManager; a closed one is made again on next use
            if (IMPPManager.Instance.frmLinkmainInfo == this)
            {
                IMPPManager.Instance.frmLinkmainInfo = null;
            }
        }
    }
}
