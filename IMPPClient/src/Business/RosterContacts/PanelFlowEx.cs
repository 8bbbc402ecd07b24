/*
 * A skinned flow-layout panel set up to draw without flicker. The constructor applies the designer
 * defaults (auto-scroll, margin, 230×312 size) and then turns on user painting, painting only in
 * WM_PAINT, and double buffering. The CreateParams override adds composited painting for the panel
 * and its children.
 */
using System.ComponentModel;
using System.Windows.Forms;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.RosterContacts
{
	public class PanelFlowEx : SkinFlowLayoutPanel
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
        private System.ComponentModel.IContainer components;

        public PanelFlowEx():base()
        {
            //必须要有此代码
            this.InitializeComponent();

            //此属性保证控件UserPaint方法的调用。
            this.SetStyle(ControlStyles.UserPaint, true);
            //此属性保证所有的绘制工作在WmPaint消息中进行。 
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            //此属性必须和UserPaint同时为true,作用是双缓冲。
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Windows Forms reads this when the window handle is created, so the extra style applies
        /// from the first paint; changing it later would need the handle to be recreated.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parms = base.CreateParams;
                parms.ExStyle |= 0x02000000;// Turn on WS_EX_COMPOSITED
                return parms;
            }
        }
		/// <summary> 
		/// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region 代码
        
		
		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PanelFlowEx
            // 
            this.AutoScroll = true;
            this.Margin = new System.Windows.Forms.Padding(1, 2, 0, 2);
            this.Size = new System.Drawing.Size(230, 312);
            this.TabIndex = 2;
            this.ResumeLayout(false);

        }
		#endregion

		#endregion
	}
}
