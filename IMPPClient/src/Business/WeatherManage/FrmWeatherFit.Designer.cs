using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.WeatherManage
{
    partial class FrmWeatherFit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.skinLBCity = new IMPP.UI.SkinControl.SkinListBox();
            this.skinCityPnl = new IMPP.UI.SkinControl.SkinPanel();
            this.skinLblWaterTxt = new IMPP.UI.SkinControl.SkinLabel();
            this.skinWTxtCity = new System.Windows.Forms.TextBox();
            this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPnlDefaultCity = new IMPP.UI.SkinControl.SkinPanel();
            this.skinFlowLayoutPanel1 = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.skinLblCity = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel3 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLblposition = new IMPP.UI.SkinControl.SkinLabel();
            this.skinFLPnlCity = new IMPP.UI.SkinControl.SkinFlowLayoutPanel();
            this.btnOK = new IMPP.UI.SkinControl.SkinLabel();
            this.skinCityPnl.SuspendLayout();
            this.skinPnlDefaultCity.SuspendLayout();
            this.skinFlowLayoutPanel1.SuspendLayout();
            this.skinFLPnlCity.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinLBCity
            // 
            this.skinLBCity.Back = ResManager<System.Drawing.Image>.Resource("weatuer_town_Item");
            this.skinLBCity.BackColor = System.Drawing.Color.Transparent;
            this.skinLBCity.BorderColor = System.Drawing.Color.Transparent;
            this.skinLBCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.skinLBCity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.skinLBCity.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.skinLBCity.ForeColor = System.Drawing.Color.White;
            this.skinLBCity.FormattingEnabled = true;
            this.skinLBCity.ImagePoint = false;
            this.skinLBCity.ImageVisble = false;
            this.skinLBCity.ItemBlendMode = false;
            this.skinLBCity.ItemHeight = 25;
            this.skinLBCity.Location = new System.Drawing.Point(9, 64);
            this.skinLBCity.MouseColor = System.Drawing.Color.Transparent;
            this.skinLBCity.Name = "skinLBCity";
            this.skinLBCity.Palace = true;
            this.skinLBCity.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.skinLBCity.RowBackColor1 = System.Drawing.Color.Transparent;
            this.skinLBCity.RowBackColor2 = System.Drawing.Color.Transparent;
            this.skinLBCity.SelectedColor = System.Drawing.Color.Transparent;
            this.skinLBCity.Size = new System.Drawing.Size(218, 0);
            this.skinLBCity.TabIndex = 2;
            this.skinLBCity.Visible = false;
            this.skinLBCity.Click += new System.EventHandler(this.skinLBCity_Click);
            this.skinLBCity.KeyUp += new System.Windows.Forms.KeyEventHandler(this.skinLBCity_KeyUp);
            this.skinLBCity.MouseMove += new System.Windows.Forms.MouseEventHandler(this.skinLBCity_MouseMove);
            // 
            // skinCityPnl
            // 
            this.skinCityPnl.BackColor = System.Drawing.Color.Transparent;
            this.skinCityPnl.BackgroundImage = ResManager<System.Drawing.Image>.Resource("weather_inputbox");
            this.skinCityPnl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.skinCityPnl.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinCityPnl.Controls.Add(this.skinLblWaterTxt);
            this.skinCityPnl.Controls.Add(this.skinWTxtCity);
            this.skinCityPnl.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinCityPnl.DownBack = null;
            this.skinCityPnl.Location = new System.Drawing.Point(9, 32);
            this.skinCityPnl.MouseBack = null;
            this.skinCityPnl.Name = "skinCityPnl";
            this.skinCityPnl.NormlBack = null;
            this.skinCityPnl.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.skinCityPnl.Size = new System.Drawing.Size(218, 25);
            this.skinCityPnl.TabIndex = 5;
            // 
            // skinLblWaterTxt
            // 
            this.skinLblWaterTxt.BackColor = System.Drawing.Color.Transparent;
            this.skinLblWaterTxt.BorderColor = System.Drawing.Color.White;
            this.skinLblWaterTxt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLblWaterTxt.ForeColor = System.Drawing.Color.White;
            this.skinLblWaterTxt.Location = new System.Drawing.Point(2, 3);
            this.skinLblWaterTxt.Name = "skinLblWaterTxt";
            this.skinLblWaterTxt.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.skinLblWaterTxt.Size = new System.Drawing.Size(214, 16);
            this.skinLblWaterTxt.TabIndex = 9;
            this.skinLblWaterTxt.Text = "输入需要显示天气的城市";
            this.skinLblWaterTxt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.skinLblWaterTxt_MouseUp);
            // 
            // skinWTxtCity
            // 
            this.skinWTxtCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.skinWTxtCity.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinWTxtCity.ForeColor = System.Drawing.Color.White;
            this.skinWTxtCity.Location = new System.Drawing.Point(2, 3);
            this.skinWTxtCity.Name = "skinWTxtCity";
            this.skinWTxtCity.Size = new System.Drawing.Size(214, 16);
            this.skinWTxtCity.TabIndex = 8;
            this.skinWTxtCity.TextChanged += new System.EventHandler(this.skinWTxtCity_TextChanged);
            this.skinWTxtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.skinWTxtCity_KeyDown);
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.ForeColor = System.Drawing.Color.White;
            this.skinLabel1.Location = new System.Drawing.Point(8, 7);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(32, 17);
            this.skinLabel1.TabIndex = 6;
            this.skinLabel1.Text = "设置";
            // 
            // skinPnlDefaultCity
            // 
            this.skinPnlDefaultCity.BackColor = System.Drawing.Color.Transparent;
            this.skinPnlDefaultCity.BorderColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.skinPnlDefaultCity.Controls.Add(this.skinFlowLayoutPanel1);
            this.skinPnlDefaultCity.Controls.Add(this.skinLblposition);
            this.skinPnlDefaultCity.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPnlDefaultCity.DownBack = null;
            this.skinPnlDefaultCity.Location = new System.Drawing.Point(2, 2);
            this.skinPnlDefaultCity.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.skinPnlDefaultCity.MouseBack = null;
            this.skinPnlDefaultCity.Name = "skinPnlDefaultCity";
            this.skinPnlDefaultCity.NormlBack = null;
            this.skinPnlDefaultCity.Size = new System.Drawing.Size(214, 23);
            this.skinPnlDefaultCity.TabIndex = 0;
            // 
            // skinFlowLayoutPanel1
            // 
            this.skinFlowLayoutPanel1.AutoSize = true;
            this.skinFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.skinFlowLayoutPanel1.Controls.Add(this.skinLblCity);
            this.skinFlowLayoutPanel1.Controls.Add(this.skinLabel3);
            this.skinFlowLayoutPanel1.Location = new System.Drawing.Point(-2, 0);
            this.skinFlowLayoutPanel1.Name = "skinFlowLayoutPanel1";
            this.skinFlowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.skinFlowLayoutPanel1.Size = new System.Drawing.Size(28, 20);
            this.skinFlowLayoutPanel1.TabIndex = 4;
            // 
            // skinLblCity
            // 
            this.skinLblCity.AutoSize = true;
            this.skinLblCity.BackColor = System.Drawing.Color.Transparent;
            this.skinLblCity.BorderColor = System.Drawing.Color.White;
            this.skinLblCity.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.skinLblCity.ForeColor = System.Drawing.Color.White;
            this.skinLblCity.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.skinLblCity.Location = new System.Drawing.Point(3, 3);
            this.skinLblCity.Name = "skinLblCity";
            this.skinLblCity.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.skinLblCity.Size = new System.Drawing.Size(0, 17);
            this.skinLblCity.TabIndex = 0;
            this.skinLblCity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // skinLabel3
            // 
            this.skinLabel3.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel3.BorderColor = System.Drawing.Color.White;
            this.skinLabel3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel3.Image = ResManager<System.Drawing.Image>.Resource("weather_pin_alt");
            this.skinLabel3.Location = new System.Drawing.Point(9, 3);
            this.skinLabel3.Name = "skinLabel3";
            this.skinLabel3.Size = new System.Drawing.Size(16, 16);
            this.skinLabel3.TabIndex = 3;
            // 
            // skinLblposition
            // 
            this.skinLblposition.BackColor = System.Drawing.Color.Transparent;
            this.skinLblposition.BorderColor = System.Drawing.Color.White;
            this.skinLblposition.Dock = System.Windows.Forms.DockStyle.Right;
            this.skinLblposition.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.skinLblposition.ForeColor = System.Drawing.Color.White;
            this.skinLblposition.Location = new System.Drawing.Point(111, 0);
            this.skinLblposition.Name = "skinLblposition";
            this.skinLblposition.Size = new System.Drawing.Size(103, 23);
            this.skinLblposition.TabIndex = 1;
            this.skinLblposition.Text = "当前位置";
            this.skinLblposition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // skinFLPnlCity
            // 
            this.skinFLPnlCity.BackColor = System.Drawing.Color.Transparent;
            this.skinFLPnlCity.BackgroundImage = ResManager<System.Drawing.Image>.Resource("weather_optionbox");
            this.skinFLPnlCity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.skinFLPnlCity.Controls.Add(this.skinPnlDefaultCity);
            this.skinFLPnlCity.Location = new System.Drawing.Point(9, 69);
            this.skinFLPnlCity.Name = "skinFLPnlCity";
            this.skinFLPnlCity.Padding = new System.Windows.Forms.Padding(2);
            this.skinFLPnlCity.Size = new System.Drawing.Size(218, 139);
            this.skinFLPnlCity.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BorderColor = System.Drawing.Color.Transparent;
            this.btnOK.BorderSize = 0;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Image = ResManager<System.Drawing.Image>.Resource("weather_btn_normal");
            this.btnOK.Location = new System.Drawing.Point(82, 214);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 26);
            this.btnOK.TabIndex = 7;
            this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
            this.btnOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOK_MouseDown);
            this.btnOK.MouseEnter += new System.EventHandler(this.btnOK_MouseEnter);
            this.btnOK.MouseLeave += new System.EventHandler(this.btnOK_MouseLeave);
            // 
            // FrmWeatherFit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(99, 177, 213);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BackLayout = false;
            this.BackRectangle = new System.Drawing.Rectangle(2, 2, 2, 2);
            this.BackShade = true;
            this.BackToColor = false;
            this.CanResize = false;
            this.CaptionHeight = 24;
            this.ClientSize = new System.Drawing.Size(236, 246);
            this.CloseDownBack = null;
            this.CloseMouseBack = null;
            this.CloseNormlBack = null;
            this.ControlBox = false;
            this.ControlBoxOffset = new System.Drawing.Point(0, -1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.skinLabel1);
            this.Controls.Add(this.skinLBCity);
            this.Controls.Add(this.skinCityPnl);
            this.Controls.Add(this.skinFLPnlCity);
            this.DropBack = false;
            this.EffectCaption = IMPP.UI.TitleType.None;
            this.ForeColor = System.Drawing.Color.Black;
            this.MaxDownBack = null;
            this.MaximumSize = new System.Drawing.Size(236, 246);
            this.MaxMouseBack = null;
            this.MaxNormlBack = null;
            this.MiniDownBack = null;
            this.MiniMouseBack = null;
            this.MinimumSize = new System.Drawing.Size(236, 246);
            this.MiniNormlBack = null;
            this.Mobile = IMPP.UI.MobileStyle.None;
            this.Name = "FrmWeatherFit";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.RestoreDownBack = null;
            this.RestoreMouseBack = null;
            this.RestoreNormlBack = null;
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TitleColor = System.Drawing.Color.Black;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWeatherFit_FormClosing);
            this.Load += new System.EventHandler(this.FrmWeatherFit_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmWeatherFit_Paint);
            this.skinCityPnl.ResumeLayout(false);
            this.skinCityPnl.PerformLayout();
            this.skinPnlDefaultCity.ResumeLayout(false);
            this.skinPnlDefaultCity.PerformLayout();
            this.skinFlowLayoutPanel1.ResumeLayout(false);
            this.skinFlowLayoutPanel1.PerformLayout();
            this.skinFLPnlCity.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IMPP.UI.SkinControl.SkinListBox skinLBCity;
        private IMPP.UI.SkinControl.SkinPanel skinCityPnl;
        private IMPP.UI.SkinControl.SkinLabel skinLabel1;
        private IMPP.UI.SkinControl.SkinPanel skinPnlDefaultCity;
        private IMPP.UI.SkinControl.SkinLabel skinLblposition;
        private IMPP.UI.SkinControl.SkinLabel skinLblCity;
        private IMPP.UI.SkinControl.SkinFlowLayoutPanel skinFLPnlCity;
        private IMPP.UI.SkinControl.SkinLabel skinLabel3;
        private IMPP.UI.SkinControl.SkinFlowLayoutPanel skinFlowLayoutPanel1;
        private IMPP.UI.SkinControl.SkinLabel btnOK;
        private IMPP.UI.SkinControl.SkinLabel skinLblWaterTxt;
        public System.Windows.Forms.TextBox skinWTxtCity;
    }
}
