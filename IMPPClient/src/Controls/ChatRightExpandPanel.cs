/*
 * Supplies the collapsible right-hand panel of the chat window: a user control filled by a skinned
 * tab control with one "基本信息" page, all built in InitializeComponent. The constructor builds the
 * layout first, then looks up the hosting chat form once.
 */
using IMPP.Client.Business;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Framework;
using IMPP.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Forms;
using IMPP.Client.Framework.Utils;

namespace IMPP.Client.Controls
{
    /// <summary>
    /// 聊天面板右侧收缩面板
    /// </summary>
    public class ChatRightExpandPanel : UserControl
    {
        /// <summary>
        /// Stays null unless the parent form is a frmChatBase at the moment the constructor runs
        /// its check.
        /// </summary>
        private frmChatBase chatForm = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds a tab control filling the panel with a single "基本信息" page. Tab headers keep a
        /// fixed 90 x 36 size.
        /// </summary>
        public ChatRightExpandPanel()
        {              
            InitializeComponent();
            
            // A null ParentForm fails the type test, so the cast below never receives null.
            if (this.ParentForm is frmChatBase)
            {
                chatForm = (frmChatBase)this.ParentForm;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The page sits at y 36 under the 36-high tab headers, so its height is 519 - 36 = 483,
        /// which fills the rest of the panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new 
                System.ComponentModel.ComponentResourceManager(typeof(ChatRightExpandPanel));
            this.skinTabControl = new IMPP.UI.SkinControl.SkinTabControl();
            this.tabPage1 = new IMPP.UI.SkinControl.SkinTabPage();
            this.skinTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinTabControl
            // 
            this.skinTabControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.skinTabControl.CloseRect = new System.Drawing.Rectangle(2, 11, 12, 12);
            this.skinTabControl.Controls.Add(this.tabPage1);
            this.skinTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinTabControl.HeadBack = null;
            this.skinTabControl.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.skinTabControl.ItemSize = new System.Drawing.Size(90, 36);
            this.skinTabControl.Location = new System.Drawing.Point(0, 0);
            this.skinTabControl.Name = "skinTabControl";
            this.skinTabControl.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("skinTabControl.PageArrowDown")));
            this.skinTabControl.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl.PageArrowHover")));
            this.skinTabControl.PageCloseHover = ResManager<Image>.Resource("icon_close_down");
            this.skinTabControl.PageCloseNormal = ResManager<Image>.Resource("icon_close_normal");
            this.skinTabControl.PageCloseVisble = true;
            this.skinTabControl.PageDown = ResManager<Image>.Resource("tabControl_Back_Chat_Down");
            this.skinTabControl.PageHover = ResManager<Image>.Resource("tabControl_Back_Chat_Hover");
            this.skinTabControl.PageImagePosition = IMPP.UI.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.skinTabControl.PageNorml = ResManager<Image>.Resource("tabControl_Back_Chat_Default");
            this.skinTabControl.SelectedIndex = 0;
            this.skinTabControl.Size = new System.Drawing.Size(196, 519);
            this.skinTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.skinTabControl.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.tabPage1.Location = new System.Drawing.Point(0, 36);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(196, 483);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.TabPageClose = false;
            this.tabPage1.Text = "基本信息";
            // 
            // ChatRightExpandPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.skinTabControl);
            this.Name = "ChatRightExpandPanel";
            this.Size = new System.Drawing.Size(196, 519);
            this.skinTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IMPP.UI.SkinControl.SkinTabControl skinTabControl;
        private IMPP.UI.SkinControl.SkinTabPage tabPage1;
    }
}
