/*
 * Lets a Dictionary be written and read by XmlSerializer by implementing IXmlSerializable by hand.
 * WriteXml emits one wrapper element per pair with key and value children. ReadXml expects exactly
 * that layout in the same order, so the two methods must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace IMPP.Client.Framework.Config
{
    /// <summary>
    /// 添加IXmlSerializable接口，即可序列化
    /// </summary>
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public SerializableDictionary()
        {
        }
        #endregion

        #region 实现IXmlSerializable接口
        /// <summary>
        /// IXmlSerializable 成员
        /// </summary>
        public void WriteXml(XmlWriter write)
        {
            // Key and value each go through their own XmlSerializer, so each is wrapped in its
            // type's root element inside key or value; a string key, for example, becomes a key
            // element containing a string element.
            XmlSerializer keySer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSer = new XmlSerializer(typeof(TValue));

            foreach (KeyValuePair<TKey, TValue> kv in this)
            {
                write.WriteStartElement("SerializableDictionary");
                write.WriteStartElement("key");
                keySer.Serialize(write, kv.Key);
                write.WriteEndElement();
                write.WriteStartElement("value");
                valueSer.Serialize(write, kv.Value);
                write.WriteEndElement();
                write.WriteEndElement();
            }
        }

        public void ReadXml(XmlReader reader)
        {
            // An empty element such as <Settings /> has no children and no separate end tag, so
            // after consuming it the method returns with the dictionary empty.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
            {
                return;
            }

            XmlSerializer keySer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSer = new XmlSerializer(typeof(TValue));

            // Loops until the dictionary's own end tag, and each pass consumes one full pair
            // wrapper.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("SerializableDictionary");
                reader.ReadStartElement("key");
                TKey key = (TKey)keySer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadEndElement();

                // Add throws ArgumentException on a duplicate key, which aborts the read.
                this.Add(key, value);
                // Skips whitespace between pairs so the NodeType check sees the next element or
                // the closing tag.
                reader.MoveToContent();
            }
            // Consumes the closing tag so the outer reader continues after this dictionary.
            reader.ReadEndElement();
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        #endregion
    }
}
