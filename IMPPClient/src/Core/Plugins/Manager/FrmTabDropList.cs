using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// 标签页下拉列表：列出标签栏放不下的插件标签，点击一项即选中该插件的标签页（由插件管理器询问启动插件，
    /// 已有标签的插件只被选中），失去焦点即关闭。
    /// </summary>
    public class FrmTabDropList : CCSkinMain
    {
        /// <summary>
        /// 列表宽度（打开位置按它与下拉按钮右对齐）
        /// </summary>
        public new const int Width = 140;

        private const int _itemHeight = 28;
        private List<PluginTabPageUIInfo> _infos = new List<PluginTabPageUIInfo>();
        private int _hoverIndex = -1;

        public FrmTabDropList()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            CanResize = false;
            Mobile = MobileStyle.None;
            ShowDrawIcon = false;
            ControlBox = false;
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public void InitDropList(List<PluginTabPageUIInfo> infos)
        {
            _infos = infos ?? new List<PluginTabPageUIInfo>();
            Size = new Size(Width, Math.Max(1, _infos.Count) * _itemHeight + 2);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            using (Pen border = new Pen(Color.FromArgb(221, 221, 221)))
            using (Brush hover = new SolidBrush(Color.FromArgb(229, 243, 251)))
            using (Brush text = new SolidBrush(Color.FromArgb(51, 51, 51)))
            using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center })
            {
                g.DrawRectangle(border, 0, 0, Width - 1, ClientSize.Height - 1);
                for (int i = 0; i < _infos.Count; i++)
                {
                    Rectangle rc = new Rectangle(1, 1 + i * _itemHeight, Width - 2, _itemHeight);
                    if (i == _hoverIndex)
                    {
                        g.FillRectangle(hover, rc);
                    }
                    if (_infos[i].Img != null)
                    {
                        g.DrawImage(_infos[i].Img, new Rectangle(rc.X + 8, rc.Y + 4, 20, 20));
                    }
                    g.DrawString(_infos[i].Name, Font, text, new Rectangle(rc.X + 34, rc.Y, rc.Width - 38, rc.Height), format);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = (e.Y - 1) / _itemHeight;
            if (index != _hoverIndex)
            {
                _hoverIndex = index;
                Invalidate();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = (e.Y - 1) / _itemHeight;
            if (index < 0 || index >= _infos.Count)
            {
                return;
            }
            // 插件指定窗体的标签ID为"插件ID|窗体类型名"，选中时按插件ID询问
            string pluginID = _infos[index].PluginID.Split('|')[0];
            Close();
            PluginManager.GetInstance().StartPlugin(pluginID);
        }
    }
}
