using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.Business.MessageFetchBack
{
    /// <summary>
    /// 撤回提示：聊天记录里替代被撤回消息的一行灰色文字（"你撤回了这条消息"、"对方用户已经撤回这条消息"）。
    /// </summary>
    public class UCFetchBack : UserControl
    {
        private readonly Label _labMessage;

        public UCFetchBack()
        {
            _labMessage = new Label();
            _labMessage.AutoSize = true;
            _labMessage.Font = new Font("微软雅黑", 9F);
            _labMessage.ForeColor = Color.Gray;
            _labMessage.BackColor = Color.Transparent;
            _labMessage.Location = new Point(0, 2);
            this.Controls.Add(_labMessage);
            this.Height = 20;
        }

        /// <summary>
        /// 设置提示文字，控件大小随文字。fetchBackType：1 自己撤回，0 对方撤回（对方撤回的提示用深一些的灰色）。
        /// </summary>
        public void SetMessage(string message, int fetchBackType)
        {
            _labMessage.ForeColor = fetchBackType == 1 ? Color.Gray : Color.DimGray;
            _labMessage.Text = message;
            Size size = TextRenderer.MeasureText(message, _labMessage.Font);
            this.Width = size.Width + 6;
            this.Height = size.Height + 4;
        }
    }
}
