using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IMPP.UI.SkinControl
{
    /// <summary>A button of the screen capture's tool bar (the program adds its own).</summary>
    public class ToolButton
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// The screen capture: shows the screen, the user drags the area to keep; a double click or Enter keeps it
    /// (Image), Escape or a right click cancels. Closing tells the program through FormClosed.
    /// </summary>
    public class FrmCapture : Form
    {
        /// <summary>A capture is open (the capture hot key is then ignored).</summary>
        public static bool HotKeyFlag;

        private readonly List<ToolButton> toolButtons;
        private readonly Bitmap screen;
        private readonly ToolStrip toolBar = new ToolStrip();
        private Point start;
        private Rectangle selection;
        private bool selecting;

        public FrmCapture(List<ToolButton> toolButtons)
        {
            this.toolButtons = toolButtons ?? new List<ToolButton>();
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Rectangle bounds = SystemInformation.VirtualScreen;
            Bounds = bounds;
            TopMost = true;
            ShowInTaskbar = false;
            DoubleBuffered = true;
            Cursor = Cursors.Cross;
            KeyPreview = true;
            screen = new Bitmap(Math.Max(1, bounds.Width), Math.Max(1, bounds.Height));
            using (Graphics g = Graphics.FromImage(screen))
            {
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            toolBar.Visible = false;
            toolBar.Dock = DockStyle.None;
            toolBar.AutoSize = true;
            ToolStripButton ok = new ToolStripButton("完成");
            ok.Click += delegate { Finish(); };
            ToolStripButton cancel = new ToolStripButton("取消");
            cancel.Click += delegate { Cancel(); };
            foreach (ToolButton button in this.toolButtons)
            {
                ToolStripButton item = new ToolStripButton(button.Text) { Name = button.Name, Tag = button };
                item.Click += delegate { Finish(); };
                toolBar.Items.Add(item);
            }
            toolBar.Items.Add(ok);
            toolBar.Items.Add(cancel);
            Controls.Add(toolBar);
            HotKeyFlag = true;
        }

        /// <summary>The area kept, or null when the capture was cancelled.</summary>
        public Image Image { get; private set; }

        private void Finish()
        {
            if (selection.Width > 0 && selection.Height > 0)
            {
                Image = screen.Clone(selection, screen.PixelFormat);
            }
            Close();
        }

        private void Cancel()
        {
            Image = null;
            Close();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
            {
                Cancel();
                return;
            }
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                selecting = true;
                toolBar.Visible = false;
                start = e.Location;
                selection = Rectangle.Empty;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!selecting) return;
            selection = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
            selection.Intersect(new Rectangle(Point.Empty, screen.Size));
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!selecting) return;
            selecting = false;
            if (selection.Width > 0 && selection.Height > 0)
            {
                toolBar.Location = new Point(Math.Max(0, selection.Right - toolBar.Width), Math.Min(Height - toolBar.Height, selection.Bottom + 4));
                toolBar.Visible = true;
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left && selection.Contains(e.Location)) Finish();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape) Cancel();
            else if (e.KeyCode == Keys.Enter) Finish();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.DrawImage(screen, 0, 0);
            using (SolidBrush shade = new SolidBrush(Color.FromArgb(100, 0, 0, 0)))
            using (Region outside = new Region(new Rectangle(Point.Empty, screen.Size)))
            {
                outside.Exclude(selection);
                g.FillRegion(shade, outside);
            }
            if (selection.Width > 0 && selection.Height > 0)
            {
                using (Pen pen = new Pen(Color.FromArgb(0, 174, 255))) g.DrawRectangle(pen, selection);
                string size = selection.Width + " x " + selection.Height;
                TextRenderer.DrawText(g, size, Font, new Point(selection.X, Math.Max(0, selection.Y - 18)), Color.White, Color.FromArgb(120, 0, 0, 0));
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            HotKeyFlag = false;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) screen.Dispose();
            base.Dispose(disposing);
        }
    }
}
