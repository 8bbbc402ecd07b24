/*
 * Collects shared constants: integer message codes in one block, tree image indexes, message-type
 * tags, status labels, mail-server status codes and labels for the message-history time ranges.
 */
namespace IMPP.Model.Constant
{
    public class clsCode
    {
        /// <summary>
        /// Its value is 3; only the name hints at its use.
        /// </summary>
        public const int DISTUCSS_PERSON_NUM = 3;

        //消息提示数目
        public const int MSG_NUM = 1975;
        //最近联系人
        public const int MSG_RECENT = 1976;
        public const int MSG_REMOVE_RECENT = 1977;
        //邮件模块
        public const int MSG_MAIL_UPDATESET = 1978;
        public const int MSG_MAIL_UNREAD = 1979;
        /// <summary>
        /// The numbering skips 1980 and 1981 here; the codes from 1975 to 1994 are all distinct, so
        /// a new code must use an unused value.
        /// </summary>
        public const int MSG_MAIL_SHOWMAIL = 1982;
        public const int MSG_MAIL_REMOVE = 1983;
        public const int MSG_MAIL_RESHOWNAME = 1984;
        public const int MSG_MAIL_UPDATEREADED = 1985;
        public const int MSG_MAIL_NEWMAIL = 1986;
        public const int MSG_MAIL_NEWDRAFT = 1987;
        public const int MSG_MAIL_SENDMAIL = 1988;
        public const int MSG_MAIL_ANSWER_RECV = 1989;
        public const int MSG_MAIL_ANSWER_RECVOVER = 1990;
        public const int MSG_MAIL_REMOVEATTRSIGN = 1991;
        public const int MSG_MAIL_REMOVEMAILATTR = 1992;
        //刷新群组名称
        public const int MSG_MAIL_REFRESHGROUP = 1993;

        //消息通知图片
        public const int MSG_MSGNOTIFY = 1994; 

        #region 树上每个节点对应的类型

        /// <summary>
        /// 工作组的图片显示为5
        /// </summary>
        public const int IMG_INDEX_WORK = 5;

        /// <summary>
        /// 讨论组对应的图片
        /// </summary>
        public const int IMG_INDEX_DISCUSS = 8;

        /// <summary>
        /// 男性的图片引索
        /// </summary>
        public const int IMG_INDEX_PERSON_MAN = 2;

        /// <summary>
        /// 女性的图片引索
        /// </summary>
        public const int IMG_INDEX_PERSON_WOMAN = 3;
        #endregion

        #region 消息的类型
        /// <summary>
        /// 工作组
        /// </summary>
        public const string MSGDATA_Work = "WORK";

        /// <summary>
        /// 讨论组
        /// </summary>
        public const string MSGDATA_Discuss = "DISCUSS";

        /// <summary>
        /// 备忘录
        /// </summary>
        public const string MSGDATA_TODOLIST = "TODOLIST";

        #endregion

        #region 状态
        /// <summary>
        /// The status labels are plain display strings, so any exact comparison with them depends
        /// on the characters as written.
        /// </summary>
        public const string STATUS_OnLine = "在线";
        public const string STATUS_Leave = "离开";
        public const string STATUS_Roam = "漫游";

        #endregion

        #region 邮件服务器状态
        /// <summary>
        /// The mail-server status codes are all negative, which keeps them apart from the positive
        /// message codes above; -999 stands apart from the run from -1 to -3.
        /// </summary>
        public const int STATUS_MAIL_INFO = -1;
        public const int STATUS_MAIL_OVER = -2;
        public const int STATUS_MAIL_FORCEOVER = -3;
        public const int STATUS_MAIL_ERROR = -999;
        #endregion

        #region 查询消息显示的消息类型
        /// <summary>
        /// These are the history view ranges: all, last 7 days, last month, last 3 months and a
        /// chosen time span.
        /// </summary>
        public const string MSGVIEW_All = "全部";
        public const string MSGVIEW_SevenDay = "最近7天";
        public const string MSGVIEW_OneMonth = "最近1个月";
        public const string MSGVIEW_ThreeMonth = "最近3个月";
        public const string MSGVIEW_BetweenTime = "一段时间";
        # endregion
    }
}
