/*
 * Shows one link label per named group, laid out in columns that wrap to the right when the panel
 * fills, and reacts to a click on a link in one of two modes. In group-list mode a click raises
 * QueryQuestionListByGroupId with the group's name and id. Otherwise it starts a background
 * request to the gateway's getToCustomer route for that group and the current customer, and raises
 * TransferToLaborEvent with the returned user id or shows a warning. The layout fields _startX and
 * index change as columns wrap, and the form hides itself after each click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using IMPP.UI;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Client.Controls;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Forms
{
    public partial class frmCustomerGroup : CCSkinMain
    {
        /// <summary>
        /// Raised from RunWorkerCompleted with the non-empty user id returned by the gateway.
        /// </summary>
        public event Action<string> TransferToLaborEvent;

        /// <summary>
        /// Used both as the vertical step between rows and as the horizontal gap between columns.
        /// </summary>
        private int _offset = 20; //按钮之间的坐标偏差
        private int _startX = 20; //按钮其实X坐标
        private int _startY = 10; //按钮其实Y坐标

        /// <summary>
        /// Selects the click behaviour: true raises QueryQuestionListByGroupId, false starts the
        /// server lookup.
        /// </summary>
        private bool _isGroupList;
        private List<IMPP.Client.Controls.Group> _groups = new List<IMPP.Client.Controls.Group>();
        private string _curCustomerCN; //当前客户的CustomerCN

        public event Action<string, string> QueryQuestionListByGroupId;

        /// <summary>
        /// Only stores its arguments; building the links waits for Load, so the list should be
        /// complete before the form is shown.
        /// </summary>
        public frmCustomerGroup(List<IMPP.Client.Controls.Group> groups, string curCustomerCN, bool isGroupList = false)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            ShowBorder = false;
            _groups = groups;
            _isGroupList = isGroupList;
            _curCustomerCN = curCustomerCN;
        }

        private void frmCustomerGroup_Load(object sender, EventArgs e)
        {
            // A null or empty list leaves the panel blank.
            if (_groups != null && _groups.Count > 0)
            {
                // Locking the minimum size to the current size means the window can only grow as
                // columns are added.
                MinimumSize = new Size(Width, Height);

                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                // Row counter within the current column; it is reset to 0 on each wrap.
                int index = 0;
                int ctrlMaxWidth = 100;
                //动态添加控件
                foreach (IMPP.Client.Controls.Group group in _groups)
                {
                    if (!string.IsNullOrEmpty(group.GroupName))
                    {
                        LinkLabel linkBtn = new LinkLabel();
                        linkBtn.Text = group.GroupName;
                        linkBtn.Location = new Point(_startX, _startY + index * _offset);
                        linkBtn.BackColor = Color.FromArgb(249, 249, 249);
                        linkBtn.AutoEllipsis = true;
                        // Measures the text with a Graphics obtained from the label's handle so
                        // the size can be fixed before layout.
                        SizeF controlBaseWidthStr = System.Drawing.Graphics.FromHwnd(linkBtn.Handle).
                                        MeasureString(linkBtn.Text, linkBtn.Font);
                        // Width is the measured text plus 2, capped at 100: text measuring 57.6
                        // gives 59, text measuring 130 gives 100.
                        int itemWidth = controlBaseWidthStr.Width + 2 > ctrlMaxWidth ? ctrlMaxWidth : (int)controlBaseWidthStr.Width + 2;
                        linkBtn.Size = new Size(itemWidth, (int)controlBaseWidthStr.Height);

                        //计算List显示控件的大小
                        if (linkBtn.Bottom > pnlMain.ClientSize.Height)
                        {
                            _startX += ctrlMaxWidth + _offset;
                            index = 0;
                            linkBtn.Location = new Point(_startX, _startY + index * _offset);

                            //主窗口的宽度增加xxx
                            if (linkBtn.Location.X + ctrlMaxWidth + _offset > Width)
                            {
                                Size = new Size(linkBtn.Location.X + ctrlMaxWidth + _offset, Height);
                                MinimumSize = new Size(Width, Height);
                            }


                        }

                        //添加点击控件后的事件
                        linkBtn.MouseClick += new MouseEventHandler(LinkCtrl_MouseClick);

                        pnlMain.Controls.Add(linkBtn);
                        // Counts only added labels, so groups with empty names leave no gap in the
                        // column.
                        index++;
                    }
                }
            }
        }

        private void LinkCtrl_MouseClick(object sender, MouseEventArgs e)
        {
            // The group is found again by its displayed text, so with duplicate names the first
            // match wins.
            string groupName = (sender as LinkLabel).Text;
            Controls.Group curGroups = _groups.FirstOrDefault(p => p.GroupName == groupName);
            if (curGroups != null && !string.IsNullOrEmpty(curGroups.GroupId))
            {
                if (_isGroupList)
                {
                    if (this.QueryQuestionListByGroupId != null)
                    {
                        this.QueryQuestionListByGroupId(groupName, curGroups.GroupId);//注意点击的Group之后记住当前点击的是Group
                    }
                }
                else
                {
                    // Uses a new worker per click, with the group id passed as its argument.
                    BackgroundWorker GetToCustomerWorker = new BackgroundWorker();
                    GetToCustomerWorker.DoWork += new DoWorkEventHandler(GetToCustomerWorker_DoWork);
                    GetToCustomerWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GetToCustomerWorker_RunWorkerCompleted);
                    GetToCustomerWorker.RunWorkerAsync(curGroups.GroupId);
                }
            }
            // Hides even when no matching group or id was found.
            this.Hide();
        }

        /// <summary>
        /// Builds the request with the group id as systemId and the stored customer as userId, and
        /// sets e.Result only when data.userId is non-blank. Exceptions are logged and swallowed,
        /// which leaves the result null.
        /// </summary>
        private void GetToCustomerWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                HttpItem item = ServiceManager.GetAuthHttpItem();
                Server server = Config.ServerInfo.GateWayServer;
                string url = string.Format("{0}://{1}:{2}/allChannelService/route/match/getToCustomer?systemId={3}&userId={4}&isTransfer=1", server.GetProtocol(), server.IP, server.Port, (string)e.Argument, _curCustomerCN);
                item.URL = url;
                HttpResult result = new HttpHelper().GetHtml(item);
                if (result != null && !string.IsNullOrEmpty(result.Html))
                {
                    dynamic resultObj = Json.DynamicParse(result.Html);
                    if (resultObj != null && resultObj.data != null && !string.IsNullOrWhiteSpace(resultObj.data.userId))
                    {
                        e.Result = resultObj.data.userId;
                    }
                }
            }
            catch (Exception error)
            {
                Loger.Error("GetToCustomerWorker_DoWork", error);
            }
        }

        private void GetToCustomerWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null result covers no response, an empty body, a missing userId and caught errors,
            // and each of these leads to the warning.
            object result = e.Result;
            if (result != null && result is string)
            {
                string userId = (string)result;
                if (!string.IsNullOrEmpty(userId) && TransferToLaborEvent != null)
                {
                    TransferToLaborEvent(userId);
                    //转接成功
                }
            }
            else
            {
                MessageBoxEx.Show("没有空闲的客服！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void pnlMain_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Repaints the panel in the same light grey given to the links, ignoring any
                // drawing error.
                e.Graphics.Clear(Color.FromArgb(249, 249, 249));
            }
            catch { }
        }
    }
}
