/*
 * Shows a borderless info card for a plugin that stays out of the taskbar. It is drawn by hand
 * into a 358 by 178 bitmap from five string properties, which OnPaint reads each time it runs.
 * Losing activation hides the form rather than closing it, so one instance can be reused by
 * setting new values and showing it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;
using IMPP.UI.SkinClass;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class FrmPluginInfo : CCSkinMain
    {
        private System.ComponentModel.IContainer components = null;

        private const int WIDTH = 358;
        private const int HEIGHT = 178;

        // 预览窗口
        private Bitmap _bmpContent = new Bitmap(WIDTH, HEIGHT);

        // 蓝色矩形框
        private Rectangle _rcBlueRect = new Rectangle(0, 15,15 , 20);

        // 插件名称
        private Rectangle _rcPlguinName = new Rectangle(20, 15, 328, 25);

        // 版本信息
        private Rectangle _rcPluginVersion = new Rectangle(20, 40, 328, 25);

        // 插件介绍
        private Rectangle _rcPluginDescriptionTitle = new Rectangle(20, 65, 80, 25);
        /// <summary>
        /// The description box begins to the right of its title label and is 78 pixels tall, so
        /// DrawString wraps the text over several lines inside it.
        /// </summary>
        private Rectangle _rcPluginDescription = new Rectangle(85, 65, 328, 78);

        public string PluginName
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        public string FileSize
        {
            get;
            set;
        }

        public string PublishDate
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Hiding instead of closing keeps the instance and its property values for the next Show.
        /// </summary>
        private void FrmPluginInfo_Deactivate(object sender, EventArgs e)
        {
            this.Hide();
        }

        public FrmPluginInfo()
        {
            InitializeComponent();

            // Only PluginName gets a default. The other properties start as null; string
            // concatenation in OnPaint turns null into empty text, but Description is passed to
            // DrawString as it is.
            this.PluginName = "";
        }

        #region 窗口绘图
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics mGraphics = Graphics.FromImage(_bmpContent);
            
            mGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // 背景
            mGraphics.FillRectangle(Brushes.White, 0, 0, WIDTH, HEIGHT);

            // 鼠标坐标
            Point ptCursor = new Point(Cursor.Position.X, Cursor.Position.Y);
            ptCursor = this.PointToClient(ptCursor);

            //设置文字
            Font fntText = new Font("微软雅黑", 9);
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;

            // 蓝色框
            using (Brush brBlue = new SolidBrush(Color.FromArgb(255, 120, 193, 238)))
            {
                mGraphics.FillRectangle(brBlue, _rcBlueRect);
            }

            // 插件名称
            string stpluginame = "软件名称： " + this.PluginName;
            // The name and version lines are drawn without a StringFormat, so they sit at the
            // top-left of their 25-pixel rows.
            mGraphics.DrawString(stpluginame, fntText, Brushes.Black, _rcPlguinName);

            // 插件版本
            string stVersion = "最新版本： "
                + this.Version
                + "   大小： "
                + this.FileSize
                + "   日期： "
                + this.PublishDate;
            mGraphics.DrawString(stVersion, fntText, Brushes.Black, _rcPluginVersion);

            // 插件介绍
            string stDescriptionTitle = "软件介绍： ";
            mGraphics.DrawString(stDescriptionTitle, fntText, Brushes.Black, _rcPluginDescriptionTitle);

            string stDescription = this.Description;
            mGraphics.DrawString(stDescription, fntText, Brushes.Black, _rcPluginDescription);


            // Draws at (1, 1) into a client area two pixels larger than the bitmap in each
            // direction, which leaves a one-pixel margin on every side.
            e.Graphics.DrawImage(_bmpContent, 1, 1, WIDTH, HEIGHT);

            fntText.Dispose();
            mGraphics.Dispose();
        }
        #endregion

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmPluginInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(WIDTH + 2, HEIGHT + 2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MobileApi = false;
            this.Name = "FrmPluginInfo";
            this.RoundStyle = IMPP.UI.SkinClass.RoundStyle.None;
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmPluginInfo";
            this.Deactivate += new EventHandler(FrmPluginInfo_Deactivate);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
