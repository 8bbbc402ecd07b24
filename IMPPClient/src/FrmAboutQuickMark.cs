/*
 * About dialog that shows the mobile-client QR code, loading it in the constructor through
 * HelpManager, with a button that closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI;
using IMPP.UI.SkinControl;
using IMPP.Helper;
using IMPP.Client.Business;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using IMPP.Client.Business.Help;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.Help
{
    public partial class FrmAboutQuickMark : CCSkinMain
    {
        public FrmAboutQuickMark()
        {
            InitializeComponent();
            // InitializeComponent runs first so that picQuickMark exists when the image arrives.
            // The handler is attached before loading because the load finishes within this call.
            // Only success is handled, so on failure the picture box stays empty.
            HelpManager helpManager = new HelpManager();
            helpManager.LoadQuickMarkEvent += new HelpManager.LoadQuickMarkHandler(helpManager_LoadQuickMarkEvent);
            helpManager.LoadQuickMarkImage();
            if (IMPPManager.Instance.frmMain != null)
            {
                IMPPManager.Instance.frmMain.CurrentModalForm = this;
            }
        }

        void helpManager_LoadQuickMarkEvent(Image quickMarkImage)
        {
            if (quickMarkImage != null)
            {
                picQuickMark.BackgroundImage = quickMarkImage;
            }
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
