/*
 * Handles incoming recall commands for files and chat messages that arrive through the command
 * dispatcher. The shared instance registers itself with the dispatcher when it is built, so it
 * only starts receiving commands once GetInstance or the constructor has run. File recalls are
 * handed to two file managers; message recalls either replace the stored text or delete the stored
 * file record, depending on what FetchBackMessage reports. Both paths then raise FetchBackEvent
 * with the recalled ID. Recalled message IDs accumulate in msgIdList, and any exception is logged
 * instead of being propagated to the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IMPP.Client.Framework.DataBase.ChatRecord;
using IMPP.Client.Core.MessageEngine;
using IMPP.Model.ChatRecord;
using SELTEVIK.IMPP.DAL;
using com.vision.smack.commandCenter;
using System.Security.Policy;
using com.vision.smack;

namespace IMPP.Client.Business.MessageFetchBack
{
    public class FetchBackProcessor : ICommandProcessor
    {
        #region 全局定义

        /// <summary>
        /// FetchBackProcessor
        /// </summary>
        private static FetchBackProcessor _instance;

        /// <summary>
        /// Raised with a null sender after each handled recall; the args carry the recalled ID and
        /// the raw command.
        /// </summary>
        public event FetchBackEventHandler FetchBackEvent;

        /// <summary>
        /// Lazily creates the shared instance, which also registers it with the dispatcher through
        /// the constructor.
        /// </summary>
        public static FetchBackProcessor GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FetchBackProcessor();
            }
            return _instance;
        }

        #endregion

        /// <summary>
        /// Only added to, never cleared here, so repeated recalls of one ID appear more than once.
        /// </summary>
        private List<string> msgIdList = new List<string>();

        #region 构造函数

        /// <summary>
        /// Every instance registers itself, so each extra instance built outside GetInstance also
        /// receives commands.
        /// </summary>
        public FetchBackProcessor()
        {
            CommandDispatcher.GetInstance().AddCommandListener(this);
        }

        #endregion

        #region ICommandProcessor 成员

        public void ProcessCommand(CommandMessage command)
        {
            try
            {
                //解析命令的类型
                if (command.Command == null || command.Parameters == null) return;

                switch (command.Command)
                {

                    case "FILEBACK"://接收对方通知撤回文件
                    case "GROUP_FILEBACK"://接收对方通知撤回群文件
                        // The file manager runs first, then the share manager, and subscribers are
                        // notified last.
                        FetchBackFileManager.GetInstance().ProcessFileFetchBack(command);
                        WorkGroupFileShareManager.GetInstance().WorkGroupFileShareManager_FetchBackEvent(command);
                        if (FetchBackEvent != null)
                        {
                            FetchBackEventArgs e = new FetchBackEventArgs();
                            // For file recalls the file ID is what subscribers receive as the
                            // message GUID.
                            e.MessageGUID = command.Parameters.fileId;
                            e.Command = command;
                            FetchBackEvent(null, e);
                        }

                        break;
                    case "MESSAGEBACK":
                    case "GROUP_MESSAGEBACK":
                        string messageGUID = command.Parameters.Messageid;//被撤回的消息ID

                        if (command.Command.Equals("MESSAGEBACK"))
                        {
                            Jid curJid = new Jid(command.from);
                            string fromJid = curJid.getBareJid();
                            // A true result sends the record down the delete path; a false result
                            // sends it down the text-replacement path.
                            bool revocation = FetchBackMessage.GetInstance().RecvMessageFileFetchBack(command);

                            //非自己发送的撤回消息，修改消息状态并替换消息内容
                            if (fromJid != IMPPManager.Instance.UserInfo.Jid && !revocation)
                            {
                                //修改撤回消息
                                ChatRecordDbHelper.FetchBackFileMessage(messageGUID, "对方已撤回了这条消息", MsgType.SINGLE);
                            }
                            //撤回文件信息
                            if (fromJid != IMPPManager.Instance.UserInfo.Jid & revocation)
                            {
                                IMPPDAL.Instance.DeleteFetchedFileMessage(messageGUID, MsgType.SINGLE);
                            }

                            //保证离线消息被覆盖
                            if (command.IsSyncMsg)
                            {
                                // Synced recalls blank the text whatever the sender, so a recall
                                // made by this user on another device still overwrites the stored
                                // message.
                                ChatRecordDbHelper.FetchBackFileMessage(messageGUID, null, MsgType.SINGLE);
                            }
                            msgIdList.Add(messageGUID);
                        }
                        else
                        {
                            // In group commands the resource part of the sender address is itself
                            // parsed as a Jid to get the member's bare Jid.
                            Jid curJid = new Jid(command.from);//群内某用户发过来的可撤回消息
                            Jid tempJid = new Jid(curJid.Resource);
                            string fromJid = tempJid.getBareJid();
                            bool revocation = FetchBackMessage.GetInstance().RecvMessageFileFetchBack(command);
                            //非自己发送的撤回消息，替换消息内容
                            if (!revocation)
                            {
                                // The user's own recall gets null text and anyone else's gets the
                                // notice.
                                string fetchBackTxt = fromJid != IMPPManager.Instance.UserInfo.Jid ? "对方已撤回了这条消息" : null;//修改撤回消息
                                ChatRecordDbHelper.FetchBackFileMessage(messageGUID, fetchBackTxt, MsgType.GROUP);//替换消息内容
                            }
                            //撤回文件信息
                            if (revocation)
                            {
                                // Unlike the single-chat path, group file records are deleted
                                // regardless of who recalled them.
                                IMPPDAL.Instance.DeleteFetchedFileMessage(messageGUID, MsgType.GROUP);
                            }
                            msgIdList.Add(messageGUID);
                        }
                        if (FetchBackEvent != null)
                        {
                            FetchBackEventArgs e = new FetchBackEventArgs();
                            e.MessageGUID = messageGUID;
                            e.Command = command;
                            FetchBackEvent(null, e);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (NullReferenceException nullEx)
            {
                Utilities.Lib.Base.NLog.Loger.Error(nullEx);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }
        #endregion
    }
}
