/*
 * Asks a server whether the portal is enabled for this client and which address it opens, and
 * stores the answer in the static Enable and PortalAddress fields that other code reads.
 * InitProtalManager asks the workbench service about the signed-in user, and InitPortal asks the
 * user server about an organization. Both pick a base address the same way, send one form-encoded
 * request and parse the JSON reply into the entity classes below.
 */
using System;

using IMPP.Common;
using Encoding = System.Text.Encoding;

namespace IMPP.Client.Business.Portal
{
    public class PortalManager
    {
        /// <summary>
        /// Shared by all instances and overwritten by whichever init method ran last; a reply
        /// without data leaves it unchanged.
        /// </summary>
        public static string PortalAddress;
        /// <summary>
        /// Set to false whenever a reply is missing or has no data object, and otherwise taken from
        /// that reply.
        /// </summary>
        public static bool Enable;

        /// <summary>
        /// 接口地址
        /// </summary>
        public string InterfaceAddress = "/v1/api/organize/getPortalManagerByType";
        /// <summary>
        /// 客户端类型
        /// </summary>
        public const string PortalType = "pc";

        /// <summary>
        /// 特殊版
        /// </summary>
        /// <returns></returns>
        public void InitProtalManager()
        {
            //APP地址
            string serverAddress;
            // A configured application server wins; otherwise the base is built from the link type
            // and the unified authentication address, with no port.
            if (Config.ServerInfo.APPServer != null)
            {
                serverAddress = string.Format("{0}://{1}:{2}",
                    Config.ServerInfo.APPServer.GetProtocol(),
                    Config.ServerInfo.APPServer.IP,
                    Config.ServerInfo.APPServer.Port);
            }
            else
            {
                serverAddress = string.Format("{0}://{1}",
                    WinCommand.LinkType,
                    Config.BaseConfig.UnifiedAuthenticationAddress());
            }
            //常用工作
            string url = String.Format("{0}/plugin-workbench/common/pc/isActivity?cn={1}", serverAddress, IMPPManager.Instance.UserInfo.Id);

            // The user's Id travels as the cn query parameter, so IMPPManager.Instance.UserInfo
            // must be set before this runs.
            HttpItem item = new HttpItem
            {
                URL = url,
                ContentType = "application/x-www-form-urlencoded",
                Encoding = Encoding.UTF8,
                Method = "POST"
            };
            HttpHelper http = new HttpHelper();
            WorkbenchEntity model = Common.Json.Json.ParseToObject<WorkbenchEntity>(http.GetHtml(item).Html);

            // A null model or null data object turns the portal off but keeps the old
            // PortalAddress.
            if (model != null && model.data != null)
            {
                Enable = model.data.state;
                // For an entry-type workbench the authentication URL from ServiceManager is
                // appended to url; any other type uses url alone.
                PortalAddress = model.data.url + (model.data.type == "entry" ? ServiceManager.GetAuthUrl() : string.Empty);
            }
            else
            {
                Enable = false;
            }
        }

        /// <summary>
        /// 特殊版
        /// </summary>
        /// <returns></returns>
        public void InitPortal(string orgid)
        {
            //APP地址
            string serverAddress;
            // Same choice of base address as InitProtalManager, but taken from the gateway server.
            if (Config.ServerInfo.GateWayServer != null)
            {
                serverAddress = string.Format("{0}://{1}:{2}",
                    Config.ServerInfo.GateWayServer.GetProtocol(),
                    Config.ServerInfo.GateWayServer.IP,
                    Config.ServerInfo.GateWayServer.Port);
            }
            else
            {
                serverAddress = string.Format("{0}://{1}",
                    WinCommand.LinkType,
                    Config.BaseConfig.UnifiedAuthenticationAddress());
            }
            //门户地址
            string url = String.Format("{0}/IMUserServer/{1}/{2}/{3}", serverAddress, InterfaceAddress, PortalType, orgid);

            // Unlike the workbench request, Method is left at the HttpItem default here.
            HttpItem item = new HttpItem
            {
                URL = url,
                ContentType = "application/x-www-form-urlencoded",
                Encoding = Encoding.UTF8
            };
            HttpHelper http = new HttpHelper();
            PortalEntity model = Common.Json.Json.ParseToObject<PortalEntity>(http.GetHtml(item).Html);

            if (model != null && model.data != null)
            {
                // Only type 1 enables the portal; by the field's own comment that value marks a
                // workbench, so 0 and 2 leave it off.
                Enable = model.data.type == 1;
                PortalAddress = model.data.propertyvalue;
            }
            else
            {
                Enable = false;
            }
        }
    }

    /// <summary>
    /// 工作台
    /// </summary>
    public class WorkbenchEntity
    {
        public string message { get; set; }
        public string state { get; set; }
        /// <summary>
        /// PortalManager reads only this data object from the reply.
        /// </summary>
        public WorkbenchEntityData data { get; set; }
    }
    public class WorkbenchEntityData
    {
        /// <summary>
        /// A bool, unlike the string state of the outer reply; it becomes Enable directly.
        /// </summary>
        public bool state { get; set; }
        /// <summary>
        /// Compared with "entry" to decide whether the authentication URL is appended to url.
        /// </summary>
        public string type { get; set; }
        public string url { get; set; }
    }

    /// <summary>
    /// 门户
    /// </summary>
    public class PortalEntity
    {
        public string code { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// InitPortal reads only data; a missing data object disables the portal.
        /// </summary>
        public PortalEntityData data { get; set; }
    }

    /// <summary>
    /// Only type and propertyvalue feed PortalManager: type decides Enable and propertyvalue
    /// becomes PortalAddress.
    /// </summary>
    public class PortalEntityData
    {
        /// <summary>
        /// 门户id
        /// </summary>
        public string propertyid { get; set; }
        /// <summary>
        /// 组织ID
        /// </summary>
        public string orgid { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string propertyname { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string propertyvalue { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string propertydesc { get; set; }
        /// <summary>
        ///  版本ID
        /// </summary>
        public int versionid { get; set; }
        /// <summary>
        /// 0: 地址  1：工作台 2：门户
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public string validFlag { get; set; }
    }
}
