/*
 * Context-menu item that runs a plugin's group action on a chat room supplied beforehand through
 * SetChatRoom. On click it resolves the room's occupants to user records and drops any that are
 * null, that have a null or empty Id, or that match the signed-in user's Id. It sorts the rest by
 * Name and passes them with Command to the plugin. It then shows the returned form, or brings an
 * open form of the same type for this room to the front.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.Interface;
using IMPP.UI;
using com.vision.smack.muc;
using IMPP.Model;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class GroupContextMenuItem : ToolStripMenuItem
    {
        public AbsPlugin MainPluginObject;
        public string Command { get; set; }
        private ChatRoom mChatRoom;

        public void SetChatRoom(ChatRoom pChatRoom)
        {
            mChatRoom = pChatRoom;
        }

        /// <summary>
        /// SetChatRoom must be called before the item is clicked, because mChatRoom is used here
        /// without a check.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            var members = new string[mChatRoom.Occupants.Count];
            mChatRoom.Occupants.Keys.CopyTo(members, 0);
            List<UserInfo> tUserInfos = new List<UserInfo>();
            UserInfo tMyUserInfo = IMPPManager.Instance.UserInfo;
            for (int i = 0; i < members.Length; i++)
            {
                var u = UserInfoManager.getUserInfo(members[i], true);
                if (null != u && u.Id != null && u.Id != "" && tMyUserInfo.Id != u.Id)
                {
                    tUserInfos.Add(u);
                }
            }

            if (tUserInfos != null && tUserInfos.Count >= 0)
            {
                var tCCSkin = MainPluginObject.DoGroupAction(Command, tUserInfos.OrderBy(x => x.Name).ToList().ToArray());
                if (tCCSkin != null)
                {
                    var tCCSkinForm = CommMethod.GetOpenFormByChatRoom(tCCSkin.GetType().FullName, mChatRoom);
                    if (tCCSkinForm == null)
                    {
                        tCCSkin.ToUserInfo = mChatRoom;
                        tCCSkin.Show();
                    }
                    else
                    {
                        tCCSkinForm.BringToFront();
                    }
                }
            }
        }
    }
}
