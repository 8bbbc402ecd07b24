/*
 * Builds the XML payloads for the TCP file-transfer messages, each inside the same fixed wrapper.
 * TCPFileMessage puts the file's guid, name and size as escaped JSON in a tcp element.
 * TCPNotifyMessage sends the wrapper with an empty tcp element. TCPOnlineToOfflineMsg and
 * TCPResponseMsg each build a TCPNotifyJson once, in the constructor, and append its JSON text
 * into a tcpnotify or tcp element.
 */
using com.vision.smack.packet.TCPManage;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using Utilities.Lib.Base.NLog;

namespace com.vision.smack.packet.TCPManage
{
  /// <summary>
  /// Announces a file by guid, name and size. All three are given to the constructor and read again
  /// each time getChildElementXML runs.
  /// </summary>
  public  class TCPFileMessage : XmppMessage
    {
        public string FileGuid { get; set; }
        public string FileName { get; set; }
        public long FileSize { get; set; }
        public TCPFileMessage(string p_id, string p_from, string p_to, string p_type,string guid,string name,long size)
            : base(p_id, p_from, p_to, p_type)
        {
            this.FileGuid = guid;
            this.FileName = name;
            this.FileSize = size;
        }

        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();
            // The fixed header, then the file's guid, name and size as JSON text in the tcp element
            // (escaped, as a name may hold '<' or '&').
            sb.Append("<ralderia xmlns=\"ralderia.im\" type=\"10\" ctype=\"0\" sendtime=\"\" version=\"\"><alert type=\"0\"/>");
            sb.Append("<tcp xmlns=\"urn:xmpp:tcp\">");
            // The properties are read when the XML is built, so changes made after construction
            // appear in the sent text. The JSON member names follow the anonymous type: FileGuid,
            // FileName and FileSize.
            sb.Append(System.Security.SecurityElement.Escape(IMPP.Common.Json.Json.WebScriptSerializeObject(new { FileGuid, FileName, FileSize })));
            sb.Append("</tcp>");
            sb.Append("</ralderia>");
            string xml = sb.ToString();
            return xml;
        }
    }

    /// <summary>
    /// Data object shared by the notify and response messages. Its JSON form, produced by ToString,
    /// is appended to their XML directly, without the escaping TCPFileMessage applies.
    /// </summary>
    [DataContract]
    public class TCPNotifyJson
    {
        [DataMember]
        public string IP { get; set; }

        [DataMember]
        public string Port { get; set; }

        [DataMember]
        public string MsgGuid { get; set; }

        [DataMember]
        public string Status { get; set; }

        /// <summary>
        /// The override lets getChildElementXML append the object straight into the StringBuilder.
        /// </summary>
        public override string ToString()
        {
            return IMPP.Common.Json.Json.ParseToString(this);
        }
    }
    /// <summary>
    /// Has no fields of its own; its payload is always the constant wrapper with an empty tcp
    /// element.
    /// </summary>
    public class TCPNotifyMessage : XmppMessage
    {
        public TCPNotifyMessage(string p_id, string p_from, string p_to, string p_type)
            : base(p_id, p_from, p_to, p_type)
        {

        }

        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();
            // The same fixed header as the file message with an empty tcp element; this class adds
            // no data of its own.
            sb.Append("<ralderia xmlns=\"ralderia.im\" type=\"10\" ctype=\"0\" sendtime=\"\" version=\"\"><alert type=\"0\"/>");
            sb.Append("<tcp xmlns=\"urn:xmpp:tcp\">");
            sb.Append("</tcp>");
            sb.Append("</ralderia>");
            string xml = sb.ToString();
            return xml;
        }
    }

    #region 返回消息
    /// <summary>
    /// Sends a transfer status back inside a tcpnotify element. Status accepts any string, and the
    /// two constants below provide the values defined here.
    /// </summary>
    public class TCPOnlineToOfflineMsg : XmppMessage
    {
        public string IP { get; set; }
        public string Port { get; set; }
        public string MsgGuid { get; set; }

        public  const string OnlineToOffline = "1";//在线文件转离线文件
        public  const string CancelSend = "0";//取消发送
        public string Status { get; set; }
        /// <summary>
        /// Snapshot of the constructor arguments. getChildElementXML serialises this object, not
        /// the public properties, so later changes to IP, Port, MsgGuid or Status do not reach the
        /// sent payload.
        /// </summary>
        private TCPNotifyJson _json;
        public TCPOnlineToOfflineMsg(string p_id, string p_from, string p_to, string p_type, string ip, string port, string msgGuid,string status)
            : base(p_id, p_from, p_to, p_type)
        {
            IP = ip;
            Port = port;
            MsgGuid = msgGuid;
            Status = status;
            _json = new TCPNotifyJson()
            {
                IP = ip,
                Port = port,
                MsgGuid = msgGuid,
                Status = status

            };
        }

        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<ralderia xmlns=\"ralderia.im\" type=\"10\" ctype=\"0\" sendtime=\"\" version=\"\"><alert type=\"0\"/>");
            // This class uses a tcpnotify element with its own namespace, whereas TCPResponseMsg
            // uses a tcp element.
            sb.Append("<tcpnotify xmlns=\"urn:xmpp:tcpnotify\">");
            sb.Append(_json.ToString());
            sb.Append("</tcpnotify>");
            sb.Append("</ralderia>");
            string xml = sb.ToString();
            return xml;
        }
    }
    #endregion

    #region 消息响应
    /// <summary>
    /// Response carrying IP, Port and MsgGuid. Status is never set in its JSON object.
    /// </summary>
    public class TCPResponseMsg : XmppMessage
    {
        public string IP { get; set; }
        public string Port { get; set; }
        public string MsgGuid { get; set; }
        /// <summary>
        /// Follows the same snapshot rule as TCPOnlineToOfflineMsg: later changes to the public
        /// properties are not sent.
        /// </summary>
        private TCPNotifyJson _json;
        public TCPResponseMsg(string p_id, string p_from, string p_to, string p_type, string ip, string port, string msgGuid)
            : base(p_id, p_from, p_to, p_type)
        {
            IP = ip;
            Port = port;
            MsgGuid = msgGuid;
            _json = new TCPNotifyJson()
            {
                IP = ip,
                Port = port,
                MsgGuid = msgGuid

            };

        }

        public override string getChildElementXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<ralderia xmlns=\"ralderia.im\" type=\"10\" ctype=\"0\" sendtime=\"\" version=\"\"><alert type=\"0\"/>");
            // Uses the same wrapper and tcp element as TCPFileMessage, but the JSON holds IP, Port
            // and MsgGuid instead of the file fields.
            sb.Append("<tcp xmlns=\"urn:xmpp:tcp\">");
            sb.Append(_json.ToString());
            sb.Append("</tcp>");
            sb.Append("</ralderia>");
            string xml = sb.ToString();
            return xml;
        }
    }
    #endregion
}
