/*
 * Builds an XMPP "get" IQ with a new GUID id that asks the target for last activity, using an
 * empty query element in the jabber:iq:last namespace.
 */
using System;
using com.vision.smack.packet;
namespace com.vision.smack.last
{
    public class LastActivityRequest : IQ
    {
        public LastActivityRequest(String p_from,String p_to) : 
            base(Guid.NewGuid().ToString(),p_from,p_to,"get")
        {
        }

        /// <summary>
        /// 返回获取子项的xml字符串
        /// </summary>
        /// <returns></returns>
        public override string getChildElementXML()
        {
            return "<query xmlns='jabber:iq:last'/>";
        }
    }
}
