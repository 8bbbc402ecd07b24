using IMPP.Client.Framework.Utils;
using System;
using System.Drawing;

namespace IMPP.Client.Framework.Config
{
    /// <summary>
    /// 窗口还原
    /// </summary>
    [Serializable]
    public class ConfigFrmMainRecover
    {
        /// <summary>
        /// 窗口位置
        /// </summary>
        public Point location { get; set; }

        /// <summary>
        /// 窗口大小
        /// </summary>
        public Size size { get; set; }
    }

}
