/*
 * Holds a common-questions list together with its "more" and transfer-to-human entries and its
 * group choices, and turns itself into a JSON string with DataContractJsonSerializer. Content
 * describes one entry with its text, rectangle, link and id, and Group names a selectable group.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace IMPP.Client.Controls
{
    /// <summary>
    ///     常见问题实体
    /// </summary>
    public class QuestionListEntity
    {
        [DataMember(Name = "contents")]
        public List<Content> contents { get; set; }

        [DataMember(Name = "More")]
        public Content More { get; set; }

        [DataMember(Name = "TransferToLabor")]
        public Content TransferToLabor { get; set; }

        [DataMember(Name = "Groups")]
        public List<Group> Groups { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "CurGroupId")]
        public string CurGroupId { get; set; }
        public QuestionListEntity()
        {
            // The defaults give a title and the two fixed action entries; contents and Groups stay
            // null until a caller fills them.
            Title = "常见问题";
            More = new Content { content = "查看更多" };
            TransferToLabor = new Content { content = "转人工" };
        }
        /// <summary>
        ///     序列化对象为JSON字符串
        /// </summary>
        /// <returns></returns>
        public string ToJson()
        {
            var serializer = new DataContractJsonSerializer(typeof(QuestionListEntity));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, this);
            // Rewinding is needed because after WriteObject the stream sits at its end, so
            // ReadToEnd would return an empty string.
            stream.Position = 0;
            // The serializer writes UTF-8 to a stream, so reading back as UTF8 yields the same
            // characters.
            var sr = new StreamReader(stream, Encoding.UTF8);
            var jsonString = sr.ReadToEnd();
            sr.Close();
            stream.Close();
            return jsonString;
        }
    }

    /// <summary>
    ///     问题
    /// </summary>
    public class Content
    {
        [DataMember(Name = "content")]
        public string content { get; set; }

        [DataMember(Name = "rect")]
        public Rectangle rect { get; set; }
        [DataMember(Name = "rect")]
        public string url { get; set; }
        [DataMember(Name = "id")]
        public string id { get; set; }
    }

    public class Group
    {
        [DataMember(Name = "GroupName")]
        public string GroupName { get; set; }

        [DataMember(Name = "GroupId")]
        public string GroupId { get; set; }
    }
}
