using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.UI
{
    /// <summary>
    /// The picture viewer ("图片预览窗"): shows a list of pictures, one at a time, fitted to the window; the arrow keys
    /// or a click on the left or right half go to the previous or next one. A viewer opened to report it was seen
    /// raises AleadySee when it closes.
    /// </summary>
    public class FrmPrintscreen : CCSkinMain
    {
        public delegate void AleadySeeEvent(bool isSee);

        public event AleadySeeEvent AleadySee;

        private List<Image> listImg = new List<Image>();
        private int index;
        private readonly bool reportSeen;

        public FrmPrintscreen(List<Image> images, int index) : this(images, index, false)
        {
        }

        public FrmPrintscreen(List<Image> images, int index, bool reportSeen)
        {
            this.reportSeen = reportSeen;
            Text = "图片预览窗";
            BackColor = Color.FromArgb(40, 40, 40);
            TitleColor = Color.White;
            CaptionHeight = 30;
            Padding = new Padding(0, 30, 0, 0);
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(800, 600);
            KeyPreview = true;
            ListImg = images;
            this.index = Math.Max(0, Math.Min(index, listImg.Count - 1));
        }

        /// <summary>The pictures shown; setting them shows the first.</summary>
        public List<Image> ListImg
        {
            get { return listImg; }
            set
            {
                listImg = value ?? new List<Image>();
                index = 0;
                Invalidate();
            }
        }

        private void Go(int step)
        {
            if (listImg.Count == 0) return;
            index = (index + step + listImg.Count) % listImg.Count;
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Left) Go(-1);
            else if (e.KeyCode == Keys.Right) Go(1);
            else if (e.KeyCode == Keys.Escape) Close();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && e.Y > CaptionHeight && listImg.Count > 1) Go(e.X < Width / 2 ? -1 : 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (listImg.Count == 0 || listImg[index] == null) return;
            Image image = listImg[index];
            Rectangle area = new Rectangle(8, CaptionHeight + 8, Width - 16, Height - CaptionHeight - 16);
            if (area.Width <= 0 || area.Height <= 0) return;
            float scale = Math.Min(1f, Math.Min((float)area.Width / image.Width, (float)area.Height / image.Height));
            Size size = new Size((int)(image.Width * scale), (int)(image.Height * scale));
            e.Graphics.DrawImage(image, new Rectangle(area.X + (area.Width - size.Width) / 2, area.Y + (area.Height - size.Height) / 2, size.Width, size.Height));
            if (listImg.Count > 1)
            {
                TextRenderer.DrawText(e.Graphics, (index + 1) + "/" + listImg.Count, Font, new Point(8, Height - 24), Color.White);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (reportSeen && AleadySee != null) AleadySee(true);
            base.OnFormClosed(e);
        }
    }
}
