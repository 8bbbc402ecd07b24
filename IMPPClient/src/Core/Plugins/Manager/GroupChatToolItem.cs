/*
 * Builds a group-chat toolbar button for a plugin and runs the plugin's group actions when it is
 * clicked. GetToolStripButtonInstance loads the icon from IconPath, falls back to a default image
 * on any load error, and stores the chat room in the button's Tag. The click handler reads the
 * room back from Tag and resolves its occupants to user records. It passes them, sorted by name,
 * to the plugin and then shows the returned form or brings an existing one to the front. After
 * that it also passes the room's bare JID and name to the plugin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using IMPP.Common;
using IMPP.Interface;
using com.vision.smack.muc;
using IMPP.UI;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Core.Plugins.Deployer;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class GroupChatToolItem
    {
        public AbsPlugin MainPluginObject;
        public string Command { get; set; }
        public string MenuName { get; set; }
        public string IconPath { get; set; }
        public string TempChartFlag { get; set; }
        public string TransferData { get; set; }//传递给插件商城的数据

        public List<string> Condition { get; set; }

        public String OptPcUrl { get; set; }
        public String OptType { get; set; }//当前打开类型，则微应用的窗口以何种方式打开

        public ToolStripButton GetToolStripButtonInstance(ChatRoom pChatRoom)
        {
            Image tImage = null;
            try
            {
                // The whole file is read into a byte array first, so the image decodes from memory
                // rather than from an open file handle. Any exception, whether an IO error or
                // something else such as a null path, is logged and replaced by the default image.
                tImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(this.IconPath)) { Position = 0 });
            }
            catch (IOException ex)
            {
                Loger.Error(ex);
                tImage = PluginDefaultValue.DefaultImage;
            }
            catch (Exception exception)
            {
                Loger.Error(exception);
                tImage = PluginDefaultValue.DefaultImage;
            }

            // Name is set to the plugin ID and Tag to the chat room. fTsb_Click relies on Tag
            // holding a ChatRoom.
            var tsbItem = new ToolStripButton
            {
                Name = MainPluginObject.PluginID,
                Image = tImage,
                ToolTipText = MenuName,
                Tag = pChatRoom,
                AutoSize = false,
                Width = 26,
                Height = 28,
                Margin = new Padding(13, 5, 0, 5),
                ImageScaling = ToolStripItemImageScaling.None,
                DisplayStyle = ToolStripItemDisplayStyle.Image
            };
            tsbItem.Click += fTsb_Click;

            return tsbItem;
        }

        private void fTsb_Click(Object sender, EventArgs e)
        {
            var tsi = sender as ToolStripItem;
            var chat = (ChatRoom)tsi.Tag;

            // 获取群成员
            var members = new string[chat.Occupants.Count];
            // The array is sized from Occupants.Count and then filled with the occupant keys,
            // which are the identifiers looked up below.
            chat.Occupants.Keys.CopyTo(members, 0);

            //根据群成员的名称查询出详细

            List<UserInfo> tUserInfos = new List<UserInfo>();
            UserInfo tMyUserInfo = IMPPManager.Instance.UserInfo;
            for (int i = 0; i < members.Length; i++)
            {
                var u = UserInfoManager.getUserInfo(members[i], true);
                // Occupants that resolve to null are skipped, as is the signed-in user's own
                // UserInfo object, which is matched by reference.
                if (null != u && tMyUserInfo != u)
                {
                    tUserInfos.Add(u);
                }
            }


            if (tUserInfos != null && tUserInfos.Count >= 0)
            {
                // A non-empty TransferData is sent in place of Command. For example, if
                // TransferData is null or empty, Command itself goes to DoGroupAction.
                string tempData = String.IsNullOrEmpty(TransferData) ? Command : TransferData;
                var tCCSkin = MainPluginObject.DoGroupAction(tempData, tUserInfos.OrderBy(x => x.Name).ToList().ToArray());
                if (tCCSkin != null)
                {
                    // If a form of the same type is already open for this room, that form is
                    // brought to the front and the newly returned one is not shown.
                    var tCCSkinForm = CommMethod.GetOpenFormByChatRoom(tCCSkin.GetType().FullName, chat);
                    if (tCCSkinForm == null)
                    {
                        tCCSkin.ToUserInfo = chat;
                        tCCSkin.BringToFront();
                        tCCSkin.Show();
                    }
                    else
                    {
                        tCCSkinForm.BringToFront();
                    }
                }
            }

            // This call runs after the member action whether or not a form came back. It always
            // uses Command, never TransferData.
            MainPluginObject.DoGroupActionWithGroupInfo(Command, chat.ChatRoomJid.getBareJid(), chat.Name);
        }
    }
}
