/*
 * Serializes an object to an XML string with XmlSerializer and URL-encodes text for use in a URL
 * query.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Web;

namespace IMPP.Helper
{
    public class CommonTools
    {
       

		/// <summary>
        /// 序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static string XMLSerialize<T>(T entity)
        {
            StringBuilder strXML = new StringBuilder();
            // StringWriter reports UTF-16 as its encoding, so the XML declaration reads
            // encoding="utf-16" even though the result is a .NET string.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            using (TextWriter writer = new StringWriter(strXML))
            {
                xmlSerializer.Serialize(writer, entity);   
            }
            return strXML.ToString();
        }
        /// <summary>
        /// 特殊字符转义
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string DealSpecialChar(string source)
        {
            // Spaces become "+" and other reserved characters become UTF-8 percent codes, so "a
            // b&c" gives "a+b%26c".
            return HttpUtility.UrlEncode(source);
        }
    }
}
