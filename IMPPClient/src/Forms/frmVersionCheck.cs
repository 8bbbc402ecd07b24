/*
 * Shows the local version, checks the update server for a newer one on a background worker, then
 * makes the button either start the updater or close the form. One flag carries the result: the
 * worker writes it, and both the completion handler and the button read it.
 */
using IMPP.Client.Business.Update;
using IMPP.UI;
using System;
using System.Windows.Forms;

namespace IMPP.Client.Forms
{
    /// <summary>
    /// 版本检测
    /// </summary>
    public partial class frmVersionCheck : CCSkinMain
    {
        private bool _hasNewVersion;

        public frmVersionCheck()
        {
            InitializeComponent();

            this.Load += frmVersionCheck_Load;
        }

        void frmVersionCheck_Load(object sender, EventArgs e)
        {
            lbl_NowVersion.Text = "当前版本" + CommMethod.GetVersion().Replace("imp_pc_", "v");  //获取本地版本号
            AlignCenter(lbl_NowVersion);


            // The server check runs off the UI thread so the form stays responsive; until it
            // finishes the flag stays false, so a click closes the form.
            System.ComponentModel.BackgroundWorker checkVersionWorker = new System.ComponentModel.BackgroundWorker();
            checkVersionWorker.DoWork += checkVersionWorker_DoWork;
            checkVersionWorker.RunWorkerCompleted += checkVersionWorker_RunWorkerCompleted;
            checkVersionWorker.RunWorkerAsync();
        }

        void checkVersionWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Raised after DoWork has finished, so the flag is already set when the labels are
            // updated.
            if (_hasNewVersion)
            {
                lbl_NewVersion.Text = "发现最新版本" + UpdateServer.LastServerVersion;
                btnOK.Text = "立即更新";
            }
            else
            {
                lbl_NewVersion.Text = "当前已是最新版本";
                btnOK.Text = "我知道了";
            }
            // Centred only after the text is set, because the AutoSize label takes its width from
            // its text.
            AlignCenter(lbl_NewVersion);
        }

        void checkVersionWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            _hasNewVersion = UpdateServer.HasNewVersion();  //检查是否需要更新
        }

        /// <summary>
        /// 居中
        /// </summary>
        private void AlignCenter(Control control)
        {
            int alignX = (this.Width - control.Width) / 2;
            control.Location = new System.Drawing.Point(alignX, control.Location.Y);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_hasNewVersion)
            {
                //更新(启动自更新程序)
                UpdateServer.RunAutoPatch();
            }
            else
            {
                this.Close();
            }
        }


    }
}
