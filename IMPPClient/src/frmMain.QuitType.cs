/*
 * Adds to the main form a static start flag and the set of ways the program can quit or go back to
 * logon.
 */
using System.Windows.Forms;
using IMPP.Model;
using IMPP.Common;
using com.vision.smack;
using IMPP.Service;
using IMPP.Util;
using IMPP.ServiceBase;

namespace IMPP.Client
{
    public partial class frmMain : IMPP.UI.CCSkinMain
    {

        /// <summary>
        /// Static, so all frmMain instances share one value, which starts true.
        /// </summary>
        public static bool _Start = true;
        /// <summary>
        /// Members take the values 0 to 4 in the order declared, so reordering them changes what
        /// any stored or cast number means.
        /// </summary>
        public enum QuitType
        {
            /// <summary>
            /// 正常退出系统
            /// </summary>
            Normal,
            /// <summary>
            /// 重新登录
            /// </summary>
            ReLogon,
            /// <summary>
            /// 重复登录
            /// </summary>
            RepeatLogon,
            /// <summary>
            /// 返回到登录界面
            /// </summary>
            ReturnLogon,
            /// <summary>
            /// 版本更新完毕后，重新登录，忽略版本检查
            /// </summary>
            ReLogonNoCheckVersion
        }
    }
}
