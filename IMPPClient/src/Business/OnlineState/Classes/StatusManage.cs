/*
 * Keeps the user's presence-status entries and answers incoming chat messages with an automatic
 * reply. GetInstance hands out one shared instance, which holds the current and previous status
 * models. Read, save, delete and update calls go straight to IMPPDAL.Instance. SendMessage is
 * called with a received message: when the current model exists, the sender is someone else and
 * StatusAnswer is 1, a background task builds a formatted reply through CreateMessage and sends it
 * over the IMPPManager connection after a delay.
 */
using SELTEVIK.IMPP.DAL;
using IMPP.Model.ChatRecord;
using System.Collections.Generic;
using com.vision.smack;
using com.vision.smack.filter;
using com.vision.smack.packet;
using com.vision.smack.status;
using IMPP.Client.Business.RosterContacts;
using com.vision.smack.util;

namespace IMPP.Client.Business.OnlineState.Classes
{
    internal class StatusManage
    {
        /// <summary>
        /// 单例实例
        /// </summary>
        private static StatusManage _instance;

        /// <summary>
        /// Previous status; the lastStatusModel getter creates an empty model on first read.
        /// </summary>
        private UserStatusModel _lastStatusModel;

        /// <summary>
        /// Current status; SendMessage reads this field directly, so while it is still null no
        /// auto-reply is sent, even though reading the property would have created a model.
        /// </summary>
        private UserStatusModel _userStatusModel;

        /// <summary>
        /// 取得本类的单例实例
        /// </summary>
        /// <returns>单例实例</returns>
        public static StatusManage GetInstance()
        {
            //如果_instance为空，那么创建实例，否则返回原有实例。
            if (_instance == null)
            {
                // Created on the first call and reused afterwards, so every caller shares the same
                // current and previous status models.
                _instance = new StatusManage();
            }
            return _instance;
        }

        public enum State
        {
            Online,//在线

            Away,//离开
        }


        /// <summary>
        /// Values stored in StatusAnswer; SendMessage replies only when the value equals 1, which
        /// is Answer.
        /// </summary>
        public enum Answer
        {
            /// <summary>
            /// 1.无人应答
            /// </summary>
            NoAnswer = 0,

            /// <summary>
            /// 2.有人应答
            /// </summary>
            Answer = 1,
        }

        /// <summary>
        /// 上一条保存状态数据
        /// </summary>
        public UserStatusModel lastStatusModel
        {
            get
            {
                if (_lastStatusModel == null)
                {
                    _lastStatusModel = new UserStatusModel();
                }
                return _lastStatusModel;
            }
            set
            {
                _lastStatusModel = value;
            }
        }

        /// <summary>
        /// 当前存储用户状态
        /// </summary>
        public UserStatusModel userStatusModel
        {
            get
            {
                // Lazy creation means the getter never returns null, but a field that has never
                // been read or set stays null.
                if (_userStatusModel == null)
                {
                    _userStatusModel = new UserStatusModel();
                }
                return _userStatusModel;
            }
            set
            {
                _userStatusModel = value;
            }
        }

        /// <summary>
        /// 获取用户状态
        /// </summary>
        /// <returns></returns>
        public List <UserStatusModel> StatusGet()
        {
            // Returns the list exactly as the DAL reads it; nothing is cached in this class, so
            // each call goes back to the DAL.
            return IMPPDAL.Instance.ReadUserStatusInformation();
        }



        /// <summary>
        /// 保存用户自定义状态
        /// </summary>
        /// <param name="userStatusModel">状态数据</param>
        public void StatusSet(UserStatusModel userStatusModel)
        {
            IMPPDAL.Instance.SaveStatusInfo(userStatusModel);
        }

        /// <summary>
        /// 删除用户状态
        /// </summary>
        /// <param name="id"></param>
        public void DeleteStatus(string id)
        {
            IMPPDAL.Instance.DeleteStatus(id);
        }


