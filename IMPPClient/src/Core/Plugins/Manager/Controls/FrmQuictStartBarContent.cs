using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IMPP.UI;

namespace IMPP.Client.Core.Plugins.Manager.Controls
{
    /// <summary>
    /// 快捷启动栏内容：已加载、显示在面板中且已启用（顺序小于100）的插件，按顺序一行排列小图标，
    /// 右上角显示消息数；点击图标启动插件。插件加载、卸载、顺序或消息数变化时重新排列。
    /// </summary>
    public class FrmQuictStartBarContent : CCSkinMain
    {
        private const int _iconSize = 20;
        private const int _iconGap = 8;
        private const int _maxMessageCount = 99;
        private List<PluginQuickStartUIInfo> _infos = new List<PluginQuickStartUIInfo>();
        private readonly ToolTip _toolTip = new ToolTip();
        private string _toolTipPluginID;

        public FrmQuictStartBarContent()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            DoubleBuffered = true;
        }

        public void InitQuickStartBar()
        {
            PluginManager manager = PluginManager.GetInstance();
            manager.AskLoadPlugin += (s, e) => RefreshQuickStartBar();
            manager.AskUnloadPlugin += (s, e) => RefreshQuickStartBar(e.IMPlugin.PluginID);
            manager.PluginOrderChanged += (s, e) => RefreshQuickStartBar();
            manager.PluginMessageNotify += (s, e) => RefreshQuickStartBar();
            RefreshQuickStartBar();
        }

        private void RefreshQuickStartBar(string unloadPluginID = "")
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => RefreshQuickStartBar(unloadPluginID)));
                return;
            }
            var infos = new List<PluginQuickStartUIInfo>();
            int x = _iconGap;
            int y = (Height - _iconSize) / 2;
            foreach (IMPlugin plugin in PluginManager.GetInstance().GetPluginList()
                         .Where(p => p.PluginID != unloadPluginID && p.Visable && p.Order < 100))
            {
                infos.Add(new PluginQuickStartUIInfo
                {
                    Name = plugin.Name,
                    PluginID = plugin.PluginID,
                    Command = plugin.Command,
                    Img = plugin.ImageSmall,
                    RCImage = new Rectangle(x, y, _iconSize, _iconSize),
                    MessageCount = plugin.MessageCount,
                    IsExtended = plugin.IsExtended
                });
                x += _iconSize + _iconGap;
            }
            _infos = infos;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            using (Font countFont = new Font("微软雅黑", 7f))
            using (Brush countBrush = new SolidBrush(Color.FromArgb(218, 81, 88)))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                foreach (PluginQuickStartUIInfo info in _infos)
                {
                    Rectangle rc = info.RCImage;
                    if (info.IsMouseDown)
                    {
                        rc.Offset(1, 1);
                    }
                    if (info.Img != null)
                    {
                        g.DrawImage(info.Img, rc);
                    }
                    if (info.MessageCount > 0)
                    {
                        string count = info.MessageCount > _maxMessageCount ? _maxMessageCount + "+" : info.MessageCount.ToString();
                        RectangleF badge = new RectangleF(rc.Right - 7, rc.Top - 3, 12, 12);
                        g.FillEllipse(countBrush, badge);
                        g.DrawString(count, countFont, Brushes.White, badge, center);
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (PluginQuickStartUIInfo info in _infos)
            {
                info.IsMouseDown = info.RCImage.Contains(e.Location);
            }
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // 只有按下与弹起都落在同一图标上才启动插件
            PluginQuickStartUIInfo clicked = _infos.FirstOrDefault(p => p.IsMouseDown && p.RCImage.Contains(e.Location));
            foreach (PluginQuickStartUIInfo info in _infos)
            {
                info.IsMouseDown = false;
            }
            Invalidate();
            if (clicked != null)
            {
                PluginManager.GetInstance().StartPlugin(clicked.PluginID);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            PluginQuickStartUIInfo hover = _infos.FirstOrDefault(p => p.RCImage.Contains(e.Location));
            string pluginID = hover == null ? null : hover.PluginID;
            if (pluginID != _toolTipPluginID)
            {
                _toolTipPluginID = pluginID;
                _toolTip.SetToolTip(this, hover == null ? null : hover.Name);
            }
        }
    }
}
