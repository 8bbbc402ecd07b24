/*
 * Shows a list of AppItem entries as large-icon, checkable items grouped by GroupCaption.
 * InitItems replaces all content: it clears groups, the group lookup and items, then rebuilds the
 * image list, which also assigns each item's ImgIndex. Next it creates one ListViewGroup per
 * distinct caption and adds each item to its group through _dicViewGroups. GetSelectedAppItem
 * reads the checked rows back through their Tag, which holds the AppItem object that was passed
 * in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IMPP.Client.control
{
    public partial class UCAppListView : UserControl
    {
        /// <summary>
        /// Holds the list last passed to InitItems; the same AppItem objects sit in each
        /// ListViewItem.Tag, so changes made through Tag reach the caller's objects.
        /// </summary>
        private List<AppItem> AppItems { get; set; }

        /// <summary>
        /// Maps a GroupCaption to its ListViewGroup so each item finds its group in one lookup;
        /// AddGroup fills it and InitItems clears it.
        /// </summary>
        private Dictionary<string, ListViewGroup> _dicViewGroups = new Dictionary<string, ListViewGroup>();

        public UCAppListView()
        {
            InitializeComponent();
            //控件的启动参数
            listViewPlugins.View = View.LargeIcon; //LargeIcon模式
            listViewPlugins.LargeImageList = imageListLarge; //图片集
            listViewPlugins.ShowGroups = true;
            // Check boxes let the user tick items, which GetSelectedAppItem reads back.
            listViewPlugins.CheckBoxes = true;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="items"></param>
        public void InitItems(List<AppItem> items)
        {
            AppItems = items;

            // A null list returns before anything is cleared, so the previous rows stay on screen.
            if (AppItems == null)
            {
                return;
            }

            listViewPlugins.Groups.Clear();
            _dicViewGroups.Clear();
            listViewPlugins.Items.Clear();

            // Must run before the item loop, because it sets the ImgIndex values the loop reads;
            // for example, three items get 0, 1 and 2 in list order.
            InitImageList(AppItems);
            listViewPlugins.BeginUpdate();
            // An empty list yields null here, so no groups are added, the loop below adds nothing,
            // and the view stays empty.
            var groups = GetGroupName(AppItems);

            if (groups != null)
            {
                AddGroup(groups);
            }

            //往listView中添加数据
            foreach (AppItem p in AppItems)
            {
                ListViewItem newItem = new ListViewItem();

                newItem.Text = p.Caption; //标题
                newItem.Font = new Font("微软雅黑", 9.5f);
                newItem.Checked = p.IsChecked; //是否选中
                newItem.ImageIndex = p.ImgIndex; //小图标的索引
                newItem.Tag = p;
                _dicViewGroups[p.GroupCaption].Items.Add(newItem);
                // Joining a group does not add an item to the view, so it is added to Items as
                // well.
                listViewPlugins.Items.Add(newItem);
            }
            listViewPlugins.EndUpdate();
        }

        /// <summary>
        /// 将图片填充到ImageList中
        /// </summary>
        private void InitImageList(List<AppItem> appItems)
        {
            if (imageListLarge.Images != null)
            {
                imageListLarge.Images.Clear(); //先清空
            }

            // Image i is added for item i, so each ImgIndex points at that item's own picture.
            for (int i = 0; i < appItems.Count; i++)
            {
                imageListLarge.Images.Add(appItems[i].AppImg);
                appItems[i].ImgIndex = i;
            }
        }

        /// <summary>
        /// 获取已经选择的项
        /// </summary>
        /// <returns></returns>
        public List<AppItem> GetSelectedAppItem()
        {
            // Returns null when the view has no rows, but an empty list when rows exist and none
            // are ticked; callers must handle both.
            if (listViewPlugins.Items == null || listViewPlugins.Items.Count == 0)
            {
                return null;
            }

            List<AppItem> appItems = new List<AppItem>();

            // Only ticked rows are visited, so IsChecked becomes true here, and unticked items
            // keep whatever IsChecked value they already had.
            foreach (ListViewItem item in listViewPlugins.CheckedItems)
            {
                AppItem appInfo = item.Tag as AppItem;
                appInfo.IsChecked = item.Checked;
                appItems.Add(appInfo);
            }

            return appItems;
        }

        /// <summary>
        /// 获取应用列表的分组
        /// </summary>
        /// <param name="appItems"></param>
        /// <returns></returns>
        private IEnumerable<IGrouping<string, AppItem>> GetGroupName(List<AppItem> appItems)
        {
            if (appItems == null || appItems.Count == 0)
            {
                return null;
            }

            // GroupBy yields groups in the order each caption first appears, which sets the order
            // of groups on screen.
            return appItems.GroupBy(g => g.GroupCaption);
        }

        /// <summary>
        /// 根据分组名称，添加分组
        /// </summary>
        /// <param name="groups"></param>
        private void AddGroup(IEnumerable<IGrouping<string, AppItem>> groups)
        {
            if (groups == null || groups.Count() == 0)
            {
                return;
            }

            foreach (var item in groups)
            {
                ListViewGroup groupInfo = new ListViewGroup();
                groupInfo.Header = item.Key;
                groupInfo.Name = item.Key;

                groupInfo.HeaderAlignment = HorizontalAlignment.Left;

                listViewPlugins.Groups.Add(groupInfo);

                // Keys are distinct because they come from GroupBy, but a null GroupCaption makes
                // Add throw, since dictionary keys cannot be null.
                _dicViewGroups.Add(item.Key, groupInfo);
            }
        }
    }

    /// <summary>
    /// Data for one list entry; InitItems overwrites ImgIndex, so any value set beforehand is
    /// ignored.
    /// </summary>
    public class AppItem
    {
        public bool IsChecked { get; set; }

        public string Caption { get; set; }

        public Image AppImg { get; set; }

        public int ImgIndex { get; set; }

        public string GroupCaption { get; set; }

        public string PluginID { get; set; }

        public object Tag { get; set; }
    }
}
