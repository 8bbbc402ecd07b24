using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IMPP.Client.Business.ChatManager.ImagesUpload;
using IMPP.Client.Business.ShowTip.WinForm;
using Utilities.Lib.Base.NLog;

namespace RalreRio
{
    /// <summary>
    /// A picture in a chat box: drawn scaled to the control, an animated GIF played frame by frame.
    /// A picture being sent shows its upload progress over it.
    /// </summary>
    public class GifBox : Control
    {
        /// <summary>
        /// Shared hover timer: while the mouse rests on a picture it shows the "double-click to open"
        /// tip; owners stop it when the mouse leaves the box or the box scrolls.
        /// </summary>
        public static System.Timers.Timer _timer;

        private Image _image;
        private bool _animating;
        private ImageUploader _uploader;

        public GifBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Arrow;
        }

        /// <summary>Colour of a one-pixel frame around the picture; none while transparent.</summary>
        public Color BorderColor { get; set; } = Color.Transparent;

        /// <summary>The file the picture was read from; null for a pasted picture.</summary>
        public string FileName { get; set; }

        public Image Image
        {
            get { return _image; }
            set
            {
                StopAnimation();
                _image = value;
                if (_image != null && ImageAnimator.CanAnimate(_image))
                {
                    ImageAnimator.Animate(_image, OnFrameChanged);
                    _animating = true;
                }
                Invalidate();
            }
        }

        /// <summary>The upload of this picture, while it is sent.</summary>
        public ImageUploader Uploader
        {
            get { return _uploader; }
            set
            {
                if (_uploader != null)
                {
                    _uploader.StateChanged -= Uploader_StateChanged;
                }
                _uploader = value;
                if (_uploader != null)
                {
                    _uploader.StateChanged += Uploader_StateChanged;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Reads a picture file into memory (the file is not held open); null when it is no picture.
        /// The memory stream stays with the picture, since an animated GIF reads its frames from it.
        /// </summary>
        public static Image LoadImage(string fileName)
        {
            try
            {
                return Image.FromStream(new MemoryStream(File.ReadAllBytes(fileName)));
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// The mouse moved over this picture in a chat box (pos is the picture's character): after a
        /// short rest the tip "double-click to open" appears, once per hover.
        /// </summary>
        public void OnCtrlMouseMove(ChatRichTextBox richTextBox, MouseEventArgs e, int pos)
        {
            if (richTextBox.Cursor != Cursors.Arrow)
            {
                richTextBox.Cursor = Cursors.Arrow;
            }
            if (FrmShowTipGif._isShowGifFrm)
            {
                return;
            }
            if (_timer == null)
            {
                _timer = new System.Timers.Timer(200);
                _timer.AutoReset = false;
            }
            _timer.Elapsed -= Timer_Elapsed;
            _timer.Elapsed += Timer_Elapsed;
            _timer.Enabled = true;
        }

        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _timer.Elapsed -= Timer_Elapsed;
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            try
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    if (!FrmShowTipGif._isShowGifFrm)
                    {
                        new FrmShowTipGif(MousePosition).Show();
                    }
                }));
            }
            catch (InvalidOperationException ex)
            {
                Loger.Error(ex);
            }
        }

        private void OnFrameChanged(object sender, EventArgs e)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            try
            {
                BeginInvoke(new MethodInvoker(Invalidate));
            }
            catch (InvalidOperationException)
            {
                // The handle went away between the check and the call.
            }
        }

        private void Uploader_StateChanged(object sender, EventArgs e)
        {
            OnFrameChanged(sender, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image == null)
            {
                return;
            }
            if (_animating)
            {
                ImageAnimator.UpdateFrames(_image);
            }
            e.Graphics.DrawImage(_image, ClientRectangle);
            if (BorderColor.A != 0)
            {
                using (Pen pen = new Pen(BorderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
            if (_uploader != null && _uploader.State != ImageUploadState.Completed)
            {
                using (Brush cover = new SolidBrush(Color.FromArgb(120, Color.Gray)))
                {
                    e.Graphics.FillRectangle(cover, ClientRectangle);
                }
                string text = _uploader.State == ImageUploadState.Failed ? "!" : ((int)_uploader.Percent) + "%";
                TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle,
                    _uploader.State == ImageUploadState.Failed ? Color.Red : Color.White,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        private void StopAnimation()
        {
            if (_animating && _image != null)
            {
                ImageAnimator.StopAnimate(_image, OnFrameChanged);
            }
            _animating = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                StopAnimation();
                Uploader = null;
            }
            base.Dispose(disposing);
        }
    }
}
