/*
 * A message whose child XML is always the fixed empty element ralderiatransfer with type 1000. Its
 * constructor passes only id, from, to and type to the base and does not use the body or
 * connection arguments.
 */
using System;
using System.Linq;
using System.Text;

namespace com.vision.smack.packet
{
    public class RaldeRiaTransferXmpp : XmppMessage
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_from"></param>
        /// <param name="p_to"></param>
        public RaldeRiaTransferXmpp(String p_id, String p_from, String p_to, String p_type, Body messageBodybody, XMPPConnection connection)
            : base(p_id, p_from, p_to, p_type)
        {

        }

        /// <summary>
        /// 返回获取子项的xml字符串
        /// </summary>
        /// <returns></returns>
        public override string getChildElementXML()
        {
            System.Text.StringBuilder bdr = new StringBuilder();
            bdr.Append("<ralderiatransfer type='1000'/>");
            return bdr.ToString();
        }
    }
}
