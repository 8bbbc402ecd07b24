/*
 * A round 40×40 floating button for a plugin. It paints a normal or hover resource image and can
 * also push FloatingBtn's images to a layered window with per-pixel alpha through
 * UpdateLayeredWindow. Mouse enter and leave redraw both ways and toggle the hover flag that
 * OnPaint reads. A click either hands control to the plugin's FloatingButtonClick (LinkUrl
 * "custom") or opens Internet Explorer to post the user's credentials and target URL to AuthUrl.
 * FloatingBtn must be set before Init or any hover, because DrawButton reads its images.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core.Plugins.Deployer;
using IMPP.Common;
using IMPP.Interface;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;

namespace IMPP.Client.Core.Plugins.Manager
{
    public partial class UCLink : UserControl
    {
        public FloatingButton FloatingBtn { get; set; }
        public string PluginID { get; set; }
        public bool LAYEREDMode { get; set; }

        private bool _isMouseEnter = false;


        public UCLink()
        {
            InitializeComponent();

            // An ellipse from (0,0) with size 39 clips the control to a circle inside its 40×40
            // bounds.
            if (!LAYEREDMode)
            {
                System.Drawing.Drawing2D.GraphicsPath grap = new System.Drawing.Drawing2D.GraphicsPath();
                grap.AddEllipse(new Rectangle(0, 0, 39, 39));
                this.Region = new Region(grap);
            }
        }

        public void Init()
        {
            DrawButton(false);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                return cp;
            }
        }

        /// <summary>
        /// Draws the hover image while _isMouseEnter is set, else the normal one, scaled to 40×40.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Image img = ResManager<Image>.Resource("plugin_link_normal_notok");

            if (_isMouseEnter)
            {
                img = ResManager<Image>.Resource("plugin_link_hover_notok");
            }

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.DrawImage(img, new Rectangle(0, 0, 40, 40));
        }

        /// <summary>
        /// Wraps the bitmap's pixels in a 32-bit GDI bitmap via CreateBitmapIndirect; the caller
        /// owns the returned handle and must delete it.
        /// </summary>
        private IntPtr CreateHbitmapFromBitmap(Bitmap bitmap)
        {
            BITMAP bm = new BITMAP();
            Rectangle rect = new Rectangle();
            BitmapData bmpData = new BitmapData();

            rect.X = rect.Y = 0;
            rect.Width = bitmap.Width;
            rect.Height = bitmap.Height;

            // Locking as 32bppPArgb gives premultiplied alpha, the form that AC_SRC_ALPHA blending
            // expects. The stride is width×4, for example 40 px gives 160 bytes.
            bmpData = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb);
            bm.bmType = 0;
            bm.bmWidth = bmpData.Width;
            bm.bmHeight = bmpData.Height;
            bm.bmWidthBytes = bmpData.Stride;
            bm.bmPlanes = 1;
            bm.bmBitsPixel = 32;
            bm.bmBits = bmpData.Scan0;

            IntPtr hbmpARGB = NativeMethod.CreateBitmapIndirect(ref bm);
            bitmap.UnlockBits(bmpData);

            return hbmpARGB;
        }

        /// <summary>
        /// Copies the chosen image into a bitmap, selects its GDI handle into a memory DC and calls
        /// UpdateLayeredWindow at the control's location. It then restores the DC's old object,
        /// deletes the bitmap and releases both DCs.
        /// </summary>
        private void DrawButton(bool isHover = false)
        {
            Image img = FloatingBtn.ImgNormal;

            if (isHover)
            {
                img = FloatingBtn.ImgHover;
            }

            IntPtr dc = NativeMethod.GetDC(IntPtr.Zero);
            Point toppoint = this.Location;
            Bitmap bitmap = new Bitmap(img.Width, img.Height);
            System.Drawing.Size size = new System.Drawing.Size(bitmap.Width, bitmap.Height);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);
            g.DrawImage(img, 0, 0, img.Width, img.Height);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr oldBitmap = IntPtr.Zero;
            IntPtr hMome = NativeMethod.CreateCompatibleDC(dc);
            hBitmap = CreateHbitmapFromBitmap(bitmap);
            oldBitmap = NativeMethod.SelectObject(hMome, hBitmap);
            Point topPos = new Point(0, 0);
            NativeMethod.BLENDFUNCTION blend = new NativeMethod.BLENDFUNCTION();
            blend.BlendOp = NativeMethod.AC_SRC_OVER;
            // A constant alpha of 255 leaves each pixel's own alpha as the only transparency.
            blend.SourceConstantAlpha = 255;
            blend.AlphaFormat = NativeMethod.AC_SRC_ALPHA;
            blend.BlendFlags = 0;
            NativeMethod.UpdateLayeredWindow(this.Handle, dc, ref toppoint, ref size, hMome, ref topPos, 0, ref blend, NativeMethod.ULW_ALPHA);
            if (hBitmap != IntPtr.Zero)
            {
                NativeMethod.SelectObject(hMome, oldBitmap);
                NativeMethod.DeleteObject(hBitmap);
            }
            NativeMethod.ReleaseDC(IntPtr.Zero, dc);
            NativeMethod.DeleteDC(hMome);
        }

        private void UCLink_MouseEnter(object sender, EventArgs e)
        {
            // DrawButton handles the layered path; the flag plus Invalidate handles the OnPaint
            // path.
            DrawButton(true);
            _isMouseEnter = true;
            Invalidate();
        }

        private void UCLink_MouseLeave(object sender, EventArgs e)
        {
            DrawButton(false);
            _isMouseEnter = false;
            Invalidate();
        }

        private void UCLink_Click(object sender, EventArgs e)
        {
            try
            {
                //if FloatingBtn.LinkUrl = "custom", 打开插件窗体
                if (FloatingBtn.LinkUrl == "custom")
                {
                    IMPlugin plugin = PluginManager.GetInstance().GetPluginInfo(PluginID);
                    PluginManager.GetInstance().GetPlugin(PluginID).FloatingButtonClick(plugin, new FloatingButtonEventArgs());
                }
                else
                {
                    UserInfo info = IMPPManager.Instance.UserInfo;
                    string user = info.Id, riddle = info.PassWord;
                    string targetUrl = FloatingBtn.LinkUrl, authUrl = FloatingBtn.AuthUrl;
                    object tuUrl = null;
                    // This builds a form body such as u=a%20b&p=x&t=y from the configured key
                    // names. Null values become empty strings before escaping.
                    string postData = string.Format("{0}={1}&{2}={3}&{4}={5}",
                        FloatingBtn.UserKey,
                        Uri.EscapeDataString(user ?? string.Empty),
                        FloatingBtn.RiddleKey,
                        Uri.EscapeDataString(riddle ?? string.Empty),
                        FloatingBtn.TargetKey,
                        Uri.EscapeDataString(targetUrl ?? string.Empty));
                    byte[] data = Encoding.UTF8.GetBytes(postData);
                    object missingValue = null;
                    object headers = "Content-Type: application/x-www-form-urlencoded\r\n";
                    object postData1 = data;

                    // Navigate posts the UTF-8 bytes with a form-urlencoded header; tuUrl is
                    // passed as the target frame and is null.
                    SHDocVw.IWebBrowser2 ie = new SHDocVw.InternetExplorer();
                    ie.Navigate(authUrl, ref missingValue, ref tuUrl, ref postData1, ref headers);
                    ie.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure in either branch is logged against PluginID and not rethrown.
                PluginLog.FloatButtonClickError(PluginID, ex);
            }
        }
    }
}
