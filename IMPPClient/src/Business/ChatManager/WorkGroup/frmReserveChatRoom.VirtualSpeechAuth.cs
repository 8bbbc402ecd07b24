/*
 * Decides whether the current user may speak in a reserve chat room. The user is allowed if their
 * JID matches any occupant, or if the room has no groups. Otherwise it posts the room's bare JID
 * and the user's JID to a work-group HTTP service, then checks the returned child groups against
 * the room's groups. On a match, the group's JID and name are written onto the shared _chatRoom
 * object. Errors are logged and count as no permission.
 */
using System;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using System.Windows.Forms;

using com.vision.smack.muc;
using com.vision.smack.packet;

using IMPP.Common;
using IMPP.Client.Business.ChatManager.BaseControl;
using IMPP.Client.Business.MultiAVManage.Classes;
using IMPP.Client.Business.WorkGroupManage.Classes;
using IMPP.Client.Controls;
using IMPP.Client.Controls.Classes;
using IMPP.Client.utils;


namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    /// <summary>
    /// 聊天窗口   
    /// </summary>
    public partial class frmReserveChatRoom : frmChatRoom, IMultiplayerAVUI
    {

        /// <summary>
       /// 是否有虚拟发言权限
       /// </summary>
       /// <returns></returns>
       private bool GetVirtualSpeechAuth()
       {
           try
           {
               bool isSpeechAuthJid = false;

               //虚拟会议主持人直接判定拥有发言权限
               foreach (Occupant item in _chatRoom.Occupants.Values)
               {
                   // Any occupant whose Jid equals the logged-in user's Jid grants permission at
                   // once; the occupant's role is not checked.
                   if (item.Jid == IMPPManager.Instance.UserInfo.Jid)
                   {
                       return true;
                   }                   
               }
               //虚拟群的默认所有权限都开启，可以发言
               if (_chatRoom.Groups.Count == 0)
               {
                   // With no groups there is nothing to look up, so no server call is made.
                   return true;
               } 
               else
               {
                   string httpName = WorkGroupManageHttp.Address;
                   string strUrl = string.Format("{0}/ifim/muc/groupRelation/queryChildMemberSpeechAuth", httpName);
                   string strPostData = string.Format("parentGroupJid={0}&childMemberJid={1}", _chatRoom.ChatRoomJid.getBareJid(), IMPPManager.Instance.UserInfo.Jid);
                   HttpItem item = ServiceManager.GetHttpItem(strUrl, "POST", strPostData);
                   HttpHelper hh = new HttpHelper();
                   HttpResult result = hh.GetHtml(item);
                   dynamic jsonRes = JSON.DynamicParse(result.Html);

                   // Only a body whose data.result is "success" is examined; any other reply is
                   // logged with its raw text and returns false.
                   if (jsonRes != null && jsonRes.data != null && jsonRes.data.result == "success")
                   {
                       if (jsonRes.data.authGroupJids != null)
                       {
                           foreach (dynamic authGroup in jsonRes.data.authGroupJids)
                           {
                               // The first returned child group that is also a key in Groups wins,
                               // and the remaining entries are skipped.
                               if (!String.IsNullOrEmpty(authGroup.childGroupJid) && _chatRoom.Groups.ContainsKey(authGroup.childGroupJid))
                               {
                                   isSpeechAuthJid = true;
                                   _chatRoom.HasSpeechAuthJid = authGroup.childGroupJid;
                                   _chatRoom.HasSpeechAuthName = authGroup.childGroupName;
                                   break;
                               }
                           }
                       }
                   }
                   else
                   {
                       Utilities.Lib.Base.NLog.Loger.Info("查询发言权限失败：" + result.Html);
                   }

                   return isSpeechAuthJid;
               }            
               
           }
           catch (Exception ex)
           {
               Utilities.Lib.Base.NLog.Loger.Error("GetVirtualSpeechAuth", ex);
               // Exceptions, such as a failed request or unparsable JSON, also mean no permission.
               return false;
           }
       }
    }
}
