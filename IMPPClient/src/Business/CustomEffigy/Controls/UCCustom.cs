/*
 * A 350×267 image-cropping control: the constructor fits the given bitmap into a centred,
 * aspect-preserving region and places a square crop frame inside it, and the mouse handlers then
 * let the user drag that frame or resize it from eight grips. MouseDown hit-tests the frame to
 * choose a ControlType. MouseMove applies that type's geometry to rcFrame while the left button is
 * held, and otherwise only changes the cursor. After each change IsContained snaps a frame that
 * crosses the image edges, and DrawClient repaints everything off-screen in _bmpContent, blits it
 * with CreateGraphics and copies the framed area into an elliptical bitmap. That bitmap is handed
 * to the external picture box only while no drag is in progress, so the preview updates on release
 * or repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.CustomEffigy.Controls
{
    public class UCCustom : UserControl
    {
        /// <summary>
        /// Fixed 350×267 layout box; only its Width and Height are read, by Stretch and
        /// controlLoad, and they match the Size set in InitializeComponent and the bounds in
        /// rcClient.
        /// </summary>
        private readonly Bitmap bmpControlSize = new Bitmap(350, 267);
        /// <summary>
        /// Pointer position at the previous Move step; MouseDown seeds it, and each Move event
        /// turns the difference into the frame's offset before storing the new position.
        /// </summary>
        private Point ptoriMove = new Point(0, 0); //指針的位置。

        #region Field
        /// <summary>
        /// Colour of the first frame outline, the one copied into the circular clip; the on-screen
        /// outline is redrawn in CornflowerBlue afterwards.
        /// </summary>
        private Color _color;//画笔颜色
        private Bitmap _bitMap;//图像
        /// <summary>
        /// Off-screen canvas the size of the control; DrawClient composes every layer here and then
        /// blits it, and it is also the source for both the clip and the ellipse brush.
        /// </summary>
        private Bitmap _bmpContent;//双缓冲
        private Bitmap _pictureCustom;
        /// <summary>
        /// Fixed bounds 0,0,350,267 that the grip-resize cases clamp against.
        /// </summary>
        private Rectangle rcClient;
        /// <summary>
        /// The crop square in control coordinates; every mouse handler reads or rewrites it, and
        /// DrawClient draws from it.
        /// </summary>
        private Rectangle rcFrame;
        /// <summary>
        /// Circular output image, 230×230 at first and re-created at the frame's size on each
        /// MouseUp that finds the frame inside the image.
        /// </summary>
        private Bitmap _bitClip;
        bool isMouseDown = false;
        /// <summary>
        /// Where the letterboxed bitmap is drawn, as computed by Stretch; the frame is snapped
        /// against its edges.
        /// </summary>
        private Rectangle rtImageRegion = new Rectangle(0, 0, 0, 0); //图片显示区域
        /// <summary>
        /// Corrected frame that IsContained computes when rcFrame crosses the image region, and
        /// that DrawClient copies back into rcFrame while bIsContained is set; DrawClient also
        /// shrinks it to the region's shorter side when the frame is larger than the region.
        /// </summary>
        private Rectangle rtOverStep = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Eight 5×5 grip squares that DrawClient moves onto the frame's corners and edge
        /// midpoints.
        /// </summary>
        private Rectangle[] m_rectDots;
        private Pen m_pen;
        /// <summary>
        /// Drag mode chosen by MouseDown's hit test and read by MouseMove while the button is held.
        /// </summary>
        ControlType controlType = ControlType.NULL;//鼠標類型
        private SkinPictureBox skinPBox;
        private SkinPanel skinPanel;
        /// <summary>
        /// Frame centre captured at MouseDown; the edge-drag cases grow the frame around this
        /// centre.
        /// </summary>
        private Point clickDown;
        /// <summary>
        /// Scratch values shared by the MouseMove cases: depending on the case, width and height
        /// hold either the new side length or the change to add to the current side.
        /// </summary>
        private int width;
        private int height;
        /// <summary>
        /// Candidate top-left position. Because these are fields, they keep the value from an
        /// earlier event whenever a case leaves them unassigned, and that older value is what the
        /// negative checks and some updates then see.
        /// </summary>
        private int pointX;
        private int pointY;
        /// <summary>
        /// Set by IsContained: true when the last check found the frame crossing an image edge,
        /// which makes DrawClient adopt rtOverStep.
        /// </summary>
        private bool bIsContained;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters here: InitializeComponent sets the 350×267 size before _bmpContent is
        /// sized from Width and Height, and controlLoad needs _bitMap already stored because
        /// Stretch reads its dimensions. The picture box and panel are stored last; DrawClient
        /// writes to them and would find them null if called earlier.
        /// </summary>
        public UCCustom(Bitmap bitMap, Color color, SkinPictureBox skinPB, SkinPanel skinP)
        {
            InitializeComponent();

            this._bitMap = bitMap;
            this._color = color;
            // Placeholder position only; DrawClient overwrites each grip's X and Y before drawing
            // it.
            this.m_rectDots = new Rectangle[8];
            for (int i = 0; i < 8; i++)
            {
                this.m_rectDots[i] = new Rectangle(-10, -10, 5, 5);
            }
            this.controlLoad();
            _bmpContent = new Bitmap(this.Width, this.Height);
            _pictureCustom = new Bitmap(60, 60);
            skinPBox = skinPB;
            skinPanel = skinP;
        }

        /// <summary>
        /// Returns the smaller side; equal sides return nWidth, which is the same value. Used to
        /// size square frames from rectangles.
        /// </summary>
        private int Shorter(int nWidth, int nHeight)
        {
            if (nWidth > nHeight)
            {
                return nHeight;
            }
            else
            {
                return nWidth;
            }
        }

        /// <summary>
        /// Fits the bitmap into the 350×267 box, keeping its aspect ratio, and centres it on the
        /// other axis. Example: 700×350 has ratio 2.0, above 350/267≈1.31, so it fills the width:
        /// height 350*350/700=175 and top (267-175)/2=46, giving 0,46,350,175. A 400×600 bitmap
        /// (ratio 0.67) fills the height instead: width 400*267/600=178 and left (350-178)/2=86.
        /// </summary>
        private Rectangle Stretch()
        {
            Rectangle rtMiddle = new Rectangle(0, 0, 0, 0);

            //计算控件边长比值
            double dblControlPr = bmpControlSize.Width / (double) bmpControlSize.Height;
            //计算图片边长比值
            double dblPicture = _bitMap.Width / (double) _bitMap.Height;

            //比例哪个大，就按哪个图片拉伸。
            if (dblPicture > dblControlPr)
            {
                //图片拉伸
                int nHeight = _bitMap.Height*bmpControlSize.Width/_bitMap.Width;
                int nY = (bmpControlSize.Height - nHeight)/2;
                rtMiddle = new Rectangle(0, nY, bmpControlSize.Width, nHeight);
            }
            else
            {
                int nWidth = _bitMap.Width*bmpControlSize.Height/_bitMap.Height;
                int nX = (bmpControlSize.Width - nWidth)/2;
                rtMiddle = new Rectangle(nX, 0, nWidth, bmpControlSize.Height);
            }
            return rtMiddle;
        }

        /// <summary>
        /// Returns true when the frame pokes out of the image region; it then builds the snapped
        /// square in rtOverStep, raises bIsContained and redraws, so callers skip their own
        /// DrawClient. Sides are tested in the order left, top, right, bottom, and the first hit
        /// wins. When the frame lies inside, it clears the flag and draws nothing.
        /// </summary>
        private bool IsContained()
        {
            //得到裁剪区域
            int nFrame = Shorter(rcFrame.Width, rcFrame.Height);
            int nImageRegion = Shorter(rtImageRegion.Width, rtImageRegion.Height);
            if (rcFrame.X < rtImageRegion.X)
            {
                // Past the left edge: pin the frame to the image's left edge at its current Y,
                // sized to the frame's shorter side.
                rtOverStep = new Rectangle(rtImageRegion.X, rcFrame.Y, nFrame, nFrame);
                if (rcFrame.Y < rtImageRegion.Y)
                {
                    // Also past the top: put it in the image's top-left corner at the image's
                    // shorter side, e.g. 175 for a 350×175 region.
                    rtOverStep = new Rectangle(rtImageRegion.X, rtImageRegion.Y, nImageRegion, nImageRegion);
                }
                bIsContained = true;
                DrawClient();
                return true;
            }
            if (rcFrame.Y < rtImageRegion.Y)
            {
                rtOverStep = new Rectangle(rcFrame.X, rtImageRegion.Y, nFrame, nFrame);
                if (rcFrame.X < rtImageRegion.X)
                {
                    rtOverStep = new Rectangle(rtImageRegion.X, rtImageRegion.Y, nImageRegion, nImageRegion);
                }
                bIsContained = true;
                DrawClient();
                return true;
            }
            // The right and bottom cases reuse rtOverStep's last width and height rather than
            // rcFrame's, and only move it. Example: region 0,46,350,175, frame 300,100,80,80 and
            // an 80-wide rtOverStep: Right 380 > 350, so X = 350-80 = 270 and Y = 180-80 = 100.
            if (rcFrame.Right > rtImageRegion.Right)
            {
                rtOverStep.X = rtImageRegion.Right - rtOverStep.Width;
                rtOverStep.Y = rcFrame.Bottom - rtOverStep.Height;
                if (rcFrame.Bottom > rtImageRegion.Bottom)
                {
                    rtOverStep.X = rtImageRegion.Right - rtOverStep.Width;
                    rtOverStep.Y = rtImageRegion.Bottom - rtOverStep.Height;
                }
                bIsContained = true;
                DrawClient();
                return true;
            }
            if (rcFrame.Bottom > rtImageRegion.Bottom)
            {
                rtOverStep.X = rcFrame.Right - rtOverStep.Width;
                rtOverStep.Y = rtImageRegion.Bottom - rtOverStep.Height;
                if (rcFrame.Right > rtImageRegion.Right)
                {
                    rtOverStep.X = rtImageRegion.Right - rtOverStep.Width;
                    rtOverStep.Y = rtImageRegion.Bottom - rtOverStep.Height;
                }
                bIsContained = true;
                DrawClient();
                return true;
            }
            // Frame lies within the image: clear the flag so DrawClient stops copying rtOverStep,
            // and leave drawing to the caller.
            bIsContained = false;
            return false;
        }

        /// <summary>
        /// Computes the fixed layout: client bounds, image region and an initial square frame
        /// centred on the box. If the region's shorter side is above 85, the frame is inset 40 px
        /// on each side; e.g. a 350×175 region gives side 175-80=95 at (350-175)/2+40=127,
        /// (267-175)/2+40=86. Smaller regions get a frame the full shorter side. The local width
        /// hides the field of the same name.
        /// </summary>
        private void controlLoad()
        {
            rcClient = new Rectangle(0, 0, 350, 267);
            this.rtImageRegion = Stretch();
            int width = Shorter(rtImageRegion.Width, rtImageRegion.Height);
            //裁剪区域宽度与显示区域相同
            if (width > 85) //经测试的到图片边距，不大时为80.
            {
                rcFrame = new Rectangle((bmpControlSize.Width - width)/2 + 40,
                                        (bmpControlSize.Height - width)/2 + 40, width - 80, width - 80);
            }
            else
            {
                rcFrame = new Rectangle((bmpControlSize.Width - width)/2,
                                        (bmpControlSize.Height - width)/2, width, width);
            }
            // rtOverStep starts equal to the frame, so the right/bottom snap in IsContained has a
            // size to reuse before any left/top snap sets one.
            rtOverStep = rcFrame;
            // Initial output size; MouseUp replaces it with one matching the frame.
            _bitClip = new Bitmap(230, 230);
        }

        #endregion
        #region Methods

        /// <summary>
        /// Redraws through DrawClient, which paints with its own CreateGraphics rather than
        /// e.Graphics; base.OnPaint is not called, so Paint event handlers are not raised.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawClient();
        }

        /// <summary>
        /// Composes the view in _bmpContent in layers: background and fitted image, a first frame
        /// outline, the circular clip copied out, grips and blue outline, a dark veil over the
        /// image, the ellipse painted with the texture brush, then a dashed white ellipse and
        /// thirds grid. The result is blitted onto the control.
        /// </summary>
        private void DrawClient()
        {
            #region 图片双缓冲处理显示

            int minLength = Shorter(this.rtImageRegion.Width, this.rtImageRegion.Height);
            // When the frame is wider or taller than the image region, rtOverStep is cut to a
            // square of the region's shorter side; it reaches rcFrame only through the
            // bIsContained copy below.
            if (rcFrame.Width > rtImageRegion.Width || rcFrame.Height > rtImageRegion.Height)
            {
                rtOverStep.Width = minLength;
                rtOverStep.Height = minLength;
            }
            // Returns before any drawing if there is no bitmap; the rtOverStep shrink above has
            // already happened.
            if (this._bitMap == null) return;

            Graphics g = Graphics.FromImage(this._bmpContent);
            Pen pen = new Pen(this._color);
            Brush brush = new SolidBrush(Color.FromArgb(250, 250, 250));
            // Clear the whole buffer to near-white so the letterbox margins and the previous frame
            // do not persist.
            g.FillRectangle(brush, new Rectangle(0, 0, this.Width, this.Height));

            Rectangle sourceRect = new Rectangle(0, 0, this._bitMap.Width, this._bitMap.Height);
            g.DrawImage(this._bitMap, rtImageRegion, sourceRect, GraphicsUnit.Pixel);
            

            // Apply the snap that IsContained computed. The flag stays set until the next
            // IsContained call clears it, so repaints in between keep writing rtOverStep into
            // rcFrame.
            if (bIsContained)
            {
                rcFrame = rtOverStep;
            }
            // Created after the image is drawn but before any overlay; the later FillEllipse uses
            // this brush to paint the frame's ellipse over the dark veil.
            TextureBrush tbrush = new TextureBrush(_bmpContent);
            tbrush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipX;
            //绘制区域矩形
            g.DrawRectangle(pen, rcFrame);

            // Scales the framed part of the buffer (image plus the first outline) into _bitClip,
            // clipped to the ellipse that fills it, so the output is a circle; pixels outside the
            // ellipse keep whatever the bitmap held before.
            Graphics gClip = Graphics.FromImage(_bitClip);
            gClip.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            gClip.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            gClip.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            //绘制新的区域界面
            Rectangle cRect = new Rectangle(0, 0, _bitClip.Width, _bitClip.Height);

            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.AddEllipse(cRect);
            gClip.SetClip(gp);
            gClip.DrawImage(_bmpContent, cRect, rcFrame, GraphicsUnit.Pixel);

            // Publish the clip only when no drag is active, so the picture box changes on release
            // or repaint rather than on every move; the panel is invalidated so that it repaints.
            if (!isMouseDown)
            {
                //这里需要把剪切后的图片放到下个界面中
                skinPBox.Image = _bitClip;
                skinPanel.Invalidate();
            }

            //绘制8个结点
            m_rectDots[0].Y = m_rectDots[1].Y = m_rectDots[2].Y = rcFrame.Y - 2;
            // Grip indices: 0, 1 and 2 run along the top (left, middle, right), 3 and 4 sit at
            // mid-left and mid-right, and 5, 6 and 7 run along the bottom; the -2 centres each 5
            // px square on its point.
            m_rectDots[5].Y = m_rectDots[6].Y = m_rectDots[7].Y = rcFrame.Bottom - 2;
            m_rectDots[0].X = m_rectDots[3].X = m_rectDots[5].X = rcFrame.X - 2;
            m_rectDots[2].X = m_rectDots[4].X = m_rectDots[7].X = rcFrame.Right - 2;
            m_rectDots[3].Y = m_rectDots[4].Y = rcFrame.Y + rcFrame.Height / 2 - 2;
            m_rectDots[1].X = m_rectDots[6].X = rcFrame.X + rcFrame.Width / 2 - 2;

            //绘制裁剪区域  
            m_pen = new Pen(this._color, 1);
            // m_pen is created with _color, but its colour is then replaced with CornflowerBlue,
            // which the on-screen outline and grips use.
            m_pen.Width = 1f;
            m_pen.Color = Pens.CornflowerBlue.Color;
            g.DrawRectangle(m_pen, rcFrame);
            SolidBrush bruhs = new SolidBrush(m_pen.Color);
            bruhs.Color = m_pen.Color;
            foreach (Rectangle rc in this.m_rectDots)
            {
                g.FillRectangle(bruhs, rc);
            }
            // Non-short-circuit | evaluates both tests; a frame 10 px or less on either side gets
            // its outline drawn once more.
            if (rcFrame.Width <= 10 | rcFrame.Height <= 10)
            {
                g.DrawRectangle(m_pen, rcFrame);
            }
            // Alpha 76 black veils the whole image region; the ellipse painted next with tbrush
            // covers it inside the frame, so only the area outside the circle stays dark.
            SolidBrush rBrush = new SolidBrush(Color.FromArgb(76, 0, 0, 0));
            g.FillRectangle(rBrush, rtImageRegion);
            //绘制透明部分 也就是当前的圆形从原始图片中截取，
            g.FillEllipse(tbrush, rcFrame);

            // White dashes, 10 on and 5 off, for the guide ellipse and grid.
            Pen pen1 = new Pen(Color.White);
            pen1.DashPattern = new float[] { 10, 5 };
            pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            g.DrawEllipse(pen1, rcFrame);
            // Thirds grid with lines at one and two thirds of the frame. With X=127 and Width=95,
            // Width/3=31 gives x=158, and the "After" point gives 2*158-127=189. The vertical
            // lines run the full frame height and the horizontal ones the full width, not clipped
            // to the ellipse.
            Point pointTopCenter = new Point(rcFrame.Width / 3 + rcFrame.X, rcFrame.Y);
            Point pointBottomCenter = new Point(rcFrame.Width / 3 + rcFrame.X, rcFrame.Y + rcFrame.Height);

            Point pointTopAfter = new Point(pointTopCenter.X + pointTopCenter.X - rcFrame.X, rcFrame.Y);
            Point pointBottomAfter = new Point(pointBottomCenter.X + pointBottomCenter.X - rcFrame.X,
                                               rcFrame.Y + rcFrame.Height);

            Point pointLeftCenter = new Point(rcFrame.X, rcFrame.Height / 3 + rcFrame.Y);
            Point pointRightCenter = new Point(rcFrame.X + rcFrame.Width, rcFrame.Height / 3 + rcFrame.Y);

            Point pointLeftAfter = new Point(rcFrame.X, pointLeftCenter.Y + pointLeftCenter.Y - rcFrame.Y);
            Point pointRightAfter = new Point(rcFrame.X + rcFrame.Width, pointLeftCenter.Y + pointLeftCenter.Y - rcFrame.Y);
            g.DrawLine(pen1, pointTopCenter, pointBottomCenter);
            g.DrawLine(pen1, pointTopAfter, pointBottomAfter);
            g.DrawLine(pen1, pointLeftCenter, pointRightCenter);
            g.DrawLine(pen1, pointLeftAfter, pointRightAfter);
            // Draw the finished buffer straight onto the control surface; this is the only place
            // the view reaches the screen.
            Graphics gc = this.CreateGraphics();
            gc.DrawImage(this._bmpContent, 0, 0);
            g.Dispose();
            gc.Dispose();
            pen.Dispose();
            pen1.Dispose();
            rBrush.Dispose();
            bruhs.Dispose();
            gp.Dispose();
            gClip.Dispose();
            brush.Dispose();
            tbrush.Dispose();

            #endregion
        }

        #region 鼠標狀態類型
        /// <summary>
        /// Drag modes: the eight grip modes are named for the frame edge or corner being dragged,
        /// Move slides the whole frame, and NULL ignores movement.
        /// </summary>
        private enum ControlType //鼠标状态
        {
            LeftTop,
            Top,
            RightTop,
            Right,
            RightBottom,
            Bottom,
            LeftBottom,
            Left,
            Move,
            NULL
        }

        #endregion

        /// <summary>
        /// While isMouseDown is set, applies the drag mode chosen by MouseDown to rcFrame and
        /// returns; otherwise it only picks the cursor for the part of the frame under the pointer.
        /// Each resize case makes the other side follow the new side (one pixel less for Top and
        /// Bottom), ignores sizes under 30 px, and lets IsContained snap the frame, redrawing
        /// itself only if no snap was needed.
        /// </summary>
        private void UCCustom_MouseMove(object sender, MouseEventArgs e)
        {
            // bFlag goes false when the frame or pointer hits a bound; the update is then applied
            // only if the pointer lies on the inner side of the tested frame edges.
            bool bFlag = true;
            if (this.isMouseDown)
            {
                switch (controlType)
                {
                    case ControlType.NULL:
                        break;

                    case ControlType.LeftTop:
                        // New side = fixed right edge minus pointer X, so the bottom-right corner
                        // stays put. Example: frame 127,86,95,95 with e.X=107 gives lw=115, lh=20
                        // and pointY=66, so the frame becomes 107,66,115,115, with right 222 and
                        // bottom 181 unchanged.
                        int lw = rcFrame.X + rcFrame.Width - e.X;
                        
                        if (e.X <= 0 || rcFrame.X <= 0)
                        {
                            pointX = 1;
                            bFlag = false;
                        }
                        else
                        {
                            pointX = e.X;
                        }

                        // Below 30 px the move is ignored: no change and no redraw.
                        if (lw < 30)
                        {
                            break;
                        }
                        else
                        {
                            width = lw;
                        }

                        // lh is the change in height that makes it equal the new width; the top
                        // moves up by the same amount.
                        int lh = lw - rcFrame.Height;
                        height = lh;
                        if (rcFrame.Y <= 0 || e.Y <= 0)
                        {
                            pointY = 1;
                            bFlag = false;
                        }
                        else
                        {
                            pointY = rcFrame.Y - lh;
                        }
                        if (bFlag || (!bFlag && e.X > rcFrame.X && e.Y > rcFrame.Y))
                        {
                            if (pointX < 0 || pointY < 0)
                            {
                                break;
                            }
                            rcFrame.X = pointX;
                            rcFrame.Width = width;
                            rcFrame.Y = pointY;
                            rcFrame.Height = rcFrame.Height + height;
                            
                        }
                        if (IsContained())
                        {
                            break;
                        }
                        DrawClient();
                        break;

                    case ControlType.Top:
                        // New height = fixed bottom minus pointer Y, and the width follows it,
                        // centred on clickDown.X. Example: frame 127,86,95,95 (clickDown 174,133)
                        // with e.Y=76 gives th=105, tw=10 and pointX=174-47-5=122. The frame
                        // becomes 122,76,104,105, since the width grows by tw-1.
                        int th = rcFrame.Y + rcFrame.Height - e.Y;
                        int tw = th - rcFrame.Width;

                        width = tw;
                        height = th;
                        if (height < 30)
                        {
                            break;
                        }
                        if (e.Y <= 0)
                        {
                            pointY = 1;
                            bFlag = false;
                        }
                        else
                        {
                            pointY = e.Y;
                        }
                        if (rcFrame.X <= 0 || e.X <= 0)
                        {
                            pointX = 1;
                            bFlag = false;
                        }
                        else if (tw / 2 + rcFrame.X + rcFrame.Width >= rcClient.Width)
                        {
                            bFlag = false;
                        }
                        else
                        {
                            pointX = clickDown.X - rcFrame.Width / 2 - tw / 2;
                        }
                        if (bFlag || (!bFlag
                            && e.Y > rcFrame.Y
                                && (e.X > rcFrame.X
                                    || e.X < rcFrame.X + rcFrame.Width)))
                        {
                            if (pointX < 0 || pointY < 0)
                            {
                                break;
                            }
                            rcFrame.X = pointX;
                            rcFrame.Y = pointY;
                            rcFrame.Height = height;
                            rcFrame.Width = rcFrame.Width + width - 1;
                        }
                        if (IsContained())
                        {
                            break;
                        }
                        DrawClient();
                        break;

                    case ControlType.RightTop:
                        // Right-side drags measure the new width from the fixed left edge, capped
                        // at the client's right bound.
                        if (e.X >= rcClient.Width)
                        {
                            width = rcClient.Width - rcFrame.X;
                            bFlag = false;
                        }
                        else
                        {
                            width = e.X - rcFrame.X;
                        }
                        if (width < 30)
                        {
                            break;
                        }
                        // RightTop keeps the bottom-left corner: the top rises by the height
                        // change.
                        int rth = width - rcFrame.Height;
                        height = rth;
                        if (rcFrame.Y <= 0 || rcFrame.Y <= 0)
                        {
                            pointY = 1;
                            bFlag = false;
                        }
                        else
                        {
                            pointY = rcFrame.Y - rth;
                        }

                        if (bFlag || (!bFlag && e.Y > rcFrame.Y && e.X < rcFrame.X + rcFrame.Width))
                        {
                            // pointX is not set in this case, so this check sees a value left from
                            // an earlier event.
                            if (pointY < 0 || pointX < 0)
                            {
                                break;
                            }
                            rcFrame.Y = pointY;
                            rcFrame.Width = width;
                            rcFrame.Height = rcFrame.Height + height;
                        }

                        if (IsContained())
                        {
                            break;
                        }
                        DrawClient();
                        break;
                    case ControlType.Right:
                        if (e.X >= rcClient.Width)
                        {
                            width = rcClient.Width - rcFrame.X;
                        }
                        else
                        {
                            width = e.X - rcFrame.X;
                        }
                        // Right and RightBottom refuse widths of 30 or less, one pixel stricter
                        // than the other cases.
                        if (width <= 30)
                        {
                            break;
                        }
                        int rhh = width - rcFrame.Height;
                        height = rhh;
                        if (rcFrame.Y <= 0 || e.Y <= 0)
                        {
                            pointY = 1;
                            bFlag = false;
                        }
                        else if (rhh / 2 + rcFrame.Y + rcFrame.Height >= rcClient.Height)
                        {
                            bFlag = false;
                        }
                        else
                        {
                            // Keeps the vertical centre at clickDown.Y while the height grows by
                            // rhh.
                            pointY = clickDown.Y - rcFrame.Height / 2 - rhh / 2;
                        }

                        if (bFlag || (!bFlag && e.X < rcFrame.X + rcFrame.Width))
                        {
                            if (pointX < 0 || pointY < 0)
                            {
                                break;
                            }
                            rcFrame.Width = width;
                            rcFrame.Y = pointY;
                            rcFrame.Height = rcFrame.Height + height;
                        }
                        if (IsContained())
                        {
                            break;
                        }
                        DrawClient();
                        break;

                    case ControlType.RightBottom:
                        if (e.X >= rcClient.Width)
                        {
                            width = rcClient.Width - rcFrame.X;
                        }
                        else
                        {
                            width = e.X - rcFrame.X;
                        }
                        if (width <= 30)
                        {
                            break;
                        }
                        // RightBottom keeps the top-left corner; pointX and pointY are only
                        // checked here and never written into the frame.
                        int rbh = width - rcFrame.Height;
                        height = rbh;
                        if (rcFrame.X <= 0)
                        {
                            pointX = 1;
                            bFlag = false;
                        }
                        else if (rbh / 2 + rcFrame.Y + rcFrame.Height >= rcClient.Height)
                        {
                            bFlag = false;
                        }
                        if (bFlag || (!bFlag && e.Y < rcFrame.Height + rcFrame.Y && e.X < rcFrame.X + rcFrame.Width))
                        {
                            if (pointX < 0 || pointY < 0)
                            {
                                break;
                            }
                            rcFrame.Width = width;
                            rcFrame.Height = rcFrame.Height + height;
                        }
                        if (IsContained())
                        {
                            break;
                        }
                        DrawClient();
                        break;
                    case ControlType.Bottom:
                        // Bottom mirrors Top: the height runs from the fixed top to the pointer,
                        // capped at the client bottom, and the width follows centred on
                        // clickDown.X, again one pixel less than the height.
                        if (e.Y >= rcClient.Height)
                        {
                            height = rcClient.Height - rcFrame.Y;
                            bFlag = false;
                        }
                        else
                        {
                            height = e.Y - rcFrame.Y;
                        }
                        if (height < 30)
                        {
                            break;
                        }
                        int bw = height - rcFrame.Width;
                        width = bw;
                        if (rcFrame.X <= 0)
                        {
                            pointX = 1;
                            bFlag = false;
                        }
                        else if (bw / 2 + rcFrame.X + rcFrame.Width >= rcClient.Width)
                        {
                            bFlag = false;
                        }
                        else
                        {
                            pointX = clickDown.X - rcFrame.Width / 2 - bw / 2;
                        }
                        if (bFlag || (!bFlag && e.Y < rcFrame.Height + rcFrame.Y))
                        {
                            if (pointX < 0 || pointY < 0)
                            {
                                break;
                            }
                            rcFrame.X = pointX;
                            rcFrame.Height = height;
                            rcFrame.Width = rcFrame.Width + width - 1;
                        }
                        if (IsContained())
                        {
                            break;
                        }
                        DrawClient();
                        break;

                    case ControlType.LeftBottom:
                        // At the left bound pointX becomes 1, while width takes the right edge's
                        // coordinate, rcFrame.X + Width.
                        if (rcFrame.X <= 0 || e.X <= 0)
                        {
                            pointX = 1;
                            width = rcFrame.X + rcFrame.Width;
                            bFlag = false;
                        }
                        else
                        {
                            pointX = e.X;
                            width = rcFrame.X + rcFrame.Width - e.X;
                        }
                        if (width < 30)
                        {
                            break;
                        }
                        // LeftBottom keeps the top-right corner: X and Width change, and the
                        // bottom grows by lbh.
                        int lbh = width - rcFrame.Height;
                        height = lbh;
                        if (rcFrame.Y <= 0 || e.Y <= 0)
                        {
                            pointY = 1;
                            bFlag = false;
                        }
                        else if (lbh / 2 + rcFrame.Y + rcFrame.Height >= rcClient.Height)
                        {
                            bFlag = false;
                        }

                        if (bFlag || (!bFlag && e.X > rcFrame.X && e.Y < rcFrame.Height + rcFrame.Y))
                        {
                            if (pointX < 0 || pointY < 0)
                            {
                                break;
                            }
                            rcFrame.X = pointX;
                            rcFrame.Width = width;
                            rcFrame.Height = rcFrame.Height + height;
                        }
                        if (IsContained())
                        {
                            break;
                        }
                        DrawClient();
                        break;
                    case ControlType.Left:
                        // Left sets the width like LeftBottom, but centres the height change on
                        // clickDown.Y.
                        if (e.X <= 0)
                        {
                            pointX = 1;
                            width = rcFrame.X + rcFrame.Width;
                            bFlag = false;
                        }
                        else
                        {
                            pointX = e.X;
                            width = rcFrame.X + rcFrame.Width - e.X;
                        }
                        if (width < 30)
                        {
                            break;
                        }
                        int lh1 = width - rcFrame.Height;
                        height = lh1;
                        if (rcFrame.Y <= 0)
                        {
                            pointY = 1;
                            bFlag = false;
                        }
                        else if (lh1 / 2 + rcFrame.Y + rcFrame.Height >= rcClient.Height)
                        {
                            bFlag = false;
                        }
                        else
                        {
                            pointY = clickDown.Y - rcFrame.Height / 2 - lh1 / 2;
                        }
                        if (bFlag || (!bFlag && e.X > rcFrame.X))
                        {
                            rcFrame.X = pointX;
                            rcFrame.Width = width;
                            rcFrame.Y = pointY;
                            rcFrame.Height = rcFrame.Height + height;
                        }
                        if (IsContained())
                        {
                            break;
                        }
                        DrawClient();
                        break;

                    #region 滑动
                    case ControlType.Move://滑动被选区域
                        // Offsets are measured from the previous event, not from MouseDown,
                        // because ptoriMove is updated after each step.
                        int OffsetX = e.X - ptoriMove.X;
                        int OffsetY = e.Y - ptoriMove.Y;
                        // With the pointer outside the image region, on each side the frame or
                        // pointer has passed, an offset of the given sign is subtracted first so
                        // the add below cancels it and the frame stays still on that axis.
                        // Example: frame X 80, left of an image starting at 86, with OffsetX +3
                        // gives 80-3+3 = 80.
                        if (!rtImageRegion.Contains(e.X, e.Y))
                        {
                            if (rcFrame.X < rtImageRegion.X || e.X < rtImageRegion.X)
                            {
                                if (OffsetX > 0)
                                {
                                    rcFrame.X -= OffsetX;
                                }
                            }
                            if (rcFrame.Right > rtImageRegion.Right || e.X > rtImageRegion.Right)
                            {
                                if (OffsetX < 0)
                                {
                                    rcFrame.X -= OffsetX;
                                }
                            }
                            if (rcFrame.Y < rtImageRegion.Y || e.Y < rtImageRegion.Y)
                            {
                                if (OffsetY > 0)
                                {
                                    rcFrame.Y -= OffsetY;
                                }
                            }
                            if (rcFrame.Bottom > rtImageRegion.Bottom || e.Y > rtImageRegion.Bottom)
                            {
                                if (OffsetY < 0)
                                {
                                    rcFrame.Y -= OffsetY;
                                }
                            }
                        }
                        rcFrame.X += OffsetX;
                        rcFrame.Y += OffsetY;
                        // Then clamp to the control: X and Y at least 1, and the far edges no
                        // further than Width and Height.
                        if (rcFrame.X < 1)
                        {
                            rcFrame.X = 1;
                        }
                        if (rcFrame.Y < 1)
                        {
                            rcFrame.Y = 1;
                        }
                        if (rcFrame.X + rcFrame.Width >= this.Width)
                        {
                            rcFrame.X = this.Width - rcFrame.Width;
                        }
                        if (rcFrame.Y + rcFrame.Height >= this.Height)
                        {
                            rcFrame.Y = this.Height - rcFrame.Height;
                        }
                        ptoriMove.X = e.X;
                        ptoriMove.Y = e.Y;
                        // IsContained snaps and draws a frame pushed past the image edges;
                        // otherwise the moved frame is drawn here.
                        if (IsContained())
                        {
                            break;
                        }
                       DrawClient();
                        break;
                    #endregion
                }
                // Dragging ends here; the cursor hit test below runs only when no drag is active.
                return;
            }

            // Hit-test areas, repeated in MouseDown: 10×10 squares centred on each corner, 10 px
            // strips along each edge between them, and the frame shrunk by 5 px for moving.
            // Corners are tested before edges, and the first match sets the cursor. Example: frame
            // 127,86,95,95 puts the top-left square over x 122..131 and y 81..90.
            int x1 = rcFrame.X;
            int y1 = rcFrame.Y;
            int x2 = rcFrame.X + rcFrame.Width;
            int y2 = rcFrame.Y + rcFrame.Height;
            int w = rcFrame.Width;
            int h = rcFrame.Height;

            Rectangle rectLeftTop = new Rectangle(x1 - 5, y1 - 5, 10, 10);
            Rectangle rectTop = new Rectangle(x1 + 5, y1 - 5, w - 10, 10);
            Rectangle rectRightTop = new Rectangle((x1 + w) - 5, y1 - 5, 10, 10);
            Rectangle rectRight = new Rectangle((x1 + w) - 5, y1 + 5, 10, h - 10);
            Rectangle rectRightBottom = new Rectangle((x1 + w) - 5, (y1 + h) - 5, 10, 10);
            Rectangle rectBottom = new Rectangle(x1 + 5, (y1 + h) - 5, w - 10, 10);
            Rectangle rectLeftBottom = new Rectangle(x1 - 5, (y1 + h) - 5, 10, 10);
            Rectangle rectLeft = new Rectangle(x1 - 5, y1 + 5, 10, h - 10);
            Rectangle rectMove = rcFrame;
            rectMove.Inflate(-5, -5);

            if (rectLeftTop.Contains(e.X, e.Y))
            {
                Cursor.Current = Cursors.SizeNWSE;
            }
            else if (rectTop.Contains(e.X, e.Y))
            {
                Cursor.Current = Cursors.SizeNS;
            }
            else if (rectRightTop.Contains(e.X, e.Y))
            {
                Cursor.Current = Cursors.SizeNESW;
            }
            else if (rectRight.Contains(e.X, e.Y))
            {
                Cursor.Current = Cursors.SizeWE;
            }
            else if (rectRightBottom.Contains(e.X, e.Y))
            {
                Cursor.Current = Cursors.SizeNWSE;
            }
            else if (rectBottom.Contains(e.X, e.Y))
            {
                Cursor.Current = Cursors.SizeNS;
            }
            else if (rectLeftBottom.Contains(e.X, e.Y))
            {
                Cursor.Current = Cursors.SizeNESW;
            }
            else if (rectLeft.Contains(e.X, e.Y))
            {
                Cursor.Current = Cursors.SizeWE;
            }
            else if (rectMove.Contains(e.X, e.Y))
            {
                Cursor.Current = Cursors.SizeAll;
            }
            else
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Starts a drag only for the left button within 5 px of the frame; any other press returns
        /// with the drag mode and isMouseDown as they were. It repeats MouseMove's hit test to
        /// store the mode, and for Move it records the starting pointer.
        /// </summary>
        private void UCCustom_MouseDown(object sender, MouseEventArgs e)
        {
            // The frame centre is recorded on every press, before the button check; MouseMove's
            // edge cases grow the frame around it.
            clickDown = new Point(rcFrame.X + rcFrame.Width / 2, rcFrame.Y + rcFrame.Height / 2);
            Rectangle rectDown = rcFrame;
            rectDown.Inflate(5, 5);
            if (e.Button == MouseButtons.Left && rectDown.Contains(e.X, e.Y))
            {
                isMouseDown = true;
            }
            else
            {
                return;
            }

            int x1 = rcFrame.X;
            int y1 = rcFrame.Y;
            int x2 = rcFrame.X + rcFrame.Width;
            int y2 = rcFrame.Y + rcFrame.Height;
            int w = rcFrame.Width;
            int h = rcFrame.Height;

            Rectangle rectLeftTop = new Rectangle(x1 - 5, y1 - 5, 10, 10);
            Rectangle rectTop = new Rectangle(x1 + 5, y1 - 5, w - 10, 10);
            Rectangle rectRightTop = new Rectangle((x1 + w) - 5, y1 - 5, 10, 10);
            Rectangle rectRight = new Rectangle((x1 + w) - 5, y1 + 5, 10, h - 10);
            Rectangle rectRightBottom = new Rectangle((x1 + w) - 5, (y1 + h) - 5, 10, 10);
            Rectangle rectBottom = new Rectangle(x1 + 5, (y1 + h) - 5, w - 10, 10);
            Rectangle rectLeftBottom = new Rectangle(x1 - 5, (y1 + h) - 5, 10, 10);
            Rectangle rectLeft = new Rectangle(x1 - 5, y1 + 5, 10, h - 10);
            Rectangle rectMove = rcFrame;
            rectMove.Inflate(-5, -5);

            if (rectLeftTop.Contains(e.X, e.Y))
            {
                controlType = ControlType.LeftTop;
            }
            else if (rectTop.Contains(e.X, e.Y))
            {
                controlType = ControlType.Top;
            }
            else if (rectRightTop.Contains(e.X, e.Y))
            {
                controlType = ControlType.RightTop;
            }
            else if (rectRight.Contains(e.X, e.Y))
            {
                controlType = ControlType.Right;
            }
            else if (rectRightBottom.Contains(e.X, e.Y))
            {
                controlType = ControlType.RightBottom;
            }
            else if (rectBottom.Contains(e.X, e.Y))
            {
                controlType = ControlType.Bottom;
            }
            else if (rectLeftBottom.Contains(e.X, e.Y))
            {
                controlType = ControlType.LeftBottom;
            }
            else if (rectLeft.Contains(e.X, e.Y))
            {
                controlType = ControlType.Left;
            }
            else if (rectMove.Contains(e.X, e.Y))
            {
                controlType = ControlType.Move;
                // Seed the previous-position point so the first Move offset is measured from the
                // press.
                ptoriMove.X = e.X;
                ptoriMove.Y = e.Y;

            }
            else
            {
                controlType = ControlType.NULL;
            }
        }

        /// <summary>
        /// Ends any drag, for any button; clearing isMouseDown first lets DrawClient publish the
        /// clip. If the frame crosses the image, IsContained snaps it and draws, and the clip
        /// bitmap is kept. Otherwise _bitClip is recreated at the frame's size (e.g. 95×95) before
        /// the redraw fills it.
        /// </summary>
        private void UCCustom_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
            if (IsContained())
            {
                return;
            }

            _bitClip.Dispose();
            _bitClip = new Bitmap(rcFrame.Width, rcFrame.Height);
            
            DrawClient();
        }

        #endregion

        #region Dispose
        /// <summary>
        /// components is never assigned in InitializeComponent, so only base.Dispose does work
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Sets the 350×267 size that the layout constants assume and attaches the three mouse
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCCustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCCustom";
            this.Size = new System.Drawing.Size(350, 267);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UCCustom_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UCCustom_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UCCustom_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
