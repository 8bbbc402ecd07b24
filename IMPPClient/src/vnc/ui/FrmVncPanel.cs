/*
 * A borderless, skinned form without a taskbar entry that hosts one docked UCVncPanel and returns
 * it through getPanel.
 */
using System.Windows.Forms;

namespace IMPP.Client.vnc.ui
{
    public partial class FrmVncPanel : IMPP.UI.CCSkinMain
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public FrmVncPanel()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the session colour replaces the colour from the
            // designer.
            this.BackColor = IMPPManager.SessionColor;
        }

        /// <summary>
        /// 获取远程协助浮动面板
        /// </summary>
        /// <returns></returns>
        public UCVncPanel getPanel()
        {
            return ucVncPanel1;
        }
    }
}
