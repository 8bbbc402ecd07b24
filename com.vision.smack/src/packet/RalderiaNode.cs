/*
 * Holds the attributes of a ralderia element as eight strings, read from XML by the element
 * constructor or set directly after the empty constructor. DeviceBindMessage,
 * InterConnectionMessage and PluginContentUpdateMessage build one from the ralderia element of an
 * incoming stanza.
 */
using System.Xml.Linq;

namespace com.vision.smack.packet
{
    /// <summary>
    /// raldeRia用户身份属性
    /// </summary>
    public class RalderiaNode
    {
        public string XmlNs { get; set; }//'ralderia:im

        public string SendTime { get; set; }//'' <!--消息发送时间-->

        public string Version { get; set; }//'8' <!--服务器身份认证版本-->

        public string Type { get; set; }//'0' <!--普通用户类型，1：服务号，2：直播-->

        /// <summary>
        /// 0：普通消息；1：推荐通知、咨询快报推送消息；
        /// </summary>
        public string CType { get; set; }//'0' <!--聊天类型，1：下行通知消息-->

        public string BType { get; set; }//'0' <!--消息类型	0-机构内会话类型的消息,1-聊天消息,100-会话操作消息,1000-银行会话操作消息-->

        public string SessionId { get; set; }//'0' <!--服务器会话ID，如果是聊天消息表示上次会话id用于校验上次会话是否超时有效>

        public string Forward { get; set; }

        public RalderiaNode()
        {

        }


        /// <summary>
        /// Fills the properties from the attributes of the given element; see GetRalderiaInfo for
        /// the partial-fill rule.
        /// </summary>
        public RalderiaNode(XElement ralderiaNode)
        {
            this.GetRalderiaInfo(ralderiaNode);
        }

        /// <summary>
        /// 解析iShere属性
        /// </summary>
        /// <param name="ralderiaElement"></param>
        private void GetRalderiaInfo(XElement ralderiaElement)
        {
            // Attributes are read in a fixed order, and the first missing one makes .Value throw
            // on null. The catch then ends the method, so that property and every one after it
            // stay null. Example: with no ctype attribute, XmlNs, SendTime, Version and Type are
            // set, while CType, BType, SessionId and Forward stay null.
            try
            {
                this.XmlNs = ralderiaElement.Attribute("xmlns").Value;
                this.SendTime = ralderiaElement.Attribute("sendtime").Value;
                this.Version = ralderiaElement.Attribute("version").Value;
                this.Type = ralderiaElement.Attribute("type").Value;
                this.CType = ralderiaElement.Attribute("ctype").Value;
                this.BType = ralderiaElement.Attribute("btype").Value;
                this.SessionId = ralderiaElement.Attribute("sessionid").Value;
                this.Forward = ralderiaElement.Attribute("forward").Value;
            }
            catch (System.Exception)
            {


            }
        }
    }

}