        /// <summary>
        /// 设置自动回复状态
        /// </summary>
        /// <param name="id">用户状态标识ID</param>
        /// <param name="statusAnswer">1.无人应答  2.有人应答</param>
        public void SetStatusAnswer(string id,int statusAnswer)
        {
            // The value is passed through unchanged; SendMessage treats 1 as reply-enabled.
            IMPPDAL.Instance.UpdateStatusAnswer(id, statusAnswer);
        }

        /// <summary>
        /// 设置自动回复内容
        /// </summary>
        /// <param name="id">用户状态标识ID</param>
        /// <param name="statusInformation">回复消息内容</param>
        public void SetStatusInformation(string id, string statusInformation)
        {
            IMPPDAL.Instance.UpdateStatusInformation(id, statusInformation);
        }


        /// <summary>
        /// 自动填充用户状态消息
        /// 通过用户发送消息来增加带出用户状态值
        /// </summary>
        /// <param name="chat">聊天人ID</param>
        /// <param name="message">取用户ID</param>
        public void SendMessage(Chat chat, XmppMessage message)
        {
            Jid jid = new Jid(message.from);

            if (_userStatusModel == null)
            {
                return;
            }

            StatusCachePool.GetInstance().GetStatus(chat.myJid.getBareJid());

            // Comparing bare JIDs ignores the resource part, so messages from the user's own other
            // logins get no reply.
            if (jid.getBareJid() != chat.myJid.getBareJid() && _userStatusModel.StatusAnswer == 1)
            {
                //启动异步线程发送消息
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    //自动回复在消息内容前  增加[自动回复] 标识。
                    string text = "[自动回复]" + _userStatusModel.Information;

                    System.Text.StringBuilder body = new System.Text.StringBuilder();

                    body.Append(text);

                    // The reply text is followed by a font block of semicolon-separated key=value
                    // settings between the #font# and #/font# markers.
                    body.Append("#font#");
                    body.Append("n=微软雅黑;");
                    body.Append("b=True;");
                    body.Append("i=False;");
                    body.Append("u=False;");
                    body.Append("s=11.25;");
                    body.Append("st=False;");
                    body.Append("v=False;");
                    body.Append("c=WindowText");
                    body.Append("#/font#");

                    // The cast requires a P2PChat; any other chat type throws inside the task and
                    // nothing is sent.
                    XmppMessage msg = CreateMessage((P2PChat)chat, message, body.ToString(),false,false);

                    // Only the body text is escaped, font block included, and the body is then
                    // replaced by a new Body holding the escaped string before the 1500 ms wait
                    // and the send.
                    var xmllbody = StringUtils.escapeForXML(msg.body.text);
                    msg.body = new XmppMessage.Body(xmllbody);

                    //延迟发送
                    System.Threading.Thread.Sleep(1500);

                    //发送消息
                    IMPPManager.Instance.Connection.send(msg.toXML());
                });
            }
        }

        /// <summary>
        /// 创建消息
        /// </summary>
        /// <param name="chat">聊天会话</param>
        /// <param name="message">往来消息</param>
        /// <param name="msgText">消息不带by标识前消息</param>
        /// <param name="isReceipt">是否回执消息</param>
        /// <param name="hasburn">是否阅后即焚</param>
        /// <returns></returns>
        private XmppMessage CreateMessage(P2PChat chat, XmppMessage message, string msgText, bool isReceipt, bool hasburn)
        {
            // The reply is built fresh from the chat using msgText and isReceipt, with null first
            // and last arguments, and replaces the incoming message passed in.
            message = chat.CreateXmppMessage(null, msgText, isReceipt, null);

            // When the chat's own and other JIDs compare equal and
            // RosterContactsManager.IsClientDevices is set, the reply is marked with
            // WINDOWS_MOBILE equipment.
            if (chat.myJid == chat.OtherJid && RosterContactsManager.IsClientDevices)
            {
                message.Equipment = EquipmentType.WINDOWS_MOBILE;
            }

            return message;
        }


       
    }
}
