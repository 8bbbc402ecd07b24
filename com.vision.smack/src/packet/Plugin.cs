/*
 * PluginColor is a fixed lookup from BackgroundColor enum values, cast to int, to Color values
 * filled in by its constructor. Plugin holds an id, a display value and a background_color string,
 * with a ToJson that serializes it through DataContractJsonSerializer. Plugin also has
 * NonSerialized BackgroundColor and TextSize fields, and Plugin itself never converts
 * background_color into a Color.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace com.vision.smack.packet
{
    public class PluginColor
    {
        private Hashtable colors = new Hashtable();
        public PluginColor()
        {
            // Blue_1 and Blue_2 get the same RGB value.
            this[(int)BackgroundColor.Blue_1] = Color.FromArgb(111, 158, 253);//蓝色的背景颜色
            this[(int)BackgroundColor.Blue_2] = Color.FromArgb(111, 158, 253);
            this[(int)BackgroundColor.Red] = Color.FromArgb(247, 83, 83);//红色的背景颜色
            this[(int)BackgroundColor.OrangeYellow] = Color.FromArgb(255, 173, 46);//橙色的背景颜色
            this[(int)BackgroundColor.Green] = Color.FromArgb(75, 206, 139);//绿色的背景颜色
            this[(int)BackgroundColor.YellowGreen] = Color.FromArgb(246, 194, 92);//咖黄色的背景颜色
            this[(int)BackgroundColor.Purple] = Color.FromArgb(225, 121, 201);//紫色的背景颜色
        }

        /// <summary>
        /// The setter uses Hashtable.Add, so assigning the same index a second time throws
        /// ArgumentException instead of replacing the color. The getter casts the stored object to
        /// Color, so reading an index that was never set throws NullReferenceException.
        /// </summary>
        public Color this[int index]
        {
            get
            {
                return (Color)colors[index];
            }
            set
            {
                colors.Add(index, value);
            }
        }
    }

    /// <summary>
    /// 自定义样式字段，获取背景颜色，
    /// </summary>
    public class Plugin
    {
        [DataMemberAttribute(Name = "id")]
        public string id
        {
            get;
            set;
        }

        [NonSerialized]
        public Color BackgroundColor;

        [NonSerialized]
        public RectangleF TextSize;
        /// <summary>
        /// 超级会话显示的第一行文字
        /// </summary>
        [DataMemberAttribute(Name = "value")]
        public string value
        {
            get;
            set;
        }


        /// <summary>
        /// 超级会话下面一串文字对应的背景颜色
        /// </summary>
        [DataMemberAttribute(Name = "background_color")]
        public string background_color
        {
            get;
            set;
        }

        public string ToJson()
        {
            DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(Plugin));
            MemoryStream stream = new MemoryStream();
            json.WriteObject(stream, this);
            stream.Position = 0;
            StreamReader sr = new StreamReader(stream, Encoding.UTF8);
            string _json = sr.ReadToEnd();
            sr.Close();
            stream.Close();
            return _json;
        }
    }
}
