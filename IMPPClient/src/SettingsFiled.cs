/*
 * A key/value pair, both typed object; a list of these forms the XML settings file.
 */
using System.Xml.Serialization;

namespace IMPP.Client
{
    /// <summary>
    /// 成员类
    /// </summary>
 [XmlRoot]
    public class SettingsFiled
    {
        [XmlElement]
        public object Key { get; set; }
        [XmlElement]
        public object Value { get; set; }
    }


}
