using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using IMPP.Client.Business.QuickMarkLogin;
using IMPP.Client.Framework.Utils;
using IMPP.UI;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client
{
    public partial class frmLogin : CCSkinMain
    {
        #region 扫码登录

        /// <summary>
        /// 扫码登录：取二维码的后台线程挂上处理；门户配置了扫码登录服务（网关或独立的扫码服务器）时，
        /// 显示“帐号登录 | 扫码登录”切换
        /// </summary>
        private void QuickMarkLogin()
        {
            _getQuickMarkWorker.DoWork += new DoWorkEventHandler(GetQuickMarkWorker_DoWork);
            _getQuickMarkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GetQuickMarkWorker_RunWorkerCompleted);
            bool enabled = Config.BaseConfig != null
                && (Config.BaseConfig.QrcodeScanQrServer() || !string.IsNullOrWhiteSpace(Config.BaseConfig.QuickMarkLoginServerUrl()));
            Action show = () =>
            {
                btnAccount.Visible = enabled;
                btnQuickMark.Visible = enabled;
                pnlChange.Visible = enabled;
                labScanLogin.Visible = enabled;
            };
            if (this.InvokeRequired)
            {
                this.Invoke(show);
            }
            else
            {
                show();
            }
        }

        /// <summary>
        /// 二维码显示后轮询扫码结果，直到手机端确认、二维码过期或扫码面板被关闭。
        /// 确认后带出的机构代码、帐号和口令填入登录框并登录。
        /// </summary>
        private void CheckHadLoginSucceed()
        {
            try
            {
                while (pnlQuickMark.Visible && !_isLogined)
                {
                    string cn, riddle, orgId;
                    QuickMarkLoginStatusType status = GetLoginStatus(out cn, out riddle, out orgId);
                    if (status == QuickMarkLoginStatusType.Overdue)
                    {
                        this.Invoke(new Action(() =>
                        {
                            picQuickMark.Visible = false;
                            lblQuickMarkError.Text = "二维码已过期，请点击扫码登录刷新";
                            lblQuickMarkError.Visible = true;
                        }));
                        return;
                    }
                    if (status == QuickMarkLoginStatusType.Loggedin)
                    {
                        // 独立的扫码服务器只返回工号，口令按工号另取
                        if (string.IsNullOrEmpty(riddle))
                        {
                            riddle = QueryRiddleByCN(cn);
                        }
                        if (string.IsNullOrEmpty(riddle))
                        {
                            Loger.Error("CheckHadLoginSucceed:未取得口令 " + cn);
                            return;
                        }
                        this.Invoke(new Action(() =>
                        {
                            if (!string.IsNullOrEmpty(orgId))
                            {
                                txtOrgID.Text = orgId;
                            }
                            txtUserTrait.Text = cn;
                            txtRiddle.Text = riddle;
                            btnBackToUserPnl_Click(this, EventArgs.Empty);
                            Login();
                        }));
                        return;
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("CheckHadLoginSucceed", ex);
            }
            finally
            {
                _isStartCheckLoginStatusThread = false;
            }
        }

        /// <summary>
        /// 扫码登录时按工号取口令
        /// </summary>
        private string QueryRiddleByCN(string cn)
        {
            string riddleServerUrl = Config.BaseConfig.QuickMarkQueryRiddleByCN().TrimEnd('\\');
            string result = UtilsHttp.Get(riddleServerUrl + _quickMarkQueryRiddleByCN + cn, -1);
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }
            QuickMarkUserRiddleJson json = IMPP.Common.Json.Json.ParseToObject<QuickMarkUserRiddleJson>(result);
            return json == null ? null : json.data;
        }

        #endregion

        #region 生态圈

        /// <summary>
        /// 生态圈版（门户配置 isSign）开放用户自助注册：显示“用户注册”链接，排在底部链接的最后
        /// </summary>
        private void EcoSphere()
        {
            string sign = Config.BaseConfig == null ? null : Config.BaseConfig.IsSign();
            bool enabled = sign != null && (sign == "1" || sign.Equals("true", StringComparison.OrdinalIgnoreCase));
            Action show = () =>
            {
                linkUserRegister.Visible = enabled;
                if (enabled)
                {
                    int x = 7;
                    foreach (Control c in new Control[] { linkServerSettings, lblBottomLine1, linkFindPassWord, lblBottomLine2 })
                    {
                        if (c.Visible)
                        {
                            x = Math.Max(x, c.Right - 2);
                        }
                    }
                    if (linkFindPassWord.Visible)
                    {
                        lblBottomLine2.Visible = true;
                        lblBottomLine2.Left = linkFindPassWord.Right - 2;
                        x = lblBottomLine2.Right - 2;
                    }
                    linkUserRegister.Left = x;
                }
            };
            if (this.InvokeRequired)
            {
                this.Invoke(show);
            }
            else
            {
                show();
            }
        }

        #endregion

        #region 网络修复

        /// <summary>
        /// 多次连接服务器失败：门户开启了 Winsocket_Repair 时登记一次网络套接字修复（下次启动执行）
        /// </summary>
        private void WinsocketRepair()
        {
            if (Config.BaseConfig != null && Config.BaseConfig.Winsocket_Repair)
            {
                WinsoketManage.RegisterRepair();
                Loger.Info("已登记网络套接字修复，下次启动时执行");
            }
        }

        #endregion
    }
}
