/*
 * A hand-drawn dialog that lets the user reorder the visible plugins, tick which ones are enabled,
 * and save that order. The caller constructs the form and must call InitPluginsInfo, which builds
 * one row per visible plugin into _uiInfo and selects the first. OnPaint renders everything into
 * an off-screen bitmap through DrawClient. The mouse handlers hit-test fixed rectangles in client
 * coordinates to move the selected row, toggle check boxes, scroll the list, confirm or cancel.
 * ModifyCurPluginToEdge must run after every change of selection or position so the up and down
 * buttons enable correctly.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core.Plugins.Deployer;
using IMPP.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class FrmPluginOrder : CCSkinMain
    {
        /// <summary>
        /// Height of the title strip above the drawn content. The bitmap is placed this far down,
        /// and drawing is shifted back by the same amount so every rectangle below stays in client
        /// coordinates.
        /// </summary>
        private static int TITLEOFFSET = 30;

        private static int WIDTH = (350);
        /// <summary>
        /// The content bitmap covers the client area below the title: 358 - 30 - 1 = 327 pixels
        /// tall, within the 352x358 client size set in InitializeComponent.
        /// </summary>
        private static int HEIGHT = (358 - TITLEOFFSET - 1);

        /// <summary>
        /// True when the selected plugin is first in the list. It disables the up button and its
        /// hover highlight.
        /// </summary>
        private bool _curToTop;
        /// <summary>
        /// True when the selected plugin is last, which disables the down button. With a single
        /// plugin both this flag and _curToTop end up true.
        /// </summary>
        private bool _curToBottom;

        /// <summary>
        /// Height of all rows plus 6 pixels of padding, computed in InitPluginsInfo. The furthest
        /// scroll is this value minus the list box height.
        /// </summary>
        private int _scrollRegion;
        /// <summary>
        /// Vertical scroll of the list in pixels. The handlers clamp it at 0 and at _scrollRegion -
        /// _rcPlguins.Height.
        /// </summary>
        private int _scrollPos;

        private Bitmap _bmpContent = new Bitmap(FrmPluginOrder.WIDTH, FrmPluginOrder.HEIGHT);
        private Rectangle _rcUp = new Rectangle(WIDTH - 80, 40, 70, 26);
        private Rectangle _rcDown = new Rectangle(WIDTH - 80, 75, 70, 26);
        /// <summary>
        /// Confirm and Cancel sit at y = HEIGHT - 5 = 322 in client coordinates, near the bottom of
        /// the form.
        /// </summary>
        private Rectangle _rcConfirm = new Rectangle(WIDTH - 160, HEIGHT - 5, 70, 26);
        private Rectangle _rcCancel = new Rectangle(WIDTH - 80, HEIGHT - 5, 70, 26);

        /// <summary>
        /// One entry per visible plugin, in display order. It stays empty until InitPluginsInfo is
        /// called.
        /// </summary>
        private List<PluginOrderUIInfo> _uiInfo = new List<PluginOrderUIInfo>();

        /// <summary>
        /// PluginID of the highlighted row. Selection follows the ID, so it moves with the plugin
        /// when rows swap contents.
        /// </summary>
        private string _curSelectPlugin = "";

        /// <summary>
        /// The scrolling list box: x 10, y 40, 250 wide and 327 - 55 = 272 tall.
        /// </summary>
        private Rectangle _rcPlguins = new Rectangle(10, 40, WIDTH - 100, HEIGHT - 55);

        /// <summary>
        /// Set once Confirm or Cancel closes the form, so the rest of OnMouseDown skips hit testing
        /// and repainting.
        /// </summary>
        private bool _isClosed = false;

        private System.ComponentModel.IContainer components = null;

        public FrmPluginOrder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the rows from the plugin manager, keeping only plugins with Visable set. Rows
        /// start at y 43 and step 25, so with 15 plugins _scrollRegion is 15 * 25 + 6 = 381 and the
        /// furthest scroll is 381 - 272 = 109. It does not reset _scrollPos.
        /// </summary>
        public void InitPluginsInfo()
        {
            PluginManager pm = PluginManager.GetInstance();
            _uiInfo = new List<PluginOrderUIInfo>();

            // This is a deferred query, so the Count, foreach and First calls below each enumerate
            // the plugin list again.
            IEnumerable<IMPlugin> pList = pm.GetPluginList().Where(p => p.Visable);

            int offsetY = 43;
            int spacing = 25;

            _scrollRegion = pList.Count() * spacing + 6;

            foreach (IMPlugin plugin in pList)
            {
                PluginOrderUIInfo info = new PluginOrderUIInfo();

                info.PluginID = plugin.PluginID;
                info.Name = plugin.Name;
                info.RCImage = new Rectangle(43,
                    offsetY + 5, 15, 15);
                info.RCCheckBox = new Rectangle(21,
                    offsetY + 7, 11, 11);
                info.Rect = new Rectangle(11, offsetY, WIDTH - 100, 25);
                // The tick is encoded in Order. The confirm handler stores ticked plugins at their
                // position and unticked ones at 100 plus their position, so any Order below 100
                // reads back as ticked.
                info.IsSelected = plugin.Order < 100;
                info.Img = plugin.ImageSmall;

                this._uiInfo.Add(info);

                offsetY += spacing;
            }

            // With no visible plugins nothing is selected, and both edge flags keep their previous
            // values.
            if (pList.Count() != 0)
            {
                this._curSelectPlugin = pList.First().PluginID;
                this.ModifyCurPluginToEdge();
            }
        }

        /// <summary>
        /// Draws into the reused content bitmap, then copies it onto the form at x 1, y 30. The
        /// -TITLEOFFSET translation maps client y 30 to bitmap row 0, so the background fill
        /// starting at y 30 covers the whole bitmap and DrawClient can use client coordinates.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = Graphics.FromImage(this._bmpContent);
            g.TranslateTransform(0, -TITLEOFFSET);

            SolidBrush bkBrush = new SolidBrush(Color.FromArgb(255, 250, 250, 250));
            g.FillRectangle(bkBrush, 0, TITLEOFFSET, WIDTH, HEIGHT);
            bkBrush.Dispose();

            this.DrawClient(g);

            e.Graphics.DrawImage(this._bmpContent, 1, TITLEOFFSET, WIDTH, HEIGHT);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Repaints on every move so the hover highlights on the buttons follow the cursor.
            this.Refresh();
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Point pt = new Point(e.X, e.Y);
                // Guarded by !_curToTop, which ModifyCurPluginToEdge sets when the selection is at
                // index 0, so i - 1 is a valid index inside this branch.
                if (_rcUp.Contains(pt) && !_curToTop)//上移
                {
                    for (int i = 0; i < _uiInfo.Count; i++)
                    {
                        if (_uiInfo[i].PluginID == this._curSelectPlugin)
                        {
                            // Swaps only the content fields (ID, image, name, tick) with the
                            // previous entry. The rectangles stay with their slots, so the plugin
                            // moves up one row on screen. tmp refers to the live entry, which is
                            // why the neighbour is first copied into temp before it is
                            // overwritten.
                            PluginOrderUIInfo tmp = this._uiInfo[i];
                            PluginOrderUIInfo prev = this._uiInfo[i - 1];
                            PluginOrderUIInfo temp = new PluginOrderUIInfo();
                            temp.PluginID = prev.PluginID;
                            temp.Img = prev.Img;
                            temp.Name = prev.Name;
                            temp.IsSelected = prev.IsSelected;

                            this._uiInfo[i - 1].PluginID = tmp.PluginID;
                            this._uiInfo[i - 1].Img = tmp.Img;
                            this._uiInfo[i - 1].Name = tmp.Name;
                            this._uiInfo[i - 1].IsSelected = tmp.IsSelected;

                            this._uiInfo[i].PluginID = temp.PluginID;
                            this._uiInfo[i].Img = temp.Img;
                            this._uiInfo[i].Name = temp.Name;
                            this._uiInfo[i].IsSelected = temp.IsSelected;

                            // The selected ID is now one slot higher, so the edge flags are
                            // recomputed.
                            this.ModifyCurPluginToEdge();

                            // If the row the plugin moved into starts above the visible top of the
                            // list box, the list scrolls up one row (25 px), but not past 0.
                            if (this._uiInfo[i - 1].Rect.Y < this._rcPlguins.Y + this._scrollPos)
                            {
                                this._scrollPos -= 25;
                                if (this._scrollPos < 0)
                                {
                                    this._scrollPos = 0;
                                }
                            }
                            break;
                        }
                    }
                }
                else if (_rcDown.Contains(pt) && !_curToBottom)//下移
                {
                    // Mirror of the up move, where !_curToBottom keeps i + 1 within the list.
                    for (int i = 0; i < _uiInfo.Count; i++)
                    {
                        if (_uiInfo[i].PluginID == this._curSelectPlugin)
                        {
                            PluginOrderUIInfo tmp = this._uiInfo[i];
                            PluginOrderUIInfo prev = this._uiInfo[i + 1];
                            PluginOrderUIInfo temp = new PluginOrderUIInfo();
                            temp.PluginID = prev.PluginID;
                            temp.Img = prev.Img;
                            temp.Name = prev.Name;
                            temp.IsSelected = prev.IsSelected;

                            this._uiInfo[i + 1].PluginID = tmp.PluginID;
                            this._uiInfo[i + 1].Img = tmp.Img;
                            this._uiInfo[i + 1].Name = tmp.Name;
                            this._uiInfo[i + 1].IsSelected = tmp.IsSelected;

                            this._uiInfo[i].PluginID = temp.PluginID;
                            this._uiInfo[i].Img = temp.Img;
                            this._uiInfo[i].Name = temp.Name;
                            this._uiInfo[i].IsSelected = temp.IsSelected;

                            this.ModifyCurPluginToEdge();

                            // Scrolls down one row when the destination row's bottom falls below
                            // the visible bottom. The result is clamped so the list never scrolls
                            // past its last row plus padding.
                            if (this._uiInfo[i + 1].Rect.Y + this._uiInfo[i + 1].Rect.Height > this._rcPlguins.Y + this._rcPlguins.Height + this._scrollPos)
                            {
                                this._scrollPos += 25;
                                if (this._scrollPos + this._rcPlguins.Height > this._scrollRegion)
                                {
                                    this._scrollPos = this._scrollRegion - this._rcPlguins.Height;
                                }
                            }

                            break;
                        }
                    }

                }
                else if (_rcConfirm.Contains(pt))//确定
                {
                    // Writes each row's position back as the plugin's Order: ticked rows get i and
                    // unticked rows get 100 + i. For example, three rows with the middle one
                    // unticked give 0, 101 and 2. The whole order is then persisted through
                    // SavePluginOrder before the form closes.
                    PluginManager pmg = PluginManager.GetInstance();

                    for (int i = 0; i < this._uiInfo.Count; i++)
                    {
                        PluginOrderUIInfo info = this._uiInfo[i];

                        IMPlugin plugin = pmg.GetPluginInfo(info.PluginID);
                        if (info.IsSelected)
                        {
                            plugin.Order = i;
                        }
                        else
                        {
                            plugin.Order = 100 + i;
                        }
                    }
                    pmg.SavePluginOrder();
                    this.Close();
                    _isClosed = true;
                }
                else if (_rcCancel.Contains(pt))//取消
                {
                    this.Close();
                    _isClosed = true;
                }
                // Once either button has closed the form, this returns before any list hit testing
                // or Refresh.
                if (this._isClosed)
                {
                    return;
                }


                // List clicks are tested against the unscrolled row rectangles, so the scroll
                // offset is added to the point's y.
                if (_rcPlguins.Contains(e.X, e.Y))
                {
                    pt.Y += this._scrollPos;

                    foreach (PluginOrderUIInfo item in this._uiInfo)
                    {
                        // There is no break: the check box lies inside its row, so one click on it
                        // both selects the row and flips the tick.
                        if (item.Rect.Contains(pt))
                        {
                            this._curSelectPlugin = item.PluginID;
                            this.ModifyCurPluginToEdge();
                        }

                        if (item.RCCheckBox.Contains(pt))
                        {
                            item.IsSelected = !item.IsSelected;
                        }
                    }
                }
                this.Refresh();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Wheel scrolling does nothing when all rows fit in the box or when the cursor is
            // outside it.
            if (_rcPlguins.Height > _scrollRegion)
            {
                return;
            }
            if (!_rcPlguins.Contains(e.X, e.Y))
            {
                return;
            }
            // A standard 120-unit notch moves 20 pixels. A positive delta, with the wheel rolled
            // away from the user, scrolls toward the top.
            this._scrollPos -= e.Delta / 6;
            if (_scrollPos < 0)
            {
                _scrollPos = 0;
            }
            else if (_scrollPos + _rcPlguins.Height > _scrollRegion)
            {
                _scrollPos = _scrollRegion - _rcPlguins.Height;
            }
            this.Refresh();
        }

        /// <summary>
        /// Paints the list frame, the four buttons with their hover and disabled looks, then the
        /// scrolled rows. The mouse position is read from MousePosition and converted to client
        /// coordinates for the hover checks, rather than taken from an event. Every brush, pen,
        /// font and format created here is disposed at the end.
        /// </summary>
        private void DrawClient(Graphics g)
        {
            SolidBrush OptBorderDarkColorb = new SolidBrush(Color.FromArgb(200, 200, 200));
            SolidBrush tabSelectedFontColorb = new SolidBrush(Color.FromArgb(51, 51, 51));
            SolidBrush ColorToolbarBoder2b = new SolidBrush(Color.FromArgb(118, 192, 236));
            SolidBrush b = new SolidBrush(Color.FromArgb(231, 243, 255));
            Pen p = new Pen(Color.FromArgb(200, 200, 200));
            Pen x = new Pen(Color.FromArgb(166, 166, 166));

            SolidBrush y = new SolidBrush(Color.FromArgb(244, 244, 244));

            SolidBrush CaertainButtonColorb = new SolidBrush(Color.FromArgb(190, 231, 253));
            SolidBrush f = new SolidBrush(Color.FromArgb(143, 215, 253));
            SolidBrush cancelButtonColorb = new SolidBrush(Color.FromArgb(93, 93, 93));

            Pen pl = new Pen(Color.FromArgb(238, 238, 238));

            Font sfa = new Font("微软雅黑", 9F);

            StringFormat sfb = new StringFormat();
            sfb.Alignment = StringAlignment.Center;
            sfb.LineAlignment = StringAlignment.Center;

            Point ptMouse = new Point(MousePosition.X, MousePosition.Y);

            ptMouse = this.PointToClient(ptMouse);

            g.DrawRectangle(pl, this._rcPlguins);

            //上移按钮
            if (this._rcUp.Contains(ptMouse) && !this._curToTop)
            {
                g.FillRectangle(CaertainButtonColorb, this._rcUp);
            }
            else
            {
                g.FillRectangle(y, this._rcUp);
            }

            if (this._curToTop)
            {
                g.DrawRectangle(p, this._rcUp);
            }
            else
            {
                g.DrawRectangle(x, this._rcUp);
            }

            // Text colour and arrow image also switch on _curToTop. The icon sits 15 px right of
            // and 7 px below the button's corner.
            if (this._curToTop)
            {
                g.DrawString("   上移", sfa, OptBorderDarkColorb, this._rcUp, sfb);
                Image imgA = ResManager<Image>.Resource("plugin_order_up_enable");
                Rectangle imgDrawRC = new Rectangle(this._rcUp.X + 15, this._rcUp.Y + 7, imgA.Width, imgA.Height);
                g.DrawImage(imgA, imgDrawRC);
            }
            else
            {
                g.DrawString("   上移", sfa, Brushes.Black, this._rcUp, sfb);
                Image imgA = ResManager<Image>.Resource("plugin_order_up_normal");
                Rectangle imgDrawRC = new Rectangle(this._rcUp.X + 15, this._rcUp.Y + 7, imgA.Width, imgA.Height);
                g.DrawImage(imgA, imgDrawRC);
            }

            //下移按钮
            if (this._rcDown.Contains(ptMouse) && !this._curToBottom)
            {
                g.FillRectangle(CaertainButtonColorb, this._rcDown);
            }
            else
            {
                g.FillRectangle(y, this._rcDown);
            }

            // The down button repeats the up button's border, text and icon pattern, keyed on
            // _curToBottom.
            if (this._curToBottom)
            {
                g.DrawRectangle(p, this._rcDown);
            }
            else
            {
                g.DrawRectangle(x, this._rcDown);
            }

            if (this._curToBottom)
            {
                g.DrawString("   下移", sfa, OptBorderDarkColorb, this._rcDown, sfb);
                Image imgA = ResManager<Image>.Resource("plugin_order_down_enable");
                Rectangle imgDrawRC = new Rectangle(this._rcDown.X + 15, this._rcDown.Y + 7, imgA.Width, imgA.Height);
                g.DrawImage(imgA, imgDrawRC);
            }
            else
            {
                g.DrawString("   下移", sfa, Brushes.Black, this._rcDown, sfb);
                Image imgA = ResManager<Image>.Resource("plugin_order_down_normal");
                Rectangle imgDrawRC = new Rectangle(this._rcDown.X + 15, this._rcDown.Y + 7, imgA.Width, imgA.Height);
                g.DrawImage(imgA, imgDrawRC);
            }

            //确定按钮
            if (this._rcConfirm.Contains(ptMouse))
                g.FillRectangle(CaertainButtonColorb, this._rcConfirm);
            else
            {
                g.FillRectangle(y, this._rcConfirm);
            }
            g.DrawRectangle(x, this._rcConfirm);

            g.DrawString("确定", sfa, Brushes.Black, this._rcConfirm, sfb);

            //取消按钮
            if (this._rcCancel.Contains(ptMouse))
                g.FillRectangle(CaertainButtonColorb, this._rcCancel);
            else
            {
                g.FillRectangle(y, this._rcCancel);
            }
            g.DrawRectangle(x, this._rcCancel);

            g.DrawString("取消", sfa, Brushes.Black, this._rcCancel, sfb);



            // Rows are clipped to the list box and shifted up by _scrollPos, so rows outside the
            // visible window are cut off.
            g.SetClip(_rcPlguins);
            g.TranslateTransform(0, -this._scrollPos);
            foreach (PluginOrderUIInfo info in this._uiInfo)
            {
                // The selected row gets a light fill and a 5-pixel accent bar along its right
                // edge.
                if (this._curSelectPlugin == info.PluginID)
                {
                    g.FillRectangle(b, info.Rect);
                    Rectangle rc = new Rectangle(info.Rect.X + info.Rect.Width - 5,
                        info.Rect.Y,
                        5,
                        info.Rect.Height);

                    g.FillRectangle(ColorToolbarBoder2b, rc);
                }

                if (info.IsSelected)
                {
                    g.DrawImage(ResManager<Image>.Resource("plugin_order_checked"), info.RCCheckBox);
                }
                else
                {
                    g.DrawImage(ResManager<Image>.Resource("plugin_order_uncheck"), info.RCCheckBox);
                }

                g.DrawImage(info.Img, info.RCImage);

                // Names start at x 68, to the right of the check box at x 21 and the icon at x 43.
                Point pInfoText = new Point(68, info.Rect.Y + 4);
                g.DrawString(info.Name, sfa, tabSelectedFontColorb, pInfoText);
            }
            ColorToolbarBoder2b.Dispose();
            tabSelectedFontColorb.Dispose();
            OptBorderDarkColorb.Dispose();
            b.Dispose();
            p.Dispose();
            x.Dispose();
            y.Dispose();
            CaertainButtonColorb.Dispose();
            f.Dispose();
            cancelButtonColorb.Dispose();
            pl.Dispose();
            sfa.Dispose();
            sfb.Dispose();
        }

        /// <summary>
        /// Sets the edge flags from the index of _curSelectPlugin in _uiInfo: index 0 sets
        /// _curToTop and the last index sets _curToBottom. If the ID is not in the list, both flags
        /// keep their old values.
        /// </summary>
        private void ModifyCurPluginToEdge()
        {
            for (int i = 0; i < this._uiInfo.Count; i++)
            {
                if (this._uiInfo[i].PluginID == this._curSelectPlugin)
                {
                    if (i == 0)
                    {
                        this._curToTop = true;
                    }
                    else
                    {
                        this._curToTop = false;
                    }

                    if (i == this._uiInfo.Count - 1)
                    {
                        this._curToBottom = true;
                    }
                    else
                    {
                        this._curToBottom = false;
                    }
                }
            }
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Releases the designer component container, if there is one, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // 确保正确清除资源
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed-size, borderless 352x358 client centred on screen. These sizes match the WIDTH,
        /// HEIGHT and TITLEOFFSET layout values above.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmPluginOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(352, 358);
            this.MaximizeBox = false;
            this.Name = "FrmPluginOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ShowBorder = false;
            this.Text = "快速启动设置";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
