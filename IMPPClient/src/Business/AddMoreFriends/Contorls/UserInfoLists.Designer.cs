namespace IMPP.Client.Business.AddMoreFriends.Contorls
{
    partial class UserInfoLists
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "UserInfoLists";
            this.Size = new System.Drawing.Size(102, 30);
            this.ResumeLayout(false);
        }
    }
}
