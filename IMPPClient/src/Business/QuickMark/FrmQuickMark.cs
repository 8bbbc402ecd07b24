using System;
using System.Drawing;
using System.Windows.Forms;
using com.vision.smack.muc;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.QuickMark
{
    /// <summary>
    /// 二维码名片窗口：工作组或联系人的二维码（由 CreateQuickMark 按其 JID 生成）
    /// </summary>
    public static class FrmQuickMark
    {
        /// <summary>
        /// 打开工作组二维码窗口
        /// </summary>
        public static void OpenFrmQuickMarkGroupWindow(ChatRoom chatRoom)
        {
            if (chatRoom == null)
                return;
            Open(chatRoom.Name, chatRoom.ChatRoomJid.getBareJid(), "扫描二维码加入工作组");
        }

        /// <summary>
        /// 打开联系人二维码窗口
        /// </summary>
        public static void OpenFrmQuickMarkChatWindow(UserInfo userInfo)
        {
            if (userInfo == null)
                return;
            Open(userInfo.Name, userInfo.Jid, "扫描二维码添加联系人");
        }

        private static void Open(string name, string jid, string tip)
        {
            var form = new CCSkinMain
            {
                Text = name + " 的二维码",
                ClientSize = new Size(300, 300),
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false,
                StartPosition = FormStartPosition.CenterScreen,
                Font = new Font("微软雅黑", 9F)
            };
            var picQuickMark = new SkinPictureBox
            {
                BackColor = Color.Transparent,
                BackgroundImageLayout = ImageLayout.Zoom,
                Location = new Point(60, 50),
                Size = new Size(180, 180),
                BackgroundImage = CreateQuickMark.Create_QRCode(jid)
            };
            var lblTip = new SkinLabel
            {
                AutoSize = false,
                BackColor = Color.Transparent,
                TextAlign = ContentAlignment.MiddleCenter,
                Location = new Point(0, 240),
                Size = new Size(300, 24),
                Text = tip
            };
            form.Controls.Add(picQuickMark);
            form.Controls.Add(lblTip);
            form.Show();
        }
    }
}
