/*
 * A fixed 85 by 32 transparent, double-buffered control that shows only a centered image marking a
 * message as burned.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.MessageReadBurned.Controls
{
    public partial class UC_MessageIsBurned : UserControl
    {
        public UC_MessageIsBurned()
        {
            InitializeComponent();
        }
        #region 组件设计，不需更改
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The image comes from the "message_isburned" resource and is never changed after
        /// construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.BackgroundImage = ResManager<Image>.Resource("message_isburned");
            this.BackgroundImageLayout = ImageLayout.Center;
            this.DoubleBuffered = true;
            this.Name = "UC_MessageIsBurned";
            this.Size = new System.Drawing.Size(85, 32);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
