/*
 * Shows the outcome of forwarding a file to several contacts: a centred result image and title,
 * and below them a flow panel of UC_FileSendForwardingPerson chips. LoadData splits the contacts
 * by SendState, adds chips for the successes followed by the failures on a new row, chooses the
 * title and image, and returns the overall FileSendResult. Clicking a chip is relayed through
 * ResultItemClickEvent. ShowTitle and PromptMessage must be set before LoadData to take effect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using IMPP.Client.Business;
using IMPP.Client.Business.RosterContacts;
using IMPP.Helper.Utils;

namespace IMPP.Client.Core.FileTransferEngine
{
    /// <summary>
    /// 文件转发结果UC
    /// </summary>
    public partial class UC_FileSendForwardingResult : UserControl
    {
        /// <summary>
        /// 结果提示图片
        /// </summary>
        private Image _showPromptImage;
        private Image _successImage = Business.ResourceManage.ResManager<Image>.Resource("file_transfer_forwarding_success");
        private Image _failedImage = Business.ResourceManage.ResManager<Image>.Resource("file_transfer_forwarding_failed");
        /// <summary>
        /// Prefix for the result title; LoadData appends "成功！", "完成！" or "失败！" to it.
        /// </summary>
        private string _showTitle = "文件转发";
        private string _promptMessage = "您还可以点击刚转发的联系人，发起聊天：";

        /// <summary>
        /// 标题
        /// </summary>
        public string ShowTitle
        {
            set { _showTitle = value; }
            get { return _showTitle; }
        }
        public string PromptMessage
        {
            set { _promptMessage = value; }
            get { return _promptMessage; }
        }

        public UC_FileSendForwardingResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载转发对象
        /// </summary>
        /// <param name="forwardingList">转发对象列表</param>
        /// <param name="forwardingListFailed">转发失败的对象列表</param>
        /// <returns>转发结果</returns>
        public FileSendResult LoadData(List<RosterContactsArgs> forwardingList, out List<RosterContactsArgs> forwardingListFailed)
        {
            // When the list is null or empty, only this label changes; the title and image keep
            // their designer values and the result is AllSuccess.
            this.lblShowMessage.Text = _promptMessage;
            FileSendResult sendResult = FileSendResult.AllSuccess;
            forwardingListFailed = new List<RosterContactsArgs>();
            if (forwardingList != null && forwardingList.Count > 0)
            {
                try
                {
                    // Contacts whose state is neither Success nor Failed end up in neither list,
                    // so they get no chip; if every contact is like that, the result is still
                    // AllSuccess.
                    List<RosterContactsArgs> forwardingListSuccess = forwardingList.Where(p => p.SendState == FileSendState.Success).ToList();
                    //按会话类型排序
                    if (forwardingListSuccess != null)
                    {
                        // Both lists are ordered by ChatType, so chips are grouped by conversation
                        // type.
                        forwardingListSuccess = forwardingListSuccess.OrderBy(p => p.ChatType).ToList();
                    }
                    //转发失败
                    forwardingListFailed = forwardingList.Where(p => p.SendState == FileSendState.Failed).ToList();
                    if (forwardingListFailed != null)
                    {
                        forwardingListFailed = forwardingListFailed.OrderBy(p => p.ChatType).ToList();
                    }
                    UC_FileSendForwardingPerson uc = null;
                    if (forwardingListSuccess.Count > 0)
                    {
                        uc = CreateResultList(forwardingListSuccess);
                        this.lblPrompt.Text = _showTitle + "成功！";
                        _showPromptImage = _successImage;
                    }

                    if (forwardingListFailed.Count > 0)
                    {
                        if (forwardingListSuccess.Count > 0)
                        {
                            // The flow break after the last success chip starts the failed chips
                            // on a new row.
                            panelFlow.SetFlowBreak(uc, true);
                            _showPromptImage = _successImage;
                            this.lblPrompt.Text = _showTitle + "完成！";
                            // A mix of outcomes keeps the success image, but the title says "完成！"
                            // and the result is PortionFailed.
                            sendResult = FileSendResult.PortionFailed;//到达部分失败
                        }
                        else
                        {
                            _showPromptImage = _failedImage;
                            this.lblPrompt.Text = _showTitle + "失败！";
                            sendResult = FileSendResult.AllFailed;
                        }
                        CreateResultList(forwardingListFailed);
                    }
                    // If neither list has any entries, _showPromptImage is still null and the
                    // picture is cleared.
                    picPrompt.Image = _showPromptImage;
                    //图片和标题居中显示
                    int picLocationX = 0; //图片原始坐标X
                    int lblLocationX = 0; //文本原始坐标X
                    int locationX = 0; //偏移量
                    picLocationX = picPrompt.Location.X;
                    lblLocationX = lblPrompt.Location.X;
                    // The image and title are centred as one group. Example with the designer
                    // values: the group spans 256 + 152 - 201 = 207, so locationX = (587 - 207) /
                    // 2 = 190.
                    locationX = (this.Size.Width - (lblLocationX + lblPrompt.Size.Width - picLocationX)) / 2;

                    picPrompt.Location = new Point(locationX, picPrompt.Location.Y);
                    // Both branches move the label by the same amount as the image (201 to 190
                    // moves the label from 256 to 245), which keeps the gap between them.
                    if (picLocationX <= locationX)
                    {
                        lblPrompt.Location = new Point(lblLocationX + locationX - picLocationX, lblPrompt.Location.Y);
                    }
                    else
                    {
                        lblPrompt.Location = new Point(lblLocationX - (picLocationX - locationX), lblPrompt.Location.Y);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            return sendResult;
        }

        /// <summary>
        /// 创建结果显示界面
        /// </summary>
        /// <param name="forwardingList"></param>
        private UC_FileSendForwardingPerson CreateResultList(List<RosterContactsArgs> forwardingList)
        {
            // Returns the last chip added, or null for an empty list; LoadData uses it to place
            // the flow break.
            UC_FileSendForwardingPerson returnUC = null;
            foreach (RosterContactsArgs args in forwardingList)
            {
                UC_FileSendForwardingPerson uc = new UC_FileSendForwardingPerson(args);
                uc.FileRetransmssionClickEvent += fileRetran_FileRetransmssionDoubleClickEvent;
                // Prompt type gives each chip a success/failed image and no close image, so chips
                // have no delete action and no hover highlight.
                uc.CtrlType = FileForwardingCtrlType.Prompt;
                panelFlow.Controls.Add(uc);
                returnUC = uc;
            }
            return returnUC;
        }

        /// <summary>
        /// 转发结果项的单击事件
        /// </summary>
        /// <param name="args"></param>
        private void fileRetran_FileRetransmssionDoubleClickEvent(RosterContactsArgs args)
        {
            // Relays a chip's click to the owner of this control, passing the clicked contact.
            if (ResultItemClickEvent != null)
            {
                ResultItemClickEvent(args);
            }
        }

        /// <summary>
        /// 结果项单击事件
        /// </summary>
        /// <param name="args"></param>
        public delegate void ResultItemClickHandler(RosterContactsArgs args);
        public event ResultItemClickHandler ResultItemClickEvent;
    }
}
