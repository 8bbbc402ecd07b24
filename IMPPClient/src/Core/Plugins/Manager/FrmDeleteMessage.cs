/*
 * Shows a fixed 300 by 170 dialog that asks the user to confirm uninstalling a plugin, and paints
 * it by hand into an off-screen bitmap instead of using child controls. The constructor stores the
 * icon, the name and the default flag, and it registers a global message handler whose
 * left-button-up event decides the result. OnMouseDown records which button is pressed,
 * OnMouseMove repaints, and every state change goes through DrawClient. OnPaint then uses the
 * pressed flags and the live cursor position to choose each button's shading. Only one button is
 * shown for a default plugin, and in either case the dialog closes with OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;
using IMPP.UI.SkinClass;
using System.Drawing.Drawing2D;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class FrmDeleteMessage : CCSkinMain
    {
        private System.ComponentModel.IContainer components = null;

        private const int WIDTH = 300;
        private const int HEIGHT = 170;

        /// <summary>
        /// Holds only the area below the title strip, which is 298 by 137 pixels when TITLEOFFSET
        /// is 32. TITLEOFFSET is static, so it is already set when this instance initializer runs,
        /// even though it is declared further down.
        /// </summary>
        private Bitmap _bmpContent = new Bitmap(WIDTH - 2, (HEIGHT - TITLEOFFSET) - 1);

        // 插件图片框
        private Rectangle _rcPluginImg = new Rectangle(20, 50, 55, 55);

        // 提示信息框框
        private Rectangle _rcInfo = new Rectangle(80, 60, 200, 25);

        // 确定按钮
        private Rectangle _rcOK = new Rectangle(170, 135, 55, 25);

        // 取消按钮
        private Rectangle _rcCancel = new Rectangle(235, 135, 55, 25);

        private Image _imgPlugin = null;
        private string _strPluginName = "";

        /// <summary>
        /// These are set in OnMouseDown and cleared on every left-button release that the global
        /// handler reports. OnPaint uses them to draw the darker pressed shade.
        /// </summary>
        private bool _isOKDown = false;
        private bool _isCancelDown = false;
        private bool _isDefault = false;

        private static int TITLEOFFSET = 32;


        // 界面单击时，判断鼠标是否在按钮上，设置窗口返回值
        private GlobalMessageHandler _globalMessageHandler = new GlobalMessageHandler();
        /// <summary>
        /// The dialog closes only when the release falls inside the same button that was pressed,
        /// so pressing on OK and releasing on Cancel does neither. In every other case both flags
        /// are cleared and the dialog repaints to remove the pressed shade.
        /// </summary>
        private void _globalMessageHandler_LBUTTONUP(object sender, MouseEventArgs e)
        {
            if (_rcCancel.Contains(e.X, e.Y) && _isCancelDown)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else if (_rcOK.Contains(e.X, e.Y) && _isOKDown)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            _isOKDown = false;
            _isCancelDown = false;

            this.DrawClient();
        }

        #region 构造函数
        public FrmDeleteMessage(Image img, string name, bool isDefault)
        {
            InitializeComponent();

            // This registration is paired with the Application.RemoveMessageFilter call in
            // OnClosed.
            GlobalMessageHandler.AddMessageFilter(_globalMessageHandler);
            _globalMessageHandler.LeftButtonUp += new MouseEventHandler(_globalMessageHandler_LBUTTONUP);

            _imgPlugin = img;
            _strPluginName = name;
            _isDefault = isDefault;
        }
        #endregion

        #region 窗口绘图
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics mGraphics = Graphics.FromImage(_bmpContent);

            // Shifts drawing up by the title height so the rectangles can stay in client
            // coordinates. For example, a button at client y 135 lands at bitmap row 103, and the
            // bitmap is later drawn at y 32.
            mGraphics.TranslateTransform(0, 0 - TITLEOFFSET);
            Point ptCursor = new Point(Cursor.Position.X, Cursor.Position.Y);
            ptCursor = this.PointToClient(ptCursor);

            // 填充背景
            Brush brBack = new SolidBrush(Color.FromArgb(251, 251, 251));
            mGraphics.FillRectangle(brBack, 0, TITLEOFFSET, WIDTH, HEIGHT);

            //设置文字
            Font fntText = new Font("微软雅黑", 9);
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;

            // 绘制插件图标
            mGraphics.DrawImage(_imgPlugin, _rcPluginImg);

            // The prompt asks the user to confirm uninstalling the named plugin, or, for a default
            // plugin, states that it cannot be uninstalled.
            if (!_isDefault)
            {
                // 绘制提示信息
                mGraphics.DrawString("确定要卸载" + _strPluginName + "吗？", fntText, Brushes.Black, _rcInfo, sf);
            }
            else
            {
                // 不能卸载默认模块
                mGraphics.DrawString("不能卸载默认插件", fntText, Brushes.Black, _rcInfo, sf);
            }

            
            // The separator sits 20 pixels below the icon: 50 + 55 + 20 places it at client y 125,
            // just above the buttons at 135.
            mGraphics.DrawLine(Pens.LightGray, 0, _rcPluginImg.Y + _rcPluginImg.Height + 20, WIDTH, _rcPluginImg.Y + _rcPluginImg.Height + 20);

            // 绘制按钮

            if (!_isDefault)
            {
                // 绘制确定按钮

                // 鼠标单击时的背景
                if (_isOKDown)
                {
                    using (Brush brPressBack = new SolidBrush(Color.FromArgb(255, 217, 217, 217)))
                    {
                        mGraphics.FillRectangle(brPressBack, _rcOK);
                    }
                }
                // 鼠标悬浮时的背景
                else if (_rcOK.Contains(ptCursor.X, ptCursor.Y))
                {
                    using (Brush brHoverBack = new SolidBrush(Color.FromArgb(255, 235, 235, 235)))
                    {
                        mGraphics.FillRectangle(brHoverBack, _rcOK);
                    }
                }

                sf.Alignment = StringAlignment.Center;

                mGraphics.DrawRectangle(Pens.LightGray, _rcOK);
                mGraphics.DrawString("确定", fntText, Brushes.Black, _rcOK, sf);
            }
            // 绘制取消按钮

            // 鼠标单击时的背景
            if (_isCancelDown)
            {
                using (Brush brPressBack = new SolidBrush(Color.FromArgb(255, 217, 217, 217)))
                {
                    mGraphics.FillRectangle(brPressBack, _rcCancel);
                }
            }

            // 鼠标悬浮时的背景
            else if (_rcCancel.Contains(ptCursor.X, ptCursor.Y))
            {
                using (Brush brHoverBack = new SolidBrush(Color.FromArgb(255, 235, 235, 235)))
                {
                    mGraphics.FillRectangle(brHoverBack, _rcCancel);
                }
            }

            sf.Alignment = StringAlignment.Center;

            mGraphics.DrawRectangle(Pens.LightGray, _rcCancel);

            // For a default plugin the Cancel rectangle is the only button and is labelled as OK,
            // but clicking it still returns DialogResult.Cancel.
            if (!_isDefault)
            {
                mGraphics.DrawString("取消", fntText, Brushes.Black, _rcCancel, sf);
            }
            else
            {
                mGraphics.DrawString("确定", fntText, Brushes.Black, _rcCancel, sf);
            }

            // Copies the finished bitmap one pixel in from the left and just below the title
            // strip. This blit is the only drawing done on the window's own Graphics.
            e.Graphics.DrawImage(_bmpContent, 1, TITLEOFFSET, _bmpContent.Width, _bmpContent.Height);

            fntText.Dispose();
            mGraphics.Dispose();
        }
        #endregion

        #region 鼠标事件
        /// <summary>
        /// The OK rectangle is hit-tested only when it is shown, so for a default plugin pressing
        /// there never sets _isOKDown.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // 确定按钮
            if (!_isDefault && _rcOK.Contains(e.X, e.Y))
            {
                _isOKDown = true;

                this.DrawClient();
            }
            // 取消按钮
            else if (_rcCancel.Contains(e.X, e.Y))
            {
                _isCancelDown = true;

                this.DrawClient();
            }
        }

        /// <summary>
        /// Repaints on every move because OnPaint reads the cursor position itself to decide the
        /// hover shade, and nothing else tracks hovering.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            this.DrawClient();
        }
        #endregion

        #region 关闭窗口
        protected override void OnClosed(EventArgs e)
        {
            Application.RemoveMessageFilter(_globalMessageHandler);
        }
        #endregion

        /// <summary>
        /// Refresh invalidates the form and paints it at once, so the pressed or hover state is
        /// visible before this method returns.
        /// </summary>
        private void DrawClient()
        {
            this.Refresh();
        }


        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Sets up a borderless, non-resizable client area of WIDTH by HEIGHT. Because the start
        /// position is manual, the caller has to set Location before showing the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmDeleteMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(WIDTH, HEIGHT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Mobile = IMPP.UI.MobileStyle.Mobile_All;
            this.Name = "FrmDeleteMessage";
            this.Radius = 1;
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "卸载应用";
            this.ResumeLayout(false);

        }
    }
}
