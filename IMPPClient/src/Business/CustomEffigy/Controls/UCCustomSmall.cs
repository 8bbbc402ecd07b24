/*
 * Paints a tile of a source bitmap into a bitmap supplied by the caller, then shows the result on
 * a 66×66 control. DrawClient first copies a client-sized piece of the stored source image onto
 * the back bitmap. It then scales that back bitmap into the control's own content buffer and draws
 * the buffer straight onto the control surface.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.CustomEffigy.Controls
{
    public class UCCustomSmall : UserControl
    {
        #region 字段

        private Bitmap _bitMap = null;
        private Bitmap _bmpContent = null;

        #endregion

        #region 构造函数

        public UCCustomSmall(Bitmap bitMap)
        {
            InitializeComponent();
            this._bitMap = bitMap;
            // The buffer takes the size InitializeComponent has just set (66×66), so it must come
            // after that call; nothing here reallocates it if the control is resized later.
            this._bmpContent = new Bitmap(this.Width, this.Height);
        }

        #endregion 

        #region 方法

        public void DrawClient(Bitmap bitMapBack)
        {
            Graphics gBitMap = Graphics.FromImage(bitMapBack);
            // Copies the top-left region of the source bitmap, the size of the client area, onto
            // the back bitmap at its origin.
            gBitMap.DrawImage(this._bitMap, 0, 0, this.ClientRectangle, GraphicsUnit.Pixel);
            gBitMap.Dispose();

            Graphics gContent = Graphics.FromImage(this._bmpContent);
            gContent.DrawImage(bitMapBack, 0, 0, this.Width, this.Width);

            Graphics graph = this.CreateGraphics();
            graph.DrawImage(this._bmpContent, 0, 0);
            graph.Dispose();
        }

        #endregion



        #region 组件设计者生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCCustomSmall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCCustomSmall";
            this.Size = new System.Drawing.Size(66, 66);
            this.ResumeLayout(false);
        }

        #endregion



    }
}
