/*
 * Creates discussion groups on the server and joins the local client to each new chat room. There
 * are three public entry points: one shows a contact picker capped by maxUsers, one takes a ready
 * user list, and both run CreateGroup on a thread-pool task; the third hands users plus a separate
 * JID list to a BackgroundWorker. Both paths call GroupHandle.CreateGroup, save the group id
 * locally, get and join the ChatRoom, set its owner and name, and write a server log entry,
 * keeping MucManager.SyncGroupLock reset while they work. The task path announces the room through
 * MucManager.RaiseNewChatRoomCreated, and the worker path through CreateSucceed once the worker
 * completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using com.vision.smack;
using com.vision.smack.muc;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.RosterContacts;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Operate;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.UI;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.ServerLog;


namespace IMPP.Client.Business.WorkGroupManage.Classes
{
    public class DisscussChatRoomManage
    {
        /// <summary>
        /// Raised only on the BackgroundWorker path, from RunWorkerCompleted, and only when a room
        /// was produced and the JID list is non-null and non-empty; the list is the one passed to
        /// CreateDiscussGroup, carried through unchanged.
        /// </summary>
        public event Action<ChatRoom, List<string>> CreateSucceed;

        /// <summary>
        /// Used both as the picker's limit and as the count check in CreateDisscussGroup; with 50
        /// contacts selected, 50 &gt; 49 shows the warning and nothing is created.
        /// </summary>
        private int maxUsers = 49;

        private string type = "discussion";

        /// <summary>
        /// Expects e.Argument to be the two-item list built by CreateDiscussGroup: item 0 the users
        /// whose Jids are sent to the server, item 1 the JID list returned untouched in e.Result.
        /// </summary>
        private void CreateDiscussWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var list = (List<object>)e.Argument;

                List<UserInfo> userInfoList = (List<UserInfo>)list[0];

                var userJIDList = (List<string>)list[1];

                // Reset before the server call and Set in the finally block, so the lock is
                // released whether creation succeeds, returns early or throws.
                IMPPManager.Instance.MucManager.SyncGroupLock.Reset();

                var handle = new GroupHandle();
                var groupEntity = handle.CreateGroup(GroupType.discussion, userInfoList.Select(n => n.Jid).ToList());

                // A null reply or a state other than "1" ends the work with e.Result left unset.
                if (groupEntity == null || groupEntity.state != "1")
                    return;

                // The group is stored locally before the room is fetched and joined.
                IMPPDAL.Instance.SaveGroupInfomation(new Jid(groupEntity.data.id), "INSTANT", false);

                var chatRoom = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, groupEntity.data.id, groupEntity.data.name, "INSTANT") as ChatRoom;
                chatRoom.join(IMPPManager.Instance.Connection.Jid.getChatRoomNick(), IMPPManager.Instance.LastActivitySenconds);

                chatRoom.OwnerJid = IMPPManager.Instance.UserInfo.Jid;
                chatRoom.Name = groupEntity.data.name;
                ServerLog.ServerLog.InsertLog(string.Format("创建讨论组成功（{0}）", chatRoom.Name), "1", "info", "INSERT", "", "0");

                // Same two-item shape as the argument, with the joined ChatRoom in place of the
                // user list.
                e.Result = new List<object> { chatRoom, userJIDList };
            }
            catch (Exception ex)
            {
                Loger.Error("CreateDiscussWorker_DoWork", ex);
            }
            finally
            {
                IMPPManager.Instance.MucManager.SyncGroupLock.Set();
            }
        }

        private void CreateDiscussWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // When DoWork ended early or threw, e.Result is null; indexing the list then
                // throws, the catch below logs it, and CreateSucceed is not raised.
                var list = (List<object>)e.Result;

                ChatRoom groupChatRoom = (ChatRoom)list[0];

                var userJIDList = (List<string>)list[1];

                if (CreateSucceed != null && groupChatRoom != null && userJIDList != null && userJIDList.Count > 0)
                    CreateSucceed.Invoke(groupChatRoom, userJIDList);
            }
            catch (Exception ex)
            {
                Loger.Error("CreateDiscussWorker_RunWorkerCompleted", ex);
            }
        }

        public void CreateDisscussGroup()
        {

            // The picker is limited to maxUsers; only a DialogResult.OK continues.
            var frm = new FrmSelectContacts(maxUsers, true, true, false, false, null, null, false, null, true, false, false, false, false, true, null);

            if (frm.ShowDialog() != DialogResult.OK)
                return;

            var userInfoList = frm.SelectUserInfoList;

            if (userInfoList.Count > maxUsers)
            {
                MessageBoxEx.Show("讨论组上限为50人！ ", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
            }

            // Creation runs on a thread-pool task so the dialog's caller is not blocked; errors
            // are logged, not shown.
            Task.Factory.StartNew(() =>
                                  {
                                      try
                                      {
                                          CreateGroup(userInfoList);
                                      }
                                      catch (Exception er)
                                      {
                                          Loger.Error(er);
                                      }
                                  });
        }

        public void CreateDisscussGroup(List<UserInfo> userInfoList)
        {
            Task.Factory.StartNew(() =>
                                  {
                                      try
                                      {
                                          CreateGroup(userInfoList);
                                      }
                                      catch (Exception er)
                                      {
                                          Loger.Error(er);
                                      }
                                  });
        }

        public void CreateDiscussGroup(List<UserInfo> userInfoList, List<string> userJIDList)
        {
            //启动一个Worker线程来执行创建操作
            List<object> list = new List<object> { userInfoList, userJIDList };

            // A new worker is created per call. When started from the UI thread,
            // RunWorkerCompleted, and so CreateSucceed, runs back on that thread.
            BackgroundWorker createDiscussWorker = new BackgroundWorker();
            createDiscussWorker.DoWork += CreateDiscussWorker_DoWork;
            createDiscussWorker.RunWorkerCompleted += CreateDiscussWorker_RunWorkerCompleted;
            createDiscussWorker.RunWorkerAsync(list);
        }

        /// <summary>
        /// Same steps as CreateDiscussWorker_DoWork, but it announces the room through
        /// MucManager.RaiseNewChatRoomCreated instead of returning it. It returns false only on a
        /// failed server reply.
        /// </summary>
        bool CreateGroup(List<UserInfo> userInfoList)
        {
            try
            {
                IMPPManager.Instance.MucManager.SyncGroupLock.Reset();

                var handle = new GroupHandle();
                var groupEntity = handle.CreateGroup(GroupType.discussion, userInfoList.Select(n => n.Jid).ToList());

                if (groupEntity == null || groupEntity.state != "1")
                    return false;

                IMPPDAL.Instance.SaveGroupInfomation(new Jid(groupEntity.data.id), "INSTANT", false);

                var chatRoom = IMPPManager.Instance.MucManager.GetChat(IMPPManager.Instance.Connection, groupEntity.data.id, groupEntity.data.name, "INSTANT") as ChatRoom;
                chatRoom.join(IMPPManager.Instance.Connection.Jid.getChatRoomNick(), IMPPManager.Instance.LastActivitySenconds);

                chatRoom.OwnerJid = IMPPManager.Instance.UserInfo.Jid;
                chatRoom.Name = groupEntity.data.name;


                // Raised after owner and name are set, so subscribers see the filled-in room.
                IMPPManager.Instance.MucManager.RaiseNewChatRoomCreated(chatRoom, true);
                ServerLog.ServerLog.InsertLog(string.Format("创建讨论组成功（{0}）", chatRoom.Name), "1", "info", "INSERT", "", "0");
            }
            catch (Exception er)
            {
                Loger.Error(er);
            }
            finally
            {
                IMPPManager.Instance.MucManager.SyncGroupLock.Set();
            }

            return true;
        }
    }
}
