using IMPP.Helper.Config;
using System.Collections.Generic;

namespace IMPP.Client.Framework.Config
{
    /// <summary>
    /// 窗口还原配置：聊天窗口位置、聊天窗口大小、讨论组、主窗口
    /// </summary>
    public class ConfigRecoverManager : ConfigBase
    {
        /// <summary>
        /// 读取聊天窗口还原列表
        /// </summary>
        public static List<ConfigRecover> GetRecoverList()
        {
            return ReadLocalConfigList<List<ConfigRecover>>(ConfigPath.User.ChatRecoverPath);
        }

        /// <summary>
        /// 保存聊天窗口还原列表
        /// </summary>
        public static bool SaveRecoverList(List<ConfigRecover> list)
        {
            return SaveLocalConfig(ConfigPath.User.ChatRecoverPath, list);
        }

        /// <summary>
        /// 读取聊天窗口大小列表
        /// </summary>
        public static List<ConfigChatSizeModel> GetChatSizeList()
        {
            return ReadLocalConfigList<List<ConfigChatSizeModel>>(ConfigPath.User.ChatSizePath);
        }

        /// <summary>
        /// 保存聊天窗口大小列表
        /// </summary>
        public static bool SaveChatSizeList(List<ConfigChatSizeModel> list)
        {
            return SaveLocalConfig(ConfigPath.User.ChatSizePath, list);
        }

        /// <summary>
        /// 读取讨论组配置
        /// </summary>
        public static List<ConfigDiscussModel> GetDiscussConfigure()
        {
            return ReadLocalConfigList<List<ConfigDiscussModel>>(ConfigPath.User.DiscussConfigurePath);
        }

        /// <summary>
        /// 保存讨论组配置
        /// </summary>
        public static bool SaveDiscussConfigure(List<ConfigDiscussModel> list)
        {
            return SaveLocalConfig(ConfigPath.User.DiscussConfigurePath, list);
        }

        /// <summary>
        /// 读取主窗口还原配置，没有保存过时为空
        /// </summary>
        public static ConfigFrmMainRecover GetFrmMainRecover()
        {
            List<ConfigFrmMainRecover> list = ReadLocalConfigList<List<ConfigFrmMainRecover>>(ConfigPath.User.FrmMainRecoverPath);
            return list != null && list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 保存主窗口还原配置
        /// </summary>
        public static bool SaveFrmMainRecover(ConfigFrmMainRecover frmMainRecover)
        {
            if (frmMainRecover == null)
            {
                return false;
            }
            return SaveLocalConfig(ConfigPath.User.FrmMainRecoverPath, new List<ConfigFrmMainRecover> { frmMainRecover });
        }
    }
}
