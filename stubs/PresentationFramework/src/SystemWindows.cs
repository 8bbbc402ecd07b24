// Stand-in for WPF's System.Windows.MessageBox, SystemParameters, DataObject and System.Windows.Controls.Control
// (Mono has no WPF): each hands on to its Windows Forms counterpart.
using Forms = System.Windows.Forms;

namespace System.Windows
{
    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7,
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            switch (Forms.MessageBox.Show(messageBoxText, caption))
            {
                case Forms.DialogResult.OK: return MessageBoxResult.OK;
                case Forms.DialogResult.Cancel: return MessageBoxResult.Cancel;
                case Forms.DialogResult.Yes: return MessageBoxResult.Yes;
                case Forms.DialogResult.No: return MessageBoxResult.No;
                default: return MessageBoxResult.None;
            }
        }
    }

    /// <summary>A rectangle in device-independent units (here: pixels).</summary>
    public struct Rect
    {
        public Rect(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; }
        public double Y { get; }
        public double Width { get; }
        public double Height { get; }
    }

    public static class SystemParameters
    {
        /// <summary>The primary screen without the task bar.</summary>
        public static Rect WorkArea
        {
            get
            {
                var area = Forms.Screen.PrimaryScreen.WorkingArea;
                return new Rect(area.X, area.Y, area.Width, area.Height);
            }
        }

        public static double PrimaryScreenWidth
        {
            get { return Forms.Screen.PrimaryScreen.Bounds.Width; }
        }

        public static double PrimaryScreenHeight
        {
            get { return Forms.Screen.PrimaryScreen.Bounds.Height; }
        }
    }

    public class DataObject : Forms.DataObject
    {
    }
}

namespace System.Windows.Controls
{
    public class Control : System.Windows.Forms.Control
    {
    }
}
