namespace IMPP.Client.Forms
{
    partial class frmAtMemberList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.MemberLB = new IMPP.UI.SkinControl.SkinListBox();
            this.SuspendLayout();
            // 
            // MemberLB
            // 
            this.MemberLB.Back = null;
            this.MemberLB.BackColor = System.Drawing.Color.White;
            this.MemberLB.BorderColor = System.Drawing.Color.FromArgb(173, 173, 173);
            this.MemberLB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MemberLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MemberLB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.MemberLB.FormattingEnabled = true;
            this.MemberLB.ImagePoint = false;
            this.MemberLB.ItemBlendMode = false;
            this.MemberLB.ItemBorderVisble = false;
            this.MemberLB.ItemHeight = 22;
            this.MemberLB.Location = new System.Drawing.Point(1, 1);
            this.MemberLB.Margin = new System.Windows.Forms.Padding(10, 1, 1, 1);
            this.MemberLB.MouseColor = System.Drawing.Color.FromArgb(120, 193, 238);
            this.MemberLB.Name = "MemberLB";
            this.MemberLB.RowBackColor1 = System.Drawing.Color.FromArgb(250, 250, 250);
            this.MemberLB.RowBackColor2 = System.Drawing.Color.FromArgb(250, 250, 250);
            this.MemberLB.SelectedColor = System.Drawing.Color.FromArgb(120, 193, 238);
            this.MemberLB.Size = new System.Drawing.Size(80, 108);
            this.MemberLB.TabIndex = 0;
            this.MemberLB.Click += new System.EventHandler(this.MemberLB_Click);
            this.MemberLB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MemberLB_KeyDown);
            // 
            // frmAtMemberList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0, 184, 160);
            this.BorderColor = System.Drawing.Color.FromArgb(173, 173, 173);
            this.BorderRectangle = new System.Drawing.Rectangle(10, 10, 0, 0);
            this.CanResize = false;
            this.CaptionHeight = 1;
            this.ClientSize = new System.Drawing.Size(82, 110);
            this.ControlBox = false;
            this.Controls.Add(this.MemberLB);
            this.EffectCaption = IMPP.UI.TitleType.None;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.InnerBorderColor = System.Drawing.Color.FromArgb(173, 173, 173);
            this.IsShowBorderPalace = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAtMemberList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "frmAtMemberList";
            this.ResumeLayout(false);

        }

        #endregion

        private IMPP.UI.SkinControl.SkinListBox MemberLB;
    }
}
