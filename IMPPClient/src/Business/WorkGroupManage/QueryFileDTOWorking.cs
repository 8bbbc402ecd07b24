using System.Collections.Generic;
using System.Windows.Forms;
using IMPP.Common;
using com.vision.smack.util;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.control;
using com.vision.smack.muc;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.WorkGroupManage
{
    /// <summary>
    /// 查询文件完成的回调
    /// </summary>
    /// <param name="fileList">查询到的文件</param>
    public delegate void QueryFileCompletedHandler(List<FileInfoDTO> fileList, bool isClearFileList);
}
