/*
 * Wraps the app web service (ServiceManager.AppWService) for the signed-in user. It covers the
 * authorization list, store list, patch list, subscribe and unsubscribe, and reading and uploading
 * app order. Every call passes IMPPManager.Instance.UserInfo.Id, so a user must be signed in
 * first. Each catch looks for the ticket-validation failure text; when it appears,
 * Soap.Tickets.StCount is incremented and a fresh ticket is requested through GetSt, but the
 * failed call is not reissued here. Failures surface differently per method: a thrown exception,
 * an Error on the event args, an empty list, or an empty string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using IMPP.Client.Business.Update;
using IMPP.Client.utils;
using IMPP.Client.Core.Plugins.Manager;
using com.vision.smack;
using SELTEVIK.IMPP.DAL;
using IMPP.Model.ChatRecord;
using Utilities.Lib.Base.NLog;
using IMPP.Service;
using IMPP.Common;
using Soap = IMPP.Common.Soap;

namespace IMPP.Client.Core.Plugins.Deployer
{
    /// <summary>
    /// 请求轻应用商店列表完成事件
    /// </summary>
    public delegate void RequestPluginStoreEventHandler(Object sender, PluginStoreEventArgs args);

    #region 类注释

    /// <summary>
    /// 轻应用服务类
    /// </summary>
    /// <remarks>
    /// 包括如下功能：
    /// 1. 轻应用WebService功能接口调用。
    /// </remarks>

    #endregion

    public class PluginService
    {

        #region 保护字段

        /// <summary>
        /// Taken only in worker_DoWork, around the replacement of PluginUpdateList and the
        /// additions to PluginTypeList.
        /// </summary>
        private readonly Object _lock = new Object();

        #endregion

        #region 共有字段

        /// <summary>
        /// Types of plugins that have stored update records. Entries are only added in this class,
        /// never removed, so the list accumulates across store requests.
        /// </summary>
        public List<String> PluginTypeList = new List<string>();
        /// <summary>
        /// Replaced wholesale on each store request with the update records from the local
        /// database.
        /// </summary>
        public List<tblPluginUpdate> PluginUpdateList = new List<tblPluginUpdate>(); 

        /// <summary>
        /// Set to true when PluginTypeList is non-empty after a store request; this class never
        /// sets it back to false.
        /// </summary>
        public bool IsShowRedPoint;

        #endregion

        #region 事件

        /// <summary>
        /// 请求轻应用商店列表完成事件
        /// </summary>
        public event RequestPluginStoreEventHandler RequestPluginStoreListComplete;

        #endregion

        #region 公共方法

        /// <summary>
        /// 获取轻应用认证列表
        /// </summary>
        public AppInfoDTO[] RequestPluginAuthList()
        {
            try
            {
                // Returns the service's array as is, with no filtering.
                return ServiceManager.AppWService.getNeedInStallApps2(IMPPManager.Instance.UserInfo.Id);
            }
            catch (Exception ex)
            {
                PluginLog.GetPluginAutInfoError(ex);
                // The thrown exception keeps only the original message text behind a prefix, not
                // the original exception as its inner exception.
                var errorEx = new Exception("调用WebService方法getNeedInStallApps2时，返回以下错误：" + ex.Message);
                // On ticket failure the counter rises and a new ticket is fetched. Once StCount
                // exceeds CASRequestCount the error is rebuilt with the same text.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Soap.Tickets.StCount++;
                    //重试
                    try
                    {
                        Soap.GetTicket.GetSt(Soap.Tickets.TokenUrl);

                        if (Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            errorEx = new Exception("调用WebService方法getNeedInStallApps2时，返回以下错误：" + ex.Message);
                        }
                    }catch
                    {
                        if (Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            errorEx = new Exception("调用WebService方法getNeedInStallApps2时，返回以下错误：" + ex.Message);
                        }
                    }
                }
                // Always rethrows, whether or not the ticket refresh succeeded.
                throw errorEx;
            }
        }

        /// <summary>
        /// 获取轻应用商店列表（异步方法）
        /// </summary>
        public void RequestPluginStoreListAsync()
        {
            // The BackgroundWorker runs worker_DoWork on a thread-pool thread, and no
            // RunWorkerCompleted handler is attached. RequestPluginStoreListComplete therefore
            // fires on that background thread, and UI handlers have to marshal back to the UI
            // thread themselves. This method returns immediately.
            var worker = new BackgroundWorker();
            //默认会进入的方法
            worker.DoWork += worker_DoWork;

            worker.RunWorkerAsync();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var args = new PluginStoreEventArgs();
            try
            {
                AppInfoDTO[] pluginList = ServiceManager.AppWService.getAppStoreListByRes(IMPPManager.Instance.UserInfo.Id, "pc");
                String[] pluginType = ServiceManager.AppWService.getAppType(IMPPManager.Instance.UserInfo.Id);
                var newpluginList = new List<AppInfoDTO>();
                var newpluginTypeList = new List<String>();
                // Client version as an integer. A non-numeric value throws FormatException, which
                // lands in the catch and is reported through args.Error.
                int version = Convert.ToInt32(UpdateServer.LoadLocalVersion());
                // Keeps plugins with no pcversion or with one not above the client version.
                // Example: with client 120, pcversion "130" is dropped while "120" and "100" are
                // kept.
                newpluginList = pluginList.Where(p => p.pcversion == null || !(Convert.ToInt32(p.pcversion) > version)).ToList();
                newpluginTypeList = pluginType.ToList();
                args.PluginList = newpluginList;
                args.PluginType = newpluginTypeList;
                //判断是否显示小红点
                //获取所有更新的插件
                lock (_lock)
                {
                    // Update records come from the local database, not the service. Each record is
                    // matched to the unfiltered store list by appMark to learn its appType.
                    this.PluginUpdateList = SELTEVIK.IMPP.DAL.IMPPDAL.Instance.SearchPluginUpdateMsgList();
                    if (this.PluginUpdateList != null && this.PluginUpdateList.Count > 0)
                    {
                        foreach (var item in this.PluginUpdateList)
                        {
                            var appInfoDto = pluginList.FirstOrDefault(p => p.appMark == item.PluginId);
                            //根据插件ID获取
                            if (appInfoDto != null)
                            {
                                // Writes the type onto the record in PluginUpdateList; records
                                // with no matching store entry keep the type they already had.
                                item.PluginType = appInfoDto.appType;
                                if (!this.PluginTypeList.Contains(appInfoDto.appType))
                                {
                                    this.PluginTypeList.Add(appInfoDto.appType);
                                }
                            }
                        }
                        // The red point turns on if any type has been collected, including types
                        // from earlier requests, because the list is not cleared.
                        if (this.PluginTypeList != null && this.PluginTypeList.Count > 0)
                        {
                            this.IsShowRedPoint = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including conversion and database errors, is stored on args.
                // PluginList and PluginType stay null if the failure came before they were
                // assigned.
                args.Error = ex;
                // Ticket failure only bumps the counter and refreshes the ticket; args.Error
                // already holds the exception either way.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Soap.Tickets.StCount++;
                    //重试
                    try
                    {
                        Soap.GetTicket.GetSt(Soap.Tickets.TokenUrl);

                        if (Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            args.Error = ex;
                        }
                    }
                    catch
                    {
                        if (Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            args.Error = ex;
                        }
                    }
                }
            }
            // Raised on both success and failure, so handlers need to check Error before using the
            // lists.
            CallGetAppStoreListCompletedEvent(args);
        }

        /// <summary>
        /// 请求轻应用补丁升级信息
        /// </summary>
        public List<PluginPatchInfo> RequestPluginPatchList(String pluginID, int version)
        {
            var result = new List<PluginPatchInfo>();
            try
            {
                // The same version string is passed as both version arguments.
                AppPatchVersionDTO[] patchList = ServiceManager.AppWService.getAppPatchList2(IMPPManager.Instance.UserInfo.Id, pluginID, version.ToString(), version.ToString());
                foreach (var patch in patchList)
                {
                    var pluigin = new PluginPatchInfo();
                    // fileSize.Value throws InvalidOperationException when the size is null. That
                    // aborts the loop, and the method returns an empty list, discarding patches
                    // already read.
                    pluigin.DownloadFileSize = patch.fileSize.Value;
                    pluigin.DownloadPatch = patch.fileUrl;
                    pluigin.PluginID = pluginID;
                    // patch.patch must be numeric; otherwise Convert throws, with the same
                    // empty-list outcome.
                    pluigin.Version = Convert.ToInt32(patch.patch);
                    result.Add(pluigin);
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("票据验证失败"))
                {
                    Soap.Tickets.StCount++;
                    //重试
                    try
                    {
                        Soap.GetTicket.GetSt(Soap.Tickets.TokenUrl);

                        if (Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            PluginLog.RequestAppPatchListError(pluginID, ex);
                        }
                    }
                    catch
                    {
                        if (Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            PluginLog.RequestAppPatchListError(pluginID, ex);
                        }
                    }
                }
                // Logged for every failure, ticket-related or not, and an empty list (never null)
                // is returned.
                PluginLog.RequestAppPatchListError(pluginID, ex);
                result = new List<PluginPatchInfo>();
            }
            return result;
        }

        /// <summary>
        /// 订阅轻应用（会返回轻应用的最新版本）
        /// </summary>
        public String SubscribePlugin(String pluginID)
        {
            try
            {
                // The service's return value is passed back as the plugin's version string.
                String version = ServiceManager.AppWService.subscribeApp(IMPPManager.Instance.UserInfo.Id, pluginID);
                PluginLog.SubscribePlugin(pluginID, version);
                return version;
            }
            catch (Exception ex)
            {
                if(ex.Message.Contains("票据验证失败"))
                {
                    Soap.Tickets.StCount++;
                    //重试
                    try
                    {
                        Soap.GetTicket.GetSt(Soap.Tickets.TokenUrl);

                        if (Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            PluginLog.GetPluginAutInfoError(ex);
                        }
                    }
                    catch
                    {
                        if (Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            PluginLog.GetPluginAutInfoError(ex);
                        }
                    }
                }
                // On any failure the error is logged and string.Empty is returned. Callers see the
                // same value as an empty reply from the service.
                Loger.Error(ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// 退订轻应用
        /// </summary>
        public void UnSubscribePluginAsync(String pluginID)
        {
            // There is no try block, so exceptions raised while starting the asynchronous call
            // reach the caller. The log line is written only if starting did not throw; the
            // outcome of the call itself is not observed here.
            ServiceManager.AppWService.unSubscribedAppAsync(IMPPManager.Instance.UserInfo.Id, pluginID);
            PluginLog.UnSubscribePlugin(pluginID);
        }

        /// <summary>
        /// 获取轻应用顺序列表
        /// </summary>
        public List<PluginOrderInfo> RequestAppOrderList()
        {
            var result = new List<PluginOrderInfo>();
            try
            {
                // Each sequence entry maps appMark to PluginID and orderNum to Order.
                AppSequenceDTO[] orderList = ServiceManager.AppWService.getAppSequenceList(IMPPManager.Instance.UserInfo.Id);
                foreach (var order in orderList)
                {
                    var appOrder = new PluginOrderInfo();
                    appOrder.PluginID = order.appMark;
                    // orderNum.Value throws when an entry has no number; the catch then returns an
                    // empty list.
                    appOrder.Order = order.orderNum.Value;
                    result.Add(appOrder);
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("票据验证失败"))
                {
                    Soap.Tickets.StCount++;
                    //重试
                    try
                    {
                        Soap.GetTicket.GetSt(Soap.Tickets.TokenUrl);

                        if (Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            PluginLog.RequestAppOrderListError(ex);
                        }
                    }
                    catch
                    {
                        if (Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            PluginLog.RequestAppOrderListError(ex);
                        }
                    }
                }
                PluginLog.RequestAppOrderListError(ex);
                // Every failure is logged and yields an empty list, never null.
                result = new List<PluginOrderInfo>();
            }
            return result;
        }

        /// <summary>
        /// 上传轻应用顺序列表
        /// </summary>
        public void UploadPluginOrderList(List<PluginOrderInfo> list)
        {
            try
            {
                // A null list throws NullReferenceException here, which the catch logs.
                var array = new AppSequenceDTO[list.Count];
                for (int i = 0; i < array.Length; i++)
                {
                    var order = list[i];
                    var info = new AppSequenceDTO();
                    info.orderNum = order.Order;
                    info.appMark = order.PluginID;
                    // orderNumSpecified must be true or the XML serializer leaves orderNum out of
                    // the SOAP request, as is usual for optional value-type fields in generated
                    // proxies.
                    info.orderNumSpecified = true;
                    array[i] = info;
                }
                // Asynchronous call: only errors raised while starting it are caught below.
                ServiceManager.AppWService.updateAppSequenceAsync(array, IMPPManager.Instance.UserInfo.Id);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("票据验证失败"))
                {
                    Soap.Tickets.StCount++;
                    //重试
                    try
                    {
                        Soap.GetTicket.GetSt(Soap.Tickets.TokenUrl);

                        if (Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            PluginLog.UploadPluginOrderListError(ex);
                        }
                    }
                    catch
                    {
                        if (Soap.Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            PluginLog.UploadPluginOrderListError(ex);
                        }
                    }
                }
                PluginLog.UploadPluginOrderListError(ex);
            }
        }

        #endregion

        #region 事件触发

        private void CallGetAppStoreListCompletedEvent(PluginStoreEventArgs args)
        {
            // The null check skips the call when nobody has subscribed. Handlers run on the
            // calling thread, which here is the worker thread.
            if (RequestPluginStoreListComplete != null)
                RequestPluginStoreListComplete(this, args);
        }

        #endregion
    }
}
