/*
 * Provides the peer-to-peer chat form's window shake, the cross-company audio/video permission
 * check, a customer-service transfer notice, TCP file sending and receiving, and customer-service
 * detection. The send and receive paths each build a file control, subscribe the form's handlers
 * to its events, and place it through AddFilePanel. Received files below the configured size are
 * accepted at once. SendTcpFiles re-enters itself on the UI thread before touching controls.
 * LoadCustomerInfo sets _chat.SaveAsCustomerJid and starts customer chat status updates on the
 * thread pool.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Utilities.Lib.Base.NLog;
using com.vision.smack;
using System.Drawing;
using System.Text.RegularExpressions;
using com.vision.smack.packet;
using IMPP.Client.Business.MessageFetchBack;
using IMPP.Client.Business.MessageFetchBack.Controls;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Client.Forms;
using IMPP.Helper.Utils;
using System.Timers;
using System.Threading.Tasks;
using System.Security.Cryptography;
using IMPP.Cef4CSharp;
using com.vision.smack.packet.TCPManage;
using IMPP.Client.Business.TCPFileManage;
using Timer = System.Threading.Timer;
using System.Threading;
using IMPP.UI;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using IMPP;
using IMPP.Client;
using IMPP.Client.utils;
using System.Linq;

namespace IMPP.Client.Business.ChatManager.SingleChat
{
    public partial class frmP2PChat : frmChatBase
    {

        #region 窗口抖动的方法
        /// <summary>
        /// 窗口抖动
        /// </summary>
        private void Vibration()
        {
            // The starting position is kept so the window can be put back exactly once the shake
            // ends.
            Point p = base.Location;
            // Radius in pixels of the circle the window traces around its start point.
            int leng = 3;
            // Four full circles, each with 14 moves of 10 ms, so about 560 ms during which the
            // calling thread is blocked.
            for (int i = 0; i < 4; i++)
            {
                // Traces the right half of the circle from top to bottom: j=3 gives (0,-3), j=0
                // gives (3,0), and j=-3 gives (0,3).
                for (int j = leng; j >= -leng; j--)
                {
                    int x = Convert.ToInt32(Math.Sqrt(leng * leng - j * j));
                    int y = -j;
                    base.Location = new Point(p.X + x, p.Y + y);
                    System.Threading.Thread.Sleep(10);
                }
                // Traces the left half from bottom back to top, which closes the circle before the
                // next turn.
                for (int j = -leng; j <= leng; j++)
                {
                    int x = -Convert.ToInt32(Math.Sqrt(leng * leng - j * j));
                    int y = -j;
                    base.Location = new Point(p.X + x, p.Y + y);
                    System.Threading.Thread.Sleep(10);
                }

            }
            // Restores the saved position, so the shake leaves the window where it started.
            base.Location = p;
        }
        #endregion

        /// <summary>
        /// 检查是否可以多企业通讯
        /// </summary>
        /// <returns></returns>
        private bool CanMultiAVEnterprises()
        {
            // Communication is allowed by default and is refused only when the multi-enterprise
            // switch is off.
            bool flag = true;
            var otherUserInfo = getOtherUserInfo();
            if (!Config.BaseConfig.GetMultiAVEnterprisesSwitch())
            {
                // With the switch off, an unknown peer is treated the same as a peer from another
                // company.
                if (otherUserInfo == null || IMPPManager.Instance.UserInfo.CompanyID != otherUserInfo.CompanyID)
                {
                    //企业不同不可通讯
                    flag = false;
                }
            }
            return flag;
        }
        /// <summary>
        /// 客服转交
        /// </summary>
        /// <param name="xmppMessage"></param>
        private void ShowTransferMsg(XmppMessage xmppMessage)
        {
            //客服转交
            const string pattern3 = @"#img#([^#]*)#/img#";
            // This fixed notice is the only text appended below the header; the message body is
            // used only to pick its color and font.
            const string value = "【客服助手】转交人工客服消息。";
            Regex r3 = new Regex(pattern3);
            string[] subFace3 = r3.Split(value);
            string msgTime = UtilsDateTime.getDTime(xmppMessage.Time);

            //显示撤消
            var fWithDraw = new UCfetchBackLabel
            {
                Width = 1,
                Height = 1,
                MessageId = xmppMessage.id,
                Jid = new Jid(xmppMessage.from).getBareJid(),
                MessageStamp = xmppMessage.MsgVersion,
            };
            // Inserts an invisible 1x1 label that records the message id, the sender's bare JID
            // and the version, so the message can later be found for withdrawal.
            rtbRecvMessage.InsertControl(fWithDraw);
            // Moves the caret to the end so the header is appended after the label.
            rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);

            //时间
            Color vhat_Time_Color = ConfigSystemManager.ChatForm_UserName_Color;
            // The header is the remark name, then the time and InterOut. When IsSyncMsg is set,
            // the user's own name is shown instead of the peer's.
            string dtime = RosterRemarksManager.GetSubStringRosterRemarks(string.Empty, xmppMessage.IsSyncMsg
                                                 ? MyChatUserName
                                                       : OtherChatUserName) + " " + msgTime + " " +
                           xmppMessage.InterOut + "\r\n";
            rtbRecvMessage.SelectionColor = vhat_Time_Color;
            rtbRecvMessage.SelectionFont = new Font("宋体", 9);
            // The header has no indent, while the body below is indented by 10.
            rtbRecvMessage.SelectionIndent = 0;
            rtbRecvMessage.AppendText(dtime);
            // Color and font come from the received body text even though the fixed notice is what
            // gets displayed.
            Color vhat_Color = FrmUtils.getMessageColor(xmppMessage.body.text);
            Font vhat_Font = FrmUtils.getMessageFont(xmppMessage.body.text);
            rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
            rtbRecvMessage.SelectionColor = vhat_Color;
            rtbRecvMessage.SelectionFont = vhat_Font;
            rtbRecvMessage.SelectionIndent = 10;
            rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
            rtbRecvMessage.SelectionColor = vhat_Color;
            rtbRecvMessage.SelectionFont = vhat_Font;
            rtbRecvMessage.AppendText(value);
            rtbRecvMessage.Select(rtbRecvMessage.TextLength, 0);
            // Ends the notice with a line break so the next message starts on a new line.
            rtbRecvMessage.AppendText("\r\n");
            rtbRecvMessage.AppendText("");
        }
        /// <summary>
        /// 发送Tcp文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileAllSize"></param>
        /// <param name="senderInfo"></param>
        private void SendTcpFiles(string filePath, long fileAllSize,TcpSenderInfo senderInfo)
        {
            try
            {
                // Called from a worker thread, this re-runs itself through Invoke. Invoke waits
                // until the UI-thread call has finished, then this call returns.
                if (InvokeRequired)
                {
                    Invoke(new System.Action(() =>
                    {
                        SendTcpFiles(filePath, fileAllSize,senderInfo);
                    }));
                    return;
                }
                string fileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
                // The control is built as an offline transfer that carries the TCP sender info.
                UC_FileSend fileSendControl = new UC_FileSend(BaseChat, filePath, fileAllSize, FileTransferType.offline, senderInfo);
                //文件取消发送事件
                fileSendControl.FileSendCancel += fileSendControl_FileSendCancel;
                //文件发送完成事件
                fileSendControl.FileSendCompleted += fileSendControl_FileSendCompleted;
                //文件发送错误事件
                fileSendControl.FileSendError += fileSendControl_FileSendError;
                // 传输取消Tcp回调
                fileSendControl.TcpFileSendCancel += FileSendControl_TcpFileSendCancel;

                //设置控件为非自动布局
                fileSendControl.AutoSize = false;
                //发送控件添加到发送控件容器中
                if (AddFilePanel(fileSendControl))
                {
                    //判断是否为离线文件
                    if (!ConfigSystemManager.GetSettingsInstance.SendFileConf)
                    {
                        //不询问是否发送离线文件了
                        fileSendControl.SendOffLineFile();
                    }
                }
                else
                {
                    MessageBoxEx.Show("文件“" + fileName + "”正在发送中，不能重复发送！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (Exception ex)
            {
                // Failures are logged only; the caller is not told.
                Loger.Error("SendTcpFiles", ex);
            }
        }
        /// <summary>
        /// 关闭发送离线文件线程
        /// </summary>
        private void StopTcpThread()
        {
            try
            {
                if (_tcpSendFileThread != null)
                {
                    // Aborts the offline-send thread if one exists; any exception raised here is
                    // logged and swallowed.
                    _tcpSendFileThread.Abort();
                }
            }
            catch (Exception ex)
            {
                Loger.Error("frmP2PChat-StopTcpThread", ex); ;
            }
        }

        /// <summary>
        /// 接受Tcp传输文件
        /// </summary>
        /// <param name="xmppMessage"></param>
        private void ShowTcpRecvFile(TCPFileMessage xmppMessage)
        {
            string msgTime = UtilsDateTime.getDTime(xmppMessage.Time);

            //显示撤消
            var fWithDraw = new UCfetchBackLabel
            {
                Width = 1,
                Height = 1,
                MessageId = "FileState",
                MessageStamp = xmppMessage.MsgVersion,
                FileMsgId = xmppMessage.id,
            };
            // Unlike the transfer notice, this label is inserted at the current selection start.
            // Its MessageId is the fixed "FileState", and the real id goes in FileMsgId.
            BaseRtbRecvMessage.InsertControl(fWithDraw, BaseRtbRecvMessage.SelectionStart);

            string strOutPut = "";
            string fileName = xmppMessage.FileName;

            long fileSize = xmppMessage.FileSize;

            // The display name follows the same own-versus-peer rule as message headers, and the
            // output path is passed empty.
            UC_FileReceive fileReceiveCtrl = new UC_FileReceive(_chat, fileName, fileSize, strOutPut, RosterRemarksManager.GetSubStringRosterRemarks(string.Empty, xmppMessage.IsSyncMsg
                                 ? MyChatUserName
                                       : OtherChatUserName), xmppMessage);
            // 开始接收消息回调
            fileReceiveCtrl.FileReceiveStartEvent += fileReceiveCtrl_FileReceiveStartEvent;
            //接收文件完成事件
            fileReceiveCtrl.FileReceiveCompleted += _pnlRecv_FileReceiveCompleted;
            //取消接收文件事件
            fileReceiveCtrl.FileReceiveCancel += _pnlRecv_FileReceiveCancel;
            //接收文件错误事件
            fileReceiveCtrl.FileReceiveError += _pnlRecv_FileReceiveError;
            //相互传输超时转离线文件传输
            fileReceiveCtrl.RecvToOfflineFile += FileReceiveCtrl_RecvToOfflineFile;
            // 发送文件取消传输
            fileReceiveCtrl.RecvCancelSendFile += FileReceiveCtrl_RecvCancelSendFile;

            //设置控件为非自动布局
            fileReceiveCtrl.AutoSize = false;
            //将发送文件控件添加到消息展示控件中
            AddFilePanel(fileReceiveCtrl);
            //小于设置文件大小时直接接受文件
            if (fileSize < ConfigSystemManager.GetSettingsInstance.SendFileSize * 1024 * 1024 && !ignoreFileConfig)
            {
                // Accepts immediately, with no target path given.
                fileReceiveCtrl.AcceptFile(null, true);
            }
            else
            {
                // Larger files, or any file when ignoreFileConfig is set, wait for the user
                // through the receive-all control.
                ShowFileReceiveAllCtrl();
            }
        }
        /// <summary>
        /// 加载客服信息
        /// </summary>
        private void LoadCustomerInfo()
        {
            try
            {
                // When no base config exists, the method does nothing.
                if (Config.BaseConfig != null)
                {
                    //这是客户编号
                    var customerCn = Config.BaseConfig.CustomerCN();
                    //这是客服后缀
                    var customerSuffix = Config.BaseConfig.CustomerServiceSuffix();
                    //收到客服消息
                    if (!string.IsNullOrEmpty(customerSuffix) && _chat.OtherJid.Name.EndsWith(customerSuffix) && !string.IsNullOrEmpty(customerCn))
                    {
                        // The status update runs on the thread pool, so it does not hold up form
                        // loading.
                        Task.Factory.StartNew(
                            () =>
                            {
                                UpdateCustomerChatStatus(true);
                            });

                        // Builds the customer JID from the customer number and the user's own
                        // domain. For example, customer number kf and domain d give kf@d.
                        string custUsername = customerCn + "@" + IMPPManager.Instance.UserInfo.Domain;
                        _chat.SaveAsCustomerJid = new Jid(custUsername);
                    }

                    //找到客服人员
                    if (_chat.OtherJid.Name == customerCn)
                    {
                        _chat.SaveAsCustomerJid = _chat.OtherJid;
                        // Customer info is loaded on a BackgroundWorker. Its completion handler
                        // runs on the UI thread when the worker is started from it.
                        BackgroundWorker getUserInfoWorker = new BackgroundWorker();
                        getUserInfoWorker.DoWork += InitCustomerInfoWorker_DoWork;
                        getUserInfoWorker.RunWorkerCompleted += InitCustomerInfoWorker_RunWorkerCompleted;
                        getUserInfoWorker.RunWorkerAsync();

                        Task.Factory.StartNew(
                            () =>
                            {
                                UpdateCustomerChatStatus(true);
                            });
                        // 邀请专家按钮不可见
                        toolBtnInvite.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from config, the JID, or starting the workers are logged and not
                // rethrown.
                Loger.Error("LoadCustomerInfo", ex);
            }
        }
    }
}
