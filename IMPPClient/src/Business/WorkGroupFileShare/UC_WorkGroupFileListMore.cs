/*
 * Shows a "view more" footer below a file list. Clicking the link raises SearchMoreData and at
 * once swaps the link for a loading image. The handler, which may run on any thread, then reports
 * the outcome through SetLoadingState. That call moves the work to the UI thread, where
 * LoadingEffect shows or hides the images, link and panel.
 */
using System;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;

namespace IMPP.Client.Business.WorkGroupFileShare
{
    /// <summary>
    /// 点击查看更多控件
    /// </summary>
    public partial class UC_WorkGroupFileListMore : UserControl
    {
        #region 4.委托

        /// <summary>
        /// 查看更多委托
        /// </summary>
        public delegate void SearchMoreDataHandler();

        #endregion

        #region 7.事件

        /// <summary>
        /// 查看更多事件 
        /// </summary>
        public event SearchMoreDataHandler SearchMoreData;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public UC_WorkGroupFileListMore()
        {
            InitializeComponent();

            // Overrides the transparent back colour set in InitializeComponent.
            this.BackColor = IMPPManager.SessionColor;
        }

        #region 事件处理

        private void lbtnSearchMore_Click(object sender, EventArgs e)
        {
            // With no subscriber nothing happens, so the control never enters a loading state that
            // nobody will end.
            if (SearchMoreData != null)
            {
                // Loading is shown before raising the event, so a handler that finishes
                // synchronously and sets LoadingEnd is not overwritten.
                SetLoadingState(LoadingStateType.LoadingStart);  //加载中
                SearchMoreData();
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 设置加载状态
        /// </summary>
        /// <param name="loadingState"></param>
        public void SetLoadingState(LoadingStateType loadingState)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the calling background thread until the UI thread has applied the
                // state.
                Invoke(new Action(() => LoadingEffect(loadingState)));
                return;
            }

            LoadingEffect(loadingState);
        }

        /// <summary>
        /// 加载动画
        /// </summary>
        /// <param name="loadingState"></param>
        private void LoadingEffect(LoadingStateType loadingState)
        {
            switch (loadingState)
            {
                case LoadingStateType.LoadingStart:
                    {
                        picMoreLoading.Visible = true;
                        picMoreDefault.Visible = false;
                        lbtnSearchMore.Visible = false;
                        break;
                    }
                case LoadingStateType.LoadingEnd:
                    {
                        picMoreLoading.Visible = false;
                        picMoreDefault.Visible = true;
                        lbtnSearchMore.Visible = true;
                        break;
                    }
                case LoadingStateType.LoadingEmpty:
                    {
                        // Hides the whole panel, and no other case makes it visible again.
                        panelMore.Visible = false;
                        break;
                    }
                case LoadingStateType.LoadingError:
                    {
                        // Unlike LoadingEnd, this leaves the clock image hidden.
                        picMoreLoading.Visible = false;
                        lbtnSearchMore.Visible = true;
                        break;
                    }
                default:
                    break;
            }
        }

        #endregion
    }
}
