/*
 * Draws a strip of plugin tabs into an off-screen bitmap and copies that bitmap to the control on
 * each paint. It keeps one list of tab entries: a fixed home entry, plus one entry per opened
 * plugin or per extra plugin form. PluginManager events add, select or remove entries. Mouse
 * handlers turn presses on a tab body, its close box or the right-hand list button into selection,
 * closing or a drop-down of hidden tabs. GetUIInfoNeedToPaint assigns every shown entry its
 * rectangles, so painting and hit testing share one layout. InitTabPage must run after
 * construction so the home entry and the bitmap exist before painting.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core.Plugins.Deployer;
using IMPP.UI;
using IMPP.UI.SkinClass;
using Utilities.Lib.Base.NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 插件标签页控件
    /// </summary>
    public partial class FrmTabPageContent : CCSkinMain
    {
        /// <summary>
        /// 插件打开后，被选中处理事件
        /// </summary>
        public event PluginEventHandler TabPageSelected;

        /// <summary>
        /// 首页被选中时触发的事件
        /// </summary>
        public event EventHandler HomePageSelected;



        #region 成员变量

        /// <summary>
        /// 标签页面最多一行显示个数
        /// </summary>
        private const int _countInEachRow = 5;
        /// <summary>
        /// 控件宽度
        /// </summary>
        private int _controlWidth = 500;
        /// <summary>
        /// 控件高度
        /// </summary>
        private int _controlHeight = 34;

        /// <summary>
        /// 插件tab页信息列表
        /// </summary>
        private List<PluginTabPageUIInfo> _pluginTabPageInfoList = new List<PluginTabPageUIInfo>();

        /// <summary>
        /// 插件首页ID
        /// </summary>
        private string _pluginHoemID = "plugin_home";

        /// <summary>
        /// 当前关闭Button被按下的插件ID
        /// </summary>
        private string _curCloseDownPluginID = "";

        /// <summary>
        /// 显示tab的最大数量
        /// </summary>
        private int _maxTabPageCount = _countInEachRow;

        /// <summary>
        /// 右边留空大小
        /// </summary>
        private int _padingRight = 40;

        /// <summary>
        /// 标签页内容
        /// </summary>
        private Bitmap _bmpContent;

        /// <summary>
        /// Press flags are set in OnMouseDown, cleared in the global left-button-up handler, and
        /// read by OnPaint to pick the pressed images.
        /// </summary>
        private bool _isTabCloseDown; //Tab的关闭按钮按下
        /// <summary>
        /// While set, the normal close image is not drawn on the tab under the cursor.
        /// </summary>
        private bool _isMouseLeave; //鼠标离开控件
        private bool _isDropBtnDown; //列表按钮按下

        /// <summary>
        /// 全局鼠标事件
        /// </summary>
        private GlobalMessageHandler _globalMessageHandler = new GlobalMessageHandler();

        /// <summary>
        /// Dpi倍率
        /// </summary>
        private float _dpiRate = 1.0f;

        /// <summary>
        /// 控件大小变化后，重新计算图片大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmTabPageContent_Resize(object sender, EventArgs e)
        {
            // Only the width follows the control; the height stays at the field value, so the
            // bitmap is always that tall.
            _controlWidth = Width;
            if (_controlWidth == 0 || _controlHeight == 0)
            {
                return;
            }
            // Releases the previous bitmap's GDI resources before a bitmap of the new width
            // replaces it.
            if (_bmpContent != null) { _bmpContent.Dispose(); }
            _bmpContent = new System.Drawing.Bitmap(_controlWidth, _controlHeight);
            Refresh();
        }

        #endregion

        #region 构造
        /// <summary>
        /// 初始化插件标签页控件
        /// </summary>
        public FrmTabPageContent()
        {
            InitializeComponent();
            // Left-button releases go through this filter to _globalMessageHandler_LBUTTONUP, so a
            // press that OnMouseDown started on a close or list button is finished there.
            GlobalMessageHandler.AddMessageFilter(_globalMessageHandler);
            _globalMessageHandler.LeftButtonUp += new System.Windows.Forms.MouseEventHandler(_globalMessageHandler_LBUTTONUP);
            // The rate is used later to divide the tab font size in OnPaint.
            _dpiRate = UCAppPanel.GetSystemDpiRate();
        }

        /// <summary>
        /// 初始化Tab页面
        /// </summary>
        public void InitTabPage()
        {
            // The home entry is added before any plugin tab, so it sits at index 0 and starts out
            // selected.
            this.InitHomePage();   //加载首页

            // From here on, plugin start, close and extra-form requests from PluginManager add or
            // remove tab entries in this control.
            PluginManager.GetInstance().AskStartPlugin += new PluginManagerEventHandler(UCTabPage_AskStartPlugin); //询问启动插件
            PluginManager.GetInstance().AskClosePlugin += new PluginManagerEventHandler(FrmTabPageContent_AskClosePlugin); //询问关闭插件
            PluginManager.GetInstance().AskStartPluginOtherForm += new PluginManagerEventHandler(FrmTabPageContent_AskStartPluginOtherForm); //询问启动插件的指定窗体


            // Invoke runs the delegate on the control's UI thread and waits, so the bitmap exists
            // at the current size before this method returns.
            Invoke((Action)delegate
            {
                _bmpContent = new System.Drawing.Bitmap(Width, Height);
                Refresh();
            });
        }

        /// <summary>
        /// 询问启动插件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">插件信息</param>
        private void UCTabPage_AskStartPlugin(object sender, PluginManagerEventArgs e)
        {
            //已经有该插件的tab了
            if (_pluginTabPageInfoList.Where(p => p.PluginID == e.IMPlugin.PluginID).FirstOrDefault() != null)
            {
                // A plugin that already has a tab just gets that tab selected, so an ID never gets
                // a second entry.
                SelectPluginTabPage(e.IMPlugin.PluginID);
                return;
            }
            //没有启动的插件
            if (!e.IMPlugin.Started)
            {
                // Plugins that are not started get no tab.
                return;
            }
            PluginTabPageUIInfo info = new PluginTabPageUIInfo();
            info.PluginID = e.IMPlugin.PluginID;
            info.Img = e.IMPlugin.ImageNormal;
            info.Name = e.IMPlugin.Name;
            // New tabs are appended at the end; selecting one raises TabPageSelected with its ID.
            _pluginTabPageInfoList.Add(info);
            SelectPluginTabPage(info.PluginID);
            Refresh();
        }

        /// <summary>
        /// 询问启动插件指定窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">插件信息</param>
        private void FrmTabPageContent_AskStartPluginOtherForm(object sender, PluginManagerEventArgs e)
        {
            // The tab ID joins the plugin ID and the form's type name with '|'. For example,
            // plugin "p1" with a form of type FrmA gives "p1|FrmA". The close paths test for '|'
            // to tell form tabs from plugin tabs, and each form type of a plugin gets one tab.
            string multiFormID = e.IMPlugin.PluginID + "|" + e.FrmMain.GetType().Name;
            //已经有该插件的tab了
            if (_pluginTabPageInfoList.Where(p => p.PluginID == multiFormID).FirstOrDefault() != null)  //载入第二次Tab
            {
                SelectPluginTabPage(multiFormID);
                return;
            }
            PluginTabPageUIInfo info = new PluginTabPageUIInfo();
            info.PluginID = multiFormID;
            info.Img = e.FrmMain.Icon.ToBitmap();
            info.Name = e.FrmMain.Text;
            _pluginTabPageInfoList.Add(info);
            SelectPluginTabPage(info.PluginID);
            Refresh();
        }

        /// <summary>
        /// 询问关闭插件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmTabPageContent_AskClosePlugin(object sender, PluginManagerEventArgs e)
        {
            // The match is case-insensitive and against the plain plugin ID, so form tabs such as
            // "p1|FrmA" are not picked up here.
            PluginTabPageUIInfo tabinfo = _pluginTabPageInfoList.Where(p => p.PluginID.Equals(e.IMPlugin.PluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (tabinfo != null)
            {
                ClosePluginTabPage(tabinfo);
            }
        }

        /// <summary>
        /// 全局鼠标左键弹起事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _globalMessageHandler_LBUTTONUP(object sender, MouseEventArgs e)
        {
            //关闭按钮弹起
            if (_isTabCloseDown)
            {
                // Cleared before the hit test, so the repaint below no longer draws the pressed
                // close image.
                _isTabCloseDown = false;
                PluginTabPageUIInfo info = _pluginTabPageInfoList.Where(p => p.PluginID == _curCloseDownPluginID).FirstOrDefault();
                // Closing completes only if the release lands in the close box of the tab where
                // the press started; releasing anywhere else cancels it.
                if (info.RCClose.Contains(e.X, e.Y))
                {
                    // Form tabs are removed here directly. Plain plugin tabs go through
                    // PluginManager.ClosePlugin, and this handler does not remove their entry
                    // itself; in this class that happens only in FrmTabPageContent_AskClosePlugin.
                    if (info.PluginID.IndexOf('|') >= 0) //插件的指定窗体
                    {
                        ClosePluginTabPage(info);
                    }
                    else
                    {
                        PluginManager.GetInstance().ClosePlugin(info.PluginID);
                    }
                }
            }

            //列表按钮弹起
            if (_isDropBtnDown)
            {
                // The drop list opens only when both the press and the release fall on the list
                // button.
                if (getRightArrorRectangle().Contains(e.X, e.Y))
                {
                    ShowDropList();
                }
            }
            // Both press flags are reset whatever the release hit, then the strip repaints without
            // pressed images.
            _isTabCloseDown = false;
            _isDropBtnDown = false;
            this.Refresh();
        }
        #endregion
        #region 重载方法
        /// <summary>
        /// 绘制标签页面
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Paint has no mouse arguments, so the cursor is read and converted to client
                // coordinates to choose the hover images.
                Point pp = Control.MousePosition;
                pp = new System.Drawing.Point(Control.MousePosition.X, Control.MousePosition.Y);
                pp = PointToClient(pp);

                // Everything is drawn onto _bmpContent first and copied to the screen in one
                // DrawImage at the end.
                Graphics g = Graphics.FromImage(_bmpContent);
                // A background colour with alpha 144 is laid over unselected tabs to dim them.
                Brush brushAlpha = new SolidBrush(Color.FromArgb(144, 249, 249, 249));
                Brush brushBg = new SolidBrush(Color.FromArgb(249, 249, 249));
                g.FillRectangle(brushBg, 0, 0, _controlWidth, _controlHeight);

                //未选中的灰度
                Font normalFont = null;
                try
                {
                    // The point size is divided by the DPI rate; a rate of 1.25 gives 9 / 1.25 =
                    // 7.2. If creating that font throws, a plain 9-point font is used instead.
                    normalFont = new Font("微软雅黑", 9.0f / _dpiRate);
                }
                catch (Exception)
                {
                    normalFont = new Font("微软雅黑", 9f);
                }
                Brush normalTextBrush = new SolidBrush(Color.FromArgb(255, 51, 51, 51));
                StringFormat strFmtNormal = new StringFormat();
                strFmtNormal.LineAlignment = StringAlignment.Center;

                //分割线
                Point p1 = new Point(0, _controlHeight - 1);
                // The separator is the bottom pixel row of the strip, full width.
                Point p2 = new Point(_controlWidth, _controlHeight - 1);
                Pen pn = new Pen(Color.FromArgb(221, 221, 221));
                g.DrawLine(pn, p1, p2);

                // The layout runs on every paint, so the rectangles and _maxTabPageCount always
                // match the current width.
                List<PluginTabPageUIInfo> infos = GetUIInfoNeedToPaint();
                foreach (PluginTabPageUIInfo info in infos)
                {
                    if (info.Selected)
                    {
                        Brush brTab = new SolidBrush(Color.FromArgb(122, 195, 240));
                        // The selected tab gets a 3-pixel accent bar starting at y = 32, at the
                        // bottom of the 34-pixel strip.
                        Rectangle rcTab = new Rectangle(info.RCClient.X, 32, info.RCClient.Width, 3);
                        g.FillRectangle(brTab, rcTab);
                        brTab.Dispose();
                    }

                    g.DrawImage(info.Img, info.RCImg);
                    g.DrawString(info.Name, normalFont, normalTextBrush, info.RCText, strFmtNormal);


                    //非选中的都蒙上一层灰色的带透明度的Brush
                    if (!info.Selected)
                    {
                        // The overlay is shifted right by 1 and made 1 shorter. A tab at y = 3
                        // with height 31 then covers rows 3 to 32, leaving the separator row 33
                        // undimmed.
                        Rectangle rc = info.RCClient;
                        rc.X = rc.X + 1;
                        rc.Height = rc.Height - 1;
                        g.FillRectangle(brushAlpha, rc);
                    }
                }

                //绘制右上角关闭按钮
                if (_isTabCloseDown)
                {
                    // While a close box is pressed, only that tab's pressed image is drawn and all
                    // hover images are skipped.
                    PluginTabPageUIInfo info = _pluginTabPageInfoList.Where(p => p.PluginID == _curCloseDownPluginID).FirstOrDefault();
                    g.DrawImage(ResManager<Image>.Resource("plugin_tabclose_down"), info.RCClose);
                }
                else
                {
                    foreach (PluginTabPageUIInfo info in infos)
                    {
                        // The home tab never shows a close box.
                        if (info.PluginID.Equals(_pluginHoemID))
                        {
                            continue;
                        }
                        // The hover image is drawn when the cursor is on the close box. The normal
                        // image is drawn when the cursor is elsewhere on the tab and still inside
                        // the control.
                        if (info.RCClose.Contains(pp.X, pp.Y))
                        {
                            g.DrawImage(ResManager<Image>.Resource("plugin_tabclose_hover"), info.RCClose);
                        }
                        else if (info.RCClient.Contains(pp.X, pp.Y) && !_isMouseLeave)
                        {
                            g.DrawImage(ResManager<Image>.Resource("plugin_tabclose_normal"), info.RCClose);
                        }
                    }
                }

                //绘制右边列表
                if (_pluginTabPageInfoList.Count > _maxTabPageCount)
                {
                    // The list button only appears when there are more entries than slots.
                    Rectangle rc = getRightArrorRectangle();
                    if (_isDropBtnDown)
                    {
                        g.DrawImage(ResManager<Image>.Resource("plugin_tabdrop_down"), rc);
                    }
                    else if (rc.Contains(pp.X, pp.Y))
                    {
                        g.DrawImage(ResManager<Image>.Resource("plugin_tabdrop_hover"), rc);
                    }
                    else
                    {
                        g.DrawImage(ResManager<Image>.Resource("plugin_tabdrop_normal"), rc);
                    }
                }

                // The finished bitmap is copied to the control, then every GDI object created in
                // this paint is disposed.
                e.Graphics.DrawImage(_bmpContent, 0, 0);
                g.Dispose();
                brushAlpha.Dispose();
                brushBg.Dispose();
                normalFont.Dispose();
                normalTextBrush.Dispose();
                strFmtNormal.Dispose();
                pn.Dispose();
            }
            catch (NullReferenceException nullErr)
            {
                // Paint exceptions are logged and swallowed, so a failed paint leaves the control
                // without this frame.
                Loger.Error(nullErr);
            }
            catch (Exception ex)
            {
                PluginLog.PaintError("UCPluginTab", ex);
            }
        }

        /// <summary>
        /// 左键按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Hit testing uses the same layout that was painted. The close box sits in the
            // top-right corner of the tab body, so it is checked first and the body only gets the
            // press otherwise.
            List<PluginTabPageUIInfo> infos = GetUIInfoNeedToPaint();
            foreach (PluginTabPageUIInfo info in infos)
            {
                Rectangle rc = info.RCClose;
                ///当按下关闭按钮（首页没有关闭按钮）
                if (rc.Contains(e.X, e.Y) && info.PluginID != _pluginHoemID)
                {
                    _isTabCloseDown = true;
                    _curCloseDownPluginID = info.PluginID;
                    break;
                }
                //获取当前插件Tab页面Info
                rc = info.RCClient;
                if (rc.Contains(e.X, e.Y))
                {
                    SelectPluginTabPage(info.PluginID);
                    break;
                }
            }

            //列表按钮按下
            if (_pluginTabPageInfoList.Count > _maxTabPageCount)
            {
                // A press on the list button is only recorded here; the list opens on release in
                // the global handler.
                if (getRightArrorRectangle().Contains(e.X, e.Y))
                {
                    _isDropBtnDown = true;
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Every mouse move repaints, so the hover images follow the cursor.
            this.Refresh();
        }

        /// <summary>
        /// 鼠标离开控件事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Hides the normal close image on the next paint once the pointer has left.
            _isMouseLeave = true;
            Refresh();
        }

        /// <summary>
        /// 鼠标进入控件事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            // Re-enables the normal close image when the pointer comes back.
            _isMouseLeave = false;
        }

        /// <summary>
        /// 双击关闭插件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Double-clicking a non-home tab closes it the same way the close button does: form
            // tabs are removed locally, and plugin tabs go through PluginManager.ClosePlugin.
            foreach (PluginTabPageUIInfo plugin in _pluginTabPageInfoList)
            {
                Rectangle rc = plugin.RCClient;
                if (rc.Contains(e.X, e.Y) && plugin.PluginID != _pluginHoemID)
                {
                    if (plugin.PluginID.IndexOf('|') >= 0) //插件的指定窗体
                    {
                        ClosePluginTabPage(plugin);
                    }
                    else
                    {
                        PluginManager.GetInstance().ClosePlugin(plugin.PluginID);
                    }
                    break;
                }
            }
        }
        #endregion



        /// <summary>
        /// 选中插件标签页
        /// </summary>
        /// <param name="pluginID">插件ID</param>
        private void SelectPluginTabPage(string pluginID)
        {
            try
            {
                // Returns early when the requested tab is already selected, so the selection
                // events fire only on a change.
                PluginTabPageUIInfo selectedInfo = _pluginTabPageInfoList.Where(p => p.Selected).FirstOrDefault();
                //选中的插件标签页更换，创建标签页对应的插件显示
                if (selectedInfo != null && selectedInfo.PluginID == pluginID)
                {
                    return;
                }
                foreach (PluginTabPageUIInfo info in _pluginTabPageInfoList)
                {
                    info.Selected = false;
                    // IDs match case-insensitively. Every other entry is deselected, so at most
                    // one entry stays selected. Home raises HomePageSelected; any other tab raises
                    // TabPageSelected with its ID.
                    if (info.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase))
                    {
                        info.Selected = true;
                        if (info.PluginID == _pluginHoemID)
                        {
                            if (HomePageSelected != null)
                            {
                                EventArgs ee = new EventArgs();
                                HomePageSelected(this, ee);
                            }
                        }
                        else
                        {
                            if (TabPageSelected != null)
                            {
                                PluginEventArgs ee = new PluginEventArgs();
                                ee.PluginID = info.PluginID;
                                TabPageSelected(this, ee);
                            }
                        }
                    }
                    else
                    {
                        info.Selected = false;
                    }
                }
                this.Refresh();
            }
            catch (System.InvalidOperationException invalidEx)
            {
                // Selection errors are logged and not rethrown.
                Loger.Error(invalidEx);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }

        }

        /// <summary>
        /// 关闭Tab
        /// </summary>
        /// <param name="plugin"></param>
        private void ClosePluginTabPage(PluginTabPageUIInfo plugin)
        {
            // Callers may run off the UI thread, so the whole close is moved onto it before the
            // list is touched.
            if (base.InvokeRequired)
            {
                base.Invoke((Action)(() => ClosePluginTabPage(plugin)));
                return;
            }
            string pluginIDNeedToSelect = "";
            // The tab to select next is found before removal: the following entry if there is one,
            // otherwise the preceding one. With [home, A, B], closing A selects B and closing B
            // selects A.
            for (int i = 0; i < _pluginTabPageInfoList.Count; i++)
            {
                //请求关闭的页面
                if (_pluginTabPageInfoList[i].PluginID == plugin.PluginID)
                {
                    //关闭当前页面之前，先找出关闭后需要选择的ID
                    if (i < _pluginTabPageInfoList.Count - 1) //当前页面如果不是最后一个，则选择下一个
                    {
                        pluginIDNeedToSelect = _pluginTabPageInfoList[i + 1].PluginID;
                    }
                    else //否则选择前一个
                    {
                        pluginIDNeedToSelect = _pluginTabPageInfoList[i-1].PluginID;
                    }
                }
            }

            // The entry is removed by reference, so it must be the same object that is in the
            // list.
            _pluginTabPageInfoList.Remove(plugin);

            // Selection only moves if the closed tab was the selected one; otherwise the strip
            // just repaints.
            if (plugin.Selected)
            {
                this.SelectPluginTabPage(pluginIDNeedToSelect);
            }
            else
            {
                Action refreshTab = new Action(()=>
                    {
                        this.Refresh();
                    });

                //原因：插件关闭，该方法是在新线程里执行的，导致控件跨线程访问
                //解决方案：
                //1> 此处Invoke转为主线程执行该方法
                //2> 更改插件调用关闭的方式
                if (base.InvokeRequired)
                {
                    base.Invoke(refreshTab);
                }
                else
                {
                    this.Refresh();
                }

            }
        }

        /// <summary>
        /// 计算处右端列表按钮的矩形
        /// </summary>
        /// <returns>矩形对象</returns>
        private Rectangle getRightArrorRectangle()
        {
            // The list button is a 13×13 square inside the reserved right margin, centred
            // vertically. With width 570 it sits at x = 570 - 40 + 7 = 537, y = 34 / 2 - 6 = 11.
            return new Rectangle(_controlWidth - _padingRight + 7, _controlHeight / 2 - 6, 13, 13);
        }

        /// <summary>
        /// 获取需要绘制的Tab
        /// </summary>
        /// <returns></returns>
        private List<PluginTabPageUIInfo> GetUIInfoNeedToPaint()
        {
            List<PluginTabPageUIInfo> retval = new List<PluginTabPageUIInfo>();

            int paddingLeft = 8;  //前部空白    
            int paddingTop = 3;  //上部空白    
            int width = 91;      //单个控件宽度
            int height = _controlHeight - 3; //单个控件高度
            // firstInfoIndex stays 0, so the slots always start from the first entry.
            int firstInfoIndex = 0;  //显示的第一项

            //计算当前一页最多的显示的页数
            _maxTabPageCount = (_controlWidth - _padingRight) / width;
            // _maxTabPageCount, set just above, is the number of 91-pixel slots left of the right
            // margin: (570 - 40) / 91 = 5 at the designer width.
            bool hasMyChoice = false; //是否搁置了选中项

            // Entries at or past the slot count get no new rectangles in this pass.
            for (int i = 0; i < _pluginTabPageInfoList.Count; i++)
            {
                PluginTabPageUIInfo info = _pluginTabPageInfoList[i];
                //根据当前页数，逐个计算显示的信息
                if (i >= firstInfoIndex && i < _maxTabPageCount)
                {
                    // If the selected entry has not shown up in the earlier slots, the last slot
                    // shows it in place of the entry at that index, so the selected tab stays
                    // visible. With 5 slots, 8 entries and index 6 selected, the slots show
                    // entries 0, 1, 2, 3 and 6.
                    if (i == _maxTabPageCount - 1 && !hasMyChoice)
                    {
                        info = _pluginTabPageInfoList.Where(p=>p.Selected).FirstOrDefault(); 
                    }
                    retval.Add(info);
                    // Slot i starts at x = 8 + i * 91; slot 2 starts at x = 190.
                    info.RCClient = new Rectangle(paddingLeft + i * width, paddingTop, width, height);
                    int padingX = 20;
                    // The icon is inset by name length: 8 pixels for four or more characters, 14
                    // for three, and 20 for shorter names.
                    if (info.Name.Length >= 4)
                    {
                        padingX = 8;
                    }
                    else if (info.Name.Length == 3)
                    {
                        padingX = 14;
                    }

                    info.RCImg = new Rectangle(info.RCClient.X + padingX , info.RCClient.Y + 4, 20, 20);
                    info.RCText = new Rectangle(info.RCImg.X + info.RCImg.Width + 4, info.RCImg.Y - 3, 60, 27);
                    // The close box is the 15×15 square in the tab's top-right corner.
                    info.RCClose = new Rectangle(info.RCClient.X + info.RCClient.Width - 15, info.RCClient.Y, 15, 15);

                    if (info.Selected)
                    {
                        hasMyChoice = true;
                    }
                }
            }
            return retval;
        }


        /// <summary>
        /// 获取不需要绘制的Tab
        /// </summary>
        /// <returns></returns>
        private List<PluginTabPageUIInfo> GetUIInfoNeedlessToPaint()
        {
            List<PluginTabPageUIInfo> retval = new List<PluginTabPageUIInfo>();
            // The hidden tabs are the unselected entries from position _maxTabPageCount - 1
            // onward, in list order. With 5 slots, 8 entries and index 6 selected, there are 7
            // unselected entries; the loop takes their positions 6, 5 and 4, and inserting each at
            // the front gives original entries 4, 5 and 7, which are exactly the ones not shown.
            List<PluginTabPageUIInfo> unSelectedInfo = _pluginTabPageInfoList.Where(p => !p.Selected).ToList();
            for (int i = unSelectedInfo.Count; i > _maxTabPageCount -1; i--)
            {
                int j = i - 1;
                PluginTabPageUIInfo info = unSelectedInfo[j];
                retval.Insert(0,info);
            }
            return retval;
        }

        /// <summary>
        /// 生成首页面标签
        /// </summary>
        private void InitHomePage()
        {
            // These home rectangles are only a starting value; the layout pass overwrites them on
            // the first paint.
            int width = (_controlWidth - 100) / _countInEachRow; ;
            int heigth = _controlHeight;
            PluginTabPageUIInfo home = new PluginTabPageUIInfo();
            home.Img = ResManager<Image>.Resource("plugin_home");
            home.Name = "首页";
            home.PluginID = _pluginHoemID;
            home.Selected = false;
            home.RCClient = new Rectangle(10, 0, width, heigth);
            home.RCImg = new Rectangle(home.RCClient.X + 10, home.RCClient.Y + 10, 40, 40);
            home.RCText = new Rectangle(home.RCImg.X + home.RCImg.Width + 5, home.RCImg.Y, 60, 40);
            _pluginTabPageInfoList.Add(home);
            // Selecting home here raises HomePageSelected if anything is subscribed.
            SelectPluginTabPage(_pluginHoemID);
        }

        /// <summary>
        /// 显示Dropbtn下更多Tab列表
        /// </summary>
        private void ShowDropList()
        {
            List<PluginTabPageUIInfo> infos = GetUIInfoNeedlessToPaint();
            FrmTabDropList frmDrop = new FrmTabDropList();
            frmDrop.InitDropList(infos);
            frmDrop.Owner = this;

            Rectangle rc = getRightArrorRectangle();
            // The popup is aligned near the list button's right edge and just below it, then
            // converted to screen coordinates for the owned form's Location.
            Point pt = new Point(rc.X + rc.Width - FrmTabDropList.Width + 13,
                                 rc.Y + rc.Height - 5);
            pt = this.PointToScreen(pt);
            frmDrop.Location = pt;

            // The list is shown non-modally, owned by this form.
            frmDrop.Show();
        }
    }
}
