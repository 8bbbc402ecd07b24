/*
 * Parses raw XMPP stanza strings into typed packet objects: messages and their many subtypes, IQ
 * stanzas, presence, and command, plugin, burn-receipt and multi-party audio/video room messages.
 * Each public parser loads the string into an XmlDocument with its resolver cleared, reads id,
 * from, to and type from the root, then walks the root's children and builds or replaces its
 * result according to the element names it meets. paserMessage first runs CheckRalderia through
 * three small predicates to catch three special kinds, and it shares GetSendTime and
 * ConvertTimestampToDateTime with paserPluginMessage. Most failures are logged and returned as
 * null.
 */
using IMPP.Helper.Utils;
using com.vision.smack.packet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace com.vision.smack.util
{
    /// <summary>
    /// Holds only static parsers and helpers. The caller picks the parser that fits the stanza's
    /// root kind (message, iq, presence) or a custom shape. The parsers do not check the root
    /// element name themselves, apart from the CheckRalderia pre-checks in paserMessage.
    /// </summary>
    public class PacketUtils
    {
        /// <summary>
        /// Android-Timestamp转换
        /// </summary>
        /// <param name="timeValue"></param>
        /// <returns></returns>
        public static DateTime ConvertTimestampToDateTime(double timeValue)
        {
            // 获取 openfire 与本地时间差
            DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan);
            // The timestamp is read as milliseconds. For example, 90000 becomes a TimeSpan of 1
            // minute 30 seconds, which the next line adds to its base. A value beyond TimeSpan's
            // range makes FromMilliseconds throw OverflowException, and NaN makes it throw
            // ArgumentException.
            TimeSpan ts = TimeSpan.FromMilliseconds(timeValue);
            // The base is the Unix epoch moved forward by eight hours and built with
            // DateTimeKind.Unspecified, so the result carries no zone information and is never
            // converted to local time here. A timeValue of 0 returns that base itself, and
            // negative values give earlier times.
            return new DateTime(1970, 1, 1, 8, 0, 0, 0).Add(ts);
        }

        /// <summary>
        /// 获取发送时间
        /// </summary>
        /// <param name="ralderiaNode"></param>
        /// <param name="msgVersion"></param>
        /// <returns></returns>
        public static DateTime GetSendTime(XmlNode ralderiaNode, out double msgVersion)
        {
            // This is the fallback when the node has no usable sendtime: the current local clock
            // minus the offset held in UtilsDateTime.OpenfireTimeSpan. A null ralderiaNode makes
            // the next line throw NullReferenceException, which the callers in this class catch.
            DateTime SendTime = DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan); ;
            var sendTimeAttr = ralderiaNode.Attributes["sendtime"];
            msgVersion = 0;
            if (sendTimeAttr != null)
            {
                double sendTime = 0d;
                // Parsing follows the current culture's number format. A failed parse leaves
                // msgVersion at 0 and keeps the fallback time.
                if (double.TryParse(sendTimeAttr.Value, out sendTime))
                {
                    // The raw number also serves as the message version. For sendtime="1500" the
                    // version is 1500 and the time is the base plus 1.5 seconds.
                    msgVersion = sendTime;
                    SendTime = ConvertTimestampToDateTime(sendTime);
                }
            }

            return SendTime;
        }

        /// <summary>
        /// 从Xml节点获取属性并返回属性值
        /// </summary>
        /// <param name="node">Xml属性所属的Xml节点</param>
        /// <param name="attriName">属性名</param>
        /// <returns></returns>
        public static string GetXmlNodeAttributeValue(XmlNode node, string attriName)
        {
            // Both checks run before any lookup, so a blank attribute name such as "  " gets the
            // same ArgumentNullException as a null one.
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            if (string.IsNullOrWhiteSpace(attriName))
            {
                throw new ArgumentNullException("attriName");
            }

            var attribute = node.Attributes[attriName];
            // A missing attribute yields an empty string rather than null, and a present one is
            // trimmed, so value=" a " returns "a". A node that is not an element, such as a text
            // node, has null Attributes and makes this line throw NullReferenceException.
            return attribute != null ? attribute.Value.Trim() : string.Empty;
        }

        /// <summary>
        /// 解析消息的方法
        /// </summary>
        /// <param name="p_Message"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static XmppMessage paserMessage(string p_Message, XMPPConnection connection)
        {
            try
            {
                #region
                XmlDocument doc = new XmlDocument();
                // The resolver is cleared before LoadXml so that external resources named in the
                // stanza, such as a DTD, are not fetched while loading. Malformed XML makes
                // LoadXml throw XmlException, which the general catch below turns into a logged
                // null.
                doc.XmlResolver = null;
                doc.LoadXml(p_Message);
                var root = doc.DocumentElement;
                string id = null;
                if (root.Attributes["id"] != null)
                {
                    id = root.Attributes["id"].Value;
                }

                // from is required. A root without it throws NullReferenceException here, and the
                // dedicated catch returns null. id, to and type stay null when they are absent.
                string from = root.Attributes["from"].Value;
                string to = null;
                if (root.Attributes["to"] != null)
                {
                    to = root.Attributes["to"].Value;
                }

                string type = null;
                if (root.Attributes["type"] != null)
                {
                    type = root.Attributes["type"].Value;
                }
                XmppMessage message;

                // Each predicate parses the whole string again with XDocument. All three need type
                // "20" on an ralderia element in the ralderia.im namespace, with btype "00001",
                // "002001" or "003001" respectively, so at most one can match. These three results
                // skip the child loop and get no Time from this method.
                if (IsDeviceBindMessage(p_Message)) // 设备绑定消息
                {
                    message = new DeviceBindMessage(id, from, to, type, p_Message, connection);
                }
                else if (IsInterConnectionMessage(p_Message))//跨网消息
                {
                    message = new InterConnectionMessage(id, from, to, type, p_Message, connection);
                }
                else if (IsPluginContentUpdateMessage(p_Message))// 插件打开网页消息
                {
                    message = new PluginContentUpdateMessage(id, from, to, type, p_Message, connection);
                }
                else
                {
                    // A general message whose time starts as the current local clock minus the
                    // server offset. A delay, msgroaming, offline or ralderia element can replace
                    // this later.
                    message = new XmppMessage(id, from, to, type);
                    // TimeNow is kept apart from timeStr because the offline branch recomputes
                    // TimeNow and then reformats it. timeStr is what finally becomes message.Time.
                    DateTime time = DateTime.Now;
                    DateTime TimeNow = time.Subtract(UtilsDateTime.OpenfireTimeSpan);
                    // The format keeps millisecond precision, so an instant at 12:05:07 and 42 ms
                    // renders as the yyyy-MM-dd date followed by 12:05:07.042.
                    string timeStr = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", TimeNow);

                    // Cleared up front, and only a delay child sets it back to true. The offline
                    // and msgroaming branches set IsOffline and IsRoaming instead.
                    message.IsOffLineMessage = false;
                    // Children are visited in document order, and several branches replace message
                    // with a new subtype, so later children act on whatever object earlier ones
                    // produced. The loop variable is typed XmlElement, so a child that is not an
                    // element, such as an XML comment, makes the cast throw and the whole call
                    // return null.
                    foreach (XmlElement c in root.ChildNodes)
                    {
                        if ("body".Equals(c.Name))
                        {
                            // With more than one body, the last one wins. Branches that build a
                            // new message take message.body at the moment they run, so a body
                            // placed after such an element stays on the replaced object.
                            XmppMessage.Body body = new XmppMessage.Body(c.InnerText);
                            message.body = body;
                        }

                        if ("subject".Equals(c.Name))
                        {
                            // The check compares exact runtime types with GetType(), so subclasses
                            // do not match. A subject is dropped once an earlier received or
                            // system child has turned message into a ReceiptMessage or
                            // WorkGroupEventNotity.
                            if ((typeof(ReceiptMessage) != message.GetType() && typeof(muc.packet.WorkGroupEventNotity) != message.GetType()))
                            {
                                message.subject = c.InnerText;
                            }
                        }

                        if ("request".Equals(c.Name))
                        {
                            string xmlns = c.GetAttribute("xmlns");
                            // Only a request in the urn:xmpp:receipts namespace marks the message
                            // as asking for a receipt. The xmlns attribute must be written on the
                            // request element itself, because GetAttribute reads only that
                            // element's own declaration.
                            if ("urn:xmpp:receipts".Equals(xmlns))
                            {
                                message.IsReceipt = true;
                            }
                        }

                        if ("ack".Equals(c.Name))
                        {
                            // Any element named ack sets the flag, whatever its content or
                            // namespace. The msgSynchronization branch below copies this flag, and
                            // it also checks for ack on its own.
                            message.IsACKMessage = true;
                        }

                        if ("FileTransferType".Equals(c.Name))
                        {
                            if (!string.IsNullOrEmpty(c.InnerText))
                            {
                                // Enum.Parse ignores case and also accepts a numeric string, so
                                // "3" maps to the value 3 even if no member is defined for it. An
                                // unknown name throws ArgumentException, and the whole parse
                                // returns null.
                                message.FileType = (FileTransferType)Enum.Parse(typeof(FileTransferType), c.InnerText, true);
                            }
                        }

                        if ("XmppMessageType".Equals(c.Name))
                        {
                            if (!string.IsNullOrEmpty(c.InnerText))
                            {
                                // This follows the same rules as FileTransferType: case is
                                // ignored, numeric strings are accepted, and an unknown name fails
                                // the whole parse.
                                message.MessageType = (XmppMessageType)Enum.Parse(typeof(XmppMessageType), c.InnerText, true);
                            }
                        }

                        if ("ats".Equals(c.Name))
                        {
                            // A fresh list is built for each ats child, so a second ats element
                            // replaces the first list instead of adding to it. Only children named
                            // item contribute, each as its text plus its jid attribute, which is
                            // empty when absent.
                            var atControlList = new List<XmppMessage.ATModel>();
                            foreach (XmlElement atEle in c.ChildNodes)
                            {
                                if (atEle.Name.Equals("item"))
                                {
                                    atControlList.Add(new XmppMessage.ATModel(atEle.InnerText, atEle.GetAttribute("jid")));
                                }
                            }
                            message.AtControlList = atControlList;
                        }

                        if ("x".Equals(c.Name))
                        {

                            // Only the first x child is parsed, and later x elements are skipped
                            // because message.x is already set. x is attached to the message
                            // before its children are read, so invite and status land on that same
                            // object.
                            if (message.x == null)
                            {
                                // An x without an xmlns attribute leaves Attributes["xmlns"] null,
                                // so the Value access throws and the parse ends with null.
                                XmppMessage.X x = new XmppMessage.X(c.Attributes["xmlns"].Value);
                                message.x = x;
                                foreach (XmlElement d in c.ChildNodes)
                                {
                                    if ("invite".Equals(d.Name))
                                    {
                                        string invitefrom = string.Empty;
                                        string InviteTo = string.Empty;
                                        if (d.Attributes["from"] != null)
                                        {
                                            invitefrom = d.Attributes["from"].Value;
                                        }
                                        if (d.Attributes["to"] != null)
                                        {
                                            InviteTo = d.Attributes["to"].Value;
                                        }

                                        // The reason starts as null and is filled from the first
                                        // reason child only. from and to default to empty strings
                                        // when missing, and a second invite replaces the first on
                                        // x.
                                        XmppMessage.X.Invite invite = new XmppMessage.X.Invite(invitefrom, InviteTo, null);
                                        x.invite = invite;

                                        foreach (XmlElement element in d.ChildNodes)
                                        {
                                            if ("reason".Equals(element.Name))
                                            {
                                                invite.reason = element.InnerText;
                                                break;
                                            }
                                        }

                                    }
                                    else if ("status".Equals(d.Name))
                                    {
                                        // A status child must carry a code attribute, or this line
                                        // throws and the parse returns null. The last status wins.
                                        message.x.status = d.Attributes["code"].Value;
                                    }

                                }
                            }
                        }

                        if ("delay".Equals(c.Name))
                        {
                            // DateTime.Parse follows the current culture and converts a stamp with
                            // a Z or an offset to local time. A missing stamp reads as an empty
                            // string and throws FormatException, which returns null. The delay
                            // time replaces the default timeStr, but a later ralderia, offline or
                            // msgroaming child can replace it in turn.
                            DateTime d = DateTime.Parse(c.GetAttribute("stamp"));
                            timeStr = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", d);
                            message.IsOffLineMessage = true;
                        }

                        // 海外单聊判断离线消息
                        if ("msgroaming".Equals(c.Name))
                        {
                            //判断时间
                            foreach (XmlElement item in c.ChildNodes)
                            {
                                if ("createtime".Equals(item.Name))
                                {
                                    // A createtime that comes after an ralderia element overrides
                                    // the ralderia send time; one that comes before is overwritten
                                    // by it. The final time depends on element order.
                                    DateTime createtime = StringUtils.GetDateTime(item.InnerText.Trim());
                                    timeStr = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", createtime);
                                }
                                if ("to".Equals(item.Name))
                                {
                                    // Only message.to changes. The local to variable is untouched,
                                    // so messages built by later branches still get the stanza's
                                    // own to attribute.
                                    message.to = item.InnerText.Trim();
                                }
                            }

                            // This is set whether or not any createtime or to child was found.
                            message.IsRoaming = true;
                        }


                        if ("offline".Equals(c.Name))
                        {
                            // The time comes from the ralderia sibling, which may appear anywhere
                            // among the children, so this scans all of them rather than only the
                            // ones already seen. If there is no ralderia sibling, TimeNow keeps its
                            // earlier value.
                            foreach (XmlNode nodeItem in root.ChildNodes)
                            {
                                if (nodeItem.Name.Equals("ralderia"))
                                {
                                    double msgVer = 0;

                                    TimeNow = GetSendTime(nodeItem, out msgVer);
                                    message.MsgVersion = msgVer.ToString();
                                }
                            }

                            timeStr = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", TimeNow);

                            // IsOffline is separate from IsOffLineMessage, which only the delay
                            // branch sets.
                            message.IsOffline = true;
                        }

                        if ("ralderia".Equals(c.Name))
                        {
                            //raldeRia消息类型计算
                            string istype = c.GetAttribute("type");
                            // The type attribute picks a subtype: 4012, 4011 with ctype 3, 5000,
                            // and 1004 or 5001 each replace message, while any other value,
                            // including an absent one, keeps the current object. Constructors that
                            // receive p_Message get the whole raw stanza rather than this element.
                            if (istype == "4012")
                            {
                                message = new GroupNameChangedMessage(id, from, to, type, p_Message, connection);
                            }
                            else if (istype == "4011")
                            {
                                // A 4011 without ctype 3 leaves message unchanged.
                                if (c.GetAttribute("ctype") == "3")
                                {
                                    message = new CreateGroupSync(id, from, to, type, p_Message, connection);
                                }
                            }
                            else if (istype == "5000")//oa 应用消息类型
                            {
                                // The body is passed by reference from the message built so far. A
                                // body element that comes after ralderia in the stanza is attached
                                // to the old message, not to this one.
                                message = new SuperXmppMessage(id, from, to, type, message.body, connection);
                            }
                            else if (istype == "1004" || istype == "5001")// 在线消息 系统消息（系统公告）
                            {
                                // istype is passed through so the NotifyMessage can tell 1004 from
                                // 5001. The current body object is shared, not copied.
                                message = new NotifyMessage(id, from, to, type, message.body, istype, connection);
                            }

                            // This check runs after the type branches, so btype 000001 replaces
                            // whatever subtype they just chose, including a SuperXmppMessage or
                            // NotifyMessage.
                            if (c.GetAttribute("btype") == "000001")
                            {
                                message = new ReplyMessage(id, from, to, type, p_Message, connection);
                            }

                            // 读取消息是否已经跨网发送 (0 跨网到内网 1 跨网到外网 其它值不跨网)
                            string sync = c.GetAttribute("sync");
                            // Only a non-blank sync attribute is acted on. "0" and "1" set
                            // InterOut to one of two bracketed labels. Any other non-blank value
                            // leaves InterOut as it was but still flags a SuperXmppMessage as
                            // synced.
                            if (!string.IsNullOrWhiteSpace(sync))
                            {
                                if (sync == "0")
                                {
                                    message.InterOut = "【内网】";
                                }
                                else if (sync == "1")
                                {
                                    message.InterOut = "【外网】";
                                }

                                // oa应用消息
                                if (message is SuperXmppMessage)
                                {
                                    // The cast is guarded by the is check above. SyncStatus keeps
                                    // the raw sync text, so a value such as "2" is stored even
                                    // though no label was set for it.
                                    SuperXmppMessage superXmppMessage = (SuperXmppMessage)message;
                                    superXmppMessage.IsSyncMsg = true;
                                    superXmppMessage.SyncStatus = sync;
                                }
                            }

                            double msgVer = 0;
                            // Every ralderia element resets the message time from its sendtime
                            // attribute. If the attribute is missing or not a number, TimeNow
                            // falls back to the server-adjusted current time and the version
                            // becomes "0".
                            TimeNow = GetSendTime(c, out msgVer);
                            timeStr = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", TimeNow);
                            // The version is set on the current message, which the child loop
                            // below may still replace. groupcard copies this version onto its own
                            // message, while the other replacements there do not.
                            message.MsgVersion = msgVer.ToString();
                            // These children are matched in order, so with both speechauth and
                            // groupcard the later one decides the final type. parentgroup and
                            // childmember write onto whatever message is current at that moment.
                            foreach (XmlElement dd in c.ChildNodes)
                            {
                                if ("parentgroup".Equals(dd.Name))
                                {
                                    message.ParentgroupJid = dd.GetAttribute("from");
                                    message.ParentgroupName = dd.GetAttribute("name");
                                }
                                else if ("childmember".Equals(dd.Name))
                                {
                                    message.ChildmemberJid = dd.GetAttribute("from");
                                    message.ChildmemberName = dd.GetAttribute("cchildgroup");
                                }
                                else if ("speechauth".Equals(dd.Name))
                                {
                                    // A missing id gets a new GUID here. Because id is a shared
                                    // local, every message built after this point in the same
                                    // stanza receives that GUID as well.
                                    id = id == null ? Guid.NewGuid().ToString() : id;

                                    // SpeechAuthMessage takes the body object collected so far,
                                    // plus the type and groupjid attributes of the speechauth
                                    // element.
                                    message = new com.vision.smack.VirtualGroup.SpeechAuthMessage(id, from, to, type, message.body)
                                              {
                                                  AuthType = dd.GetAttribute("type"),
                                                  GroupJid = dd.GetAttribute("groupjid")
                                              };
                                }
                                else if ("groupcard".Equals(dd.Name))
                                {
                                    var groupCardMsg = new com.vision.smack.VirtualGroup.GroupCardMessage(id, from, to, type);
                                    groupCardMsg.GroupCardJid = dd.GetAttribute("groupjid");
                                    groupCardMsg.GroupCardName = dd.GetAttribute("groupname");
                                    groupCardMsg.MsgVersion = msgVer.ToString();
                                    if (message != null && message.body != null)
                                    {
                                        // A new Body is created from the text, so later changes to
                                        // the old body's text do not reach the group card message.
                                        // The null checks stop a stanza without a body from
                                        // failing here.
                                        groupCardMsg.body = new XmppMessage.Body(message.body.text);
                                    }

                                    message = groupCardMsg;
                                }
                                else if ("parentdisolved".Equals(dd.Name))
                                {
                                    // Like groupcard, this copies the body text into a new Body,
                                    // but it does not set MsgVersion.
                                    var dissolveGroupCardMsg = new com.vision.smack.VirtualGroup.ParentDisolvedMessage(id, from, to, type);
                                    dissolveGroupCardMsg.DisolvedGroupJid = dd.GetAttribute("groupjid");
                                    if (message != null && message.body != null)
                                    {
                                        dissolveGroupCardMsg.body = new XmppMessage.Body(message.body.text);
                                    }
                                    message = dissolveGroupCardMsg;
                                }
                                else if ("tcp".Equals(dd.Name))
                                {
                                    // An empty tcp element becomes a TCPNotifyMessage. A non-empty
                                    // one is parsed as JSON and replaces message only when IP and
                                    // Port are both non-empty; otherwise message is left as it
                                    // was.
                                    if (!string.IsNullOrEmpty(dd.InnerText))
                                    {
                                        var tcpJson = IMPP.Common.Json.Json.DynamicParse(dd.InnerText);
                                        if (tcpJson != null && !string.IsNullOrEmpty(tcpJson.IP) && !string.IsNullOrEmpty(tcpJson.Port))
                                        {
                                            message = new com.vision.smack.packet.TCPManage.TCPResponseMsg(id, from, to, type,
                                                                             tcpJson.IP, tcpJson.Port, tcpJson.MsgGuid);
                                            // Time is set here from the current timeStr. The
                                            // assignment after the loop sets it again from the
                                            // final timeStr, so a later time-bearing child still
                                            // overrides it.
                                            message.Time = timeStr;
                                        }
                                    }
                                    else
                                    {
                                        message = new com.vision.smack.packet.TCPManage.TCPNotifyMessage(id, from, to, type);
                                        message.Time = timeStr;
                                    }
                                }
                                else if ("tcpnotify".Equals(dd.Name) && !string.IsNullOrEmpty(dd.InnerText))
                                {
                                    var tcpJson = IMPP.Common.Json.Json.DynamicParse(dd.InnerText);
                                    // tcpnotify needs all four of IP, Port, MsgGuid and Status, or
                                    // message is left as it was. An empty tcpnotify element is
                                    // already skipped by the branch condition.
                                    if (tcpJson != null && !string.IsNullOrEmpty(tcpJson.IP) && !string.IsNullOrEmpty(tcpJson.Port)
                                        && !string.IsNullOrEmpty(tcpJson.MsgGuid) && !string.IsNullOrEmpty(tcpJson.Status))
                                    {
                                        message = new com.vision.smack.packet.TCPManage.TCPOnlineToOfflineMsg(id, from, to, type,
                                                                             tcpJson.IP, tcpJson.Port, tcpJson.MsgGuid, tcpJson.Status);

                                        message.Time = timeStr;
                                    }
                                }
                            }
                        }

                        if ("ConsumeState".Equals(c.Name))
                        {
                            // int.Parse throws on empty or non-numeric text, which ends the parse
                            // with null.
                            message.ConsumeState = int.Parse(c.InnerText);
                        }
                        //get the receive information
                        if ("received".Equals(c.Name))
                        {
                            string xmlns = c.GetAttribute("xmlns");
                            if ("urn:xmpp:receipts".Equals(xmlns))
                            {
                                string messageId = c.GetAttribute("id");
                                ReceiptMessage receiptMsd = new ReceiptMessage(id, from, to, type, messageId);
                                // The integer is cast to the enum without a range check, so a type
                                // of 99 is stored as that raw value. A missing type attribute
                                // reads as an empty string and makes int.Parse throw, which
                                // returns null.
                                receiptMsd.ReceiptType = (ReceiptMessage.ReceiptTypes)int.Parse(c.GetAttribute("type"));
                                receiptMsd.ReceiptTime = c.GetAttribute("stamp");
                                string target = c.GetAttribute("target");
                                if (!string.IsNullOrWhiteSpace(target))
                                {
                                    // SenderJid is set only from a non-blank target; otherwise it
                                    // keeps whatever the ReceiptMessage constructor gave it.
                                    receiptMsd.SenderJid = target;
                                }
                                // The body object is shared with the replaced message. Once
                                // message is a ReceiptMessage, a later subject child is ignored by
                                // the type check above.
                                receiptMsd.body = message.body;
                                message = receiptMsd;
                            }
                        }

                        //阅后即焚已读和未读消息
                        if ("burnMessage".Equals(c.Name))
                        {
                            // The new message takes the body collected so far and the burnMessage
                            // text. Flags set on the previous message, such as IsACKMessage or
                            // IsReceipt, are not carried over by this initializer.
                            message = new ReadAfterBurnMessage(id, from, to, type)
                            {
                                body = message.body,
                                ReadBurnText = c.InnerText,
                                BurnAfterRead = true
                            };
                        }
                        //联系人信息同步
                        if ("msgSynchronization".Equals(c.Name))
                        {
                            // For a groupchat without any ack child, from and to are rewritten
                            // into room-occupant form: to R and from U become from R/U and to R.
                            // These locals feed every message constructed afterwards in this
                            // stanza, not just createGroupMessage.
                            if ("groupchat".Equals(type))
                            {
                                // Cast<XmlElement> throws on any child that is not an element, and
                                // the general catch turns that into null.
                                if (!(root.ChildNodes.Cast<XmlElement>()).Any(_element => _element.Name.Equals("ack")))
                                {
                                    string toGroup = to;
                                    string fromUser = from;
                                    from = toGroup + "/" + fromUser;
                                    to = toGroup;
                                }
                            }
                            // The copied IsACKMessage reflects only ack children seen before this
                            // one, so an ack placed after msgSynchronization does not reach
                            // createGroupMessage.
                            var createGroupMessage = new CreateGroupSync(id, from, to, type);
                            createGroupMessage.IsACKMessage = message.IsACKMessage;
                            createGroupMessage.Body = message.body;
                            foreach (XmlElement dd in root.ChildNodes)
                            {
                                if ("information".Equals(dd.Name))
                                {
                                    // This scans every child of the root, not only the later ones.
                                    // With several information elements the last createMucJID
                                    // wins, and a missing attribute gives an empty string.
                                    createGroupMessage.GroupID = dd.GetAttribute("createMucJID");
                                }
                            }

                            // For groupchat, an empty GroupID falls back to to, which at this
                            // point is the room part left by the rewrite above.
                            if ("groupchat".Equals(type) && string.IsNullOrWhiteSpace(createGroupMessage.GroupID))
                            {
                                createGroupMessage.GroupID = to;
                            }

                            // createGroupMessage replaces message only when the current message is
                            // none of these six kinds. A stanza whose earlier children produced,
                            // for example, a ReceiptMessage keeps it, and createGroupMessage is
                            // discarded. MsgVersion comes from the last ralderia child anywhere in
                            // the stanza.
                            if (!(message is muc.packet.WorkGroupEventNotity) && !(message is ReceiptMessage)
                                && !(message is ContactValidation) && !(message is ReadAfterBurnMessage)
                                && !(message is SuperXmppMessage) && !(message is NotifyMessage))
                            {
                                foreach (XmlNode nodeItem in root.ChildNodes)
                                {
                                    if (nodeItem.Name.Equals("ralderia"))
                                    {
                                        double msgVer = 0;
                                        TimeNow = GetSendTime(nodeItem, out msgVer);
                                        createGroupMessage.MsgVersion = msgVer.ToString();
                                    }
                                }
                                message = createGroupMessage;
                            }
                        }
                        //工作组消息
                        if ("system".Equals(c.Name))
                        {
                            // The event element must name a SystemMessageType member, ignoring
                            // case, or the parse fails with null. Other known children copy their
                            // text or attributes, and unknown ones are ignored.
                            muc.packet.WorkGroupEventNotity groupMessage = new muc.packet.WorkGroupEventNotity(id, from, to, type);
                            foreach (XmlElement d in c.ChildNodes)
                            {
                                if ("event".Equals(d.Name))
                                {
                                    groupMessage.GroupEvent = (muc.packet.SystemMessageType)Enum.Parse(typeof(muc.packet.SystemMessageType), d.InnerText, true);
                                }
                                else if ("member".Equals(d.Name))
                                {
                                    groupMessage.MemberJid = d.InnerText;
                                }
                                else if ("membername".Equals(d.Name))
                                {
                                    groupMessage.MemberName = d.InnerText;
                                }
                                else if ("membersex".Equals(d.Name))
                                {
                                    groupMessage.MemberSex = d.InnerText;
                                }
                                else if ("params".Equals(d.Name))
                                {
                                    groupMessage.Params = d.InnerText;
                                }
                                else if ("target".Equals(d.Name))
                                {
                                    groupMessage.Target = d.InnerText;
                                }
                                else if ("sessionid".Equals(d.Name))
                                {
                                    groupMessage.Sessionid = d.InnerText;
                                }
                                else if ("sendtime".Equals(d.Name))
                                {
                                    groupMessage.SendTime = d.InnerText;
                                }
                                else if ("groupname".Equals(d.Name))
                                {
                                    groupMessage.GroupName = d.InnerText;
                                }
                                else if ("parentgroup".Equals(d.Name))
                                {
                                    groupMessage.ParentgroupJid = d.GetAttribute("from");
                                    groupMessage.ParentgroupName = d.GetAttribute("name");
                                }
                                else if ("childgroupjid".Equals(d.Name))
                                {
                                    groupMessage.GroupJid = d.InnerText;
                                }
                                else if ("applicant".Equals(d.Name))
                                {
                                    groupMessage.Applicant = d.InnerText;
                                }
                                else if ("applicantjid".Equals(d.Name))
                                {
                                    groupMessage.ApplicantJid = d.InnerText;
                                }
                            }

                            // The body from earlier children is shared. The replacement happens
                            // before the type check, so a WorkGroupEventNotity is kept only when
                            // the stanza type is not error.
                            groupMessage.body = message.body;
                            message = groupMessage;

                            // For a stanza of type error, the whole stanza is logged and null is
                            // returned at once, so children after system are not examined.
                            if (groupMessage.type == "error")
                            {
                                Utilities.Lib.Base.NLog.Loger.Info("系统消息类型错误:" + p_Message);
                                return null;
                            }
                        }
                        //名片推送
                        else if ("validation".Equals(c.Name))
                        {
                            // ParseMessage reads the validation element itself, and the new object
                            // keeps the body found so far.
                            ContactValidation cv = new ContactValidation(id, from, to, type);
                            cv.ParseMessage(c);
                            cv.body = message.body;
                            message = cv;
                        }
                        else if ("flags".Equals(c.Name))
                        {
                            // Flags are parsed into the current message object. If a later child
                            // replaces message, the parsed flags stay behind with the old one.
                            message.Flags.Parse(c);
                        }
                        else if ("vnc".Equals(c.Name))
                        {
                            string xmlns = c.GetAttribute("xmlns");
                            // Each known vnc namespace builds its result and returns at once,
                            // ending the loop, so later children are not read and no Time is
                            // assigned. A namespace that matches no case lets the loop go on to
                            // the next child.
                            switch (xmlns)
                            {
                                case "http://jabber.org/protocol/vnc#invitecode":
                                    // continue inside this switch applies to the enclosing
                                    // foreach, so for a stanza that is not of type normal this
                                    // child is skipped and parsing goes on with the next one.
                                    if (!"normal".Equals(type))
                                        continue;
                                    IList<string> addressList = new List<string>();
                                    foreach (XmlElement item in c.ChildNodes)
                                    {
                                        if ("item".Equals(item.Name))
                                        {
                                            addressList.Add(item.GetAttribute("ip"));
                                        }
                                    }
                                    // Each item child contributes its ip attribute, which is empty
                                    // when absent. Children not named item are ignored.
                                    vnc.InviteRequest ir = new vnc.InviteRequest(id, from, to, addressList);
                                    return ir;
                                case "http://jabber.org/protocol/vnc#invite":
                                    if (!"normal".Equals(type))
                                        continue;
                                    XmlNodeList reponseNodes = c.GetElementsByTagName("response");
                                    if (reponseNodes.Count > 0)
                                    {
                                        // Only the first response descendant is read, and it must
                                        // carry a type attribute, or the access throws and the
                                        // parse returns null. A type other than accept or refuse
                                        // falls through to the break below.
                                        string responseType = reponseNodes[0].Attributes["type"].Value;
                                        if ("accept".Equals(responseType))
                                        {
                                            vnc.InviteAccept ia = new vnc.InviteAccept(id, from, to);
                                            return ia;
                                        }
                                        else if ("refuse".Equals(responseType))
                                        {
                                            vnc.InviteRefuse inviteRefuse = new vnc.InviteRefuse(id, from, to);
                                            return inviteRefuse;
                                        }
                                    }
                                    else
                                    {
                                        // With no response element at all, null is returned
                                        // outright rather than moving on to the next child.
                                        return null;
                                    }

                                    // break leaves only the switch, so the loop continues with the
                                    // next child. If no later child returns, the message built so
                                    // far gets its Time and is returned.
                                    break;
                                case "http://jabber.org/protocol/vnc#requestcode":
                                    if (!"normal".Equals(type))
                                        continue;
                                    return new vnc.RequestControl(id, from, to);
                                case "http://jabber.org/protocol/vnc#request":
                                    if (!"normal".Equals(type))
                                        continue;
                                    XmlNodeList responseNodeList = c.GetElementsByTagName("response");
                                    if (responseNodeList.Count > 0)
                                    {
                                        string responseType = responseNodeList[0].Attributes["type"].Value;
                                        if ("agree".Equals(responseType))
                                        {
                                            // agree mirrors the invitecode case: the ip of every
                                            // item child is collected into the result.
                                            IList<string> addList = new List<string>();
                                            foreach (XmlElement item in c.ChildNodes)
                                            {
                                                if ("item".Equals(item.Name))
                                                {
                                                    addList.Add(item.GetAttribute("ip"));
                                                }
                                            }
                                            return new vnc.RequestAgree(id, from, to, addList);
                                        }
                                        else if ("refuse".Equals(responseType))
                                        {
                                            return new vnc.RequestRefuse(id, from, to);
                                        }
                                    }
                                    else
                                    {
                                        return null;
                                    }

                                    break;
                                case "http://jabber.org/protocol/vnc#cancel":
                                    // Unlike the earlier cases, a cancel in a stanza that is not
                                    // of type normal returns null instead of skipping to the next
                                    // child. When an operation element exists but its type is
                                    // neither invite nor request, control falls to the break and
                                    // parsing continues.
                                    if ("normal".Equals(type))
                                    {
                                        XmlNodeList opeNodeList = c.GetElementsByTagName("operation");
                                        if (opeNodeList.Count > 0)
                                        {
                                            string opeType = opeNodeList[0].Attributes["type"].Value;
                                            if ("invite".Equals(opeType))
                                            {
                                                return new vnc.InviteCancel(id, from, to);
                                            }
                                            else if ("request".Equals(opeType))
                                            {
                                                return new vnc.RequestCancel(id, from, to);
                                            }
                                        }
                                        else
                                        {
                                            return null;
                                        }
                                    }
                                    else
                                    {
                                        return null;
                                    }

                                    break;
                                case "http://jabber.org/protocol/vnc#disconnect":
                                    if ("normal".Equals(type))
                                    {
                                        // This has the same shape as cancel: a stanza that is not
                                        // of type normal, or a missing initiator, gives null, and
                                        // an initiator type other than controled or controlling
                                        // falls through to break.
                                        XmlNodeList iniNodeList = c.GetElementsByTagName("initiator");
                                        if (iniNodeList.Count > 0)
                                        {
                                            string iniType = iniNodeList[0].Attributes["type"].Value;
                                            if ("controled".Equals(iniType))
                                            {
                                                return new vnc.ControledDisconnect(id, from, to);
                                            }
                                            else if ("controlling".Equals(iniType))
                                            {
                                                return new vnc.ControllingDisconnect(id, from, to);
                                            }
                                        }
                                        else
                                        {
                                            return null;
                                        }
                                    }
                                    else
                                    {
                                        return null;
                                    }

                                    break;
                                case "http://jabber.org/protocol/vnc#connready":
                                    if (!"normal".Equals(type))
                                        continue;
                                    return new vnc.InviteReady(id, from, to);
                                case "http://jabber.org/protocol/vnc#connected":
                                    if (!"normal".Equals(type))
                                        continue;
                                    return new vnc.ViewerConnected(id, from, to);
                            }
                        }
                        #region 音视频聊天的消息事件
                        else if ("videochat".Equals(c.Name))
                        {
                            string xmlns = c.GetAttribute("xmlns");
                            // func is read once and passed to every video result; it is an empty
                            // string when absent. Each known namespace returns at once for a
                            // normal stanza and skips the child otherwise.
                            string func = c.GetAttribute("func");
                            switch (xmlns)
                            {
                                case "http://jabber.org/protocol/videochat#invite":
                                    if (!"normal".Equals(type))
                                        continue;
                                    return new videoChat.VideoInvite(id, from, to, func);

                                case "http://jabber.org/protocol/videochat#accept":
                                    if (!"normal".Equals(type))
                                        continue;
                                    return new videoChat.VideoInviteAccept(id, from, to, func);

                                case "http://jabber.org/protocol/videochat#refuse":
                                    if (!"normal".Equals(type))
                                        continue;
                                    return new videoChat.VideoInviteRefuse(id, from, to, func);

                                case "http://jabber.org/protocol/videochat#cancel":
                                    if (!"normal".Equals(type))
                                        continue;
                                    return new videoChat.VideoInviteCancel(id, from, to, func);

                                case "http://jabber.org/protocol/videochat#hangup":
                                    if (!"normal".Equals(type))
                                        continue;
                                    return new videoChat.VideoHangUp(id, from, to, func);
                                case "http://jabber.org/protocol/videochat#sdp":
                                    if (!"normal".Equals(type))
                                        continue;
                                    string sdptype = string.Empty;
                                    string sdpcontent = string.Empty;
                                    // GetElementsByTagName searches all descendants, not only
                                    // direct children, and only the first match is used. A missing
                                    // type or sdp element leaves an empty string.
                                    XmlNodeList sdpnodelist = c.GetElementsByTagName("type");
                                    if (sdpnodelist.Count > 0)
                                    {
                                        sdptype = sdpnodelist[0].InnerText;
                                    }
                                    sdpnodelist = c.GetElementsByTagName("sdp");
                                    if (sdpnodelist.Count > 0)
                                    {
                                        sdpcontent = sdpnodelist[0].InnerText;
                                    }
                                    return new videoChat.SDPMessage(id, from, to, sdptype, sdpcontent, func);
                                case "http://jabber.org/protocol/videochat#candidate":
                                    if (!"normal".Equals(type))
                                        continue;
                                    string sdpmid = string.Empty;
                                    string sdpmlineindex = string.Empty;
                                    string candidate = string.Empty;
                                    // The three candidate values are looked up separately, so any
                                    // of them may be empty in the result. Tag names are matched
                                    // case-sensitively, so sdpMLineIndex must be written exactly
                                    // so.
                                    XmlNodeList candidatenodelist = c.GetElementsByTagName("sdpmid");
                                    if (candidatenodelist.Count > 0)
                                    {
                                        sdpmid = candidatenodelist[0].InnerText;

                                    }
                                    candidatenodelist = c.GetElementsByTagName("sdpMLineIndex");
                                    if (candidatenodelist.Count > 0)
                                    {
                                        sdpmlineindex = candidatenodelist[0].InnerText;
                                    }
                                    candidatenodelist = c.GetElementsByTagName("candidate");
                                    if (candidatenodelist.Count > 0)
                                    {
                                        candidate = candidatenodelist[0].InnerText;
                                    }
                                    return new videoChat.CandidateMessage(id, from, to, sdpmid, sdpmlineindex, candidate, func);
                                default:
                                    // A videochat element in an unknown namespace is skipped.
                                    continue;
                            }
                        }
                        #endregion
                        #region iphere多方音视频
                        else if ("multiav".Equals(c.Name))
                        {
                            MultiAVChat.MultiVideoChat.MultiAVInviteMessageType inviteMessageEvent = MultiAVChat.MultiVideoChat.MultiAVInviteMessageType.Invite;
                            string multiAVRoomID = string.Empty;
                            string url = string.Empty;
                            string isTempChat = string.Empty;
                            string isVideoChat = string.Empty;
                            string multiAVRoomWorkGroupID = string.Empty;
                            multiAVChat.MultiAVMemberState multiAVMemberState = null;
                            string promoterJid = string.Empty;
                            string isAccessedChatRoom = string.Empty;
                            string frmName = string.Empty;
                            // The message is first created with default values, and each
                            // recognised child then overwrites one field. Fields whose child is
                            // missing keep these defaults; InviteMessageEvent, for example, stays
                            // Invite.
                            MultiAVChat.MultiVideoChat.MultiAVInviteMessage multiAVInviteMessage = new MultiAVChat.MultiVideoChat.MultiAVInviteMessage(id, from, to, inviteMessageEvent,
                                                                                                                                                       multiAVRoomID, url,
                                                                                                                                                       isTempChat, isVideoChat,
                                                                                                                                                       multiAVRoomWorkGroupID,
                                                                                                                                                       multiAVMemberState,
                                                                                                                                                       promoterJid,
                                                                                                                                                       isAccessedChatRoom, frmName, type);
                            foreach (XmlElement inviteItem in c.ChildNodes)
                            {
                                if ("Invite".Equals(inviteItem.Name))
                                {
                                    // Enum.Parse ignores case. An unknown value throws, and the
                                    // whole parse returns null.
                                    multiAVInviteMessage.InviteMessageEvent = (MultiAVChat.MultiVideoChat.MultiAVInviteMessageType)Enum.Parse(typeof(MultiAVChat.MultiVideoChat.MultiAVInviteMessageType), inviteItem.InnerText, true);
                                }
                                if ("RID".Equals(inviteItem.Name))
                                {
                                    multiAVInviteMessage.ChatRoomID = inviteItem.InnerText;
                                }
                                if ("Url".Equals(inviteItem.Name))
                                {
                                    multiAVInviteMessage.Url = inviteItem.InnerText;
                                }
                                if ("IsT".Equals(inviteItem.Name))
                                {
                                    multiAVInviteMessage.IsTempChat = inviteItem.InnerText;
                                }
                                if ("IsV".Equals(inviteItem.Name))
                                {
                                    multiAVInviteMessage.IsVideoChat = inviteItem.InnerText;
                                }
                                if ("WgID".Equals(inviteItem.Name))
                                {
                                    multiAVInviteMessage.WorkGroupID = inviteItem.InnerText;
                                }
                                if ("PId".Equals(inviteItem.Name))
                                {
                                    multiAVInviteMessage.PromoterJid = inviteItem.InnerText;
                                }
                                if ("MebSt".Equals(inviteItem.Name))
                                {
                                    multiAVChat.MultiAVMemberState tempMultiAVMemberState = new multiAVChat.MultiAVMemberState();
                                    // ParseMessage is called on a fresh MultiAVMemberState, and
                                    // its return value, not the fresh instance, is the one stored.
                                    multiAVInviteMessage.multiAVMemberState = tempMultiAVMemberState.ParseMessage(inviteItem);
                                }
                                if ("IsE".Equals(inviteItem.Name))
                                {
                                    multiAVInviteMessage.IsAccessedChatRoom = inviteItem.InnerText;
                                }
                                if ("FrmN".Equals(inviteItem.Name))
                                {
                                    multiAVInviteMessage.FrmName = inviteItem.InnerText;
                                }
                            }
                            // The body found so far is shared with the new message, and later
                            // children act on the invite message.
                            multiAVInviteMessage.body = message.body;
                            message = multiAVInviteMessage;
                        }
                        #endregion
                        else if ("ralderiatransfer".Equals(c.Name))
                        {
                            // message.body must have been set by an earlier body child; without it
                            // this line throws NullReferenceException and the parse returns null.
                            string text = message.body.text;
                            try
                            {
                                string randomString = null;
                                randomString = IMPP.Common.UtilsText.GetRandomString(8);
                                // A new eight-character random string is generated for each call
                                // and passed to Encryption.Decode along with the body text. On
                                // success the shared body object is changed in place. Any
                                // exception from decoding is swallowed, which leaves the body text
                                // as it was.
                                text = IMPP.Common.Encryption.Decode(message.body.text, "KEY_HERE", randomString);
                                message.body.text = text;
                            }
                            catch
                            { }
                            // The new message receives the same body object twice, once through
                            // the constructor and once through the initializer.
                            message = new RaldeRiaTransferXmpp(id, from, to, type, message.body, connection)
                                      {
                                          body = message.body,
                                      };
                        }
                        else if ("readreceipt".Equals(c.Name))
                        {
                            var target = "";
                            var groupID = "";
                            var msgType = "";
                            var stamp = "";
                            var unReadCount = "";
                            var msgID = "";
                            // Each known child fills one string, and unknown children are ignored.
                            // Missing children leave their value empty, and a repeated child
                            // overwrites the earlier value.
                            foreach (XmlElement d in c.ChildNodes)
                            {
                                if ("target".Equals(d.Name))
                                {
                                    // InnerXml keeps any markup and entity escapes, unlike
                                    // InnerText. An "&amp;" stays as written.
                                    target = d.InnerXml;
                                }
                                else if ("groupid".Equals(d.Name))
                                {
                                    groupID = d.InnerXml;
                                }
                                else if ("type".Equals(d.Name))
                                {
                                    msgType = d.InnerXml;
                                }
                                else if ("stamp".Equals(d.Name))
                                {
                                    stamp = d.InnerXml;
                                }
                                else if ("unReadCount".Equals(d.Name))
                                {
                                    unReadCount = d.InnerXml;
                                }
                                else if ("id".Equals(d.Name))
                                {
                                    msgID = d.InnerXml;
                                }
                            }
                            // All values stay strings, so unReadCount is not checked as a number
                            // here.
                            var mReadReceipt = new MessageCount.MessageReadReceipt(id, from, to, type,
                                                                                       target, groupID, msgType, stamp,
                                                                                       unReadCount, msgID)
                            { body = message.body };
                            message = mReadReceipt;
                        }
                    }

                    //默认消息时间给时间复制
                    message.Time = timeStr;
                }

                // For the three pre-checked kinds this returns the object built before the loop.
                // Otherwise it is the last object the child loop produced, with Time set from the
                // final timeStr.
                return message;
                #endregion
            }
            catch (NullReferenceException ex)
            {
                // Missing required values, such as the from attribute or a body that a branch
                // reads, surface here. Both catches log the raw stanza with the exception and
                // return null, so callers must handle a null result.
                Utilities.Lib.Base.NLog.Loger.Error(p_Message, ex);
                return null;
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(p_Message, ex);
                return null;
            }
        }

        /// <summary>
        /// 是否设备绑定消息
        /// </summary>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        private static bool IsDeviceBindMessage(string strMessage)
        {
            List<string> strType = new List<string>
            {
                "20"
            };
            List<string> strBtype = new List<string>
            {
                "00001"
            };
            // Matches a message whose ralderia.im element has type 20 and btype 00001. The lists
            // let CheckRalderia compare against several allowed values.
            return CheckRalderia(strMessage, strType, strBtype);
        }

        /// <summary>
        /// 是否跨网消息
        /// </summary>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        private static bool IsInterConnectionMessage(string strMessage)
        {
            List<string> strType = new List<string>
                                   {
                                       "20"
                                   };
            List<string> strBtype = new List<string>
                                    {
                                        "002001"
                                    };
            // Same check, with btype 002001.
            return CheckRalderia(strMessage, strType, strBtype);
        }

        /// <summary>
        /// 是否插件打开网页消息
        /// </summary>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        private static bool IsPluginContentUpdateMessage(string strMessage)
        {
            List<string> strType = new List<string>
                                   {
                                       "20"
                                   };
            List<string> strBtype = new List<string>
                                    {
                                        "003001"
                                    };
            // Same check, with btype 003001.
            return CheckRalderia(strMessage, strType, strBtype);
        }

        /// <summary>
        /// 回查消息
        /// </summary>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        private static bool IsReplyMessage(string strMessage)
        {
            List<string> strType = new List<string>
                                   {
                                       "10",
                                       "11",
                                       "16"
                                   };
            List<string> strBtype = new List<string>
                                    {
                                        "000001"
                                    };
            // Accepts any of three types, 10, 11 or 16, together with btype 000001. The main loop
            // in paserMessage builds a ReplyMessage from btype alone, without this type
            // restriction.
            return CheckRalderia(strMessage, strType, strBtype);
        }

        /// <summary>
        /// 校验是否是指定的ralderia消息
        /// </summary>
        /// <param name="strMessage"></param>
        /// <param name="strType"></param>
        /// <param name="strBtype"></param>
        /// <returns></returns>
        private static bool CheckRalderia(string strMessage, List<string> strType, List<string> strBtype)
        {
            // Null or empty input returns false without parsing.
            if (string.IsNullOrEmpty(strMessage))
            {
                return false;
            }
            try
            {
                // XDocument.Parse works apart from the XmlDocument that paserMessage loads, so the
                // stanza is parsed once per predicate. Any parse error is caught below and treated
                // as no match.
                XDocument doc = XDocument.Parse(strMessage);
                string root_name = doc.Root.Name.LocalName;
                // Only an ralderia element in the "ralderia.im" namespace counts. An ralderia element
                // without that namespace leaves type and btype empty, and the check fails.
                XElement ralderiaNode = doc.Root.Element(XName.Get("ralderia", "ralderia.im"));
                string btype = string.Empty;
                string type = string.Empty;
                if (ralderiaNode != null)
                {
                    var iType = ralderiaNode.Attribute("type");
                    if (iType != null)
                    {
                        type = iType.Value;
                    }
                    var iBtype = ralderiaNode.Attribute("btype");
                    if (iBtype != null)
                    {
                        btype = iBtype.Value;
                    }
                }
                // The root is compared by local name only, so a message root in any namespace
                // passes. Type and btype must match exactly, so "020" does not equal "20".
                if (root_name.Equals("message") && strType.Contains(type) && strBtype.Contains(btype))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 解析IQ消息的方法
        /// </summary>
        /// <param name="p_xml"></param>
        /// <returns></returns>
        public static IQ parserIQ(string p_xml)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(p_xml);
                XmlElement root = doc.DocumentElement;
                // id and type are required: a missing one throws here, and the catch below returns
                // null. from and to stay null when absent.
                string id = root.Attributes["id"].Value;
                string from = null;
                if (root.Attributes["from"] != null)
                {
                    from = root.Attributes["from"].Value;
                }
                string to = null;
                if (root.Attributes["to"] != null)
                {
                    to = root.Attributes["to"].Value;
                }
                string type = root.Attributes["type"].Value;
                // This plain IQ is returned only when no child yields a more specific result.
                IQ iq = new IQ(id, from, to, type);
                // Children are visited in order, and the first one that returns decides the
                // result. A query in an unknown namespace, a si without a file, a vCard in another
                // namespace and a private query without bookmarks all fall through to the next
                // child.
                foreach (XmlElement node in root.ChildNodes)
                {
                    if ("query".Equals(node.Name))
                    {
                        string nameSpace = node.GetAttribute("xmlns");
                        switch (nameSpace)
                        {
                            case "jabber:iq:roster":
                                // The roster reuses the IQ's id, from and type. Each child of the
                                // query is treated as an item, whatever its name.
                                com.vision.smack.ext.Roster roster = new ext.Roster(id, from, type);
                                foreach (XmlElement item in node.ChildNodes)
                                {
                                    string jid = item.GetAttribute("jid");
                                    string name = item.GetAttribute("name");
                                    string ask = null;
                                    if (item.HasAttribute("ask"))
                                    {
                                        // ask stays null unless the attribute is present, while
                                        // jid, name and subscription become empty strings when
                                        // missing.
                                        ask = item.GetAttribute("ask");
                                    }
                                    string subscription = item.GetAttribute("subscription");
                                    IList<string> groups = new List<string>();
                                    foreach (XmlElement element in item.ChildNodes)
                                    {
                                        if ("group" == element.Name)
                                        {
                                            groups.Add(element.InnerText);
                                        }
                                    }
                                    ext.Roster.Item ritem = new ext.Roster.Item(jid, name, ask, subscription, groups);
                                    roster.addItems(ritem);
                                }
                                // Roster results are logged with the full stanza before they are
                                // returned.
                                Utilities.Lib.Base.NLog.Loger.Info(@"RECV：PacketUtils.parserIQ=Xml-String=" + p_xml);
                                return roster;
                            case "http://jabber.org/protocol/bytestreams":
                                // A streamhost-used child returns StreamHostUsed at once and
                                // discards any streamhost entries already collected. Otherwise the
                                // list of all streamhost children is attached.
                                string sid = node.GetAttribute("sid");
                                filetransfer.StreamHost streamHost = new filetransfer.StreamHost(id, from, to, sid);
                                IList<filetransfer.StreamHost.StreamHostItem> streamHostItemList = new List<filetransfer.StreamHost.StreamHostItem>();
                                foreach (XmlElement item in node.ChildNodes)
                                {
                                    if ("streamhost".Equals(item.Name))
                                    {
                                        string streamHostHost = item.GetAttribute("host");
                                        string streamHostJid = item.GetAttribute("jid");
                                        string streamHostPort = item.GetAttribute("port");
                                        streamHostItemList.Add(new filetransfer.StreamHost.StreamHostItem(streamHostHost, streamHostJid, streamHostPort));
                                    }
                                    else if ("streamhost-used".Equals(item.Name))
                                    {
                                        string usedHostJid = item.GetAttribute("jid");
                                        filetransfer.StreamHostUsed streamHostUsed = new filetransfer.StreamHostUsed(id, from, to, sid, usedHostJid);
                                        return streamHostUsed;
                                    }
                                }
                                streamHost.StreamHostItemList = streamHostItemList;
                                return streamHost;
                            case "http://jabber.org/protocol/disco#items":
                                // Every item child adds a jid and name pair, empty when absent,
                                // and other children are ignored.
                                disco.DiscoItemResponse discoItemResponse = new disco.DiscoItemResponse(id, from, to, type);
                                foreach (XmlElement item in node.ChildNodes)
                                {
                                    if ("item".Equals(item.Name))
                                    {
                                        string jid = item.GetAttribute("jid");
                                        string name = item.GetAttribute("name");
                                        discoItemResponse.add(new disco.DiscoItem(jid, name));
                                    }
                                }
                                return discoItemResponse;
                            case "http://jabber.org/protocol/disco#info":
                                // A get is a request and returns a DiscoInfoRequest without
                                // further parsing; any other type is read as a response.
                                if ("get".Equals(type))
                                {
                                    return new disco.DiscoInfoRequest(id, from, to);
                                }
                                else
                                {
                                    IList<string> featureList = new List<string>();
                                    disco.DiscoInfoResponse.Identity identity = null;
                                    IList<com.vision.smack.disco.DiscoInfoResponse.X> xList = new List<disco.DiscoInfoResponse.X>();
                                    foreach (XmlElement item in node.ChildNodes)
                                    {
                                        if ("identity".Equals(item.Name))
                                        {
                                            string category = item.GetAttribute("category");
                                            string name = item.GetAttribute("name");
                                            string discoType = item.GetAttribute("type");
                                            // With several identity elements only the last is
                                            // kept, and it stays null when there is none.
                                            identity = new disco.DiscoInfoResponse.Identity(category, name, discoType);
                                        }
                                        else if ("feature".Equals(item.Name))
                                        {
                                            featureList.Add(item.GetAttribute("var"));
                                        }
                                        else if ("x".Equals(item.Name))
                                        {
                                            // Each value element under a field becomes its own X
                                            // pair with the field's var, so a field with two
                                            // values yields two entries with the same key. Fields
                                            // without values add nothing.
                                            foreach (XmlElement childItem in item.ChildNodes)
                                            {
                                                string key = null;
                                                string value = null;
                                                disco.DiscoInfoResponse.X x = null;
                                                if ("field".Equals(childItem.Name))
                                                {
                                                    key = childItem.GetAttribute("var");
                                                    foreach (XmlElement valueItem in childItem.ChildNodes)
                                                    {
                                                        if ("value".Equals(valueItem.Name))
                                                        {
                                                            value = valueItem.InnerText;
                                                            x = new disco.DiscoInfoResponse.X(key, value);
                                                            xList.Add(x);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    disco.DiscoInfoResponse discoInfoResponse = new disco.DiscoInfoResponse(id, from, to, type);
                                    discoInfoResponse.Identity1 = identity;
                                    discoInfoResponse.FeatureList = featureList;
                                    // XList is assigned only when at least one pair was found, so
                                    // a response without x data keeps whatever the
                                    // DiscoInfoResponse constructor set.
                                    if (xList.Count > 0)
                                    {
                                        discoInfoResponse.XList = xList;
                                    }
                                    return discoInfoResponse;
                                }
                            case "jabber:iq:private":
                                foreach (XmlElement item in node.ChildNodes)
                                {
                                    if ("storage".Equals(item.Name))
                                    {
                                        // Only the first storage element in the storage:bookmarks
                                        // namespace becomes a BookMarkRequest. Each of its
                                        // children is read as a conference with name and jid,
                                        // empty when absent.
                                        if ("storage:bookmarks".Equals(item.GetAttribute("xmlns")))
                                        {
                                            com.vision.smack.muc.packet.BookMarkRequest book = new com.vision.smack.muc.packet.BookMarkRequest(id, from, to, type);
                                            foreach (XmlElement ii in item.ChildNodes)
                                            {
                                                string name = ii.GetAttribute("name");
                                                string jid = ii.GetAttribute("jid");
                                                book.addBookMarkConfenerce(new com.vision.smack.muc.BookMarkConfenerce(name, jid));
                                            }
                                            return book;
                                        }
                                    }
                                }
                                // Without bookmarks, this break leaves the switch and the loop
                                // moves on to the next child.
                                break;
                            case "jabber:iq:last":
                                long seconds = 0;
                                if (node.HasAttribute("seconds"))
                                {
                                    // long.Parse throws on a non-numeric value, and the catch then
                                    // returns null. A missing attribute keeps 0 seconds, and a
                                    // negative value is clamped to 0 below.
                                    seconds = long.Parse(node.GetAttribute("seconds"));
                                }
                                if (seconds < 0)
                                {
                                    seconds = 0;
                                }
                                last.LastActivityResponse lastActivityResponse = new last.LastActivityResponse(id, from, to, type, seconds);
                                return lastActivityResponse;
                            case "jabber:iq:time":
                                // Falls back to the current local time when there is no utc child
                                // or it cannot be parsed.
                                DateTime utc = DateTime.Now;
                                string tzo = null;
                                string display = null;
                                int index = 0;
                                while (index < node.ChildNodes.Count)
                                {
                                    XmlNode child = node.ChildNodes[index];
                                    switch (child.Name)
                                    {
                                        case "utc":
                                            try
                                            {
                                                string tmp = child.InnerText;
                                                // The text is split by position: the first four
                                                // characters are the year, the next two the month,
                                                // and the rest the day plus any time part, joined
                                                // with dashes. A yyyyMMddTHH:mm:ss value therefore
                                                // becomes yyyy-MM-ddTHH:mm:ss before conversion.
                                                // Text shorter than six characters makes Substring
                                                // throw; the error is logged and utc keeps its
                                                // fallback.
                                                string year = tmp.Substring(0, 4);
                                                string month = tmp.Substring(4, 2);
                                                string day = tmp.Substring(6);
                                                DateTime time = Convert.ToDateTime(year + "-" + month + "-" + day);
                                                // Convert.ToDateTime gives an Unspecified kind for
                                                // text without a zone, and ToLocalTime treats such a
                                                // value as UTC when it converts.
                                                utc = time.ToLocalTime();
                                            }
                                            catch (NullReferenceException ex)
                                            {
                                                Utilities.Lib.Base.NLog.Loger.Error(ex);
                                            }
                                            catch (Exception ex)
                                            {
                                                Utilities.Lib.Base.NLog.Loger.Error(ex);
                                            }

                                            break;
                                        case "tz":
                                            tzo = child.InnerText;
                                            break;
                                        case "display":
                                            display = child.InnerText;
                                            break;
                                    }
                                    // An index loop over ChildNodes is used instead of an
                                    // XmlElement foreach, so children that are not elements, such
                                    // as comments, are tolerated here and simply match no case.
                                    index++;
                                }
                                time.JabberIqTimeResponse jabberIqTimeResponse = new time.JabberIqTimeResponse(id, from, to, type,
                                                                                     utc, tzo, display);
                                // tzo and display stay null when their children are missing.
                                return jabberIqTimeResponse;
                            case "http://jabber.org/protocol/muc#admin":                      // 群管理员
                                com.vision.smack.muc.packet.MemberResponse memberResponse = new com.vision.smack.muc.packet.MemberResponse(id, from, to, type);
                                foreach (XmlElement item in node.ChildNodes)
                                {
                                    if ("item".Equals(item.Name))
                                    {
                                        string affiliation = item.GetAttribute("affiliation");
                                        string jid = item.GetAttribute("jid");
                                        string nick = item.GetAttribute("nick");
                                        // GetAttribute returns an empty string for a missing
                                        // attribute, so nick is never null here, and the check
                                        // leaves it empty.
                                        if (nick == null || "".Equals(nick))
                                        {
                                            nick = "";
                                        }
                                        string role = item.GetAttribute("role");
                                        memberResponse.add(new com.vision.smack.muc.Occupant(jid, nick, affiliation, role));
                                    }
                                }
                                return memberResponse;
                            default:
                                break;
                        }

                    }
                    else if ("si".Equals(node.Name))
                    {
                        string siId = node.GetAttribute("id");
                        // GetElementsByTagName also finds a file nested deeper inside si. The
                        // first file must have name and size; a missing one, or a non-numeric
                        // size, throws and the catch returns null.
                        XmlNodeList fileNodeList = node.GetElementsByTagName("file");
                        if (fileNodeList.Count > 0)
                        {
                            string fileName = fileNodeList[0].Attributes["name"].Value;
                            long fileSize = long.Parse(fileNodeList[0].Attributes["size"].Value);
                            filetransfer.FileTransferRequest fileTransferRequest = new filetransfer.FileTransferRequest(id, from, to, type, siId, fileName, fileSize);
                            return fileTransferRequest;
                        }
                        else
                        {
                            // A si without any file element moves on to the next child.
                            continue;
                        }
                    }
                    else if ("error".Equals(node.Name))
                    {
                        string errorCode = null;
                        filetransfer.FileTransferReject.ErrorInfo errorInfo = null;
                        // Looks for an error element nested inside this error element. ErrorInfo
                        // takes its code attribute and the value of an attribute named cancel.
                        // Without such a nested element Error stays null, and a FileTransferReject
                        // is still returned.
                        foreach (XmlElement errorNode in node.ChildNodes)
                        {
                            if ("error".Equals(errorNode.Name))
                            {
                                string code = errorNode.GetAttribute("code");
                                errorCode = errorNode.GetAttribute("cancel");
                                errorInfo = new filetransfer.FileTransferReject.ErrorInfo(code, errorCode);
                                break;
                            }
                        }
                        filetransfer.FileTransferReject ftReject = new filetransfer.FileTransferReject(id, from, to);
                        ftReject.Error = errorInfo;
                        return ftReject;
                    }
                    else if ("ping".Equals(node.Name))
                    {
                        // A ping child yields a PingRequest whatever the IQ type.
                        ping.PingRequest PingRequest = new ping.PingRequest(id, from, to, type);
                        return PingRequest;
                    }
                    else if ("vCard".Equals(node.Name))
                    {
                        string nickName = null;
                        string photoType = null;
                        byte[] photoBinVal = null;
                        // Only the vcard-temp namespace, declared on the vCard element itself, is
                        // accepted; otherwise the next child is examined.
                        if (!"vcard-temp".Equals(node.GetAttribute("xmlns")))
                        {
                            continue;
                        }
                        foreach (XmlElement elChild in node.ChildNodes)
                        {
                            if ("NICKNAME".Equals(elChild.Name))
                            {
                                nickName = elChild.InnerText;
                            }
                            else if ("PHOTO".Equals(elChild.Name))
                            {
                                foreach (XmlElement item in elChild.ChildNodes)
                                {
                                    if ("TYPE".Equals(item.Name))
                                    {
                                        photoType = item.InnerText;
                                    }
                                    else if ("BINVAL".Equals(item.Name))
                                    {
                                        // BINVAL must be valid base64, or Convert.FromBase64String
                                        // throws and the parse returns null.
                                        photoBinVal = Convert.FromBase64String(item.InnerText);
                                    }
                                }
                            }
                        }
                        {
                            // Only the nickname and the photo fields are filled; the other VCard
                            // arguments are null.
                            vcard.VCard vcard = new com.vision.smack.vcard.VCard(nickName, null, null, null, null, null, photoType, photoBinVal);
                            com.vision.smack.vcard.RetievalVCardResponse response = new vcard.RetievalVCardResponse(id, from, to, type);
                            response.vCard = vcard;
                            return response;
                        }
                    }
                    else if ("receipt".Equals(node.Name))
                    {
                        string status = "";
                        string msgID = "";
                        string msgTime = "";
                        string msgVersion = "";
                        foreach (XmlElement itemNode in node.ChildNodes)
                        {
                            if ("status".Equals(itemNode.Name))
                            {
                                status = itemNode.InnerXml;
                            }
                            else if ("id".Equals(itemNode.Name))
                            {
                                msgID = itemNode.InnerXml;
                            }
                            else if ("sendtime".Equals(itemNode.Name))
                            {
                                msgTime = itemNode.InnerXml;
                            }
                            else if ("version".Equals(itemNode.Name))
                            {
                                msgVersion = itemNode.InnerXml;
                            }
                        }
                        // Status, id, sendtime and version are kept as raw strings. InnerXml keeps
                        // any markup or entity escapes as written, and missing children stay
                        // empty.
                        MessageCount.SendMsgReceipt messageReceipt = new MessageCount.SendMsgReceipt(id, from, to, status, msgID, msgTime, msgVersion);
                        return messageReceipt;
                    }
                }
                return iq;
            }
            catch (Exception e)
            {
                // The catch loads the stanza again to log its to attribute. If the first failure
                // came from malformed XML, this LoadXml throws again, and the exception leaves the
                // method instead of returning null.
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(p_xml);
                string toFrom = string.Empty;
                XmlElement root = doc.DocumentElement;
                if (root.Attributes["to"] != null)
                {
                    toFrom = root.Attributes["to"].Value;
                }
                Utilities.Lib.Base.NLog.Loger.Error(toFrom + "IQ-parserIQ", e);
                return null;
            }
        }
        /// <summary>
        /// 解析Presence消息的方法
        /// </summary>
        /// <param name="p_xml"></param>
        /// <returns></returns>
        /// 
        public static Presence paserPresence(string p_xml)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(p_xml);
                XmlElement root = doc.DocumentElement;
                string type = null;
                string id = null;
                if (root.Attributes["id"] != null)
                {
                    id = root.Attributes["id"].Value;
                }
                // Both from and to are required; a presence missing either throws here, and the
                // catch returns null.
                string from = root.Attributes["from"].Value;
                string to = root.Attributes["to"].Value;
                if (root.Attributes["type"] != null)
                {
                    type = root.Attributes["type"].Value;
                }
                string show = null;
                string status = null;
                string priority = null;
                Presence currentPresence = null;
                bool isDelte = false; ////群组销毁...
                string destroyStauts = null;
                com.vision.smack.muc.packet.Item item = null;
                foreach (XmlElement node in root.ChildNodes)
                {
                    if ("show".Equals(node.Name))
                    {
                        show = node.InnerText;
                    }
                    else if ("status".Equals(node.Name))
                    {
                        status = node.InnerText;
                    }
                    else if ("priority".Equals(node.Name))
                    {
                        priority = node.InnerText;
                    }
                    else if ("x".Equals(node.Name))
                    {
                        // An x child must declare xmlns on itself, or the Value access throws.
                        // Only the muc#user namespace is read, and others are ignored.
                        string nameSpace = node.Attributes["xmlns"].Value;
                        switch (nameSpace)
                        {
                            case "http://jabber.org/protocol/muc#user":
                                foreach (XmlElement childNode in node.ChildNodes)
                                {
                                    if ("item".Equals(childNode.Name))
                                    {
                                        string itemJid = null;
                                        if (childNode.Attributes["jid"] != null)
                                        {
                                            itemJid = childNode.Attributes["jid"].Value;
                                        }
                                        string affiliation = null;
                                        if (childNode.HasAttribute("affiliation"))
                                        {
                                            affiliation = childNode.Attributes["affiliation"].Value;
                                        }
                                        string role = null;
                                        if (childNode.HasAttribute("role"))
                                        {
                                            role = childNode.Attributes["role"].Value;
                                        }
                                        // With several item elements the last one wins. jid,
                                        // affiliation and role stay null when absent.
                                        item = new com.vision.smack.muc.packet.Item(itemJid, affiliation, role);
                                    }
                                    else if ("destroy".Equals(childNode.Name))
                                    {
                                        isDelte = true;
                                    }
                                    else if ("status".Equals(childNode.Name))
                                    {
                                        // The last status code is kept and checked against 321
                                        // after the loop.
                                        destroyStauts = (childNode.GetAttribute("code"));
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                // The order of these checks sets the priority: a 321 status wins over destroy,
                // destroy wins over show, and an item with show gives PresenceMucStatus rather
                // than PresenceMucResponse. A stanza with both a destroy child and status code
                // 321, for example, becomes RevokeMemberShipPresence.
                if (destroyStauts != null && "321".Equals(destroyStauts))
                {
                    return new com.vision.smack.muc.packet.RevokeMemberShipPresence(id, from, to, type)
                           {
                               Item = item,
                               StatusCode = destroyStauts
                           };
                }
                if (isDelte)
                {
                    return new com.vision.smack.muc.packet.PresenceChatRoomDestroy(id, from, to, type);
                }
                else if (show != null && item != null)
                {
                    // status and priority are passed as raw strings and are null when their
                    // children are missing.
                    return new com.vision.smack.muc.packet.PresenceMucStatus(id, from, to, type, show, status, priority)
                           {
                               item = item
                           };
                }
                else if (item != null)
                {
                    return new com.vision.smack.muc.packet.PresenceMucResponse(id, from, to, type)
                           {
                               item = item
                           };
                }
                else if (show != null)
                {
                    // A plain presence with show uses the full constructor. Without show, status
                    // and priority are dropped even when present.
                    return new Presence(id, from, to, type, show, status, priority);
                }
                else
                {
                    return new Presence(id, from, to, type);
                }
            }
            catch (Exception e)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(p_xml);
                // This logs the to attribute when present. If the stanza cannot be parsed, the
                // handler throws instead of returning null.
                XmlAttribute toAttr = doc.DocumentElement.Attributes["to"];
                Utilities.Lib.Base.NLog.Loger.Error((toAttr != null ? toAttr.Value : null) + "Presence-paserPresence", e);
                return null;
            }
        }

        public static com.vision.smack.commandCenter.CommandMessage paserCommand(string p_Message)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(p_Message);
                var root = doc.DocumentElement;
                string bodyXml = string.Empty;
                string parentGroup = string.Empty;
                // Only the body text and the parentgroup of ralderia children are collected, and a
                // later body replaces an earlier one.
                foreach (XmlElement element in root.ChildNodes)
                {
                    if ("body".Equals(element.Name))
                    {
                        bodyXml = element.InnerText;
                    }
                    else if ("ralderia".Equals(element.Name))
                    {
                        // Only the first parentgroup inside any ralderia element is used. A later
                        // ralderia element can overwrite it.
                        foreach (XmlElement raldeRiaElement in element.ChildNodes)
                        {
                            if ("parentgroup".Equals(raldeRiaElement.Name))
                            {
                                parentGroup = raldeRiaElement.GetAttribute("from");
                                break;
                            }
                        }
                    }
                }

                // Without a body, the stanza is not treated as a command, and null is returned
                // before any attribute is read.
                if (string.IsNullOrEmpty(bodyXml))
                {
                    return null;
                }
                // The body must contain, anywhere and ignoring case, {"AppId":" followed by one of
                // the three ids, then comma-free characters, ,"Title":, more comma-free characters
                // and ,"Body":. For example, {"AppId":"cmdsender","Title":"t","Body":"x"} matches,
                // while a space after either comma does not. The trailing \.* matches zero or more
                // dots, so anything may follow "Body":, and the unescaped dots inside the ids
                // match any character.
                Regex regex = new Regex(@"\{""AppId"":""(cmdsender|app.systemmessage|app.onlinemessage)[^,]*,""Title"":[^,]*,""Body"":\.*", RegexOptions.IgnoreCase);
                if (!regex.IsMatch(bodyXml))
                {
                    return null;
                }

                // from is read only after the body passes the pattern. A matching stanza without
                // from throws, and the catch returns null.
                string from = root.Attributes["from"].Value;
                string id = null;
                if (root.Attributes["id"] != null)
                {
                    id = root.Attributes["id"].Value;
                }
                string to = null;
                if (root.Attributes["to"] != null)
                {
                    to = root.Attributes["to"].Value;
                }
                string type = null;
                if (root.Attributes["type"] != null)
                {
                    type = root.Attributes["type"].Value;
                }

                com.vision.smack.commandCenter.CommandMessage commandMessage = new com.vision.smack.commandCenter.CommandMessage(id, from, to, type);
                try
                {
                    // The text test is a quick filter. SelectNodes("offline") then needs a direct
                    // child named offline with no namespace, because an unprefixed XPath name
                    // matches only elements without a namespace. Any error here is swallowed, and
                    // the flag stays false.
                    if (doc.DocumentElement.InnerXml.Contains("offline") && doc.DocumentElement.SelectNodes("offline").Count > 0)
                    {
                        commandMessage.IsOfflineMsg = true;
                    }
                }
                catch
                {

                }
                XmppMessage.Body body = new XmppMessage.Body(bodyXml);
                commandMessage.body = body;
                commandMessage.ParentGroupJid = parentGroup;

                // The command time is set to the server-adjusted current time at this point, so
                // any timestamp in the stanza is ignored.
                DateTime time = DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan);
                commandMessage.Time = UtilsDateTime.getDTimeAll(time);
                return commandMessage;
            }
            catch (Exception e)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(p_Message);
                XmlElement root = doc.DocumentElement;
                string toFrom = null;
                if (root.Attributes["to"] != null)
                {
                    toFrom = root.Attributes["to"].Value;
                }
                Utilities.Lib.Base.NLog.Loger.Error(toFrom, e);
                return null;
            }
        }
        public static com.vision.smack.pluginMessage.PluginMessage paserPluginMessage(string p_Message)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(p_Message);
                var root = doc.DocumentElement;
                string bodyXml = string.Empty;
                bool IsOffLineMessage = false;
                string Stamp = "";
                string RaldeRiaVersion = "";
                string RaldeRiaType = "";
                string parentGroup = "";
                // A later body replaces an earlier one, and a later ralderia replaces the stamp,
                // type and version taken from an earlier one.
                foreach (XmlElement element in root.ChildNodes)
                {
                    if ("body".Equals(element.Name))
                    {
                        bodyXml = element.InnerText;
                    }
                    else if ("delay".Equals(element.Name))
                    {
                        DateTime d = DateTime.Parse(element.GetAttribute("stamp"));
                        // Any delay child marks the message as offline. Its stamp must still
                        // parse, or the whole call returns null.
                        IsOffLineMessage = true;
                    }
                    else if ("ralderia".Equals(element.Name))
                    {
                        double msgVer = 0;
                        DateTime SendTime = GetSendTime(element, out msgVer);
                        // Stamp holds the sendtime number as text, or "0" when sendtime is missing
                        // or not numeric. Type and version come from the ralderia attributes and
                        // are empty when absent.
                        Stamp = msgVer.ToString();
                        RaldeRiaType = element.GetAttribute("type");
                        RaldeRiaVersion = element.GetAttribute("version");
                    }
                }

                if (string.IsNullOrEmpty(bodyXml))
                {
                    return null;
                }
                // This has the same shape as the command pattern, but the AppId must start with
                // plugins followed by any one character, since the dot is unescaped, so
                // "plugins.abc" and "pluginsXabc" both match.
                Regex regex = new Regex(@"\{""AppId"":""plugins.[^,]*,""Title"":[^,]*,""Body"":\.*", RegexOptions.IgnoreCase);
                if (!regex.IsMatch(bodyXml))
                {
                    return null;
                }

                // from is required only for stanzas that have reached this point.
                string from = root.Attributes["from"].Value;
                string id = null;
                if (root.Attributes["id"] != null)
                {
                    id = root.Attributes["id"].Value;
                }
                string to = null;
                if (root.Attributes["to"] != null)
                {
                    to = root.Attributes["to"].Value;
                }
                string type = null;
                if (root.Attributes["type"] != null)
                {
                    type = root.Attributes["type"].Value;
                }

                var commandMessage = new com.vision.smack.pluginMessage.PluginMessage(id, from, to, type); ;
                XmppMessage.Body body = new XmppMessage.Body(bodyXml);
                commandMessage.Body = body;
                commandMessage.IsOffLineMessage = IsOffLineMessage;
                commandMessage.Stamp = Stamp;
                commandMessage.RaldeRiaType = RaldeRiaType;
                commandMessage.RaldeRiaVersion = RaldeRiaVersion;
                return commandMessage;
            }
            catch (Exception e)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(p_Message);
                XmlElement root = doc.DocumentElement;
                string toFrom = null;
                if (root.Attributes["to"] != null)
                {
                    toFrom = root.Attributes["to"].Value;
                }
                // Only the exception's message is logged here, not the exception object.
                Utilities.Lib.Base.NLog.Loger.Error(toFrom, e.Message, null);
                return null;
            }
        }

        /// <summary>
        /// 解析服务器的无状态云命令
        /// </summary>
        /// <param name="p_Message"></param>
        /// <returns></returns>
        public static coutomCommand.CoustomCommand paserCoustomCommand(string p_Message)
        {
            try
            {
                #region
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(p_Message);
                XmlElement root = doc.DocumentElement;
                string from = root.Attributes["from"].Value;
                string id = null;
                if (root.Attributes["id"] != null)
                {
                    id = root.Attributes["id"].Value;
                }
                string to = null;
                if (root.Attributes["to"] != null)
                {
                    to = root.Attributes["to"].Value;
                }
                string type = null;
                if (root.Attributes["type"] != null)
                {
                    type = root.Attributes["type"].Value;
                }

                foreach (XmlElement c in root.ChildNodes)
                {
                    // The first burned child decides the result: its text is taken as the id of
                    // the burned message, and a BurnedReceiptMessage is returned.
                    if ("burned".Equals(c.Name)) //阅后即焚的回执消息
                    {
                        coutomCommand.CoustomCommand message = new coutomCommand.CoustomCommand(id, from, to, type);
                        string messageID = c.InnerText;
                        BurnedReceiptMessage burnedReceipt = new BurnedReceiptMessage(id, from, to, type, messageID);
                        return burnedReceipt;
                    }
                }

                // A stanza without any burned child is not a custom command and yields null.
                return null;
                #endregion
            }
            catch (Exception e)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(p_Message);
                XmlElement root = doc.DocumentElement;
                string toFrom = null;
                if (root.Attributes["to"] != null)
                {
                    toFrom = root.Attributes["to"].Value;
                }
                Utilities.Lib.Base.NLog.Loger.Error(toFrom + "IQ-parserIQ", e);
                return null;
            }

        }

        /// <summary>
        /// 解析多人音视频消息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static packet.MultiplayerAV.AVRoomMessageBase ParseAVRoomMessage(string message)
        {
            try
            {
                #region 获取Message中的值
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.LoadXml(message);
                string id = string.Empty;
                // id, from, to and type must all be present and non-empty; any missing one returns
                // null before the body is read.
                if (document.DocumentElement.HasAttribute("id"))
                {
                    id = document.DocumentElement.Attributes["id"].Value;
                }
                if (string.IsNullOrEmpty(id))
                {
                    return null;
                }
                string from = string.Empty;
                if (document.DocumentElement.HasAttribute("from"))
                {
                    from = document.DocumentElement.Attributes["from"].Value;
                }
                if (string.IsNullOrEmpty(from))
                {
                    return null;
                }
                string to = string.Empty;
                if (document.DocumentElement.HasAttribute("to"))
                {
                    to = document.DocumentElement.Attributes["to"].Value;
                }
                if (string.IsNullOrEmpty(to))
                {
                    return null;
                }
                string type = string.Empty;
                if (document.DocumentElement.HasAttribute("type"))
                {
                    type = document.DocumentElement.Attributes["type"].Value;
                }
                if (string.IsNullOrEmpty(type))
                {
                    return null;
                }
                string bodyXml = string.Empty;
                // Only the first body is used, and its InnerXml keeps markup. An empty body
                // returns null.
                foreach (XmlNode node in document.DocumentElement.ChildNodes)
                {
                    if (node.Name == "body")
                    {
                        bodyXml = node.InnerXml;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(bodyXml))
                {
                    return null;
                }

                #endregion

                // Only senders whose from contains AudioVideo@ are handed to the factory, which
                // gets the raw stanza along with the extracted values. Any other sender yields
                // null.
                if (from.Contains("AudioVideo@"))
                {
                    return smack.packet.MultiplayerAV.AVRoomMessageFactory.GetMessageEntity(message, id, from, to, type, bodyXml);
                }

                return null;

            }
            catch (Exception e)
            {
                // Any failure, including malformed XML, is logged and returned as null. Unlike the
                // other parsers, this catch does not load the stanza again.
                Utilities.Lib.Base.NLog.Loger.Error("smack解析多人音视频消息错误", e);
                return null;
            }

        }
    }
}
