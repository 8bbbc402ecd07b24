namespace IMPP.Common.Json
{
    /// <summary>
    /// 插件交互消息体
    /// </summary>
    public class PluginMessageExtend
    {
        /// <summary>
        /// 该消息对应的应用标识
        /// </summary>
        public string AppId { get; set; }
        /// <summary>
        /// 消息标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        public PluginBodyMessage Body { get; set; }
        /// <summary>
        /// 该消息请求的插件类型0.不是插件 1.是插件
        /// </summary>
        public string IsPlugin { get; set; }
    }
    /// <summary>
    /// body对象
    /// </summary>
    public class PluginBodyMessage
    {
        /// <summary>
        /// 使用单聊消息规格，该消息发送者的单聊头像
        /// </summary>
        public string headImageUrl { get; set; }
        /// <summary>
        /// 消息发送时间
        /// </summary>
        public string messageSendDate { get; set; }
        /// <summary>
        /// 消息标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 消息发送者的姓名
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// 消息内容图片，不能太高，否则会改变整个消息的高度显示异常
        /// </summary>
        public string contentImageUrl { get; set; }
        /// <summary>
        /// 跳转信息
        /// 0.文本
        /// 1.打开单聊
        /// 2.打开群聊
        /// 3.列表页面打开插件
        /// 4.打开详情页
        /// 5.打开插件详情页
        /// 6.打开插件首页
        /// </summary>
        public string messageType { get; set; }
        /// <summary>
        /// 消息详情页URL，当messageType为3、4或5时使用，PC接收此参数，跳转至浏览器打开，安卓、IOS仍以appType区分消息类型，
        /// </summary>
        public string detailsPageUrl { get; set; }
        /// <summary>
        /// 应用端需匹配的标识，此标识传什么，应用端需匹配相同标识，然后才可以完成对应的跳转和处理
        /// </summary>
        public string flag { get; set; }
        /// <summary>
        /// 文档链接
        /// </summary>
        public string allUrl { get; set; }
        /// <summary>
        /// PC是否忽略
        /// </summary>
        public bool ignoreMessageForPC { get; set; }
        /// <summary>
        /// Android是否忽略
        /// </summary>
        public bool ignoreMessageForAndroid { get; set; }
        /// <summary>
        /// Iphone是否忽略
        /// </summary>
        public bool ignoreMessageForIOS { get; set; }
        /// <summary>
        /// 参数1
        /// </summary>
        public string parameter1 { get; set; }
        /// <summary>
        /// 参数2
        /// </summary>
        public string parameter2 { get; set; }
        /// <summary>
        /// 参数3
        /// </summary>
        public string parameter3 { get; set; }
        /// <summary>
        /// 参数4
        /// </summary>
        public string parameter4 { get; set; }
        /// <summary>
        /// 参数5
        /// </summary>
        public string parameter5 { get; set; }
        /// <summary>
        /// 参数6
        /// </summary>
        public string parameter6 { get; set; }
        /// <summary>
        /// 参数7
        /// </summary>
        public string parameter7 { get; set; }
        /// <summary>
        /// 参数8
        /// </summary>
        public string parameter8 { get; set; }
        /// <summary>
        /// 参数9
        /// </summary>
        public string parameter9 { get; set; }
        /// <summary>
        /// 参数10
        /// </summary>
        public string parameter10 { get; set; }

        /// <summary>
        /// Written by DataContractJsonSerializer through Json.ParseToString. The class has no
        /// data-contract attributes, so every public read/write property goes out under its own
        /// name. These property names are the JSON keys receivers see, and renaming one changes the
        /// message format. The three ignoreMessageFor flags default to false and are always
        /// written, so an unset flag goes out as false. Null strings are written as JSON null
        /// rather than left out.
        /// </summary>
        public override string ToString()
        {
            return Json.ParseToString(this);
        }
    }
}
