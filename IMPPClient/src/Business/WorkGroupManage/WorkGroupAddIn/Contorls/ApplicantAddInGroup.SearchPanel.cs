/*
 * Search half of the control that finds work groups or discussion groups to apply to. Loading
 * starts bw2, which fetches the group list over HTTP off the UI thread, turns each entry into a
 * ChildGroup keyed by id with its quick members, and on completion binds the dictionary to
 * conFindResult and stores it in Config.JoinWorkGroups. A search, from the button or the Enter
 * key, checks the keyword, raises ApplicantResults, resets paging to page 1 and passes the type
 * tag of the selected radio button to conFindResult.GroupSearchResult. The first search also hooks
 * grid handlers that report RecentlyMessageClick.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Operate;
using IMPP.Common;
using IMPP.Model;
using IMPP.UI;
using Utilities.Lib.Base.NLog;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.ServerLog;
using IMPP.Client.Business.Contorls;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls
{
    public partial class ApplicantAddInGroup : UserControl
    {
        /// <summary>
        /// As raised here, IsClick is always true and HasGroup says whether the result grid or its
        /// view got a MouseDown since the last search.
        /// </summary>
        public delegate void RecentlyMessageClickHandler(bool IsClick, bool HasGroup);

        /// <summary>
        /// Cleared after every search, set by MouseDown on the grid or its view, and read when
        /// conFindResult is clicked.
        /// </summary>
        private bool hasGroup;

        /// <summary>
        /// Makes the grid handlers attach once; without it each search would add another set and
        /// RecentlyMessageClick would fire once per earlier search.
        /// </summary>
        private bool resultHandlersHooked;

        public ApplicantAddInGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     搜索联系人按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Switched before validation, so the left panel shows even when the keyword is
            // rejected.
            leftRightGroupPanels1.CurrentVisiblePanel = LeftRightGroupPanels.ActivePanel.Left;

            string key = txtAddFrientKey.Text.Trim();
            if (string.IsNullOrWhiteSpace(key))
            {
                lbResultState.Text = "请输入搜索内容";
                // Centres the hint in groupBox1: with a width of 391 and a label width of 165, x =
                // (391 - 165) / 2 = 113.
                lbResultState.Location = new System.Drawing.Point((groupBox1.Width - lbResultState.Width) / 2, lbResultState.Top);
                lbResultState.Visible = true;
                return;
            }
            else
            {
                var regex = key.GetRegular(FilterType.FormatString);
                // A non-empty result from GetRegular is shown as the hint text and stops the
                // search.
                if (!string.IsNullOrEmpty(regex))
                {
                    lbResultState.Text = regex;
                    lbResultState.Location = new System.Drawing.Point((groupBox1.Width - lbResultState.Width) / 2, lbResultState.Top);
                    lbResultState.Visible = true;
                    return;
                }
            }

            lbResultState.Visible = false;

            if (this.ApplicantResults != null) this.ApplicantResults(true);

            Config.SearchGroupKey = key;

            bool visible;

            // When VisibleSwitch is set, its answer replaces groupBox1.Visible as the visibility
            // flag passed to the search.
            if (VisibleSwitch == null)
                visible = groupBox1.Visible;
            else
                visible = VisibleSwitch.Invoke();

            this.PageSize = Config.PageSize;

            // A new keyword always starts at the first page.
            this.PageIndex = 1;

            // Selects "workgroup" or "discussion" from the Tag values of the radio buttons, which
            // the designer sets; radGroup starts checked.
            var type = this.radGroup.Checked ? this.radGroup.Tag.ToString() : this.radDis.Tag.ToString();
            SearchWorkGroupResult(visible, key, false, type);

            hasGroup = false;
            if (resultHandlersHooked)
                return;
            resultHandlersHooked = true;

            conFindResult.gridControlEx1.MouseDown += (s, es) =>
            {
                hasGroup = true;
            };

            conFindResult.gridView1.MouseDown += (s, es) =>
            {
                hasGroup = true;
            };

            // Reports true plus whether a MouseDown on the grid came before this click.
            conFindResult.Click += (s, es) =>
            {
                if (RecentlyMessageClick != null)
                    RecentlyMessageClick(true, hasGroup);
            };
        }

        /// <summary>
        /// 搜索工作组
        /// </summary>
        /// <param name="visible"></param>
        /// <param name="key"></param>
        /// <param name="structCri"></param>
        private void SearchWorkGroupResult(bool visible, string key, bool structCri, string type)
        {
            // Stores the key in Config.SearchWorkGroupKey, shows the pager and results table,
            // clears the selected category, then leaves the query to conFindResult with
            // Config.PageSize and the current PageIndex.
            Config.SearchWorkGroupKey = key;

            this.leftRightGroupPanels1.CurrentVisiblePanel = LeftRightGroupPanels.ActivePanel.Left;

            this.pagerControl1.Visible = true;

            this.tableLayoutPanel1.Visible = true;

            this.conFindResult.SelectedIndexCategory = null;

            conFindResult.GroupSearchResult(visible, key, Config.PageSize, PageIndex, type);
        }

        /// <summary>
        ///     页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicantAddInGroup_Load(object sender, EventArgs e)
        {
            this.DoubleBuffered = true;

            this.txtAddFrientKey.ErrorProvider = this.epr_btnNext;

            // Cleared on every load of the control.
            RosterTree.addInGroupRoot = null;

            bw2.DoWork += (s, es) =>
            {
                try
                {
                    // GetWorkGroupList returns null when the reply can't be parsed; ToList then
                    // throws, and the catch below handles it like any other failure.
                    var groups = new Business.WorkGroupManage.WorkGroupOperate.WorkGroupManageHttp().GetWorkGroupList().ToList();

                    Dictionary<string, ChildGroup> categoryList = new Dictionary<string, ChildGroup>();

                    DataRow groupRow = null;

                    foreach (var group in groups)
                    {
                        var item = new ChildGroup();
                        item.Jid = group.id;
                        // Entries typed "workgroup" go to Config.WorkGroup and every other type to
                        // Config.ConferenceGroup; the category then picks the IMPPOperationType
                        // used to load quick members.
                        item.Category = group.type == "workgroup" ? Config.WorkGroup : Config.ConferenceGroup;
                        item.CategoryName = group.name;
                        item.ChildrenType = "found";

                        if (item.Category == Config.WorkGroup)
                            TelephoneMeetingCenters.GetQuickGroupMembers(item, group.type == "workgroup" ? IMPPOperationType.PublicGroup : IMPPOperationType.MeetingGroup);
                        else if (item.Category == Config.ConferenceGroup)
                            TelephoneMeetingCenters.GetQuickGroupMembers(item, IMPPOperationType.ConferenceGroup);

                        // A duplicate id makes Dictionary.Add throw, which ends in the catch below
                        // and leaves no result.
                        categoryList.Add(item.Jid, item);
                    }

                    es.Result = categoryList;
                }
                catch (Exception ex)
                {
                    Loger.Error("加载工作组", ex);
                    // On failure es.Result stays null, so the completion handler binds nothing;
                    // the warning is marshalled to the UI thread with SynchronizeInvoke.
                    this.SynchronizeInvoke(new Action(() => MessageBoxEx.Show("无网络连接！请检查您的网络。\r\n(工作组页面加载错误)!", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                }
            };

            bw2.RunWorkerCompleted += (s, es) =>
            {
                if (es.Result != null)
                {
                    var categoryList = (Dictionary<string, ChildGroup>)es.Result;

                    // Binds the data, then runs the grid's condition query, FindResultGrid and
                    // BestFitColumns in that order on the freshly bound source.
                    conFindResult.gridControlEx1.DataSource = categoryList;
                    conFindResult.qbConditionQuery_Click(null, null);
                    conFindResult.FindResultGrid();
                    conFindResult.gridView1.BestFitColumns();

                    // Publishes the loaded groups through Config for other code to read.
                    Config.JoinWorkGroups = categoryList.Values.ToList();
                }
            };

            // A task marshals back to the UI thread to start the worker, so the rest of Load
            // continues first.
            Task.Factory.StartNew(() =>
            {
                this.SynchronizeInvoke(new Action(() =>
                {
                    if (bw2.IsBusy)
                        bw2.CancelAsync();
                    bw2.RunWorkerAsync();
                }));
            });

            // Places the hint 50 pixels up and left of right_Panel's centre.
            hintLabel.Location = new System.Drawing.Point(right_Panel.Width / 2 - 50, right_Panel.Height / 2 - 50);
            this.Font = IMPP.UI.FontManager.GetFont(FontManager.Setting.Size);
        }

        public delegate void ApplicantResultsEvent(bool visible);
        public event ApplicantResultsEvent ApplicantResults;

        /// <summary>
        /// 获取用户编号
        /// </summary>
        public string UserID
        {
            get { return ConfigurationManager.Current[Config.USERID].ToString(); }
        }

        #region 属性

        private int _pageIndex = 1;

        private int _pageSize = Config.PageSize;

        private int _addFrientCount = 1; //当前添加批量规则数量

        /// <summary>
        /// 获取一页数量
        /// </summary>
        public int PageSize
        {
            get
            {
                int mPageSize;

                // An int can only reach int.MaxValue, never more; at that value the size is reset
                // to 20 and stored.
                if (_pageSize >= int.MaxValue)
                {
                    mPageSize = 20;
                    _pageSize = 20;
                }
                else
                {
                    mPageSize = _pageSize;
                }
                return mPageSize;
            }
            set { _pageSize = value; }
        }

        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex
        {
            get
            {
                int mPageIndex;

                // Same guard as PageSize: a stored int.MaxValue is reset to page 1.
                if (_pageIndex >= int.MaxValue)
                {
                    mPageIndex = 1;
                    _pageIndex = 1;
                }
                else
                {
                    mPageIndex = _pageIndex;
                }

                return mPageIndex;
            }
            set { _pageIndex = value; }
        }

        /// <summary>
        /// 添加批量规则数量
        /// </summary>
        public int AddFrientCount
        {
            get
            {
                return _addFrientCount;
            }
            set
            {
                _addFrientCount = value;
            }
        }
        #endregion

        #region 扩展

        public bool IsMutiOperator { get; set; }

        public bool emptyGroup { get; set; }

        public bool FrientMoreResultClickEnable { get; set; }

        private bool _addOrRemoveGroupAndUser = false;

        /// <summary>
        /// Only settable from outside; reading it is private to the class.
        /// </summary>
        public bool AddOrRemoveGroupAndUser
        {
            private get
            {
                return _addOrRemoveGroupAndUser;
            }
            set
            {
                _addOrRemoveGroupAndUser = value;
            }
        }

        public Func<bool> VisibleSwitch { get; set; }

        public bool IsClickGroupSearch = false;

        public event RecentlyMessageClickHandler RecentlyMessageClick;

        #endregion

        /// <summary>
        /// Despite its name, this handles KeyDown and runs the same search as the button on Enter;
        /// btnNext_Click ignores its arguments, so nulls are passed.
        /// </summary>
        private void txtAddFrientKey_TextChanged(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnNext_Click(null, null);
            }
        }

        /// <summary>
        /// Uses the same radio-button Tag choice that btnNext_Click passes to the search.
        /// </summary>
        public string WorkGroupType
        {
            get
            {
                return (radGroup.Checked ? radGroup.Tag.ToString() : radDis.Tag.ToString());
            }
        }
    }
}
