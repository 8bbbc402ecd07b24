/*
 * Runs as a background worker handler that takes a group JID as its argument and asks the
 * group-relation HTTP service for that group's parent groups. Each parent group not already known
 * to the MUC manager is obtained as a chat room and marked as a parent. A second request per new
 * parent then fills the room's child-group and occupant tables. Failures are logged rather than
 * rethrown, so the worker completes either way.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.Client.utils;
using IMPP.Common;
using java.util;
using System.Drawing.Drawing2D;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;
using Console = System.Console;
using System.Net.NetworkInformation;
using IMPP.Model;

#endregion
namespace IMPP.Client.control
{
    public partial class UCWorkGroup : IMPP.UI.SkinControl.ChatListBox, IMucInviteListener
    {
        private void QueryParentGoups_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string url = WorkGroupManageHttp.Address;
                var strUrl = string.Format("{0}/solvavik/muc/groupRelation/queryParentGroups", url);

                // The worker argument must be a string group JID. Any other type fails this cast,
                // and the catch below only logs it.
                string groupid = (string)e.Argument;
                var args = string.Format("groupJid={0}", groupid);
                var request = ServiceManager.GetHttpItem(strUrl, "POST", args);
                var response = new HttpHelper().GetHtml(request);
                dynamic json = JSON.DynamicParse(response.Html);
                // Processing goes on only when the response parses, carries a data object, and
                // reports result "success". Anything else is logged with the raw body.
                if (null != json && null != json.data && json.data.result == "success")
                {
                    if (null != json.data.groupList)
                        foreach (dynamic group in json.data.groupList)
                        {
                            if (string.IsNullOrEmpty(group.groupjid)) continue;

                            // The lookup without a connection runs first, so a room that already
                            // existed is left as it is. Only a room absent before the second call
                            // gets named and filled.
                            var existingRoom = IMPPManager.Instance.MucManager.GetChat(group.groupjid);
                            ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, group.groupjid, "", "RESERVED");
                            if (null == existingRoom)
                            {
                                chatRoom.Name = group.groupname;
                                chatRoom.IsParentGroup = true;


                                //查询群成员
                                var strUrl2 = string.Format("{0}/solvavik/muc/groupRelation/queryGroupMembers", url);
                                // memberType=all asks for the member list; the code reads both
                                // childs and members from this one reply.
                                var args2 = string.Format("groupJid={0}&memberType=all", group.groupjid);
                                var request2 = ServiceManager.GetHttpItem(strUrl2, "POST", args2);
                                var response2 = new HttpHelper().GetHtml(request2);

                                dynamic json2 = JSON.DynamicParse(response2.Html);
                                if (null != json2 && null != json2.data && json2.data.result == "success")
                                {

                                    if(null!=json2.data.childs)
                                        foreach (dynamic child in json2.data.childs)
                                        {
                                            //子群
                                            if (chatRoom.Groups.Contains(child.groupjid)) continue;
                                            chatRoom.Groups.Add(child.groupjid, new ChildGroup(child.groupjid, child.groupname));
                                        }




                                    if(null != json2.data.members)
                                        foreach (dynamic member in json2.data.members)
                                        {
                                            Jid jid = new Jid(member.jid);
                                            // Occupants are keyed by bare JID, so entries
                                            // differing only in resource collapse to one occupant,
                                            // and the first one seen wins.
                                            string userName = jid.getBareJid();
                                            if (!chatRoom.Occupants.Contains(userName))
                                            {


                                                // The numeric affiliation maps as 10 to owner and 20
                                                // to admin. Any other value falls back to member, so
                                                // 30 or a missing field gives "member".
                                                string affiliation = "member";
                                                if (member.affiliation == 10)
                                                    affiliation = "owner";
                                                else if (member.affiliation == 20)
                                                    affiliation = "admin";
                                                chatRoom.Occupants.Add(userName, new Occupant(userName, member.name, affiliation, ""));
                                            }
                                        }
                                }
                                else
                                {
                                    // A failed member query still leaves the room registered with
                                    // its name and parent flag, but with no children or occupants.
                                    Loger.Info("查询子群列表失败：" + response2.Html);
                                }
                            }
                        }
                }
                else
                {
                    Loger.Info("查询父群接口访问失败：" + response.Html);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, so groups after the failing one are skipped. Rooms
                // already filled keep their data.
                Loger.Error("QueryParentGoups_DoWork", ex);
            }
        }

    }
}
