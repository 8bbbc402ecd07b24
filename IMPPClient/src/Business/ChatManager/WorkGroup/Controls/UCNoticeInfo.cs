using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IMPP.Model.ChatRecord;

namespace IMPP.Client.Business.ChatManager.WorkGroup.Controls
{
    /// <summary>
    /// 群公告卡片：插在群聊记录里，显示公告标题和内容。
    /// 公告消息的正文是 {"AppId":"group_…","Title":..,"Body":..}（群改名的 AppId 为 group_update）。
    /// </summary>
    public class UCNoticeInfo : UserControl
    {
        /// <summary>公告在系统消息记录里的类型</summary>
        public const string GroupNoticeKey = SystemMessageRecord.TYPE_NOTICE;

        private static readonly Regex _regexGroupNotice = new Regex(@"\{""AppId"":""group_[^,]*,""Title"":[^,]*,""Body"":\.*", RegexOptions.IgnoreCase);

        /// <summary>识别群公告（含群改名）消息正文</summary>
        public static Regex RegexGroupNotice
        {
            get { return _regexGroupNotice; }
        }

        private const int CardWidth = 300;

        public UCNoticeInfo(string title, string body)
        {
            this.BackColor = Color.FromArgb(255, 250, 235);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Width = CardWidth;

            Label labTitle = new Label();
            labTitle.Font = new Font("微软雅黑", 10F, FontStyle.Bold);
            labTitle.UseMnemonic = false;
            labTitle.Text = "公告：" + title;
            labTitle.Location = new Point(8, 6);
            labTitle.Size = new Size(CardWidth - 16, TextRenderer.MeasureText(labTitle.Text, labTitle.Font, new Size(CardWidth - 16, 0), TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix).Height);

            Label labBody = new Label();
            labBody.Font = new Font("微软雅黑", 9F);
            labBody.UseMnemonic = false;
            labBody.Text = body;
            labBody.Location = new Point(8, labTitle.Bottom + 4);
            labBody.Size = new Size(CardWidth - 16, TextRenderer.MeasureText(body ?? string.Empty, labBody.Font, new Size(CardWidth - 16, 0), TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix).Height);

            this.Controls.Add(labTitle);
            this.Controls.Add(labBody);
            this.Height = labBody.Bottom + 8;
        }
    }
}
