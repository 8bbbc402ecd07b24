using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace IMPP.UI.SkinControl
{
    /// <summary>An emoticon or picture file.</summary>
    public class ImageEntity
    {
        public ImageEntity(string fullName) : this(fullName, false)
        {
        }

        public ImageEntity(string fullName, bool isCustom)
        {
            FullName = fullName;
            IsCustom = isCustom;
        }

        public string FullName { get; private set; }
        /// <summary>One of the user's own emoticons.</summary>
        public bool IsCustom { get; private set; }
    }

    /// <summary>The emoticon (picture) chosen.</summary>
    public class SelectFaceArgs : EventArgs
    {
        public SelectFaceArgs(ImageEntity img)
        {
            Img = img;
        }

        public ImageEntity Img { get; private set; }
    }

    /// <summary>
    /// The emoticon picker: a grid of the default emoticons (ImagePath) and the user's own (CustomImagePath);
    /// a click chooses one (Selected) and hides the picker. Rows past the grid's are reached with the scroll bar or the wheel.
    /// </summary>
    public class ImagePopup : Form
    {
        public delegate void SelectFaceHnadler(object sender, SelectFaceArgs e);

        public event SelectFaceHnadler Selected;

        private static readonly string[] imageExtensions = { ".gif", ".png", ".jpg", ".jpeg", ".bmp" };
        private readonly Dictionary<string, Image> cache = new Dictionary<string, Image>();
        private int imageWidth = 24, imageHeight = 24, spaceX = 6, spaceY = 6, columns = 15, rows = 6;
        private int hoverIndex = -1;
        private readonly VScrollBar scrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false };

        public ImagePopup()
        {
            Name = "ImagePopup";
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            DoubleBuffered = true;
            BackColor = Color.White;
            Images = new List<ImageEntity>();
            scrollBar.ValueChanged += (s, e) => { hoverIndex = -1; Invalidate(); };
            Controls.Add(scrollBar);
        }

        /// <summary>The folder of the default emoticons.</summary>
        public string ImagePath { get; set; }
        /// <summary>The folder of the user's own emoticons.</summary>
        public string CustomImagePath { get; set; }
        /// <summary>The user may add emoticons of his own.</summary>
        public bool CanManage { get; set; }
        /// <summary>Show the emoticon under the mouse enlarged.</summary>
        public bool ShowDemo { get; set; }
        public List<ImageEntity> Images { get; private set; }

        /// <summary>Sets the grid (cell image size, spacing, columns, rows) and loads the emoticons of both folders.</summary>
        public void Init(int imageWidth, int imageHeight, int spaceX, int spaceY, int columns, int rows)
        {
            this.imageWidth = imageWidth;
            this.imageHeight = imageHeight;
            this.spaceX = spaceX;
            this.spaceY = spaceY;
            this.columns = Math.Max(1, columns);
            this.rows = Math.Max(1, rows);
            Images = new List<ImageEntity>();
            Images.AddRange(Files(ImagePath).Select(f => new ImageEntity(f, false)));
            Images.AddRange(Files(CustomImagePath).Select(f => new ImageEntity(f, true)));
            UpdateScrollBar();
        }

        /// <summary>Sizes the grid and shows the scroll bar while there are more rows of images than the grid shows.</summary>
        private void UpdateScrollBar()
        {
            int imageRows = (Images.Count + columns - 1) / columns;
            bool scrolls = imageRows > rows;
            scrollBar.Visible = scrolls;
            scrollBar.LargeChange = rows;
            scrollBar.Maximum = Math.Max(0, imageRows - 1);
            ClientSize = new Size(columns * (imageWidth + spaceX) + spaceX + (scrolls ? scrollBar.Width : 0), rows * (imageHeight + spaceY) + spaceY);
            Invalidate();
        }

        private static IEnumerable<string> Files(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return Enumerable.Empty<string>();
            // numbers by their value (Face_2 before Face_10), as the default faces are numbered
            return Directory.GetFiles(folder).Where(f => imageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => Regex.Replace(Path.GetFileName(f), @"\d+", m => m.Value.PadLeft(10, '0')), StringComparer.Ordinal);
        }

        /// <summary>Copies picture files into the user's own emoticons.</summary>
        public void AddImageFiles(string[] files)
        {
            if (string.IsNullOrEmpty(CustomImagePath)) return;
            Directory.CreateDirectory(CustomImagePath);
            foreach (string file in files)
            {
                if (!File.Exists(file)) continue;
                string target = Path.Combine(CustomImagePath, Path.GetFileName(file));
                if (!File.Exists(target)) File.Copy(file, target);
                if (!Images.Any(i => string.Equals(i.FullName, target, StringComparison.OrdinalIgnoreCase)))
                {
                    Images.Add(new ImageEntity(target, true));
                }
            }
            UpdateScrollBar();
        }

        public void SetParentWindow(CCSkinMain parent)
        {
            Owner = parent;
        }

        /// <summary>Shows the picker above the point (x, y) of a button of the given height, or below it where there is no room.</summary>
        public void Show(int x, int y, int height)
        {
            Rectangle area = Screen.FromPoint(new Point(x, y)).WorkingArea;
            int top = y - Height - height / 2;
            if (top < area.Top) top = y + height / 2;
            int left = Math.Max(area.Left, Math.Min(x - Width / 2, area.Right - Width));
            Location = new Point(left, top);
            Show();
            Activate();
        }

        /// <summary>The images the grid shows: from the first column of the row scrolled to, one grid full.</summary>
        private int FirstShown
        {
            get { return scrollBar.Value * columns; }
        }

        private int EndShown
        {
            get { return Math.Min(Images.Count, FirstShown + columns * rows); }
        }

        private Rectangle CellBounds(int index)
        {
            int col = index % columns, row = index / columns - scrollBar.Value;
            return new Rectangle(spaceX + col * (imageWidth + spaceX), spaceY + row * (imageHeight + spaceY), imageWidth, imageHeight);
        }

        private int IndexAt(Point p)
        {
            for (int i = FirstShown; i < EndShown; i++)
            {
                Rectangle cell = CellBounds(i);
                cell.Inflate(spaceX / 2, spaceY / 2);
                if (cell.Contains(p)) return i;
            }
            return -1;
        }

        private Image LoadImage(string file)
        {
            Image image;
            if (!cache.TryGetValue(file, out image))
            {
                try
                {
                    using (var stream = new MemoryStream(File.ReadAllBytes(file))) image = new Bitmap(Image.FromStream(stream));
                }
                catch (Exception)
                {
                    image = null;
                }
                cache[file] = image;
            }
            return image;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = IndexAt(e.Location);
            if (index != hoverIndex)
            {
                hoverIndex = index;
                Invalidate();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = IndexAt(e.Location);
            if (index < 0) return;
            Hide();
            if (Selected != null) Selected(this, new SelectFaceArgs(Images[index]));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int last = Math.Max(0, scrollBar.Maximum - scrollBar.LargeChange + 1);
            scrollBar.Value = Math.Max(0, Math.Min(last, scrollBar.Value - Math.Sign(e.Delta)));
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Hide();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            for (int i = FirstShown; i < EndShown; i++)
            {
                Rectangle cell = CellBounds(i);
                if (i == hoverIndex)
                {
                    Rectangle h = cell;
                    h.Inflate(2, 2);
                    using (Pen pen = new Pen(Color.FromArgb(97, 159, 215))) g.DrawRectangle(pen, h);
                }
                Image image = LoadImage(Images[i].FullName);
                if (image != null) g.DrawImage(image, cell);
            }
            if (ShowDemo && hoverIndex >= 0)
            {
                Image image = LoadImage(Images[hoverIndex].FullName);
                if (image != null)
                {
                    int size = imageWidth * 3;
                    Rectangle demo = CellBounds(hoverIndex).X < Width / 2 ? new Rectangle((scrollBar.Visible ? scrollBar.Left : Width) - size - 4, 4, size, size) : new Rectangle(4, 4, size, size);
                    g.FillRectangle(Brushes.White, demo);
                    g.DrawRectangle(Pens.Gray, demo);
                    g.DrawImage(image, demo);
                }
            }
            g.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Image image in cache.Values) if (image != null) image.Dispose();
                cache.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
