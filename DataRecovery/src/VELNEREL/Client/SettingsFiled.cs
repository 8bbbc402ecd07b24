/*
 * A single key/value setting; both members are typed object, so XmlSerializer records each value's
 * runtime type.
 */
using System.Xml;
using System.Xml.Serialization;

namespace VELNEREL.Client
{
    [XmlRoot]
    public class SettingsFiled
    {
        [XmlElement]
        public object Key { get; set; }

        [XmlElement]
        public object Value { get; set; }
    }
}
