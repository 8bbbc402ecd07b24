namespace IMPP.Client.Core.Plugins.Manager
{
    partial class UCLink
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
            // UCLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCLink";
            this.Size = new System.Drawing.Size(40, 40);
            this.Click += new System.EventHandler(this.UCLink_Click);
            this.MouseEnter += new System.EventHandler(this.UCLink_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.UCLink_MouseLeave);
            this.ResumeLayout(false);
        }
    }
}
