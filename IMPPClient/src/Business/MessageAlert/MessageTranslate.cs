/*
 * Base converter from an incoming XMPP message to the short text shown in an alert. ResolveMessage
 * copies the body into FullMessage and AlertMessage. It then replaces AlertMessage for
 * SuperXmppMessage objects and for bodies that carry super-message markup. Subclasses call the
 * base method first and then overwrite AlertMessage or change Resolver, so Resolver must be
 * assigned before a subclass that uses it runs.
 */
using IMPP.Client.ControlExtensions;
using static IMPP.Client.control.MessageCenter;
using System;
using System.IO;
using com.vision.smack;
using com.vision.smack.muc;
using com.vision.smack.packet;
using System.Xml;
using System.Xml.Linq;
using IMPP.Client.utils;


namespace IMPP.Client.Business.MessageAlert
{
    public class MessageTranslate
    {
        /// <summary>
        /// 消息的原始内容
        /// </summary>
        public string FullMessage
        {
            get;
            set;
        }
        /// <summary>
        /// 提醒右下角的提醒消息
        /// </summary>
        public string AlertMessage
        {
            get;
            set;
        }

        public MessageResolver Resolver
        {
            get;
            set;
        }

        public MessageTranslate()
        {
            FullMessage = "";
            AlertMessage = "";
        }
        
        public virtual void ResolveMessage(Chat chat, XmppMessage message)
        {
            FullMessage = message.body.text;
            AlertMessage = message.body.text;
            if (message is SuperXmppMessage)
            {
                AlertMessage = ChatRichTextBoxHelper.SuperMessageAlertMessageConverter((SuperXmppMessage)message, chat is P2PChat);
            }

            if (SuperManager.CheckSuperMessage(message.body.text))
            {
                var mattString = message.body.text;
                // Drops any text before the first "<?xml" or "<superMessage". If neither occurs,
                // the whole body is kept.
                for (int i = 0; i < mattString.Length; i++)
                {
                    string s = mattString.Substring(i);
                    if (s.StartsWith("<?xml") || s.StartsWith("<superMessage"))
                    {
                       mattString = s;
                        break;
                    }
                }
                // The first parse is only a probe. If it fails, the body is read as JSON instead,
                // with newlines escaped first, and its Body field becomes the XML to load.
                try
                {
                    ParseXml(mattString);
                }
                catch
                {
                    mattString = message.body.text.Replace("\n", "\\n");
                    mattString = IMPP.Client.utils.JSON.parse<JsonMessage>(mattString, false).Body;
                }
                XElement eleSuperMessage = ParseXml(mattString);
                // Prefers an alertmessage attribute on the root element and falls back to its
                // title attribute.
                XAttribute xatt = eleSuperMessage.Attribute("alertmessage");
                if (xatt != null)
                {
                    AlertMessage = xatt.Value;
                }
                else
                {
                    AlertMessage = eleSuperMessage.Attribute("title").Value;
                }
            }
        }

        private static XElement ParseXml(string xml)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are rejected and no external resolver is set, so parsing reads nothing beyond
            // the given string.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            settings.IgnoreWhitespace = true;
            using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
            {
                return XElement.Load(reader);
            }
        }
    }
}
