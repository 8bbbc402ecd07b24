/*
 * Converts objects to and from XML text with XmlSerializer. Serialize writes indented XML through
 * a memory stream in the chosen encoding, UTF-8 by default, then strips the standard xsi and xsd
 * namespace declarations from the text. DeSerialize reads the text back as type T and returns
 * default(T) on any failure instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace IMPP.Helper
{
    public class XmlSerializeHelper
    {
        public static string Serialize<T>(T obj)
        {
            return Serialize<T>(obj, Encoding.UTF8);
        }
        public static string Serialize<T>(T obj, Encoding encoding)
        {
            try
            {
                // A null object throws ArgumentNullException, which the catch passes on to the
                // caller.
                if (obj == null)
                    throw new ArgumentNullException("obj");
                // The runtime type is used, so a derived object is written with its own members
                // even when T is a base type.
                XmlSerializer xmlSerializer = new XmlSerializer(obj.GetType());
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    using (XmlTextWriter xmlWriter = new XmlTextWriter(ms, encoding))
                    {
                        xmlWriter.Formatting = Formatting.Indented;
                        xmlSerializer.Serialize(xmlWriter, obj);
                    }
                    // The declarations are removed as plain text, which leaves extra spaces in the
                    // root tag, e.g. <Person  >, still well-formed XML.
                    return encoding.GetString(ms.ToArray()).Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"", "").Replace("xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
         
        }
        /// <summary>
        /// 将xml转换为对象
        /// </summary>
        /// <typeparam name="T">转换后的目标对象</typeparam>
        /// <param name="xml">xml字符串</param>
        /// <returns></returns>
        public static T DeSerialize<T>(string xml) where T : new()
        {
            return DeSerialize<T>(xml, Encoding.UTF8);
        }

        public static T DeSerialize<T>(string xml, Encoding encoding) where T : new()
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                // The same encoding turns the string into bytes and reads them back, so the text
                // round-trips without depending on the declaration inside the XML.
                using (MemoryStream ms = new MemoryStream(encoding.GetBytes(xml)))
                {
                    using (StreamReader reader = new StreamReader(ms, encoding))
                    {
                        return (T)xmlSerializer.Deserialize(reader);
                    }
                }
            }
            catch (Exception)
            {
                // Malformed XML or an unexpected root element yields default(T), which is null for
                // reference types.
                return default(T);
            }
         
        }
    }
}
