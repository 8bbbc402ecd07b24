/*
 * Status banner shown over the verification window. SetMessage turns a numeric code into a fixed
 * message on the label and a success or cancel icon loaded through ResManager.
 * WorkGroupVerification keeps one hidden instance, calls SetMessage(7) when a group is found to be
 * dissolved, and hides it again from its timer.
 */
using System.Drawing;
using System.Windows.Forms;

using IMPP.Client.Business.ResourceManage;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls
{
    public partial class AddInGroupMucexpansion : UserControl
    {
        public AddInGroupMucexpansion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call sets the label text and the icon in the same case, so the two always describe
        /// the same outcome.
        /// </summary>
        public void SetMessage(int type)
        {
            skinLabel1.Invalidate();
            // Codes outside 0 to 7 match no case, so the label and icon keep what they last
            // showed. On a fresh control that is the designer text with the receipt_success image.
            switch (type)
            {
                case 0:
                    skinLabel1.Text = "您申请的工作组不允许任何人加入";
                    pictureBox1.Image = pictureBox1.Image = ResManager<Image>.Resource("receipt_cancel");
                    break;
                case 1:
                    skinLabel1.Text = "您的工作组加入申请已发送成功";
                    pictureBox1.Image = pictureBox1.Image = ResManager<Image>.Resource("receipt_success");
                    break;
                case 2:
                    skinLabel1.Text ="您已成功加入工作组";
                    pictureBox1.Image = pictureBox1.Image = ResManager<Image>.Resource("receipt_success");
                    break;
                case 3:
                    skinLabel1.Text = "工作组人员已超出上限";
                    pictureBox1.Image = pictureBox1.Image = ResManager<Image>.Resource("receipt_cancel");
                    break;
                case 4:
                    skinLabel1.Text = "您已是工作组成员";
                    pictureBox1.Image = pictureBox1.Image = ResManager<Image>.Resource("receipt_cancel");
                    break ;
                case 5:
                    skinLabel1.Text = "该条消息处理完毕";
                    pictureBox1.Image = pictureBox1.Image = ResManager<Image>.Resource("receipt_cancel");
                    break;
                case 6:
                    skinLabel1.Text ="您的联系人添加申请已发送成功。";
                    pictureBox1.Image = pictureBox1.Image = ResManager<Image>.Resource("receipt_success");
                    break;
                case 7:
                    skinLabel1.Text ="该工作组已解散";
                    pictureBox1.Image = pictureBox1.Image = ResManager<Image>.Resource("receipt_success");
                    break;
            }
        }
    }
}
