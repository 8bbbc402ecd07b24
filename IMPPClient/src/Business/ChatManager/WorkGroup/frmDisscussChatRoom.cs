/*
 * Chat window for a discussion group, built on frmReserveChatRoom with an empty third constructor
 * argument. The constructor tags the group type, titles the window with the room name, and hides
 * the left panel, the group notice, file management and group settings. OnLoad shows the
 * member-add button once base loading has finished.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IMPP.Client.Core;
using IMPP.Common;
using IMPP.Helper;
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business;
using IMPP.Client.Core.FileTransferEngine;
using IMPP.Client.Business.MessageFetchBack.Controls;
using IMPP.Client.Business.MessageReceipt;
using IMPP.Client.Core.MessageEngine;
using IMPP.Model;
using com.vision.smack;
using com.vision.smack.packet;
using com.vision.smack.muc;
using RalreRio;
using System.Drawing.Imaging;
using SELTEVIK.IMPP.DAL;
using IMPP.Interface;
using ThoughtWorks.QRCode.Codec;
using IMPP.Client.Forms;
using IMPP.Cef4CSharp;
using IMPP.Client.Business.ChatManager;

namespace IMPP.Client.Business.ChatManager.WorkGroup
{
    /// <summary>
    ///  讨论组聊天窗体
    /// </summary>
    public partial class frmDisscussChatRoom : frmReserveChatRoom
    {
        public frmDisscussChatRoom(ChatRoom p_chatRoom, List<UserInfo> userInfoList)
            : base(p_chatRoom, userInfoList,"")
        {
            InitializeComponent();
            this.GroupType = "讨论组";
            this.Text = _chatRoom.Name;
            // The left panel is hidden three ways: collapsed, given zero width and made invisible.
            splitContainer1.Panel1Collapsed = true;
            splitContainer1.SplitterDistance = 0;
            splitContainer1.Panel1.Visible = false;
            this.ucGroupNotice1.Visible = false;
            this.toolBtnFileManage.Visible = false;
            this.toolBtnWorkGroupSet.Visible = false;
            this.skinWTxtBoxQuery.WaterText = "搜索讨论组成员";
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This is set after base.OnLoad so that it overrides any visibility the base load
            // applied.
            toolBtnMemberAdd.Visible = true;
        }
        /// <summary>
        /// Disposes the container created in this class's InitializeComponent, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
