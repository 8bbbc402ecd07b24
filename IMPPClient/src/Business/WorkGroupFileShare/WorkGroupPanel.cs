using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Common;

namespace IMPP.Client.Business.WorkGroupFileShare
{
    /// <summary>
    /// Holds one file group's state: its flow panel, the full file list, the paged list, whether it
    /// was collapsed, and the size it should take.
    /// </summary>
    public class WorkGroupPanel
    {
        /// <summary>
        /// 组名
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 所在FlowPanel
        /// </summary>
        public FlowLayoutPanel GroupFlowPanel { get; set; }

        /// <summary>
        /// 该组的集合
        /// </summary>
        public List<FileInfoDTO> FileInfoList { get; set; }

        /// <summary>
        /// 该分组分页的集合
        /// </summary>
        public List<FileInfoDTO> FileInfoListPaging { get; set; }

        /// <summary>
        /// 是否有折叠过
        /// </summary>
        public bool Collapse { get; set; }

        /// <summary>
        /// 该组应有的大小
        /// </summary>
        public Size Size { get; set; }
    }
}
