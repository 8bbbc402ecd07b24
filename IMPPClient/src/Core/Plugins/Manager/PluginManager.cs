/*
 * Loads, tracks, starts, closes and unloads the client's plugins. Each plugin is described by a
 * plugin.xml in its own folder under the plugins directory and is held as an IMPlugin record in
 * _pluginList. GetInstance hands out one shared manager, and InitPlugins must then run once with
 * the main form: it creates the deployer and order manager, then loads every plugin folder in
 * parallel through LoadPlugin. LoadPlugin reads the XML root, checks authorization, builds the
 * plugin object from its DLL, initializes it, and fills its menus, toolbars and buttons either
 * from XML or from the JSON extAttr entry of the plugin's extended data. Message notifications
 * that plugins raise before initialization finishes are queued and replayed afterwards. Callers
 * look plugins up by ID, start them to get their forms, and subscribe to the manager's events to
 * follow loads, starts, closes and status changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using IMPP.Client.Business.Portal;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Core.Plugins.Deployer;
using IMPP.Client.Core.Plugins.Manager.WindowForm;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Helper.Config;
using IMPP.Interface;
using IMPP.Interface.Plugins;
using IMPP.UI;
using Utilities.Lib.Base.NLog;
using com.vision.smack.commandCenter;
using System.Linq;

namespace IMPP.Client.Core.Plugins.Manager
{
    /// <summary>
    /// Implements IPluginManager; GetInstance also stores the shared instance in
    /// AbsPlugin.PluginManager, so plugin objects reach this same manager.
    /// </summary>
    public class PluginManager : IPluginManager
    {
        /// <summary>
        /// Main window passed to InitPlugins; it is null until then, so MainForm returns null
        /// before initialization.
        /// </summary>
        private frmMain _frmMain;
        public Form MainForm
        {
            get
            {
                return _frmMain;
            }
        }

        //插件列表
        private List<IMPlugin> _pluginList = new List<IMPlugin>();
        /// <summary>
        /// Both home pages are created together with the manager; GetHomePage returns one of them
        /// depending on PortalManager.Enable, while Destroy and ClearPlugins close only the CEF
        /// one.
        /// </summary>
        private FrmHomePage _homePage = new FrmHomePage();
        private FrmCefHomePage _cefHomePage =new FrmCefHomePage();
        private bool _ishomePageLoaded;
        /// <summary>
        /// Created in InitPlugins before any plugin loads, because LoadPluginOtherInfo reads each
        /// plugin's Order from it.
        /// </summary>
        private PluginOrderManager _pluginOrder;

        #region local plugins  
      
        /// <summary>
        /// PluginAdded is raised with the plugin ID after LoadPlugin has put the plugin in the
        /// list; PluginRemoved is raised during UnLoadPlugin before the plugin is destroyed.
        /// </summary>
        public event Action<string> PluginAdded;
        public event Action<string> PluginRemoved;
        #endregion local plugins

        #region Plugin Interface

        /// <summary>
        /// Lazily created shared instance; ClearPlugins resets it to null so the next GetInstance
        /// builds a fresh manager.
        /// </summary>
        private static PluginManager _pluginManager;
        /// <summary>
        /// Created by InitPlugins. GetPluginParameter, LoadFloatingButton and the authorization and
        /// instance steps of LoadPlugin all read through it, so InitPlugins must have run first.
        /// </summary>
        private PluginDeployer _pluginDeployer;
        public FrmCefHomePage CefHomePage 
        {
            get { return _cefHomePage; }
        }
        public PluginDeployer PluginDeployer 
        {
            get { return _pluginDeployer; }
        }
        /// <summary>
        /// Read by the notification handler to decide whether a notification is queued or
        /// forwarded.
        /// </summary>
        public bool InitCompleted { get; set; }//插件加载完成标识
        public PluginInterfaceLog PluginInterfaceLog { get; set; }//本地的log行为，与插件共享日志信息
        /// <summary>
        /// GetPluginList compares this list by appMark against plugin IDs; while it is null,
        /// GetPluginList keeps every loaded plugin.
        /// </summary>
        public List<AppInfoDTO> PluginGroupInfo { get; set; }//插件基本信息（通过此信息确认插件是否存在）
        /// <summary>
        /// Holds notifications received while InitCompleted is false; InitPlugins replays them
        /// through ProcessDelayMessage after setting the flag.
        /// </summary>
        private List<PluginMessageEventArgs> _delayPluginMessage = new List<PluginMessageEventArgs>();
        /// <summary>
        /// One task per plugin folder, started by LoadLocalPlugins, which waits on each task before
        /// returning.
        /// </summary>
        private List<Task> _taskLoadAssembly = new List<Task>(); 
        #endregion Plugin Interface

        //插件管理板块区域的插件信息列表（也就是弹出窗体类型的插件信息列表）
        private List<IMPlugin> _pluginPopFrmInfoList = new List<IMPlugin>();
      
        #region IPluginManager 成员
        /// <summary>
        /// 根据主板块的插件ID获取实例
        /// </summary>
        /// <param name="pPluginId"></param>
        /// <returns></returns>
        public AbsPlugin GetPlugin(string pPluginId)
        {
            // The loop does not stop at the first match, so if two entries share an ID ignoring
            // case, the later one wins. Null means the plugin is not loaded. The ID must be
            // non-null, because Equals is called on it.
            AbsPlugin plugin = null;

            foreach (IMPlugin p in _pluginList)
            {
                if (pPluginId.Equals(p.PluginID, StringComparison.OrdinalIgnoreCase))
                {
                    plugin = p.MainPluginObject;
                }
            }

            return plugin;
        }

        /// <summary>
        /// 获取所有插件实例
        /// </summary>
        /// <returns></returns>
        public List<AbsPlugin> GetAllPlugins()
        {
            List<AbsPlugin> plugins= new List<AbsPlugin>();

            foreach (IMPlugin p in _pluginList)
            {
                plugins.Add(p.MainPluginObject);
            }

            return plugins;
        }

        public List<CommandInfo> GetCommandInfo(string pluginId)
        {
            if (_pluginList == null)
            {
                return null;
            }
            // Matching ignores case, as in GetPluginInfo.
            var selectedPlugIn = _pluginList.Find(p => pluginId.Equals(p.PluginID, StringComparison.OrdinalIgnoreCase));
            if (selectedPlugIn == null)
            {
                return null;
            }
            // A plugin whose chat context menu list is null or empty yields null rather than an
            // empty list, so callers must check for null.
            if (selectedPlugIn.ChatContextMenu == null || selectedPlugIn.ChatContextMenu.Count == 0)
            {
                return null;
            }
            // Items are taken from ChatEmailContextMenu, which LoadEmailChatContextMenu fills from
            // extAttr entries at the email-detail location; entries that are not
            // ChatContextMenuItem are skipped.
            var result = new List<CommandInfo>();
            //尊重原始设计
            foreach (var ccMenuItem in selectedPlugIn.ChatEmailContextMenu)
            {
                var tmpItem = ccMenuItem as ChatContextMenuItem;
                if (tmpItem != null)
                {
                    result.Add(
                        new CommandInfo
                        {
                            Command = tmpItem.MenuCommand,
                            MenuName = tmpItem.Text,
                            PluginObj = tmpItem.MainPluginObject,
                            IconPath = tmpItem.IconPath,
                            OptPcUrl = tmpItem.OptPcUrl,
                            OptType = tmpItem.OptType
                        });
                }

            }
            return result;
        }

        /// <summary>
        /// 判断是否已加载
        /// </summary>
        /// <param name="pPluginId"></param>
        /// <returns></returns>
        public bool IsPluginLoaded(string pPluginId)
        {
            AbsPlugin plugin = GetPlugin(pPluginId);
            return plugin != null ? true : false;
        }

        /// <summary>  
        /// **这个方法可以满足任何形式的系统之间的调用 
        /// **系统直接by name调用插件的方法
        /// </summary>  
        /// <param name="pPluginId">插件ID</param>
        /// <param name="pMethod">方法名称</param>  
        /// <param name="pArgs">调用的参数</param>  
        /// <returns></returns>  
        public object InvokePlugin(string pPluginId,string pMethod, object[] pArgs)
        {
            // The plugin must be loaded: GetPlugin returns null otherwise, and the reflective call
            // then throws.
            AbsPlugin plugin = GetPlugin(pPluginId);
            // Late-bound call by method name on the plugin's runtime type. With only InvokeMethod
            // given, lookup falls back to public instance and static members, and an overload is
            // picked from the runtime types in pArgs. An exception thrown inside the method comes
            // back wrapped in TargetInvocationException.
            return plugin.GetType().InvokeMember(pMethod, BindingFlags.InvokeMethod, null, plugin, pArgs);
        }

        /// <summary>
        /// 获取插件的配置参数
        /// 需要设定(插件ID和键值)
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public GetPluginParameterReturnValue GetPluginParameter(GetPluginParameterArgs e)
        {
            // The return code keeps the constructor's default only when a value is found; every
            // other path sets NoPlugin, NoKey or Error explicitly.
            GetPluginParameterReturnValue returnValue = new GetPluginParameterReturnValue();

            try
            {
                //判定插件ID
                IMPlugin imPlugin = GetPluginInfo(e.PluginID);
                if (imPlugin == null)
                {
                    returnValue.ReturnCode = ReturnValue.GetPluginParameter.NoPlugin;
                    return returnValue;
                }

                //查找参数
                Dictionary<string, string> param = _pluginDeployer.PluginAuth.GetAppParameters(e.PluginID);

                //默认返回的是：NoKey

                if (param == null)
                {
                    returnValue.ReturnCode = ReturnValue.GetPluginParameter.NoKey;
                    return returnValue;
                }

                string value;
                // TryGetValue leaves value null for a missing key, which is reported below as
                // NoKey; a null e.Key throws instead and is reported as Error.
                param.TryGetValue(e.Key, out value);

                //默认返回的是：NoKey
                if (value == null)
                {
                    returnValue.ReturnCode = ReturnValue.GetPluginParameter.NoKey;
                    return returnValue;
                }

                returnValue.Value = value;
            }
            catch (NullReferenceException exc)
            {
                // Both catch blocks do the same thing: the exception is stored in the result
                // instead of being rethrown.
                returnValue.Exception = exc;
                returnValue.ReturnCode = ReturnValue.Error;
            }
            catch (Exception exc)
            {
                returnValue.Exception = exc;
                returnValue.ReturnCode = ReturnValue.Error;
            }

            return returnValue;
        }

        #endregion

        #region IPluginManager 事件

        /// <summary>
        /// AskClosePlugin, AskUnloadPlugin, AskStartPlugin and AskLoadPlugin are raised by
        /// ClosePlugin, UnLoadPlugin, StartPlugin and LoadPlugin respectively, each with the
        /// IMPlugin record in its args.
        /// </summary>
        public event PluginManagerEventHandler AskClosePlugin;

        public event PluginManagerEventHandler AskUnloadPlugin;

        public event PluginManagerEventHandler AskStartPlugin;

        public event PluginManagerEventHandler AskStartPluginOtherForm;

        public event PluginManagerEventHandler AskLoadPlugin;

        public event EventHandler PluginOrderChanged;

        /// <summary>
        /// Fires once InitPlugins has processed all plugin folders; GetInstance subscribes the
        /// WinForms home page to it.
        /// </summary>
        public event EventHandler PluginManagerInitCompleted;
      
        public event PluginManagerExceptionHandler PluginManagerInitFail;

        //通知一条插件消息
        public event PluginMessageEventHandler PluginMessageNotify;

        //某一个插件消息被消费
        public event PluginMessageEventHandler PluginMessageConsumed;
        /// <summary>
        /// Raised by PublishPluginUpdateCommandEvent and, for PluginUpdateEnableStatus, by
        /// PlulishPluginUpdateEnableStatus.
        /// </summary>
        public event Action<CommandMessage> PluginUpdateCommand;
        public event Action<string, string> PluginUpdateEnableStatus;
        void _pluginDeployer_PluginInstallComplete(object sender, PluginEventArgs e)
        {
            // Runs when the deployer finishes installing a plugin. SetupFilePath is passed to
            // LoadPlugin as the plugin folder, so a newly installed plugin goes through the same
            // load pipeline as plugins found at startup.
            LoadPlugin(e.SetupFilePath);
        }

        void MainPluginObject_PluginMessageNotifyEvent(object sender, PluginMessageEventArgs e)
        {
            // Before InitPlugins completes, notifications are only queued; the count is not stored
            // until they are replayed.
            if (!InitCompleted)
            {
                _delayPluginMessage.Add(e);
                return;
            }
            IMPlugin plugin = GetPluginInfo(e.pluginID);

            if (plugin == null)
            {
                PluginLog.PluginMessageNotifyFail(e.pluginID);
                return;
            }
            // The plugin's count is replaced, not added to. A negative count such as -3 is stored
            // as 0, but the event is still forwarded with the original args.
            plugin.MessageCount = e.Count;

            if (plugin.MessageCount < 0)
            {
                plugin.MessageCount = 0;
            }
            CallPluginMessageNotifyEvent(e);
        }

        void Frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only CCSkinMain forms that carry a PluginId are handled; StartPlugin attaches this
            // handler to pop-up forms.
            if (sender is CCSkinMain)
            {
                CCSkinMain tagFrm = (CCSkinMain)sender;
                if (tagFrm != null && !string.IsNullOrEmpty(tagFrm.PluginId))
                {
                    // Removing the pop-up record and detaching this handler lets the next
                    // StartPlugin call create a fresh form; resetting Started below sends
                    // StartPlugin down its create path.
                    var frmAny = _pluginPopFrmInfoList.FirstOrDefault(p => p.PluginID == tagFrm.PluginId);
                    if (frmAny != null)
                    {
                        if (frmAny.PluginFrm != null)
                        {
                            frmAny.PluginFrm.FormClosed -= Frm_FormClosed;
                        }
                        _pluginPopFrmInfoList.Remove(frmAny);
                    }
                    var plugin = GetPluginInfo(tagFrm.PluginId);
                    if (plugin != null)
                    {
                        plugin.Started = false;
                    }
                }
            }
        }
        #endregion IPluginManager 事件

        /// <summary>
        /// 单例，获取插件管理器实例
        /// </summary>
        /// <returns></returns>
        public static PluginManager GetInstance()
        {
            // The first call builds the manager and wires shared state: the plugin log, the static
            // AbsPlugin.PluginManager and AppContextManager that plugins use, and the home page's
            // handler for the init-completed event.
            if (_pluginManager == null)
            {
                _pluginManager = new PluginManager();
                _pluginManager.InitCompleted = false;
                _pluginManager.PluginInterfaceLog = new PluginInterfaceLog(new PluginLogManager());
                AbsPlugin.PluginManager = _pluginManager;
                AbsPlugin.AppContextManager = new AppContextManager();
                _pluginManager.PluginManagerInitCompleted += _pluginManager._homePage.FrmHomePage_PluginManagerInitCompleted;

            }

            return _pluginManager;
        }
        /// <summary>
        /// 清空插件管理器
        /// </summary>
        public void ClearPlugins()
        {
            // Only the static reference is cleared, so GetInstance builds a new manager next time;
            // plugins in this instance's list are not destroyed here.
            if (_cefHomePage != null )
            {
                _cefHomePage.Close();
            }
            _pluginManager = null;
        }
        /// <summary>
        /// 初始化插件系统
        /// </summary>
        public void InitPlugins(frmMain frm)
        {
            PluginLog.PluginManagerInitStart();

            try
            {
                //获得主板块的窗体引用
                _frmMain = frm;

              
                #region LoadLocalPlugins

                // The deployer and its install-complete subscription must exist before loading,
                // since LoadPlugin reads authorization, instance info and parameters from
                // _pluginDeployer.PluginAuth.
                _pluginDeployer = new PluginDeployer();
                _pluginDeployer.InitPluginDeployer();
                _pluginDeployer.PluginInstallComplete += 
                    new PluginEventHandler(_pluginDeployer_PluginInstallComplete);

                _pluginOrder = new PluginOrderManager();
                _pluginOrder.InitPluginOrderManager();

                // The list is cleared so that a repeated InitPlugins does not keep entries from an
                // earlier run.
                _pluginList.Clear();
                LoadLocalPlugins();
                #endregion LoadLocalPlugins

            }
            catch (NullReferenceException exc)
            {
                // Only failures outside LoadPlugin reach these catches, such as a missing plugins
                // directory, because LoadPlugin logs its own errors. InitCompleted then stays
                // false, and notifications keep being queued.
                CallPluginManagerFailEvent(exc);
                return;
            }
            catch (Exception exc)
            {
                CallPluginManagerFailEvent(exc);
                return;
            }

            // Handlers of PluginManagerInitCompleted run while InitCompleted is still false, so
            // any notification they trigger is queued and replayed just after.
            CallPluginManagerInitCompletedEvent();

            InitCompleted = true;

            PluginLog.PluginManagerInitComplete();

            // Replays the queued notifications now that every plugin folder has been processed.
            ProcessDelayMessage();
            
        }



        /// <summary>
        /// 获取已加载的插件列表(通过IMPlugin封装后的插件列表)
        /// 排除非插件列表中发布的插件
        /// </summary>
        /// <returns></returns>
        public List<IMPlugin> GetPluginList()
        {

            //按照order字段进行排序
            List<IMPlugin> Plugins = _pluginList.OrderBy(p => p.Order).ToList();
            //循环遍历插件,排除非插件列表中发布的插件
            List<AppInfoDTO> serverPlugins = PluginManager.GetInstance().PluginGroupInfo;
            // The list is sorted ascending by Order, so orders 3, 1, 2 come out as 1, 2, 3. Any
            // plugin whose ID has no case-insensitive appMark match in PluginGroupInfo is then
            // dropped. The result is a new list, so callers can change it without touching
            // _pluginList.
            if (serverPlugins != null)
            {
                // Iterating over a ToArray copy allows Remove to be called on Plugins inside the
                // loop.
                foreach (IMPlugin plugin in Plugins.ToArray())
                {
                    AppInfoDTO serverAppInfo = serverPlugins.Find(serverPlugin => serverPlugin.appMark.Equals(plugin.PluginID, StringComparison.OrdinalIgnoreCase));//这个是插件列表的所有插件ID
                    if (serverAppInfo == null)
                    {
                        Plugins.Remove(plugin);
                    }
                }
            }
            return Plugins;
        }


        /// <summary>
        /// Case-insensitive lookup under the list lock that returns the first match; an unknown or
        /// null pluginID yields null.
        /// </summary>
        public IMPlugin GetPluginInfo(string pluginID)
        {
            lock (_pluginList)
            {
             return _pluginList.Where(p => p.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            }
        }
        /// <summary>
        /// Returns null for an unknown ID; otherwise returns the name read from the XML, or the
        /// placeholder LoadRootNode uses when the name attribute is absent.
        /// </summary>
        public string GetPluginName(string id)
        {
            var plugin = GetPluginInfo(id);
            if (plugin == null)
            {
                return null;
            }
            return plugin.Name;
        }


        /// <summary>
        /// 销毁插件系统，调用插件销毁方法
        /// </summary>
        public void Destroy()
        {
            // Closes the CEF home page, then calls fnDestroy on every loaded plugin. A failure in
            // one plugin is logged and the loop goes on. Plugins stay in _pluginList afterwards.
            if (_cefHomePage != null)
            {
                _cefHomePage.Close();
            }
            foreach (IMPlugin p in _pluginList)
            {
                //插件的销毁方法
                AbsPlugin mainPlugin = p.MainPluginObject;
               
                    try
                    {
                        mainPlugin.fnDestroy();
                    }
                    catch (NullReferenceException exc)
                    {
                        Loger.Error(exc);
                    }
                    catch (Exception exc)
                    {
                        Loger.Error(exc);
                    }
            }
        }

        /// <summary>
        /// 加载单个插件
        /// 被线程调用，传入插件文件夹路径
        /// </summary>
        /// <param name="pluginPath">插件文件夹路径</param>
        public void LoadPlugin(object pluginPath)
        {
            // The parameter is an object so that the method fits the Action<object> overload of
            // Task.Factory.StartNew used by LoadLocalPlugins; the value must be the plugin folder
            // path.
            string path = (string)pluginPath;

            PluginLog.AskloadPlugin(path);

            try
            {
                //读取插件xml文件
                //初始化PlugIn中的插件基本信息（不包括实例）
                //到此为止后续需要的信息应有尽有
                XmlDocument xmlFile = LoadPluginXML(path);

                // Only clazz, id and lib are required on the root element; if one is missing, the
                // read throws and the plugin is skipped with the error logged.
                IMPlugin plugin = LoadRootNode(xmlFile);

                // Path must be set first, because later steps build DLL, image and icon paths from
                // it. The instance must be created before the menu loaders run, since each loader
                // copies MainPluginObject into its items. Authorization comes before the instance,
                // so an unauthorized DLL is never loaded.
                plugin.Path = path;

                //返回插件是否被服务器授权
                if (!CheckPluginAuth(plugin))
                {
                    // An unauthorized plugin is dropped silently: there is no log entry, no
                    // instance and no event.
                    return;
                }

                //创建插件实例
                CreatePluginInstance(plugin);

                //加载更多的插件信息
                LoadPluginOtherInfo(plugin);

                //插件消息通知传递
                InitPluginNotifyEvent(plugin);

                #region 插件Middleware API

                //插件主菜单
                LoadMainToolbar(xmlFile, plugin);

                //插件的todo区域
                LoadMainTodoPanel(xmlFile, plugin);

                //右键菜单(用户)
                LoadUserContextMenu(xmlFile, plugin);

                //右键菜单(群组)
                LoadGroupContextMenu(xmlFile, plugin);

                //消息右键菜单
                LoadChatContextMenu(xmlFile, plugin);

                //群组消息右键菜单
                LoadGroupChatContextMenu(xmlFile, plugin);
                
                //邮件消息右键菜单
                LoadEmailChatContextMenu(xmlFile, plugin);
                
                //聊天窗口中工具栏(用户)
                LoadUserChatToolbar(xmlFile, plugin);

                //聊天窗口中工具栏(群组)
                LoadGroupChatToolbar(xmlFile, plugin);

                //文件转发菜单
                LoadFilesForward(xmlFile, plugin);

                //右侧悬浮按钮
                LoadFloatingButton(plugin);

                //添加插件的notifyicon的右键菜单内容
                LoadMainNotifyIconContextMenu(xmlFile, plugin);

                //添加插件截图工具工具栏
                LoadScreenshotToolBtn(xmlFile, plugin);

                //添加插件聊天窗口的tab项
                LoadUserChatTabControl(xmlFile, plugin);
                #endregion

                //增加对插件权限的验证
                if (_pluginDeployer != null && plugin != null)
                {
                   
                    // Enable comes from the deployer and overrides anything set earlier;
                    // StartPlugin refuses to open a plugin whose Enable is "2".
                    plugin.Enable = _pluginDeployer.GetPluginEnableStatusByID(plugin.PluginID);
                }

                //添加到插件列表
                AddPluginInfo(plugin);
                // The plugin is added before the load events fire, so handlers can already find it
                // through GetPluginInfo. An exception from any earlier step, including a throwing
                // menu loader, lands in the catches below, and the plugin is never added.
                PlulishAskLoadPluginEvent(plugin);

            }
            catch (NullReferenceException exc)
            {
                // Errors are logged and swallowed, so one broken plugin folder does not stop the
                // other folders from loading in LoadLocalPlugins.
                Loger.Error(exc);
                return;
            }
            catch (Exception exc)
            {
                Loger.Error(exc);
                return;
            }
        }

        /// <summary>
        /// 卸载插件
        /// </summary>
        public void UnLoadPlugin(string pluginID)
        {
            // Unload runs in this order: close the plugin's form, notify AskUnloadPlugin and
            // PluginRemoved handlers while the plugin is still in the list, drop its shared menu
            // items, detach the notification handler, destroy the plugin, and finally remove it
            // from the list.
            PluginLog.AskUnloadPlugin(pluginID);

            IMPlugin plugin = GetPluginInfo(pluginID);

            if (plugin == null)
            {
                PluginLog.AskUnloadPluginFail(pluginID);
                return;
            }
            //1、调用插件接口的关闭功能
            ClosePlugin(pluginID);

            //2、执行事件
            if (AskUnloadPlugin != null)
            {
                PluginManagerEventArgs args = new PluginManagerEventArgs();
                args.IMPlugin = plugin;
                AskUnloadPlugin(this, args);
            }

            //触发插件移除事件
            if (PluginRemoved != null)
            {
                PluginRemoved(pluginID);
            }


            //3、调用插件的销毁
            try
            {
                // Because the handler is detached before fnDestroy, notifications raised during
                // destruction are not forwarded. The plugin is removed below even if destruction
                // throws.
                RemovePluginExtention(pluginID);
                plugin.MainPluginObject.PluginMessageNotifyEvent -= MainPluginObject_PluginMessageNotifyEvent;
                plugin.MainPluginObject.fnDestroy();
            }
            catch (NullReferenceException exc)
            {
                PluginLog.CallPluginDestroyError(plugin.PluginID, exc);
            }
            catch (Exception exc)
            {
                PluginLog.CallPluginDestroyError(plugin.PluginID, exc);
            }

            //4、删除插件信息
            RemovePluginInfo(plugin);

            PluginLog.UnloadPlugin(pluginID);
        }

        /// <summary>
        /// 启动插件，论断是否启动过
        /// </summary>
        public bool StartPlugin(string pluginID)
        {

            //如果插件管理列表中,不存在这个插件ID则直接return
            if (GetPluginInfo(pluginID) == null)
            {
                // Returns false for an unknown ID, for a plugin under maintenance, or when the
                // plugin's start action throws; every other path returns true, even when the
                // plugin produced no form.
                return false;
            }
            IMPlugin plugin = GetPluginInfo(pluginID);

            if (plugin != null)
            {
                if (plugin.Started == false)
                {
                    CCSkinMain frm = null;

                    try
                    {
                        // Enable "2" is the under-maintenance state also handled in
                        // PlulishPluginUpdateEnableStatus; the user gets a warning box and nothing
                        // is started.
                        if (plugin.Enable == "2") 
                        {
                            MessageBoxEx.Show("系统正在检修中！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                        //调用插件的启动方法,获得返回的模块窗体
                        frm = plugin.MainPluginObject.DoMainToolBarAction(plugin.Command);
                    }
                    catch (NullReferenceException exc) 
                    {
                        PluginLog.CallPluginDoMainToolBarActionError(plugin.PluginID, exc);
                        return false;
                    }
                    catch (Exception exc)
                    {
                        PluginLog.CallPluginDoMainToolBarActionError(plugin.PluginID, exc);
                        return false;
                    }

                    // A null form leaves Started false, so the next call asks the plugin again.
                    if (frm != null)
                    {
                        //在插件标中记录下捆绑窗体，目的是为了以后的引用
                        if (frm.IsPopShowWindow == false)
                        {
                            // An embedded form is recorded on the plugin itself, and
                            // AskStartPlugin handlers receive it below.
                            plugin.PluginFrm = frm;
                            plugin.Started = true;
                        }
                        else
                        {
                            // A pop-up form is kept in a separate IMPlugin record in
                            // _pluginPopFrmInfoList instead of in plugin.PluginFrm. AskStartPlugin
                            // below is therefore raised only if plugin.PluginFrm still holds an
                            // earlier embedded form. At most one record per ID is kept, and
                            // Frm_FormClosed removes it when the form closes.
                            IMPlugin fromplugin = new IMPlugin()
                            {
                                PluginID = plugin.PluginID
                                
                            };
                            fromplugin.PluginFrm = frm;
                            if (_pluginPopFrmInfoList != null
                                && _pluginPopFrmInfoList.FirstOrDefault(p => p.PluginID == plugin.PluginID) == null)
                            {
                                _pluginPopFrmInfoList.Add(fromplugin);
                            }


                            plugin.Started = true;
                           
                            // Closing the pop-up resets Started, which lets StartPlugin create a
                            // new form next time.
                            frm.FormClosed += Frm_FormClosed;

                        }

                    }

                    // Logged on each start that reached the plugin's start action, whether or not
                    // a form came back.
                    PluginLog.UploadOpenPluginLog(plugin.PluginID, plugin.Name);
                }
                else////插件标识为启动状态
                {
                    //根据插件ID
                    var frmAny = _pluginPopFrmInfoList.Where(p => p.PluginID == plugin.PluginID).FirstOrDefault();
                    if (frmAny != null)
                    {
                        IMPlugin fromplugin = _pluginPopFrmInfoList.FirstOrDefault(p => p.PluginID == plugin.PluginID);
                        if (fromplugin != null && fromplugin.PluginFrm != null)
                        {
                            if (fromplugin.PluginFrm.WindowState == FormWindowState.Minimized)
                                fromplugin.PluginFrm.WindowState = FormWindowState.Normal;
                            fromplugin.PluginFrm.BringToFront();
                        }
                    }

                }

                // Handlers receive the embedded form in FrmMain; this runs for both first and
                // repeated starts.
                if (AskStartPlugin != null && plugin.PluginFrm != null)
                {
                    PluginManagerEventArgs args = new PluginManagerEventArgs();
                    args.IMPlugin = plugin;
                    args.FrmMain = plugin.PluginFrm;
                    AskStartPlugin(this, args);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// 启动插件对一个命令进行响应
        /// 主要目的是启动插件直接调用插件对命令响应的方法
        /// </summary>
        /// <param name="pluginID"></param>
        /// <param name="command"></param>
        public void StartPlugin(string pluginID, string command)
        {
            // ReceiveCommand is called even when StartPlugin returns false, for example for a
            // plugin under maintenance, so the plugin still gets the command.
            IMPlugin plugin = GetPluginInfo(pluginID);
            if (plugin == null)
            {
                return;
            }

            //启动模块
            StartPlugin(pluginID);

            //调用插件对命令响应的方法
            plugin.MainPluginObject.ReceiveCommand(command);

        }

        /// <summary>
        /// 关闭插件弹出框
        /// </summary>
        /// <param name="pluginID"></param>
        public void ClosePlugin(string pluginID)
        {
            PluginLog.AskClosePlugin(pluginID);

            IMPlugin plugin = GetPluginInfo(pluginID);

            if (plugin == null)
            {
                PluginLog.AskClosePluginFail(pluginID);
                return;
            }

            // PluginFrm is cleared before DoCloseAction, so the reference is dropped even if the
            // plugin's close throws; the AskClosePlugin event and the Started reset below run in
            // either case. Pop-up records in _pluginPopFrmInfoList are not touched here.
            try
            {
                plugin.PluginFrm = null;
                plugin.MainPluginObject.DoCloseAction();
            }
            catch (NullReferenceException exc)
            {
                PluginLog.CallPluginCloseError(plugin.PluginID, exc);
            }
            catch (Exception exc)
            {
                PluginLog.CallPluginCloseError(plugin.PluginID, exc);
            }


            if (AskClosePlugin != null)
            {
                PluginManagerEventArgs args = new PluginManagerEventArgs();
                args.IMPlugin = plugin;
                AskClosePlugin(this, args);
            }

            plugin.Started = false;//关闭插件工具

            PluginLog.ClosePlugin(pluginID);
        }

        public CCSkinMain GetHomePage()
        {
            if (!_ishomePageLoaded)
            {
                 if (Config.BaseConfig != null && Config.BaseConfig.WorkbenchEnable())
                {
                    PortalManager pm = new PortalManager();
                    pm.InitProtalManager();
                }
                if (PortalManager.Enable)
                {
                    _cefHomePage.Url = PortalManager.PortalAddress;
                }
                else
                {
                    LoadHomePage();

                }
                _ishomePageLoaded = true;
            }
            if (!PortalManager.Enable)
            {
                return _homePage;
            }
            else
            {
                return _cefHomePage;
            }

        }

        #region Edit
        /// <summary>
        /// 取消订阅并且删除插件
        /// </summary>
        public void UnsubscribeAndDeletePlugin(string pluginID)
        {
            // The result of the unsubscribe request is not used here. The local authorization
            // record is removed and the deployer's DeletePlugin is called; the plugin is not
            // unloaded from _pluginList.
            PluginService pluginService = new PluginService();

            pluginService.UnSubscribePluginAsync(pluginID);
            //删除下载文件
            PluginDeployer.PluginAuth.RemovePluginAuth(pluginID);
            PluginDeployer.DeletePlugin(pluginID);
        }

        /// <summary>
        /// 订阅并且安装插件
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public string SubscribeAndInstallPlugin(PluginAuthInfo info)
        {
            PluginService pluginService = new PluginService();
            var code = pluginService.SubscribePlugin(info.PluginID);
            // Only code "0" adds authorization and starts installation; the deployer's
            // PluginInstallComplete event, wired in InitPlugins, then loads the plugin. Codes "1",
            // "2" and "4" are returned as they are, and any other value, such as "7" or null, is
            // mapped to "3".
            switch (code)
            {
                case "0":
                    PluginDeployer.PluginAuth.AddPluginAuth(info);
                    PluginDeployer.InstallPlugin(info.PluginID);
                    break;
                case "1":
                    //订阅失败
                    break;
                case "2":
                    //访问服务器失败
                    break;
                case "4":
                    //用户已经取得授权
                    break;
                default:
                    code = "3";
                    //没有取得授权
                    break;
            }
            return code;
        }

        public void SavePluginOrder()
        {
            // Needs InitPlugins to have created _pluginOrder. The order is uploaded and the local
            // config saved, then PluginOrderChanged handlers are told; a handler exception is
            // logged, not thrown.
            _pluginOrder.UploadPluginOrder();
            PluginLocalConfig.SaveConfig();

            CallPluginOrderChangedEvent();
        }

        /// <summary>
        /// 根据插件ID执行处理信息
        /// </summary>
        /// <param name="pluginID"></param>
        /// <param name="pluginMessage"></param>
        public void DoNotifyAction(string pluginID, PluginMessage pluginMessage)
        {
            // Passes the message content to the plugin, then raises PluginMessageConsumed with
            // args that carry only the plugin ID. Unknown plugins and null messages are ignored
            // without raising an event.
            IMPlugin plugin = GetPluginInfo(pluginID);
            if (plugin == null)
            {
                return;
            }
            if (pluginMessage == null)
            {
                return;
            }
            plugin.MainPluginObject.DoNotifyAction(pluginMessage.Content, pluginMessage);
            if (PluginMessageConsumed != null)
            {
                var pluginResult = new PluginMessageEventArgs();
                pluginResult.pluginID = pluginID;
                PluginMessageConsumed(this, pluginResult);
            }
        }


        #endregion

        #region Add
        /// <summary>
        /// 添加常规插件信息
        /// </summary>
        /// <param name="imPlugin"></param>
        /// <param name="appInfoDTO"></param>
        public void AddGeneralPluginInfo(IMPlugin imPlugin, AppInfoDTO appInfoDTO)
        {
            try
            {
                // Registers an already built plugin entry and its server info without going
                // through the XML load pipeline. The duplicate check compares IDs exactly, unlike
                // the case-insensitive GetPluginInfo.
                if (_pluginList != null && _pluginList.Find(p => p.PluginID == imPlugin.PluginID) == null)
                {
                    lock (_pluginList)
                    {
                        _pluginList.Add(imPlugin);
                    }
                }
                // Contains relies on AppInfoDTO equality. If PluginGroupInfo is null, this throws,
                // and the empty catch discards the exception after the plugin entry may already
                // have been added.
                if (!PluginGroupInfo.Contains(appInfoDTO))
                {
                    lock (PluginGroupInfo)
                    {
                        PluginGroupInfo.Add(appInfoDTO);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 删除插件信息
        /// </summary>
        /// <param name="pluginID"></param>
        public void RemoveGeneralPluginInfo(string pluginID)
        {
            try
            {
                // Removes the entry from both lists by exact ID. The plugin is not closed,
                // destroyed or announced through PluginRemoved, and exceptions are discarded.
                IMPlugin imPlugin = _pluginList.Find(p => p.PluginID == pluginID);
                AppInfoDTO appInfoDTO = PluginGroupInfo.Find(p => p.appMark == pluginID);
                if (imPlugin != null)
                {
                    lock (_pluginList)
                    {
                        _pluginList.Remove(imPlugin);
                    }
                }
                if (appInfoDTO != null)
                {
                    lock (PluginGroupInfo)
                    {
                        PluginGroupInfo.Remove(appInfoDTO);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 发布命令更新事件
        /// </summary>
        /// <param name="msg"></param>
        public void PublishPluginUpdateCommandEvent(CommandMessage msg)
        {
            // Relays a command message to PluginUpdateCommand subscribers; handler exceptions
            // propagate to the caller.
            if (PluginUpdateCommand != null)
            {
                PluginUpdateCommand(msg);
            }
        }

        /// <summary>
        /// 发布插件启用状态
        /// </summary>
        /// <param name="pluginId"></param>
        /// <param name="enable"></param>
        public void PlulishPluginUpdateEnableStatus(string pluginId, string enable)
        {
            // Updates the stored Enable value by exact ID; setting "2" also closes the plugin
            // through ClosePlugin.
            if (_pluginList != null)
            {
                var t = _pluginList.FirstOrDefault(p => p.PluginID == pluginId);
                if (t != null)
                {
                    t.Enable = enable;
                    //正在检修时关闭工具栏
                    if (enable == "2")
                    {
                        ClosePlugin(pluginId);
                    }
                }
            }
            // The event is raised even when no loaded plugin has this ID.
            if (PluginUpdateEnableStatus != null)
            {
                PluginUpdateEnableStatus(pluginId, enable);
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// 从定义的文件夹加载插件到插件运行队列
        /// </summary>
        private void LoadLocalPlugins()
        {
             // Each immediate subdirectory of the plugins folder is treated as one plugin. A
             // missing plugins folder throws here, and InitPlugins reports an init failure.
             string[] dirs = Directory.GetDirectories(ConfigPath.Plugins.PluginsPath);
            for (int i = 0; i < dirs.Length; i++)
            {
                // Plugins load concurrently in separate tasks, which is why list writes go through
                // the lock in AddPluginInfo. The initial list order follows the order in which
                // loads reach AddPluginInfo, not folder order; GetPluginList re-sorts by Order.
                _taskLoadAssembly.Add(Task.Factory.StartNew(LoadPlugin,
                                             dirs[i]));
                
            }
            // Waiting on each task keeps InitPlugins from raising the completed event before every
            // folder is processed. LoadPlugin catches its own exceptions, so these waits normally
            // return without throwing.
            foreach (var data in _taskLoadAssembly)
            {
                data.Wait();
            }
        }

        private void LoadHomePage()
        {
            foreach (IMPlugin plugin in _pluginList.OrderByDescending(p => p.Order).ToList())
            {
                foreach (MainTodoPanelItem item in plugin.MainTodoPanel)
                {
                    try
                    {
                        CCSkinMain homePage = item.MainPluginObject.LoadTodoFrm(item.MenuCommand);
                        plugin.Handle = homePage.Handle;
                        homePage.BackColor = IMPPManager.BackColor;
                        _homePage.AddControl(homePage);
                    }
                    catch (NullReferenceException exc)
                    {
                        PluginLog.LoadTodoFormError(plugin.PluginID, exc);
                    }
                    catch (Exception exc)
                    {
                        PluginLog.LoadTodoFormError(plugin.PluginID, exc);
                    }
                }
            }
        }
        /// <summary>
        /// 调用插件顺序改变的事件
        /// </summary>
        private void CallPluginOrderChangedEvent()
        {
            // Handler exceptions are logged so that a failing subscriber cannot break
            // SavePluginOrder.
            try
            {
                if (PluginOrderChanged != null)
                {
                    EventArgs args = new EventArgs();
                    PluginOrderChanged(this, args);
                }
            }
            catch (NullReferenceException exc)
            {
                PluginLog.CallPluginOrderChangedEventError(exc);
            }
            catch (Exception exc)
            {
                PluginLog.CallPluginOrderChangedEventError(exc);
            }
        }

        /// <summary>
        /// 调用插件管理器初始化完毕的事件
        /// </summary>
        private void CallPluginManagerInitCompletedEvent()
        {
            // Handler exceptions are logged so that InitPlugins still sets InitCompleted and
            // replays the queued messages.
            try
            {
                if (PluginManagerInitCompleted != null)
                {
                    EventArgs args = new EventArgs();
                    PluginManagerInitCompleted(this, args);
                }
            }
            catch (NullReferenceException exc)
            {
                PluginLog.CallPluginManagerInitCompletedEventError(exc);
            }
            catch (Exception exc)
            {
                PluginLog.CallPluginManagerInitCompletedEventError(exc);
            }
        }

        /// <summary>
        /// 调用插件管理器初始化失败的事件
        /// </summary>
        private void CallPluginManagerFailEvent(Exception exception)
        {
            // Reports an init failure to subscribers; an exception from a handler is logged rather
            // than rethrown.
            try
            {
                if (PluginManagerInitFail != null)
                {
                    PluginManagerExceptionEventArgs args = new PluginManagerExceptionEventArgs();
                    args.exc = exception;
                    PluginManagerInitFail(this, args);
                }
            }
            catch (NullReferenceException exc)
            {
                PluginLog.CallPluginManagerInitFailEventError(exc);
            }
            catch (Exception exc)
            {
                PluginLog.CallPluginManagerInitFailEventError(exc);
            }
        }

        /// <summary>
        /// Forwards a notification to PluginMessageNotify subscribers, logging any handler
        /// exception together with the plugin ID.
        /// </summary>
        private void CallPluginMessageNotifyEvent(PluginMessageEventArgs e)
        {
            try
            {
                if (PluginMessageNotify != null)
                {
                    PluginMessageNotify(this, e);
                }
            }
            catch (NullReferenceException exc)
            {
                PluginLog.CallPluginMessageNotifyEventError(e.pluginID, exc);
            }
            catch (Exception exc)
            {
                PluginLog.CallPluginMessageNotifyEventError(e.pluginID, exc);
            }
        }

        /// <summary>
        /// 添加插件信息
        /// </summary>
        /// <param name="imPlugin"></param>
        private void AddPluginInfo(IMPlugin imPlugin)
        {
            // Locked because LoadPlugin runs on several tasks at once during startup. No check for
            // an existing ID is made here.
            lock (_pluginList)
            {
                _pluginList.Add(imPlugin);
            }
        }

        /// <summary>
        /// 删除插件信息
        /// </summary>
        /// <param name="imPlugin"></param>
        private void RemovePluginInfo(IMPlugin imPlugin)
        {
            // Removes this exact object instance under the same lock used for adds and lookups.
            lock (_pluginList)
            {
                _pluginList.Remove(imPlugin);
            }
        }

        private void ProcessDelayMessage()
        {
            // Replays queued notifications in arrival order, setting each plugin's count before
            // raising PluginMessageNotify.
            foreach (PluginMessageEventArgs e in _delayPluginMessage)
            {
                IMPlugin plugin = GetPluginInfo(e.pluginID);
                if (plugin == null)
                {
                    PluginLog.PluginMessageNotifyFail(e.pluginID);
                    return;
                }
                plugin.MessageCount = e.Count;
                CallPluginMessageNotifyEvent(e);
            }
        }

        /// <summary>
        /// 读取Xml文件内容
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns>xmldocument</returns>
        private XmlDocument LoadPluginXML(string path)
        {
            // The file must be named plugin.xml and sit directly in the plugin folder. If it is
            // absent, this throws, and LoadPlugin logs the error and skips the folder.
            var pluginFile = path + @"\plugin.xml"; ;

            if (!File.Exists(pluginFile))
            {
                throw new Exception("没有在指定目录下查找到plugin.xml文件");
            }

            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the file are not fetched
            // during Load.
            doc.XmlResolver = null;
            doc.Load(pluginFile);

            return doc;
        }

        /// <summary>
        /// 读取Xml文件的root节点信息
        /// </summary>
        /// <param name="doc">xmldocument</param>
        /// <returns>IMPlugin的一个new实例</returns>
        private IMPlugin LoadRootNode(XmlDocument doc)
        {
            IMPlugin plugin = new IMPlugin();
            XmlElement itor = doc.DocumentElement;

            // Indexing a missing attribute returns null, and .Value then throws, so clazz, id and
            // lib are mandatory.
            plugin.Clazz = itor.Attributes["clazz"].Value;
            plugin.PluginID = itor.Attributes["id"].Value;
            plugin.Lib = itor.Attributes["lib"].Value;
            plugin.Name = itor.Attributes["name"] != null ? itor.Attributes["name"].Value : "未命名";
            try
            {
                // Version must be an integer string: "3" stays "3", "03" becomes "3", and a
                // missing value or "1.2" falls back to the default version.
                plugin.Version = Convert.ToInt32(itor.Attributes["version"].Value).ToString();
            }
            catch
            {
                plugin.Version = PluginDefaultValue.Version.ToString();
            }
            try
            {
                if (itor.Attributes["hasofflinemessage"] == null)
                {
                    plugin.HasOffLineMessage = false;
                }
                else
                {
                    string value = itor.Attributes["hasofflinemessage"].Value;
                    bool message;
                    // TryParse accepts only true or false, ignoring case; any other text, such as
                    // "yes", leaves the flag false.
                    bool.TryParse(value, out message);
                    plugin.HasOffLineMessage = message;
                }
            }
            catch
            {
                plugin.HasOffLineMessage = false;
            }

            try
            {
                // A missing showinpanel means visible. A present value that does not parse, such
                // as "1", hides the plugin, because TryParse yields false.
                if (itor.Attributes["showinpanel"] == null)
                {
                    plugin.Visable = true;
                }
                else
                {
                    string value = itor.Attributes["showinpanel"].Value;
                    bool visable;
                    bool.TryParse(value, out visable);
                    plugin.Visable = visable;
                }
            }
            catch
            {
                plugin.Visable = true;
            }

            return plugin;
        }

        /// <summary>
        /// 读取Xml文件的MainToolbar节点信息
        /// </summary>
        /// <param name="doc">xmldocument</param>
        /// <param name="plugin">IMPlugin实例</param>
        /// <remarks>**这个方法不仅获取的插件的公共信息，还包括实例的处理关系</remarks>
        private void LoadMainToolbar(XmlDocument doc, IMPlugin plugin)
        {
            // MainToolbar is mandatory and must have a child. Only the first child is read, and it
            // must be an element: a comment or text node makes the cast return null, and the
            // attribute access then throws.
            XmlNode node = doc.SelectSingleNode(@"//MainToolbar");

            if (node == null || node.ChildNodes.Count == 0)
            {
                throw new Exception("没有读取到MainToolbar节点:" + plugin.PluginID);
            }

            XmlAttributeCollection collection = (node.ChildNodes[0] as XmlElement).Attributes;

            // This command is what StartPlugin passes to DoMainToolBarAction.
            plugin.Command = collection["command"] != null ? collection["command"].Value : "default";

            //file not exist exception
            try
            {
                // A missing ImgLarge attribute throws NullReferenceException, and a missing or
                // unreadable file throws some other exception; both cases fall back to the default
                // image. The bytes are read into memory first, so the image file itself is not
                // kept open.
                MemoryStream stream = new MemoryStream(File.ReadAllBytes(plugin.Path + @"\" + collection["ImgLarge"].Value));
                stream.Position = 0;
                plugin.ImageLarge = Image.FromStream(stream);
            }
            catch (NullReferenceException exc)
            {
                plugin.ImageLarge = PluginDefaultValue.DefaultImage;
            }
            catch (Exception exc)
            {
                plugin.ImageLarge = PluginDefaultValue.DefaultImage;
            }

            try
            {
                // Same pattern and fallback as the large image, here and for the small image
                // below.
                MemoryStream stream = new MemoryStream(File.ReadAllBytes(plugin.Path + @"\" + collection["ImgNormal"].Value));
                stream.Position = 0;
                plugin.ImageNormal = Image.FromStream(stream);
            }
            catch (NullReferenceException exc)
            {
                plugin.ImageNormal = PluginDefaultValue.DefaultImage;
            }
            catch (Exception exc)
            {
                plugin.ImageNormal = PluginDefaultValue.DefaultImage;
            }

            try
            {
                MemoryStream stream = new MemoryStream(File.ReadAllBytes(plugin.Path + @"\" + collection["ImgSmall"].Value));
                stream.Position = 0;
                plugin.ImageSmall = Image.FromStream(stream);
            }
            catch (NullReferenceException exc)
            {
                plugin.ImageSmall = PluginDefaultValue.DefaultImage;
            }
            catch (Exception exc)
            {
                plugin.ImageSmall = PluginDefaultValue.DefaultImage;
            }
        }

        /// <summary>
        /// 读取Xml文件的MainTodoPanel节点信息
        /// </summary>
        /// <param name="doc">xmldocument</param>
        /// <param name="plugin">IMPlugin实例</param>
        /// <remarks>**这个方法不仅获取的插件的公共信息，还包括实例的处理关系</remarks>
        private void LoadMainTodoPanel(XmlDocument doc, IMPlugin plugin)
        {
            // A missing section leaves MainTodoPanel unassigned. Every child must be an element;
            // otherwise the cast gives null, and the whole plugin fails to load. Items receive the
            // plugin instance, which is why CreatePluginInstance runs before this loader.
            XmlNode node = doc.SelectSingleNode(@"//MainTodoPanel");

            if (node == null)
            {
                return;
            }

            ArrayList mainTodoPanel = new ArrayList();

            foreach (XmlNode item in node.ChildNodes)
            {
                XmlAttributeCollection collection = (item as XmlElement).Attributes;
                MainTodoPanelItem menuItem = new MainTodoPanelItem();
                // A missing command attribute gives "default"; LoadHomePage later passes this
                // value to LoadTodoFrm.
                menuItem.MenuCommand = collection["command"] != null ? collection["command"].Value : "default";
                mainTodoPanel.Add(menuItem);

                menuItem.MainPluginObject = plugin.MainPluginObject;
            }

            plugin.MainTodoPanel = mainTodoPanel;
        }

        /// <summary>
        /// 读取Xml文件的UserContextMenu节点信息
        /// </summary>
        /// <param name="doc">xmldocument</param>
        /// <param name="plugin">IMPlugin实例</param>
        /// <remarks>**这个方法不仅获取的插件的公共信息，还包括实例的处理关系</remarks>
        private void LoadUserContextMenu(XmlDocument doc, IMPlugin plugin)
        {
            XmlNode node = doc.SelectSingleNode(@"//UserContextMenu");

            if (node == null)
            {
                return;
            }

            ArrayList menuList = new ArrayList();

            foreach (XmlNode item in node.ChildNodes)
            {
                XmlAttributeCollection collection = (item as XmlElement).Attributes;
                UserContextMenuItem menuItem = new UserContextMenuItem();
                menuItem.Command = collection["command"] != null ? collection["command"].Value : "default";
                menuItem.Text = collection["menuName"] != null ? collection["menuName"].Value : "未命名";
                menuList.Add(menuItem);

                menuItem.MainPluginObject = plugin.MainPluginObject;
            }

            plugin.UserContextMenu = menuList;
        }

        /// <summary>
        /// 读取Xml文件的GroupContextMenu节点信息
        /// </summary>
        /// <param name="doc">xmldocument</param>
        /// <param name="plugin">IMPlugin实例</param>
        /// <remarks>**这个方法不仅获取的插件的公共信息，还包括实例的处理关系</remarks>
        private void LoadGroupContextMenu(XmlDocument doc, IMPlugin plugin)
        {
            // Group counterpart of LoadUserContextMenu, filling GroupContextMenu with the same
            // defaults.
            XmlNode node = doc.SelectSingleNode(@"//GroupContextMenu");

            if (node == null)
            {
                return;
            }

            ArrayList menuList = new ArrayList();

            foreach (XmlNode item in node.ChildNodes)
            {
                XmlAttributeCollection collection = (item as XmlElement).Attributes;
                GroupContextMenuItem menuItem = new GroupContextMenuItem();
                menuItem.Command = collection["command"] != null ? collection["command"].Value : "default";
                menuItem.Text = collection["menuName"] != null ? collection["menuName"].Value : "未命名";
                menuItem.MainPluginObject = plugin.MainPluginObject;
                menuList.Add(menuItem);
            }

            plugin.GroupContextMenu = menuList;
        }
        
        /// <summary>
        /// 读取Xml文件的ChatContextMenu节点信息
        /// </summary>
        /// <param name="doc">xmldocument</param>
        /// <param name="plugin">IMPlugin实例</param>
        /// <remarks>**这个方法不仅获取的插件的公共信息，还包括实例的处理关系</remarks>
        private void LoadChatContextMenu1(XmlDocument doc, IMPlugin plugin)
        {
            // XML source for chat message menus, read only when the extAttr data gives no item for
            // the one-to-one message location. Name carries the plugin ID, and IconPath is the
            // icon file joined to the plugin folder, or empty when no icon attribute is given.
            XmlNode node = doc.SelectSingleNode(@"//ChatContextMenu");

            if (node == null)
            {
                return;
            }

            ArrayList menuList = new ArrayList();

            foreach (XmlNode item in node.ChildNodes)
            {
                XmlAttributeCollection collection = (item as XmlElement).Attributes;
                ChatContextMenuItem menuItem = new ChatContextMenuItem();
                menuItem.MenuCommand = collection["command"] != null ? collection["command"].Value : "default";
                menuItem.Text = collection["menuName"] != null ? collection["menuName"].Value : "未命名";
                menuItem.Name = plugin.PluginID;
                menuItem.IconPath = collection["icon"] != null ? plugin.Path + @"\" + collection["icon"].Value : String.Empty;
                menuList.Add(menuItem);

                menuItem.MainPluginObject = plugin.MainPluginObject;
            }

            plugin.ChatContextMenu = menuList;
        }

        /// <summary>
        /// Extended data comes first: items whose locations include the one-to-one message pop-up
        /// location. The XML ChatContextMenu section is read only if none match.
        /// </summary>
        private void LoadChatContextMenu(XmlDocument doc, IMPlugin plugin)
        {
            plugin.ChatContextMenu = GetContextMenu(plugin, "pc_p2p_message_pop");
            if (plugin.ChatContextMenu.Count <= 0)
            {
                LoadChatContextMenu1(doc, plugin);
            }
        }

        /// <summary>
        /// Must run after LoadChatContextMenu. With no group-specific extAttr items, the group menu
        /// reuses the very same ArrayList as ChatContextMenu, so a change to one shows in the
        /// other.
        /// </summary>
        private void LoadGroupChatContextMenu(XmlDocument doc, IMPlugin plugin)
        {
            plugin.GroupChatContextMenu = GetContextMenu(plugin, "pc_group_message_pop");
            if (plugin.GroupChatContextMenu.Count <= 0)
            {
                plugin.GroupChatContextMenu = plugin.ChatContextMenu;
            }
        }

        /// <summary>
        /// Builds ChatContextMenuItem entries from the plugin's extAttr JSON for one location
        /// string. Each item gets an empty MenuCommand, OptType set to that location, the entry's
        /// title or the unnamed placeholder, its PC URL, and a copy of its condition list, which is
        /// empty when absent. An empty list is returned when the data is missing, cannot be parsed
        /// or has no match.
        /// </summary>
        private ArrayList GetContextMenu(IMPlugin plugin, string menuLocation)
        {
            var result = new ArrayList();

            var menuInfo = GetMenuInfo(plugin.MainPluginObject.Extends);

            if (menuInfo != null && menuInfo.Count > 0)
            {
                foreach (var m in menuInfo)
                {
                    if (m.optLocation != null && m.optLocation.Length > 0 && m.optLocation.Contains(menuLocation))
                    {
                        var menuItem = new ChatContextMenuItem();
                        menuItem.MenuCommand = string.Empty;
                        menuItem.Text = string.IsNullOrEmpty(m.optTitle) ? "未命名" : m.optTitle;
                        menuItem.Name = plugin.PluginID;
                        if (!string.IsNullOrEmpty(m.optPcIcon))
                        {
                            // Path.Combine is used here, so a rooted optPcIcon replaces the plugin
                            // folder instead of being appended to it.
                            menuItem.IconPath = Path.Combine(plugin.Path, m.optPcIcon);
                        }
                        menuItem.MainPluginObject = plugin.MainPluginObject;
                        menuItem.Condition = m.condition == null ? new List<string>() : m.condition.ToList();
                        menuItem.OptPcUrl = m.optPcUrl;
                        menuItem.OptType = menuLocation;
                        result.Add(menuItem);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// 邮件右键菜单
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="plugin"></param>
        private void LoadEmailChatContextMenu(XmlDocument doc, IMPlugin plugin)
        {
            // Email menus come only from extAttr entries at the email-detail location, with no XML
            // source, so the list is empty when nothing matches. GetCommandInfo reads this list.
            plugin.ChatEmailContextMenu = GetContextMenu(plugin, "pc_email_detail");
        }
        /// <summary>
        /// 读取Xml文件的UserChatToolbar节点信息
        /// </summary>
        /// <param name="doc">xmldocument</param>
        /// <param name="plugin">IMPlugin实例</param>
        /// <remarks>**这个方法不仅获取的插件的公共信息，还包括实例的处理关系</remarks>
        private void LoadUserChatToolbar(XmlDocument doc, IMPlugin plugin)
        {
            // XML-only toolbar items for one-to-one chats; menuName goes into Name, and icons are
            // resolved against the plugin folder.
            XmlNode node = doc.SelectSingleNode(@"//UserChatToolbar");

            if (node == null)
            {
                return;
            }

            ArrayList menuList = new ArrayList();

            foreach (XmlNode item in node.ChildNodes)
            {
                XmlAttributeCollection collection = (item as XmlElement).Attributes;
                UserChatToolItem menuItem = new UserChatToolItem();
                menuItem.Command = collection["command"] != null ? collection["command"].Value : "default";
                menuItem.Name = collection["menuName"] != null ? collection["menuName"].Value : "未命名";
                menuItem.IconPath = collection["icon"] != null ? plugin.Path + @"\" + collection["icon"].Value : string.Empty;
                menuItem.MainPluginObject = plugin.MainPluginObject;
                menuList.Add(menuItem);
            }

            plugin.UserChatToolbar = menuList;
        }

        /// <summary>
        /// 读取Xml文件的GroupChatToolbar节点信息
        /// </summary>
        /// <param name="doc">xmldocument</param>
        /// <param name="plugin">IMPlugin实例</param>
        /// <remarks>**这个方法不仅获取的插件的公共信息，还包括实例的处理关系</remarks>
        private void LoadGroupChatToolbar1(XmlDocument doc, IMPlugin plugin)
        {
            // XML source for the group chat toolbar; TempChartFlag defaults to "1" when absent,
            // the same value the extAttr path always uses.
            XmlNode node = doc.SelectSingleNode(@"//GroupChatToolbar");

            if (node == null)
            {
                return;
            }

            ArrayList menuList = new ArrayList();

            foreach (XmlNode item in node.ChildNodes)
            {
                XmlAttributeCollection collection = (item as XmlElement).Attributes;
                GroupChatToolItem menuItem = new GroupChatToolItem();
                menuItem.Command = collection["command"] != null ? collection["command"].Value : "default";
                menuItem.MenuName = collection["menuName"] != null ? collection["menuName"].Value : "未命名";
                menuItem.IconPath = collection["icon"] != null ? plugin.Path + @"\" + collection["icon"].Value : string.Empty;
                menuItem.TempChartFlag = collection["TempChartFlag"] != null ? collection["TempChartFlag"].Value : "1";
                menuItem.MainPluginObject = plugin.MainPluginObject;
                menuList.Add(menuItem);
            }

            plugin.GroupChatToolbar = menuList;
        }

        /// <summary>
        /// Items whose locations include the group info location come from extAttr, with an empty
        /// Command and OptType naming that location. The XML section is read only when none match,
        /// and it then replaces the assignment made here.
        /// </summary>
        private void LoadGroupChatToolbar(XmlDocument doc, IMPlugin plugin)
        {
            var menuList = new ArrayList();

            var menuInfo = GetMenuInfo(plugin.MainPluginObject.Extends);
            if (menuInfo != null && menuInfo.Count > 0)
            {
                foreach (var m in menuInfo)
                {
                    if (m.optLocation != null && m.optLocation.Contains("pc_group_info"))
                    {
                        var menuItem = new GroupChatToolItem();
                        menuItem.Command = string.Empty;
                        menuItem.MenuName = string.IsNullOrEmpty(m.optTitle) ? "未命名" : m.optTitle;
                        if (!string.IsNullOrEmpty(m.optPcIcon))
                        {
                            menuItem.IconPath = Path.Combine(plugin.Path, m.optPcIcon);
                        }
                        menuItem.TempChartFlag = "1";
                        menuItem.MainPluginObject = plugin.MainPluginObject;
                        menuItem.Condition = m.condition == null ? new List<string>() : m.condition.ToList();
                        menuItem.OptPcUrl = m.optPcUrl;
                        menuItem.OptType = "pc_group_info";
                        menuList.Add(menuItem);
                    }
                }
            }

            plugin.GroupChatToolbar = menuList;

            if (menuList.Count <= 0)
            {
                LoadGroupChatToolbar1(doc, plugin);
            }
        }

        /// <summary>
        /// Reads the extAttr entry of the plugin's extended data and deserializes it into
        /// MenuExtend records. Null comes back for a null dictionary, a missing key, or content
        /// that fails to deserialize, the last case being logged; callers treat null as having no
        /// items.
        /// </summary>
        private List<MenuExtend> GetMenuInfo(Dictionary<string, string> extends)
        {
            if (extends == null)
            {
                return null;
            }
            string attrName = "extAttr";
            if (!extends.ContainsKey(attrName))
            {
                return null;
            }

            string extAttr = extends[attrName];

            try
            {
                var items = Json.WebScriptDeserializeObject<List<MenuExtend>>(extAttr);
                return items;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 读取Xml文件的FilesForward节点信息
        /// </summary>
        /// <param name="doc">xmldocument</param>
        /// <param name="plugin">IMPlugin实例</param>
        /// <remarks>**这个方法不仅获取的插件的公共信息，还包括实例的处理关系</remarks>
        private void LoadFilesForward(XmlDocument doc, IMPlugin plugin)
        {
            // Same XML item pattern for the file forwarding menu, with the usual command and
            // menuName defaults.
            XmlNode node = doc.SelectSingleNode(@"//FilesForward");

            if (node == null)
            {
                return;
            }

            ArrayList menuList = new ArrayList();

            foreach (XmlNode item in node.ChildNodes)
            {
                XmlAttributeCollection collection = (item as XmlElement).Attributes;
                FileForward menuItem = new FileForward();
                menuItem.Command = collection["command"] != null ? collection["command"].Value : "default";
                menuItem.Name = collection["menuName"] != null ? collection["menuName"].Value : "未命名";
                menuItem.MainPluginObject = plugin.MainPluginObject;
                menuList.Add(menuItem);
            }

            plugin.FilesForward = menuList;
        }

        private void LoadFloatingButton(IMPlugin plugin)
        {
            // Requires _pluginDeployer. A button is created only when the app parameters contain
            // the key linkurl, matched exactly and case-sensitively.
            Dictionary<string, string> param = _pluginDeployer.PluginAuth.GetAppParameters(plugin.PluginID);

            // If GetAppParameters returns null here, no floating button is created.
            if (param == null)
            {
                return;
            }
            KeyValuePair<string, string> hasLink = param.Where(p => p.Key == "linkurl").FirstOrDefault();

            // FirstOrDefault on a dictionary yields a default KeyValuePair with a null Key when no
            // entry matches; that null Key is how absence is detected.
            if (hasLink.Key == null)
            {
                return;
            }

            FloatingButton floatingBtn = new FloatingButton();

            floatingBtn.LinkUrl = hasLink.Value;
            floatingBtn.Visable = true;
            floatingBtn.ImgNormal = ResManager<Image>.Resource("plugin_link_normal");
            floatingBtn.ImgHover = ResManager<Image>.Resource("plugin_link_hover");

            try
            {
                // Horizontal placement prefers left: a missing or non-numeric left falls through
                // to right, and if that also fails, Right is 30. For left "abc" and right "15",
                // the button gets Right 15 and no Left. The dictionary indexer throws on a missing
                // key, which these catch blocks rely on.
                int left = Convert.ToInt32(param["left"].ToString());
                floatingBtn.Left = left;
            }
            catch
            {
                try
                {
                    int right = Convert.ToInt32(param["right"].ToString());
                    floatingBtn.Right = right;
                }
                catch
                {
                    floatingBtn.Right = 30;
                }
            }

            try
            {
                // Vertical placement works the same way: top, then bottom, then Bottom 20.
                int top = Convert.ToInt32(param["top"].ToString());
                floatingBtn.Top = top;
            }
            catch
            {
                try
                {
                    int bottom = Convert.ToInt32(param["bottom"].ToString());
                    floatingBtn.Bottom = bottom;
                }
                catch
                {
                    floatingBtn.Bottom = 20;
                }
            }

            try
            {
                // UserKey, PasswordKey, TargetKey and AuthUrl each fall back to a fixed default
                // when the key is absent.
                string userkey = param["UserKey"].ToString();
                floatingBtn.UserKey = userkey;
            }
            catch
            {
                floatingBtn.UserKey = "Ecom_User_ID";
            }

            try
            {
                string PasswordKey = param["PasswordKey"].ToString();
                floatingBtn.RiddleKey = PasswordKey;
            }
            catch
            {
                floatingBtn.RiddleKey = "Ecom_Password";
            }

            try
            {
                string TargetKey = param["TargetKey"].ToString();
                floatingBtn.TargetKey = TargetKey;
            }
            catch
            {
                floatingBtn.TargetKey = "target";
            }

            try
            {
                string AuthUrl = param["AuthUrl"].ToString();
                floatingBtn.AuthUrl = AuthUrl;
            }
            catch
            {
                floatingBtn.AuthUrl = "http://auth.example:8080/nidp/idff/sso?sid=0";
            }

            plugin.FloatingBtn = floatingBtn;
        }

        /// <summary>
        /// Runs right after the instance is created. The handler is attached before Init so
        /// notifications raised during Init are caught, and they are queued if startup is still
        /// running. Init gets the current user, and InitExtend also gets the app parameters; a
        /// missing user or a throwing plugin is logged, and the plugin's load continues.
        /// </summary>
        private void InitPluginNotifyEvent(IMPlugin plugin)
        {
            plugin.MessageCount = 0;
            plugin.MainPluginObject.PluginMessageNotifyEvent +=
                new PluginMessageEventHandler(MainPluginObject_PluginMessageNotifyEvent);

            try
            {
                UserInfo user = IMPPManager.Instance.UserInfo;
                if (user == null)
                {
                    throw new Exception("UserInfo不能为null");
                }
                plugin.MainPluginObject.Init(user);
                plugin.MainPluginObject.InitExtend(user, _pluginDeployer.PluginAuth.GetAppParameters(plugin.PluginID));
            }
            catch (NullReferenceException exc)
            {
                PluginLog.CallPluginInitError(plugin.PluginID, exc);
            }
            catch (Exception exc)
            {
                PluginLog.CallPluginInitError(plugin.PluginID, exc);
            }
        }

        /// <summary>
        /// Authorization is decided by the deployer's auth store for this plugin ID.
        /// </summary>
        private bool CheckPluginAuth(IMPlugin plugin)
        {
            return _pluginDeployer.PluginAuth.CheckPluginAuth(plugin.PluginID);
        }

        /// <summary>
        /// Auth info must exist for the ID, since its IsExtended flag is read directly; a null
        /// entry makes the load fail.
        /// </summary>
        private void CreatePluginInstance(IMPlugin plugin)
        {
            /** 确定是否为扩展插件，分别处理 **/
            PluginAuthInfo ai = _pluginDeployer.PluginAuth.GetPluginAuthInfo(plugin.PluginID);

            //** get the boolean of plugin is or not extended 
            plugin.IsExtended = ai.IsExtended;

            // Regular plugins are instantiated from their DLL; extended ones get an ExtendedPlugin
            // built from the plugin name.
            if (!plugin.IsExtended)
            {
                //** 获取插件对象实例 **//
                string libPath = plugin.Path + @"\" + plugin.Lib;

                if (!File.Exists(libPath))
                {
                    throw new Exception("没有找到插件dll" + libPath);
                }

                // Loading from a byte array leaves the DLL file unlocked. CreateInstance needs the
                // full type name in clazz and returns null when that type is not found, and a type
                // not derived from AbsPlugin also yields null through as; the check below turns
                // either case into an error.
                AbsPlugin absPlugin =
                    Assembly.Load(File.ReadAllBytes(libPath)).CreateInstance(plugin.Clazz) as AbsPlugin;

                if (absPlugin == null)
                {
                    throw new Exception("插件实例化失败:" + plugin.PluginID);
                }

                // The ID from plugin.xml is copied into the instance, and RemovePluginExtention
                // later matches items on it.
                absPlugin.PluginID = plugin.PluginID;
                //主插件一个对象
                plugin.MainPluginObject = absPlugin;
            }
            else
            {
                plugin.MainPluginObject = new ExtendedPlugin(plugin.Name);
            }
        }

        private void LoadPluginOtherInfo(IMPlugin plugin)
        {
            // Order comes from the order manager, which must already exist; GetPluginList and
            // LoadHomePage sort on it.
            plugin.Order = _pluginOrder.GetPluginOrder(plugin.PluginID);
        }

        /// <summary>
        /// Items are also added to the shared UtilsPlugin list, from which UnLoadPlugin removes
        /// them through RemovePluginExtention. Errors are logged instead of failing the plugin's
        /// load, and items added before an error stay in the shared list.
        /// </summary>
        private void LoadMainNotifyIconContextMenu(XmlDocument doc, IMPlugin plugin)
        {
            try
            {
                XmlNode node = doc.SelectSingleNode(@"//MainNotifyIconContextMenu");

                if (node == null)
                {
                    return;
                }

                ArrayList menuList = new ArrayList();

                foreach (XmlNode item in node.ChildNodes)
                {
                    XmlAttributeCollection collection = (item as XmlElement).Attributes;
                    NotifyIconContextMenuItem menuItem = new NotifyIconContextMenuItem();
                    menuItem.MenuName = collection["menuName"] != null ? collection["menuName"].Value : "未命名";
                    menuItem.Name = menuItem.MenuName;
                    menuItem.Text = menuItem.MenuName;
                    menuList.Add(menuItem);
                    menuItem.MainPluginObject = plugin.MainPluginObject;
                    UtilsPlugin.NotifuIconContextMenuItems.Add(menuItem);
                }

                plugin.NotifyIconContextMenu = menuList;
            }
            catch (Exception ex)
            {
                Loger.Error("LoadMainNotifyIconContextMenu", ex);
            }
        }

        /// <summary>
        /// Each button starts with the built-in ok image and switches to the plugin's icon when
        /// GetImage can read it. A missing icon attribute gives an empty path, GetImage then fails
        /// and logs, and the built-in image stays.
        /// </summary>
        private void LoadScreenshotToolBtn(XmlDocument doc, IMPlugin plugin)
        {
            try
            {
                XmlNode node = doc.SelectSingleNode(@"//ScreenshotToolBar");

                if (node == null)
                {
                    return;
                }

                ArrayList menuList = new ArrayList();

                foreach (XmlNode item in node.ChildNodes)
                {
                    XmlAttributeCollection collection = (item as XmlElement).Attributes;
                    SrceenshotToolItem menuItem = new SrceenshotToolItem();
                    menuItem.BtnImage = ResManager<Image>.Resource("ok");
                    menuItem.BtnImgPath = collection["icon"] != null ? plugin.Path + @"\" + collection["icon"].Value : string.Empty;
                    Image image = GetImage(menuItem.BtnImgPath);
                    if (image != null)
                    {
                        menuItem.BtnImage = image;
                    }
                    menuItem.MenuName = collection["menuName"] != null ? collection["menuName"].Value : "未命名";
                    menuItem.Name = menuItem.MenuName;
                    menuItem.Text = menuItem.MenuName;
                    menuList.Add(menuItem);
                    menuItem.MainPluginObject = plugin.MainPluginObject;
                    UtilsPlugin.ScreenshotBtns.Add(menuItem);
                }

                plugin.ScreenshotToolBtn = menuList;
            }
            catch (Exception ex)
            {
                Loger.Error("LoadScreenshotToolBtn", ex);
            }
        }

        /// <summary>
        /// Chat tab items are named by tabName and also registered in the shared UtilsPlugin list;
        /// errors are logged, and the plugin still loads.
        /// </summary>
        private void LoadUserChatTabControl(XmlDocument doc, IMPlugin plugin)
        {
            try
            {
                XmlNode node = doc.SelectSingleNode(@"//UserChatTabControl");

                if (node == null)
                {
                    return;
                }

                ArrayList menuList = new ArrayList();

                foreach (XmlNode item in node.ChildNodes)
                {
                    XmlAttributeCollection collection = (item as XmlElement).Attributes;
                    UserChatTabControlItem menuItem = new UserChatTabControlItem();
                    menuItem.TabName = collection["tabName"] != null ? collection["tabName"].Value : "未命名";
                    menuItem.Name = menuItem.TabName;
                    menuItem.Text = menuItem.TabName;
                    menuList.Add(menuItem);

                    menuItem.MainPluginObject = plugin.MainPluginObject;
                    UtilsPlugin.UserChatTabCtrls.Add(menuItem);
                }

                plugin.UserChatTabCtrl = menuList;
            }
            catch (Exception ex)
            {
                Loger.Error("LoadUserChatTabControl", ex);
            }
        }

        /// <summary>
        /// AskLoadPlugin handler errors are logged here, but a PluginAdded handler error reaches
        /// the catch in LoadPlugin after the plugin is already in the list. During startup, both
        /// events are raised from the loading tasks.
        /// </summary>
        private void PlulishAskLoadPluginEvent(IMPlugin plugin)
        {
            if (AskLoadPlugin != null)
            {
                PluginManagerEventArgs args = new PluginManagerEventArgs();
                args.IMPlugin = plugin;
                try
                {
                    AskLoadPlugin(this, args);
                }
                catch (Exception exc)
                {
                    PluginLog.LoadPluginEventError(plugin.PluginID, exc);
                }
            }

            //触发插件增加事件
            if (PluginAdded != null)
            {
                PluginAdded(plugin.PluginID);
            }

        }


        /// <summary>
        /// Matches items by their plugin instance's PluginID against the removed ID. An error in
        /// any lookup, such as an item whose MainPluginObject is null, is logged and stops the
        /// remaining removals.
        /// </summary>
        private void RemovePluginExtention(string pluginId)
        {
            try
            {
                var notifyIcon =
                    UtilsPlugin.NotifuIconContextMenuItems.FirstOrDefault(
                        p => p.MainPluginObject.PluginID == pluginId);
                if (notifyIcon != null)
                {
                    UtilsPlugin.NotifuIconContextMenuItems.Remove(notifyIcon);
                }
                var screenShotBtn =
                    UtilsPlugin.ScreenshotBtns.FirstOrDefault(
                        p => p.MainPluginObject.PluginID == pluginId);
                if (screenShotBtn != null)
                {
                    UtilsPlugin.ScreenshotBtns.Remove(screenShotBtn);
                }
                var chatTab =
                    UtilsPlugin.UserChatTabCtrls.FirstOrDefault(
                        p => p.MainPluginObject.PluginID == pluginId);
                if (chatTab != null)
                {
                    UtilsPlugin.UserChatTabCtrls.Remove(chatTab);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("RemovePluginExtention", ex);
            }
        }

        /// <summary>
        /// Returns null when the file cannot be read or decoded, with the error logged, so callers
        /// keep their fallback image. The memory stream stays open for as long as the image uses
        /// it.
        /// </summary>
        private Image GetImage(string imgPath)
        {
            Image image = null;
            try
            {
                image = Image.FromStream(new MemoryStream(File.ReadAllBytes(imgPath)) { Position = 0 });
            }
            catch (IOException ex)
            {
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            return image;
        }


        #endregion private methods
    }
}
