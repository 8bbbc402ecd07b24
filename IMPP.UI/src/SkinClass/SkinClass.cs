using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IMPP.UI.SkinClass
{
    /// <summary>The state a skinned control draws itself in.</summary>
    public enum ControlState
    {
        Normal,
        Hover,
        Pressed,
        Focused
    }

    /// <summary>Which corners of a skinned rectangle are rounded.</summary>
    public enum RoundStyle
    {
        None,
        All,
        Left,
        Bottom
    }

    /// <summary>
    /// Application-wide mouse message filter: raises the mouse events of every window of the program
    /// (client and screen coordinates), so a popup can close when the user clicks elsewhere.
    /// </summary>
    public class GlobalMessageHandler : IMessageFilter
    {
        private const int _leftButtonUp = 0x0202;
        private const int _mouseMove = 0x0200;
        private const int _leftButtonDown = 0x0201;
        private const int _mouseWheel = 0x020A;

        public event MouseEventHandler LeftButtonUp;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseMoveScreen;
        public event MouseEventHandler LeftButtonDown;
        public event MouseEventHandler LeftButtonDownScreen;
        public event MouseEventHandler MouseWheel;

        public bool PreFilterMessage(ref Message m)
        {
            int lParam = unchecked((int)m.LParam.ToInt64());
            int x = (short)(lParam & 0xffff);
            int y = (short)((lParam >> 16) & 0xffff);
            if (m.Msg == _leftButtonUp)
            {
                if (LeftButtonUp != null) LeftButtonUp(this, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
            else if (m.Msg == _mouseMove)
            {
                if (MouseMove != null) MouseMove(this, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                if (MouseMoveScreen != null)
                {
                    Point pt = ToScreen(m.HWnd, x, y);
                    MouseMoveScreen(this, new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
                }
            }
            else if (m.Msg == _leftButtonDown)
            {
                if (LeftButtonDown != null) LeftButtonDown(this, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                if (LeftButtonDownScreen != null)
                {
                    Point pt = ToScreen(m.HWnd, x, y);
                    LeftButtonDownScreen(this, new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
                }
            }
            else if (m.Msg == _mouseWheel)
            {
                int delta = (short)((unchecked((int)m.WParam.ToInt64()) >> 16) & 0xffff);
                if (MouseWheel != null) MouseWheel(this, new MouseEventArgs(MouseButtons.None, 0, x, y, delta));
            }
            return false;
        }

        private static Point ToScreen(IntPtr hWnd, int x, int y)
        {
            Control control = Control.FromHandle(hWnd);
            return control == null ? new Point(x, y) : control.PointToScreen(new Point(x, y));
        }

        public static void AddMessageFilter(IMessageFilter value)
        {
            Application.AddMessageFilter(value);
        }

        public static void RemoveMessageFilter(IMessageFilter value)
        {
            Application.RemoveMessageFilter(value);
        }
    }

    /// <summary>Drawing helpers for the program's own painting.</summary>
    public static class DrawHelper
    {
        /// <summary>A rectangle with all four corners rounded by radius.</summary>
        public static GraphicsPath CreateRoundPath(Rectangle rect, int radius)
        {
            return SkinTools.CreateRoundPath(rect, radius, RoundStyle.All);
        }
    }

    /// <summary>Drawing helpers shared by the skinned controls.</summary>
    internal static class SkinTools
    {
        public static GraphicsPath CreateRoundPath(Rectangle rect, int radius, RoundStyle style)
        {
            GraphicsPath path = new GraphicsPath();
            int d = radius * 2;
            if (radius <= 0 || style == RoundStyle.None || d > rect.Width || d > rect.Height)
            {
                path.AddRectangle(rect);
                return path;
            }
            bool tl = style == RoundStyle.All || style == RoundStyle.Left;
            bool tr = style == RoundStyle.All;
            bool br = style == RoundStyle.All || style == RoundStyle.Bottom;
            bool bl = style == RoundStyle.All || style == RoundStyle.Left || style == RoundStyle.Bottom;
            if (tl) path.AddArc(rect.X, rect.Y, d, d, 180, 90); else path.AddLine(rect.X, rect.Y, rect.X, rect.Y);
            if (tr) path.AddArc(rect.Right - d, rect.Y, d, d, 270, 90); else path.AddLine(rect.Right, rect.Y, rect.Right, rect.Y);
            if (br) path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90); else path.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Bottom);
            if (bl) path.AddArc(rect.X, rect.Bottom - d, d, d, 90, 90); else path.AddLine(rect.X, rect.Bottom, rect.X, rect.Bottom);
            path.CloseFigure();
            return path;
        }

        /// <summary>The image for a state: down, then mouse, then normal, falling back to normal when a state has none;
        /// null when the images say nothing (IsBlank), so the control draws its state plainly.</summary>
        public static Image StateImage(ControlState state, Image normal, Image mouse, Image down)
        {
            if (IsBlank(down)) down = null;
            if (IsBlank(mouse)) mouse = null;
            if (IsBlank(normal)) normal = null;
            if (state == ControlState.Pressed && down != null) return down;
            if ((state == ControlState.Hover || state == ControlState.Pressed || state == ControlState.Focused) && mouse != null) return mouse;
            return normal;
        }

        private static readonly ConditionalWeakTable<Image, object> drawnImages = new ConditionalWeakTable<Image, object>();

        /// <summary>True when an image shows nothing: none, or every pixel fully transparent (a blank placeholder).</summary>
        public static bool IsBlank(Image image)
        {
            object seen;
            if (image == null) return true;
            if (!(image is Bitmap) || drawnImages.TryGetValue(image, out seen)) return false;
            Bitmap bitmap = (Bitmap)image;
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                int[] row = new int[data.Width];
                for (int y = 0; y < data.Height; y++)
                {
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, row.Length);
                    foreach (int pixel in row)
                    {
                        if ((pixel >> 24) != 0)
                        {
                            // a picture that shows something keeps showing it: asked once
                            drawnImages.GetValue(image, key => true);
                            return false;
                        }
                    }
                }
                return true;
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        public static void FillBack(Graphics g, Rectangle rect, Color color, int radius, RoundStyle style)
        {
            using (GraphicsPath path = CreateRoundPath(rect, radius, style))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillPath(brush, path);
            }
        }

        public static void DrawBorder(Graphics g, Rectangle rect, Color color, int radius, RoundStyle style)
        {
            using (GraphicsPath path = CreateRoundPath(rect, radius, style))
            using (Pen pen = new Pen(color))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawPath(pen, path);
            }
        }

        /// <summary>Draws an image stretched into rect; when backRectangle is set its borders are kept unstretched (nine-grid).</summary>
        public static void DrawStretch(Graphics g, Image image, Rectangle rect, Rectangle backRectangle)
        {
            if (image == null || rect.Width <= 0 || rect.Height <= 0) return;
            int l = backRectangle.X, t = backRectangle.Y;
            int r = backRectangle.IsEmpty ? 0 : Math.Max(0, image.Width - backRectangle.Right);
            int b = backRectangle.IsEmpty ? 0 : Math.Max(0, image.Height - backRectangle.Bottom);
            if (backRectangle.IsEmpty || l + r >= rect.Width || t + b >= rect.Height || l + r >= image.Width || t + b >= image.Height)
            {
                g.DrawImage(image, rect);
                return;
            }
            int iw = image.Width, ih = image.Height;
            int[] sx = { 0, l, iw - r, iw }, sy = { 0, t, ih - b, ih };
            int[] dx = { rect.X, rect.X + l, rect.Right - r, rect.Right }, dy = { rect.Y, rect.Y + t, rect.Bottom - b, rect.Bottom };
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Rectangle src = Rectangle.FromLTRB(sx[i], sy[j], sx[i + 1], sy[j + 1]);
                    Rectangle dst = Rectangle.FromLTRB(dx[i], dy[j], dx[i + 1], dy[j + 1]);
                    if (src.Width > 0 && src.Height > 0 && dst.Width > 0 && dst.Height > 0)
                        g.DrawImage(image, dst, src, GraphicsUnit.Pixel);
                }
            }
        }
    }
}
