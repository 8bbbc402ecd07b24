using System;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.UI
{
    /// <summary>
    /// The library's message box: a skinned dialog in place of MessageBox, returning the button the user pressed.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return Show(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(null, text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        private static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            using (MessageBoxForm form = new MessageBoxForm(text, caption, buttons, icon, defaultButton))
            {
                // like Windows' dialogs, one without an owner belongs to the thread's active window (without a window
                // manager none is active: the thread's window shown last), or else to the screen
                Form active = Form.ActiveForm;
                if (active == null)
                {
                    foreach (Form open in Application.OpenForms) if (open.Visible && !open.InvokeRequired) active = open;
                }
                if (owner == null && active != null && !active.InvokeRequired) owner = active;
                if (owner == null) form.StartPosition = FormStartPosition.CenterScreen;
                return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
            }
        }
    }

    /// <summary>
    /// The dialog MessageBoxEx shows: icon, text and one button per DialogResult of the MessageBoxButtons asked for.
    /// </summary>
    internal class MessageBoxForm : CCSkinMain
    {
        private readonly PictureBox picIcon = new PictureBox();
        private readonly Label lblText = new Label();
        private readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel();

        public MessageBoxForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            Text = caption ?? string.Empty;
            StartPosition = FormStartPosition.CenterParent;
            CanResize = false;
            Mobile = MobileStyle.TitleMobile;
            CaptionHeight = 30;
            Padding = new Padding(1, CaptionHeight, 1, 1);
            BorderColor = Color.FromArgb(150, 150, 150);
            RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            BackColor = Color.White;
            Font = FontManager.GetFont(9f);

            Icon sysIcon = GetIcon(icon);
            int left = 16;
            if (sysIcon != null)
            {
                picIcon.Image = sysIcon.ToBitmap();
                picIcon.SizeMode = PictureBoxSizeMode.AutoSize;
                picIcon.Location = new Point(16, CaptionHeight + 20);
                Controls.Add(picIcon);
                left = 16 + picIcon.Width + 12;
            }
            lblText.Text = text ?? string.Empty;
            lblText.AutoSize = true;
            lblText.MaximumSize = new Size(360, 0);
            lblText.Location = new Point(left, CaptionHeight + 24);
            Controls.Add(lblText);

            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 44;
            pnlButtons.Padding = new Padding(8);
            pnlButtons.BackColor = Color.FromArgb(240, 240, 240);
            Controls.Add(pnlButtons);

            DialogResult[] results = GetResults(buttons);
            Button[] created = new Button[results.Length];
            for (int i = results.Length - 1; i >= 0; i--)
            {
                Button button = new Button();
                button.Text = GetButtonText(results[i]);
                button.DialogResult = results[i];
                button.Size = new Size(75, 26);
                pnlButtons.Controls.Add(button);
                created[i] = button;
            }
            int defaultIndex = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
            if (defaultIndex >= created.Length)
            {
                defaultIndex = 0;
            }
            AcceptButton = created[defaultIndex];
            ActiveControl = created[defaultIndex];
            if (Array.IndexOf(results, DialogResult.Cancel) >= 0)
            {
                CancelButton = created[Array.IndexOf(results, DialogResult.Cancel)];
            }
            else if (results.Length == 1)
            {
                CancelButton = created[0];
            }

            Size textSize = lblText.PreferredSize;
            int width = Math.Max(left + textSize.Width + 24, results.Length * 83 + 32);
            int height = CaptionHeight + Math.Max(textSize.Height, sysIcon != null ? picIcon.Height : 0) + 48 + pnlButtons.Height;
            ClientSize = new Size(Math.Max(width, 240), height);
        }

        private static DialogResult[] GetResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel:
                    return new[] { DialogResult.Retry, DialogResult.Cancel };
                default:
                    return new[] { DialogResult.OK };
            }
        }

        private static string GetButtonText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.OK: return "确定";
                case DialogResult.Cancel: return "取消";
                case DialogResult.Abort: return "中止";
                case DialogResult.Retry: return "重试";
                case DialogResult.Ignore: return "忽略";
                case DialogResult.Yes: return "是";
                case DialogResult.No: return "否";
                default: return result.ToString();
            }
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Hand: return SystemIcons.Error;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Exclamation: return SystemIcons.Warning;
                case MessageBoxIcon.Asterisk: return SystemIcons.Information;
                default: return null;
            }
        }
    }
}
