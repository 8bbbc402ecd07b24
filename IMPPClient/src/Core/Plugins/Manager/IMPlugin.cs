using System;
using System.Collections;
using System.Drawing;
using IMPP.Interface;
using IMPP.UI;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// Describes one loaded add-on: its files, main object, icons and the entry lists that the host
    /// turns into menus, toolbar buttons and links.
    /// </summary>
    public class IMPlugin
    {
        public IMPlugin()
        {
            // A floating button is always created, so FloatingBtn is never null for a new
            // descriptor. Started begins false until the add-on is first started.
            FloatingBtn = new FloatingButton();
            Started = false;
        }
        /// <summary>
        /// 插件ID
        /// </summary>
        public String PluginID { get; set; }

        /// <summary>
        /// 插件存放目录全路径
        /// </summary>
        public String Path { get; set; }

        /// <summary>
        /// 插件名称
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// 插件DLL名称
        /// </summary>
        public String Lib { get; set; }

        /// <summary>
        /// 插件类名称
        /// </summary>
        public String Clazz { get; set; }

        /// <summary>
        /// 插件版本
        /// </summary>
        public String Version { get; set; }

        /// <summary>
        /// 插件主对象
        /// </summary>
        public AbsPlugin MainPluginObject { get; set; }

        public bool HasOffLineMessage { get; set; }

        /// <summary>
        /// 用户右键菜单项列表
        /// </summary>
        public ArrayList UserContextMenu = new ArrayList();

        /// <summary>
        /// 群组右键菜单项列表
        /// </summary>
        public ArrayList GroupContextMenu = new ArrayList();

        /// <summary>
        /// 聊天右键菜单项列表
        /// </summary>
        public ArrayList ChatContextMenu = new ArrayList();

        /// <summary>
        /// 群聊右键菜单项列表
        /// </summary>
        public ArrayList GroupChatContextMenu = new ArrayList();

        /// <summary>
        /// 聊天邮件右键菜单项列表
        /// </summary>
        public ArrayList ChatEmailContextMenu = new ArrayList();


        /// <summary>
        /// 单人会话工具栏按钮列表
        /// </summary>
        public ArrayList UserChatToolbar = new ArrayList();

        /// <summary>
        /// 群聊会话工具栏按钮列表
        /// </summary>
        public ArrayList GroupChatToolbar = new ArrayList();

        /// <summary>
        /// 插件大图标
        /// </summary>
        public Image ImageLarge { get; set; }


        /// <summary>
        /// 文件转发项列表
        /// </summary>
        public ArrayList FilesForward = new ArrayList();


        /// <summary>
        /// 主界面待办面板项列表
        /// </summary>
        public ArrayList MainTodoPanel = new ArrayList();


        /// <summary>
        /// 托盘图标右键菜单项列表
        /// </summary>
        public ArrayList NotifyIconContextMenu = new ArrayList();


        /// <summary>
        /// 截图工具按钮列表
        /// </summary>
        public ArrayList ScreenshotToolBtn = new ArrayList();

        /// <summary>
        /// 单人会话标签页控件列表
        /// </summary>
        public ArrayList UserChatTabCtrl = new ArrayList();

        /// <summary>
        /// 插件普通图标
        /// </summary>
        public Image ImageNormal { get; set; }

        /// <summary>
        /// 插件小图标
        /// </summary>
        public Image ImageSmall { get; set; }

        /// <summary>
        /// 插件命令
        /// </summary>
        public String Command { get; set; }


        /// <summary>
        /// 插件界面协同显示窗口
        /// </summary>
        public CCSkinMain PluginFrm { get; set; }

        /// <summary>插件是否已启动过. </summary>
        public bool Started { get; set; }

        /// <summary>插件的启动顺序. </summary>
        public int Order { get; set; }

        /// <summary>
        /// 插件的消息数.
        /// </summary>
        public int MessageCount { get; set; }

        /// <summary>
        /// 窗口的句柄
        /// </summary>
        public IntPtr Handle { get; set; }

        public bool IsExtended { get; set; }

        /// <summary>
        /// 浮动窗口
        /// </summary>
        public FloatingButton FloatingBtn { get; set; }

        /// <summary>
        ///浮动窗口配置文件中包含的两个参数
        /// </summary>
        public bool Visable{get;set;}
        /// <summary>
        /// Enable is kept as text rather than a bool.
        /// </summary>
        public String Enable{get;set;}
    }
}
