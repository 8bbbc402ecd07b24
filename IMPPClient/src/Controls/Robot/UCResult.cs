/*
 * User control that shows a message's Title as its header and each Content string as a label in a
 * vertical flow list. Setting MInfo clears and rebuilds that list and recomputes the control's
 * height. A link handler shows the clicked link's text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using IMPP.Client.Controls;
using IMPP.Common;
using com.vision.smack.muc;

namespace IMPP.Client.Controls.Robot
{
    public partial class UCResult : UserControl
    {
        #region data
        private MsgInfo _MInfo = null;
        #endregion //data

        #region propety
        public MsgInfo MInfo
        {
            get
            {
                return _MInfo;
            }
            set
            {
                _MInfo = value;

                // Height starts at the title label's height. The control is first stretched to the
                // primary screen's height and is shrunk back only when there is content, so a null
                // MInfo or an empty Content list keeps the screen height.
                int height = labTitle.Height;
                this.Height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;

                flpanelList.Controls.Clear();
                // The bottom panel is hidden on every set and is not shown again here.
                panelBottom.Visible = false;
                if (_MInfo != null)
                {
                    labTitle.Text = _MInfo.Title;

                    if (_MInfo.Content != null && _MInfo.Content.Count > 0)
                    {
                        //label
                        Label label = null;
                        foreach (string Content in _MInfo.Content)
                        {
                            label = new Label();
                            label.AutoSize = true;
                            label.Font = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Pixel);
                            label.Margin = new Padding(3, 0, 3, 3);
                            label.Text = Content;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            flpanelList.Controls.Add(label);

                            // Each label adds its height plus its 3-pixel bottom margin. With a
                            // 32-pixel title and two 17-pixel labels this gives 32 + 20 + 20 = 72.
                            height += label.Height + 3;
                        }

                        // Adds 10 more pixels, so the example above ends at 82.
                        this.Height = height + 5 + 5;
                    
                    }
                }
            }
        }
        #endregion //propety

        /// <summary>
        /// Shows the clicked LinkLabel's text in a message box. A sender of any other type is
        /// ignored.
        /// </summary>
        private void lnklabMeg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel label = sender as LinkLabel;
            if (label != null)
            {
                MessageBox.Show(label.Text);
            }
        }
        
        #region function
        public UCResult()
        {
            InitializeComponent();
        }
        #endregion //function

    }

}
