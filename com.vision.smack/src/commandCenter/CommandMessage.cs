using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack.commandCenter
{
    /// <summary>
    /// 通知命令消息：正文为 {"AppId":"cmdsender…|app.systemmessage…|app.onlinemessage…","Title":..,"Body":..}。
    /// Body 为命令对象时，其中的 Command、Parameters、CommandSender 即命令本身。
    /// </summary>
    public class CommandMessage : XmppMessage
    {
        private bool _parsed;
        private string _appId;
        private string _title;
        private string _messageBody;
        private string _command;
        private dynamic _parameters;
        private string _commandSender;

        public CommandMessage(string p_id, string p_from, string p_to, string p_type)
            : base(p_id, p_from, p_to, p_type)
        {
        }

        /// <summary>离线收到</summary>
        public bool IsOfflineMsg { get; set; }

        /// <summary>来自子群时的父群</summary>
        public string ParentGroupJid { get; set; }

        /// <summary>已被某个监听者处理</summary>
        public bool Handled { get; set; }

        public string AppId { get { Parse(); return _appId; } set { Parse(); _appId = value; } }

        public string Title { get { Parse(); return _title; } set { Parse(); _title = value; } }

        /// <summary>Body 的文本（对象时为其 JSON）</summary>
        public string MessageBody { get { Parse(); return _messageBody; } set { Parse(); _messageBody = value; } }

        public string Command { get { Parse(); return _command; } set { Parse(); _command = value; } }

        public dynamic Parameters { get { Parse(); return _parameters; } set { Parse(); _parameters = value; } }

        /// <summary>发出命令的用户；Body 未给出时为消息发送者。</summary>
        public string CommandSender { get { Parse(); return _commandSender ?? from; } set { Parse(); _commandSender = value; } }

        /// <summary>第一次读写上面的字段时从正文 JSON 取值（之后的赋值覆盖它）。</summary>
        private void Parse()
        {
            if (_parsed)
            {
                return;
            }
            _parsed = true;
            if (body == null || string.IsNullOrEmpty(body.text))
            {
                return;
            }
            try
            {
                dynamic json = IMPP.Common.Json.Json.DynamicParse(body.text);
                if (json == null)
                {
                    return;
                }
                _appId = json.AppId;
                _title = json.Title;
                object inner = json.Body;
                if (inner is string)
                {
                    _messageBody = (string)inner;
                    return;
                }
                if (inner == null)
                {
                    return;
                }
                dynamic command = inner;
                _command = command.Command;
                _parameters = command.Parameters;
                _commandSender = command.CommandSender;
                var serializer = new JavaScriptSerializer();
                _messageBody = serializer.Serialize(((IDictionary<string, object>)serializer.DeserializeObject(body.text))["Body"]);
            }
            catch (Exception ex)
            {
                Loger.Error("CommandMessage.Parse", ex);
            }
        }
    }

    public delegate void CommandArrivedHandler(CommandMessage p_command);

    /// <summary>命令处理者（由客户端的命令分发器逐个调用）</summary>
    public interface ICommandProcessor
    {
        void ProcessCommand(CommandMessage command);
    }

    /// <summary>
    /// 通知命令管理器：把 CommandMessage 交给 CommandArrived。
    /// </summary>
    public class CommandMessageManager : Manager
    {
        public event CommandArrivedHandler CommandArrived;

        public CommandMessageManager(XMPPConnection p_conn)
            : base(p_conn)
        {
        }

        public override void ProccessPacket(Packet p_packet)
        {
            CommandArrivedHandler handler = CommandArrived;
            if (p_packet is CommandMessage && !"error".Equals(p_packet.type) && handler != null)
            {
                handler((CommandMessage)p_packet);
            }
        }
    }
}
