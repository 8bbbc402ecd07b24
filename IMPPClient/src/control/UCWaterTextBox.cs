/*
 * Wraps a SkinWaterTextBox in a stack of panels so that it looks like a text box with a one-pixel
 * border and watermark text. Its properties and its KeyPress, TextChanged and KeyDown events
 * forward to the inner txtBox, so handlers receive txtBox as the sender. Load and SizeChanged both
 * call Init, which resizes the inner panel and centres a single-line box vertically.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.Client.control
{
    public partial class UCWaterTextBox : UserControl
    {
        /// <summary>
        /// Each forwarded event has its own lock object, so adding and removing handlers is
        /// serialized per event.
        /// </summary>
        private readonly object _lockKeyPress = new object();
        private readonly object _lockTextChanged = new object();
        private readonly object _lockKeyDown = new object();

        public UCWaterTextBox()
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

        /// <summary>
        /// Hides UserControl.Font: reads and writes reach only the inner text box, while the
        /// container keeps the font set in InitializeComponent.
        /// </summary>
        public new Font Font
        {
            get { return txtBox.Font; }
            set { txtBox.Font = value; }
        }

        /// <summary>
        /// Text is routed to the inner box, so it returns what the user typed rather than the
        /// container's own text.
        /// </summary>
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

        /// <summary>
        /// 水印文字
        /// </summary>
        [Description("水印文字")]
        [Category("Skin")]
        public string WaterText
        {
            get { return txtBox.WaterText; }
            set { txtBox.WaterText = value; }
        }

        /// <summary>
        /// 水印的颜色
        /// </summary>
        [Description("水印的颜色")]
        [Category("Skin")]
        public Color WaterColor
        {
            get { return txtBox.WaterColor; }
            set { txtBox.WaterColor = value; }
        }

        public new event KeyPressEventHandler KeyPress
        {
            add
            {
                lock (_lockKeyPress)
                {
                    // The handler is attached to txtBox itself, so sender in the callback is the
                    // inner box, not this control.
                    txtBox.KeyPress += value;
                }
            }
            remove
            {
                lock (_lockKeyPress)
                {
                    txtBox.KeyPress -= value;
                }
            }
        }

        public new event EventHandler TextChanged
        {
            add
            {
                lock (_lockTextChanged)
                {
                    txtBox.TextChanged += value;
                }
            }
            remove
            {
                lock (_lockTextChanged)
                {
                    txtBox.TextChanged -= value;
                }
            }
        }

        public new event KeyEventHandler KeyDown
        {
            add
            {
                lock (_lockKeyDown)
                {
                    txtBox.KeyDown += value;
                }
            }
            remove
            {
                lock (_lockKeyDown)
                {
                    txtBox.KeyDown -= value;
                }
            }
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
            // Leaves a one-pixel margin on each side of pnlMain, where the grey of pnlBorder and
            // its edge panels shows as the border.
            pnlMain.Size = new Size(pnlBorder.Width - 2, pnlBorder.Height - 2);

            // A multiline box keeps the position it was given in the designer.
            if (!txtBox.Multiline)
            {
                // Subtracting pnlMain's offset turns the centre into pnlMain-relative coordinates;
                // with Height 26, a box 16 high and pnlMain at Y 1, the result is (26 - 16) / 2 -
                // 1 - 2 = 2.
                int top = (Height - txtBox.Height) / 2 - pnlMain.Location.Y - 2;
                txtBox.Location = new Point(txtBox.Location.X, top);
            }

            // Gives the inner panel the text box's background, so no differently coloured band
            // shows around the box.
            pnlMain.BackColor = txtBox.BackColor;
        }
    }
}
