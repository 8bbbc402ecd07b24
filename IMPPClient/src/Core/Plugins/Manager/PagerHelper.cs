/*
 * Lays out and drives a dot-style page indicator: a left arrow, up to five page dots and a right
 * arrow, centred in a given width. AppStorePager.SwitchPager lays out the items for a
 * PluginTypeUIInfo, whose PageNum the pager then reads and changes. DrawPager paints each item as
 * pressed, hover or normal, ClickPager turns a click into a page change, and GetToolTip returns
 * text for the item under the cursor. When there are more pages than dots, _pageNumOffset decides
 * which window of pages the dots stand for.
 */
using IMPP.Client.Business.ResourceManage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class PagerItem
    {
        public Rectangle DrawRectangle { get; set; }
        public Image ImageNormal { get; set; }
        public Image ImageHover { get; set; }
        public Image ImageDown { get; set; }
        public int Index { get; set; }
        public bool IsLeft { get; set; }
        public bool IsRight { get; set; }

        /// <summary>
        /// Defaults to a zero-size rectangle and the page-dot images. SwitchPager replaces the
        /// images for the two arrows.
        /// </summary>
        public PagerItem()
        {
            this.DrawRectangle = new Rectangle(0, 0, 0, 0);
            this.ImageDown = ResManager<Image>.Resource("plugin_pager_dot_down");
            this.ImageHover = ResManager<Image>.Resource("plugin_pager_dot_hover");
            this.ImageNormal = ResManager<Image>.Resource("plugin_pager_dot_normal");
            this.Index = 0;
            this.IsLeft = false;
            this.IsRight = false;
        }
    }

    public class PagerToolTipInfo
    {
        public string Info { get; set; }
        public Point Pos { get; set; }

        public PagerToolTipInfo()
        {
            this.Info = "";
            this.Pos = new Point(-1, -1);
        }

        /// <summary>
        /// True only for the default state, empty text at (-1, -1), which GetToolTip returns when
        /// the cursor is over no item.
        /// </summary>
        public bool IsEmpty()
        {
            if (String.IsNullOrEmpty(this.Info))
            {
                if (this.Pos.X == -1)
                {
                    if (this.Pos.Y == -1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    public class AppStorePager
    {
        public List<PagerItem> ItemList { get; set; }

        /// <summary>
        /// At most five dots are shown. With more pages, the dots show a sliding window of five.
        /// </summary>
        private int _maxDotCount = 5;
        private int _spacing = 9;

        private int _itemWidth = 11;
        private int _itemHeight = 11;

        private int _arrowWidth = 7;
        private int _arrowHeight = 13;

        /// <summary>
        /// The width the pager is centred in, set once in the constructor.
        /// </summary>
        private int _windowWidth;

        private int _yPos;
        /// <summary>
        /// The page number shown by the first dot, computed by AdjustPageOffset.
        /// </summary>
        private int _pageNumOffset;

        /// <summary>
        /// Shared with the caller: the pager reads PageCount and writes PageNum on this object
        /// directly.
        /// </summary>
        private PluginTypeUIInfo _typeInfo;

        public AppStorePager(int width, int yPos)
        {
            this.ItemList = new List<PagerItem>();
            this._windowWidth = width;
            this._yPos = yPos;
        }

        /// <summary>
        /// A single page clears the list and shows nothing. Otherwise the first dot's x is chosen
        /// so the dots, 11 px wide and 9 px apart, centre on half the width. With width 400 and two
        /// pages that is 200 - 11 - 4 = 185, giving dots at 185 and 205. Five or more pages give
        /// 200 - 22 - 18 - 5 = 155, with the last dot at 235.
        /// </summary>
        public void SwitchPager(PluginTypeUIInfo typeInfo)
        {
            this._typeInfo = typeInfo;

            int pageCount = this._typeInfo.PageCount;

            this.ItemList.Clear();
            if (pageCount == 1)
            {
                return;
            }

            int firstPageDotXPos = 0;
            switch (pageCount)
            {
                case 2:
                    firstPageDotXPos = this._windowWidth / 2 - _itemWidth - _spacing / 2;
                    break;
                case 3:
                    firstPageDotXPos = this._windowWidth / 2 - _itemWidth - _spacing - _itemWidth / 2;
                    break;
                case 4:
                    firstPageDotXPos = this._windowWidth / 2 - _itemWidth * 2 - _spacing - _spacing / 2;
                    break;
                default:
                    firstPageDotXPos = this._windowWidth / 2 - _itemWidth * 2 - _spacing * 2 - _itemWidth / 2;
                    break;
            }


            for (int i = 0; i < pageCount && i < this._maxDotCount; i++)
            {
                PagerItem item = new PagerItem();
                item.DrawRectangle = new Rectangle(firstPageDotXPos + i * (this._itemWidth + this._spacing),
                    this._yPos,
                    this._itemWidth,
                    this._itemHeight);
                item.Index = i;
                this.ItemList.Add(item);
            }

            // The left arrow sits 27 pixels left of the first dot (155 - 27 = 128 in the five-dot
            // example) and one pixel higher, since it is 13 tall against the dots' 11.
            PagerItem itemL = new PagerItem();
            itemL.DrawRectangle = new Rectangle(firstPageDotXPos - this._itemWidth - this._spacing * 2 + 2,
                this._yPos - 1,
                this._arrowWidth,
                this._arrowHeight);

            itemL.IsLeft = true;
            itemL.ImageDown = ResManager<Image>.Resource("plugin_pager_left_down");
            itemL.ImageHover = ResManager<Image>.Resource("plugin_pager_left_hover");
            itemL.ImageNormal = ResManager<Image>.Resource("plugin_pager_left_normal");
            // Inserted at index 0, so the dot for window position k sits at list index k + 1.
            // DrawPager, ClickPager and GetToolTip all rely on that shift.
            this.ItemList.Insert(0, itemL);

            PagerItem itemR = new PagerItem();
            // The right arrow starts one spacing past the slot after the last dot: 155 + 5 * 20 +
            // 9 = 264 in the five-dot example.
            itemR.DrawRectangle = new Rectangle(firstPageDotXPos + (pageCount > this._maxDotCount ? this._maxDotCount : pageCount) * (this._itemWidth + this._spacing) + this._spacing,
                this._yPos - 1,
                this._arrowWidth,
                this._arrowHeight);

            itemR.IsRight = true;
            itemR.ImageDown = ResManager<Image>.Resource("plugin_pager_right_down");
            itemR.ImageHover = ResManager<Image>.Resource("plugin_pager_right_hover");
            itemR.ImageNormal = ResManager<Image>.Resource("plugin_pager_right_normal");
            this.ItemList.Add(itemR);

            this.AdjustPageOffset();
        }

        /// <summary>
        /// The item at list index i is drawn pressed when PageNum minus the offset equals i - 1,
        /// the minus one undoing the left arrow's slot. The others show hover when under the cursor
        /// and normal otherwise.
        /// </summary>
        public void DrawPager(Graphics g, Point ptMouse)
        {
            for (int i = 0; i < this.ItemList.Count; i++)
            {
                PagerItem item = this.ItemList[i];

                if (this._typeInfo.PageNum - this._pageNumOffset == i - 1)
                {
                    g.DrawImage(item.ImageDown, item.DrawRectangle);
                }
                else if (item.DrawRectangle.Contains(ptMouse))
                {
                    g.DrawImage(item.ImageHover, item.DrawRectangle);
                }
                else
                {
                    g.DrawImage(item.ImageNormal, item.DrawRectangle);
                }
            }
        }

        /// <summary>
        /// Returns true whenever an item is hit, whether or not the page changed. A dot at list
        /// index i selects page _pageNumOffset + i - 1. The offset is then recomputed so the window
        /// follows the new page.
        /// </summary>
        public bool ClickPager(Point ptMouse)
        {
            for (int i = 0; i < this.ItemList.Count; i++)
            {
                PagerItem item = this.ItemList[i];

                if (item.DrawRectangle.Contains(ptMouse))
                {
                    if (item.IsLeft)
                    {
                        MoveLeft();
                    }
                    else if (item.IsRight)
                    {
                        MoveRight();
                    }
                    else
                    {
                        ChosePage(this._pageNumOffset + i - 1);
                    }

                    this.AdjustPageOffset();

                    return true;
                }
            }
            return false;
        }

        public PagerToolTipInfo GetToolTip(Point ptMouse)
        {
            PagerToolTipInfo info = new PagerToolTipInfo();

            for (int i = 0; i < this.ItemList.Count; i++)
            {
                PagerItem item = this.ItemList[i];

                if (item.DrawRectangle.Contains(ptMouse))
                {
                    info.Pos = new Point(item.DrawRectangle.X, item.DrawRectangle.Y + item.DrawRectangle.Height + 10);

                    if (item.IsLeft)
                    {
                        info.Info = "上一页";
                    }
                    else if (item.IsRight)
                    {
                        info.Info = "下一页";
                    }
                    else
                    {
                        // Dot labels are one-based: list index i shows _pageNumOffset + i, which
                        // is the zero-based page plus one.
                        info.Info = "第" + (this._pageNumOffset + i) + "页";
                    }
                    break;
                }
            }

            return info;
        }

        /// <summary>
        /// Refuses at page 0. ClickPager ignores the bool results of these helpers.
        /// </summary>
        private bool MoveLeft()
        {
            if (this._typeInfo.PageNum == 0)
            {
                return false;
            }
            this._typeInfo.PageNum--;
            return true;
        }

        private bool MoveRight()
        {
            // PageCount - PageNum == 1 means the last page is current.
            if (this._typeInfo.PageCount - this._typeInfo.PageNum == 1)
            {
                return false;
            }
            this._typeInfo.PageNum++;
            return true;
        }

        private bool ChosePage(int index)
        {
            if (this._typeInfo.PageNum == index)
            {
                return false;
            }
            this._typeInfo.PageNum = index;
            return true;
        }

        /// <summary>
        /// Keeps the current page on the middle dot where possible. With 8 pages, PageNum 0 to 2
        /// gives offset 0. PageNum 3 gives 1, so the dots show pages 1 to 5 with the current one
        /// centred. PageNum 5 or above gives 8 - 5 = 3, so the last five pages are shown.
        /// </summary>
        private void AdjustPageOffset()
        {
            this._pageNumOffset = 0;
            if (this._typeInfo.PageCount <= this._maxDotCount)
            {
                return;
            }

            if (this._typeInfo.PageNum < 3)
            {
                this._pageNumOffset = 0;
                return;
            }


            if (this._typeInfo.PageCount - this._typeInfo.PageNum <= 3)
            {
                this._pageNumOffset = this._typeInfo.PageCount - this._maxDotCount;
                return;
            }

            this._pageNumOffset = this._typeInfo.PageNum - 2;
        }
    }
}
