namespace IMPP.Client.Business.ChatManager
{
    partial class UC_AutoOprationMessage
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
            // 
            // UC_AutoOprationMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UC_AutoOprationMessage";
            this.Size = new System.Drawing.Size(300, 200);
            this.ResumeLayout(false);
        }
    }
}
