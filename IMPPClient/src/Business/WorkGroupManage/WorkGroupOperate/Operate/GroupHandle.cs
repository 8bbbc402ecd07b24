/*
 * Wraps the group management web API as blocking HTTP calls. Each method builds an authenticated
 * request from ServiceManager.GetAuthHttpItem, points it at the shared Address base, sends it with
 * HttpHelper and parses the response text into an entity. The two read calls pass the user's jid
 * and token in the query string and log the raw reply. The write calls send user and API version
 * headers instead, and the POST calls also send JSON bodies built from the entity classes. Address
 * is cached in a static field, so every instance shares the first base it resolves.
 */
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Operate
{
    public class GroupHandle
    {
        /// <summary>
        /// Sent as the _im_api_v header on the create, add, delete, exit and upgrade calls; the two
        /// read calls do not send it.
        /// </summary>
        private static string _im_api_v = "2";
        /// <summary>
        /// Stays empty until Address first resolves or is set; a whitespace value counts as unset.
        /// </summary>
        private static string _address = string.Empty;

        /// <summary>
        /// 接口的请求地址
        /// </summary>
        public static string Address
        {
            get
            {
                // Once resolved, the base is reused, so later changes to the server config are not
                // picked up unless the setter replaces or clears it.
                if (!string.IsNullOrWhiteSpace(_address))
                {
                    return _address;
                }

                if (Config.ServerInfo.GateWayServer != null)
                {
                    _address = Config.ServerInfo.GateWayServer.GetProtocol() + "://" + Config.ServerInfo.GateWayServer.IP + ":" + Config.ServerInfo.GateWayServer.Port;
                }
                else
                {
                    // Without a gateway server, the base falls back to the link type scheme plus
                    // the unified authentication address.
                    _address = WinCommand.LinkType + @"://" + Config.BaseConfig.UnifiedAuthenticationAddress();
                    
                }
                return _address;
            }

            set
            {
                // Setting an empty or whitespace value makes the next get resolve again from
                // config.
                _address = value;
            }
        }

        /// <summary>
        /// 获取群组列表
        /// </summary>
        /// <returns></returns>
        public PwebWorkGroups GetGroups()
        {
            // Authenticated by the jid and token in the query string, not by the user header that
            // the write calls use.
            var http = ServiceManager.GetAuthHttpItem();
            string url = $"{Address}/pweb/muc/getMyGroupListByToken?fromJid={IMPPManager.Instance.UserInfo.Jid}&token={ServiceManager.UnifiedAuthentication.token}";
            http.URL = url;
            // Synchronous: the calling thread waits until the reply arrives.
            var result = new HttpHelper().GetHtml(http);
            Loger.Debug(result.Html);
            // The reply's code and message are returned for the caller to inspect; nothing is
            // checked here.
            var groups = result.Html.ParseToObject<PwebWorkGroups>();
            return groups;

        }
        /// <summary>
        /// 获取群组成员
        /// </summary>
        /// <param name="mucId">群组id</param>
        /// <returns></returns>
        public PwebWorkGroupMembers GetGroupMembers(string mucId, int page = 1, int size = 1000)
        {
            var http = ServiceManager.GetAuthHttpItem();
            // page and size are passed through unchanged. With the defaults, one call asks for
            // page 1 with up to 1000 members, so a larger group needs further pages.
            string url = $"{Address}/pweb/muc/getMucMembersByToken?fromJid={IMPPManager.Instance.UserInfo.Jid}&token={ServiceManager.UnifiedAuthentication.token}&mucId={mucId}&page={page}&size={size}";
            http.URL = url;
            var result = new HttpHelper().GetHtml(http);
            Loger.Debug(result.Html);
            var groupMembers = result.Html.ParseToObject<PwebWorkGroupMembers>();
            return groupMembers;
        }
        /// <summary>
        /// 创建群
        /// </summary>
        /// <param name="type">群类型。PublicGroup,DiscussGroup</param>
        /// <param name="members">用户列表。不包含自己</param>
        /// <returns></returns>
        public ResultCreateGroup CreateGroup(GroupType type, List<string> members)
        {
            HttpItem hi = ServiceManager.GetAuthHttpItem();
            // JSON content type, matching the serialized body set below.
            hi.ContentType = @"application/json";
            // The user header carries the caller's jid on every write call.
            hi.Header.Add("user", IMPPManager.Instance.UserInfo.Jid);
            hi.Header.Add("_im_api_v", _im_api_v);
            hi.Method = @"POST";
            hi.URL = $@"{Address}/ifim/group";
            // type.ToString() sends the enum member name, so GroupType.PublicGroup becomes
            // "PublicGroup". Each member id becomes its own wrapper, so ["a","b"] yields two {id}
            // objects, and a null list leaves members null.
            var postdata = new ParamCreateGroup
            {
                type = type.ToString(),
                members = members?.Select(n => new ParamCreateGroupMember
                {
                    id = n
                }).ToList()
            }.WebScriptSerializeObject<ParamCreateGroup>();

            hi.Postdata = postdata;
            var result = new HttpHelper().GetHtml(hi).Html;
            
            return result.ParseToObject<ResultCreateGroup>();            
        }

        /// <summary>
        /// 添加成员
        /// </summary>
        /// <param name="groupId">群组id</param>
        /// <param name="members">成员列表。不包含自己</param>
        public DefaultReturnValue AddMembers(string groupId, List<string> members)
        {
            // Runs the request on a thread pool task but then blocks on GetAwaiter().GetResult(),
            // so the caller still waits. An exception inside the task is rethrown directly rather
            // than wrapped in an AggregateException.
            var task = Task.Factory.StartNew(delegate ()
            {
                HttpItem hi = ServiceManager.GetAuthHttpItem();
                hi.ContentType = @"application/json";
                hi.Header.Add("user", IMPPManager.Instance.UserInfo.Jid);
                hi.Header.Add("_im_api_v", _im_api_v);
                hi.Method = @"POST";
                // Same endpoint and POST method as DeleteMembers; the two bodies differ only in
                // the per-member role field.
                hi.URL = $@"{Address}/ifim/group/member";
                var postdata = new ParamAddMembers
                {
                    id = groupId,
                    members = members?.Select(n => new ParamAddMember
                    {
                        id = n
                    }).ToList()
                }.WebScriptSerializeObject<ParamAddMembers>();
                hi.Postdata = postdata;
                var result = new HttpHelper().GetHtml(hi).Html;
                return result.ParseToObject<DefaultReturnValue>();
            });
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// 删除一个成员（踢出群组）
        /// </summary>
        /// <param name="groupId">群组id</param>
        /// <param name="userId">成员id</param>
        public DefaultReturnValue DeleteMember(string groupId, string userId)
        {
            // Sends no body and no content type, because both ids travel in the URL path.
            var hi = ServiceManager.GetAuthHttpItem();
            hi.Header.Add("user", IMPPManager.Instance.UserInfo.Jid);
            hi.Header.Add("_im_api_v", _im_api_v);
            // For example, group g1 and user u1 give {Address}/ifim/group/g1/u1.
            hi.URL = $@"{Address}/ifim/group/{groupId}/{userId}";
            hi.Method = @"DELETE";
            var result = new HttpHelper().GetHtml(hi).Html;
           
            return result.ParseToObject<DefaultReturnValue>();
        }

        /// <summary>
        /// 删除多个成员（踢出群组）
        /// </summary>
        /// <param name="groupId">群组id</param>
        /// <param name="members">成员列表</param>
        /// <returns></returns>
        public DefaultReturnValue DeleteMembers(string groupId, List<string> members)
        {
            HttpItem hi = ServiceManager.GetAuthHttpItem();
            hi.ContentType = @"application/json";
            hi.Header.Add("user", IMPPManager.Instance.UserInfo.Jid);
            hi.Header.Add("_im_api_v", _im_api_v);
            hi.Method = @"POST";
            // Posts to the member endpoint that AddMembers also uses, and each member carries role
            // "none" from ParamDeleteMember.
            hi.URL = $@"{Address}/ifim/group/member";
            var postdata = new ParamDeleteMembers
            {
                id = groupId,
                members = members?.Select(n => new ParamDeleteMember
                {
                    id = n,
                }).ToList()
            }.WebScriptSerializeObject<ParamDeleteMembers>();
            hi.Postdata = postdata;
            var result = new HttpHelper().GetHtml(hi).Html;           
            return result.ParseToObject<DefaultReturnValue>();
        }

        /// <summary>
        /// 退出群组
        /// </summary>
        /// <param name="groupId">群组id</param>
        public DefaultReturnValue ExitGroup(string groupId)
        {
            var hi = ServiceManager.GetAuthHttpItem();
            hi.Header.Add("user", IMPPManager.Instance.UserInfo.Jid);
            hi.Header.Add("_im_api_v", _im_api_v);
            // DELETE on the group path with no user id, so the only user identity sent is the jid
            // in the user header.
            hi.URL = $@"{Address}/ifim/group/{groupId}";
            hi.Method = @"DELETE";
            var result = new HttpHelper().GetHtml(hi).Html;
            
            return result.ParseToObject<DefaultReturnValue>();
        }

        /// <summary>
        /// 多人会话升级成群
        /// </summary>
        /// <param name="groupId">多人会话的id</param>
        /// <param name="members">成员列表。不包含自己</param>
        /// <returns></returns>
        public DefaultReturnValue DiscussGroupUpgrade(string groupId, List<string> members)
        {
            HttpItem hi = ServiceManager.GetAuthHttpItem();
            hi.ContentType = @"application/json";
            hi.Header.Add("user", IMPPManager.Instance.UserInfo.Jid);
            hi.Header.Add("_im_api_v", _im_api_v);
            hi.Method = @"POST";
            hi.URL = $@"{Address}/ifim/group/upgrade";
            // Reuses ParamAddMembers, so the body has the same id-plus-members shape as an add,
            // with id holding the discussion's id.
            var postdata = new ParamAddMembers
            {
                id = groupId,
                members = members?.Select(n => new ParamAddMember
                {
                    id = n
                }).ToList()
            }.WebScriptSerializeObject<ParamAddMembers>();
            hi.Postdata = postdata;
            var result = new HttpHelper().GetHtml(hi).Html;
            
            return result.ParseToObject<DefaultReturnValue>();
        }
    }
}
