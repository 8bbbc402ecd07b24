using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.ReConnection.WindowForm;

namespace IMPP.Client.Business.ReConnection.Classes
{
    /// <summary>
    /// 托盘图标所在的区域
    /// </summary>
    public class IconInfo
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public bool InIconRect(Point point)
        {
            return new Rectangle(X, Y, Width, Height).Contains(point);
        }
    }

    /// <summary>
    /// 鼠标停在托盘图标上时取图标的位置：图标在鼠标下，是任务栏厚度的正方形；
    /// 任务栏所在的屏幕边由工作区与屏幕的差得出。重连窗口的三角箭头指向图标。
    /// </summary>
    public class GetMousePosition
    {
        public IconInfo MyIcon { get; private set; }

        /// <summary>任务栏所在的屏幕边</summary>
        public StatusbarPosition StatusbarPosition { get; private set; }

        public void GetIconInfo()
        {
            Point cursor = Cursor.Position;
            Screen screen = Screen.FromPoint(cursor);
            Rectangle bounds = screen.Bounds;
            Rectangle work = screen.WorkingArea;

            int size;
            if (work.Top > bounds.Top)
            {
                StatusbarPosition = StatusbarPosition.Top;
                size = work.Top - bounds.Top;
            }
            else if (work.Left > bounds.Left)
            {
                StatusbarPosition = StatusbarPosition.Left;
                size = work.Left - bounds.Left;
            }
            else if (work.Right < bounds.Right)
            {
                StatusbarPosition = StatusbarPosition.Right;
                size = bounds.Right - work.Right;
            }
            else
            {
                StatusbarPosition = StatusbarPosition.Bottom;
                size = bounds.Bottom - work.Bottom;
            }
            size = Math.Max(16, Math.Min(size, 32));
            MyIcon = new IconInfo
            {
                X = cursor.X - size / 2,
                Y = cursor.Y - size / 2,
                Width = size,
                Height = size
            };
        }

        /// <summary>
        /// 重连窗口放在图标旁：任务栏在上时放在图标下方，其余放在图标上方，箭头对准图标中心
        /// </summary>
        public void SetFormLocation(FrmReConnection frm)
        {
            if (MyIcon == null)
            {
                GetIconInfo();
            }
            Rectangle work = Screen.FromPoint(new Point(MyIcon.X, MyIcon.Y)).WorkingArea;
            int iconCenterX = MyIcon.X + MyIcon.Width / 2;
            int left = Math.Max(work.Left, Math.Min(iconCenterX - frm.Width / 2, work.Right - frm.Width));
            frm.CenterX = iconCenterX - left;
            if (StatusbarPosition == StatusbarPosition.Top)
            {
                frm.StatusEnum = StatusbarPosition.Top;
                frm.Location = new Point(left, MyIcon.Y + MyIcon.Height);
            }
            else
            {
                frm.StatusEnum = StatusbarPosition.Bottom;
                frm.Location = new Point(left, MyIcon.Y - frm.ControlHeight);
            }
            frm.Invalidate();
        }
    }
}
