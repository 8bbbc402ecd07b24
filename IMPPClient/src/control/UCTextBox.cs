using System;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.control
{
    /// <summary>
    /// 带边框的文本框：一像素灰色边框，单行时文本垂直居中（UCWaterTextBox 的无水印形式）
    /// </summary>
    public partial class UCTextBox : UserControl
    {
        public UCTextBox()
        {
            InitializeComponent();
        }

        public char PasswordChar
        {
            get { return txtBox.PasswordChar; }
            set { txtBox.PasswordChar = value; }
        }

        public bool Multiline
        {
            get { return txtBox.Multiline; }
            set { txtBox.Multiline = value; }
        }

        public int MaxLength
        {
            get { return txtBox.MaxLength; }
            set { txtBox.MaxLength = value; }
        }

        public new Font Font
        {
            get { return txtBox.Font; }
            set { txtBox.Font = value; }
        }

        public override string Text
        {
            get { return txtBox.Text; }
            set { txtBox.Text = value; }
        }

        public bool ReadOnly
        {
            get { return txtBox.ReadOnly; }
            set { txtBox.ReadOnly = value; }
        }

        public new event KeyPressEventHandler KeyPress
        {
            add { txtBox.KeyPress += value; }
            remove { txtBox.KeyPress -= value; }
        }

        public new event EventHandler TextChanged
        {
            add { txtBox.TextChanged += value; }
            remove { txtBox.TextChanged -= value; }
        }

        /// <summary>
        /// Focus on the control puts the caret in the inner text box.
        /// </summary>
        public new bool Focus()
        {
            return txtBox.Focus();
        }

        private void UCTextBox_Load(object sender, EventArgs e)
        {
            Init();
        }

        private void UCTextBox_SizeChanged(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// 调整内部面板大小，并使单行文本框垂直居中
        /// </summary>
        private void Init()
        {
            pnlMain.Size = new Size(pnlBorder.Width - 2, pnlBorder.Height - 2);

            if (!txtBox.Multiline)
            {
                int top = (Height - txtBox.Height) / 2 - pnlMain.Location.Y - 2;
                txtBox.Location = new Point(txtBox.Location.X, top);
            }

            pnlMain.BackColor = txtBox.BackColor;
        }
    }
}
