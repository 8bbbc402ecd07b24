/*
 * Runs as a background worker job: it asks the server which parent groups a group jid belongs to
 * and builds a local chat room for each parent that was not already known. Each new room gets its
 * child groups and members from a second POST, so the parent group can be opened locally. Errors
 * and unsuccessful replies are only logged. The handler never sets a worker result.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Web.Script.Serialization;

using Utilities.Lib.Base.NLog;
using IMPP.Common;
using IMPP.Util;
using IMPP.Helper;

using IMPP.Client.utils;
using IMPP.Client.Business.WorkGroupManage.Classes;
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls
{
    public partial class ApplicantAddInGroup : UserControl
    {
        /// <summary>
        /// Runs on the worker thread. e.Argument must be the group jid as a string, otherwise the
        /// cast throws and the catch below logs it.
        /// </summary>
        private void QueryParentGoups_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string address = WorkGroupManageHttp.Address;
                string url = string.Format("{0}/ifim/muc/groupRelation/queryParentGroups", address);
                string groupjid = (string)e.Argument;
                string parameters = string.Format("groupJid={0}", groupjid);
                HttpItem item = ServiceManager.GetHttpItem(url, "POST", parameters);
                HttpResult result = new HttpHelper().GetHtml(item);
                dynamic json = JSON.DynamicParse(result.Html);
                // The reply is used only when data.result equals "success". Any other reply,
                // including a missing data object, ends in the log call of the else branch.
                if (json != null && json.data != null && json.data.result == "success")
                {
                    var response = json.data;
                    if (response != null && response.groupList!=null)
                    {
                        foreach (var r in response.groupList)
                        {
                            if (!string.IsNullOrEmpty(r.groupjid))
                            {
                                // This lookup runs before the call that fetches the room with the
                                // connection. Its result decides whether the room gets populated,
                                // so rooms that were already known are left unchanged.
                                var existChatRoom = IMPPManager.Instance.MucManager.GetChat(r.groupjid);
                                ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, r.groupjid, "", "RESERVED");
                                if (existChatRoom == null)
                                {
                                    // Only new rooms are named and flagged as parents, so a known
                                    // room keeps its own name and flag.
                                    chatRoom.Name = r.groupname;
                                    chatRoom.IsParentGroup = true;
                                    //增加父群成员，否则无法打开父群
                                    string childurl = string.Format("{0}/ifim/muc/groupRelation/queryGroupMembers", address);
                                    // memberType=all asks for the full membership of the parent.
                                    // The same reply also carries its child groups.
                                    string childparameter = string.Format("groupJid={0}&memberType=all", r.groupjid);
                                    HttpItem childHttpItem = ServiceManager.GetHttpItem(childurl, "POST", childparameter);
                                    HttpHelper childHelper = new HttpHelper();
                                    HttpResult childResult = childHelper.GetHtml(childHttpItem);
                                    dynamic childJson = JSON.DynamicParse(childResult.Html);
                                    if (childJson != null && childJson.data != null && childJson.data.result == "success")
                                    {
                                        var childsresponse = childJson.data;
                                        if (childsresponse != null && childsresponse.childs != null)
                                        {
                                            foreach (var cres in childJson.data.childs)
                                            {
                                                // Checking Contains before Add keeps the code away
                                                // from a duplicate key when the reply lists a child
                                                // jid twice.
                                                if (!chatRoom.Groups.Contains(cres.groupjid))
                                                {
                                                    chatRoom.Groups.Add(cres.groupjid, new ChildGroup(cres.groupjid, cres.groupname));
                                                }
                                            }
                                        }
                                        if (childsresponse != null && childsresponse.members != null)
                                        {
                                            foreach (var cres in childsresponse.members)
                                            {
                                                // Resources are stripped to the bare jid, so
                                                // user@host/pc and user@host/phone become one
                                                // occupant key and are added once.
                                                string jid = new Jid(cres.jid).getBareJid();
                                                if (!chatRoom.Occupants.Contains(jid))
                                                {
                                                    // Affiliation codes map as follows: 10 becomes owner
                                                    // and 20 becomes admin. Any other value, or a
                                                    // missing one, stays member.
                                                    string affiliation = "member";
                                                    if (cres.affiliation == 10)
                                                    {
                                                        affiliation = "owner";
                                                    }
                                                    else if (cres.affiliation == 20)
                                                    {
                                                        affiliation = "admin";
                                                    }
                                                    chatRoom.Occupants.Add(jid, new Occupant(jid, cres.name, affiliation, ""));

                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // If the member query fails, the room keeps its name and
                                        // parent flag but gets no children or members.
                                        Loger.Info("查询子群列表失败：" + childResult.Html);
                                    }

                                }

                            }
                        }
                    }

                }
                else
                {
                    Loger.Info("查询父群接口访问失败：" + result.Html);
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining parents, for example a network error or an
                // unparsable body. Rooms filled before the failure keep what they received.
                Loger.Error("QueryParentGoups_DoWork", ex);
            }
        }
    }
}
