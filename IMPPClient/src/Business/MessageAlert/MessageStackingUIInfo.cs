/*
 * Holds what one entry in the stacked alert area needs: source name and images, the chat or plugin
 * message to open on click, and the list of message IDs and texts gathered for that source.
 * AddMessage appends to the list and FetchBackMessage withdraws from it, and MessageID and
 * LastContent read the newest item still in the list. MessageCount is a separate counter, and
 * within this class only FetchBackMessage changes it.
 */
using com.vision.smack;
using com.vision.smack.muc;
using IMPP.Interface;
using System.Collections.Generic;
using System.Drawing;

namespace IMPP.Client.Business.MessageAlert
{
    /*
     * 一个聊天窗口的提示
     * 
     * */ 
    public class MessageStackingUIInfo
    {
        /// <summary>
        /// 图像
        /// </summary>
        public Image SourceImage;
        /// <summary>
        /// 提醒框左侧的图片
        /// </summary>
        public Image NotifyImage;

        /// <summary>
        /// Returns an empty string rather than null when no messages remain, for example after
        /// every added message has been fetched back.
        /// </summary>
        public string MessageID
        {
            get
            {
                if (this._messageInfolist.Count == 0)
                {
                    return "";
                }
                return this._messageInfolist[this._messageInfolist.Count - 1].MessageID;
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string SourceName{set;get;}
        public string LastContent
        {
            get
            {
                if (this._messageInfolist.Count == 0)
                {
                    return "";
                }
                return this._messageInfolist[this._messageInfolist.Count - 1].Content;
            }
        }
        /// <summary>
        /// 消息数
        /// </summary>
        public int MessageCount { get; set; } 

        /// <summary>
        /// 消息区域
        /// </summary>
        public Rectangle MessageRectangle { get; set; }

        /// <summary>
        /// 聊天对象（用于激活）
        /// </summary>
        public Chat ChatObject { get; set; }

        /// <summary>
        /// 插件ID,负责是人家插件传过来的消息
        /// </summary>
        public string PluginID { get; set; }

        /// <summary>
        /// 把插件消息对象传递下,点击弹出消息窗体时回调插件时使用
        /// </summary>
        public PluginMessage PluginMessage { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public MessageType MessageType { get; set; }

        /// <summary>
        /// 处理重复消息
        /// </summary>
        public string OnlyGuid { get; set; }

        public object Tag { set; get; }
        public object Tag2 { set; get; }
        
        /// <summary>
        /// 同一类型的消息是否只显示一个消息框，消息数+1
        /// </summary>
        public bool CountOnly { get; set; }


        /// <summary>
        /// Kept in arrival order; the last element is treated as the newest.
        /// </summary>
        private List<MessageInfo> _messageInfolist = new List<MessageInfo>();

        public MessageStackingUIInfo()
        {
            this.ChatObject = null;
            this.PluginID = "";
            this.OnlyGuid = "";
            this.CountOnly = false;
        }

        /// <summary>
        /// Does not touch MessageCount, so the caller has to raise that counter alongside each add.
        /// </summary>
        public void AddMessage(string messageID, string content)
        {
            MessageInfo mi = new MessageInfo() { MessageID = messageID, Content = content };
            this._messageInfolist.Add(mi);
        }

        public void FetchBackMessage(string messageID)
        {
            // Find returns the first match, so if the same ID was added twice, each call removes
            // only one copy.
            MessageInfo mi= this._messageInfolist.Find((p) => { return p.MessageID == messageID; });
            if (mi != null)
            {
                this._messageInfolist.Remove(mi);
                // Decremented only when a matching entry existed, so an unknown ID leaves the
                // count unchanged.
                this.MessageCount--;
            }
        }
    }
}
