/*
 * Models a message that is burned after reading. getChildElementXML wraps ReadBurnText in a
 * burnMessage element and adds two server flag elements, notSync and notSave. The BurnAfterRead
 * flag is only stored; the child XML does not read it.
 */
#region using System;
using System.Text;

#endregion

namespace com.vision.smack.packet
{
    public class ReadAfterBurnMessage : XmppMessage
    {
        private bool _burnAfterRead;

        public ReadAfterBurnMessage(string p_id, string p_from, string p_to, string p_type)
            : base(p_id, p_from, p_to, p_type)
        { }

        public bool BurnAfterRead
        {
            get
            {
                return _burnAfterRead;
            }
            set
            {
                _burnAfterRead = value;
            }
        }

        public string ReadBurnText
        {
            get
            {
                return _readBurnText;
            }
            set
            {
                _readBurnText = value;
            }
        }

        private string _readBurnText = string.Empty;

        /// <summary>
        /// ReadBurnText is inserted without escaping. It defaults to an empty string, which gives
        /// an empty burnMessage element.
        /// </summary>
        public override string getChildElementXML()
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<burnMessage xmlns='urn:xmpp:extends'>" + _readBurnText + "</burnMessage>");
            //此消息带有阅后即焚属性，服务端不对这条消息落地
            xml.Append("<notSync xmlns='urn:xmpp:serverFlags'/>");
            //此消息带有阅后即焚属性，服务端对这条消息不作存储操作
            xml.Append("<notSave xmlns='urn:xmpp:serverFlags'/>");
            return xml.ToString();
        }
    }
}
