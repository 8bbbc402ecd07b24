namespace IMPP.Client.Business.RosterManager
{
    /// <summary>
    /// Plain holder for one group member. The constructor never sets Pinyin or QuanPin, so they
    /// stay null until assigned.
    /// </summary>
    public class GroupMemberInfo
    {
        /// <summary>
        /// 好友Jid
        /// </summary>
        public string Jid { get; set; }

        /// <summary>
        /// 成员关系
        /// </summary>
        public string Affiliation { get; set; }
                                    
        /// <summary>
        /// 好友状态
        /// </summary>
        public string Show { get; set; }

        /// <summary>
        /// 好友名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 职务
        /// </summary>
        public string Duties { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        public string Department { get; set; }

        /// <summary>
        /// 电话号码
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 拼音简拼
        /// </summary>
        public string Pinyin { get; set; }

        /// <summary>
        /// 拼音全拼
        /// </summary>
        public string QuanPin { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// 发言权限
        /// </summary>
        public bool HasSpeechAuth { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="jid">jid</param>
        /// <param name="affiliation">成员关系</param>
        /// <param name="show">show</param>
        /// <param name="name">姓名</param>
        /// <param name="duties">职位</param>
        /// <param name="departMent">部门名称</param>
        /// <param name="mobile">电话</param>
        /// <param name="sex">性别</param>
        /// <param name="hasSpeechAuth">发言权限</param>
        public GroupMemberInfo(string jid, string affiliation, string show, string name, string duties, string departMent, string mobile, string sex, bool hasSpeechAuth = false)
        {
            this.Jid = jid;
            this.Affiliation = affiliation;
            this.Show = show;
            this.Name = name;
            this.Duties = duties;
            this.Department = departMent;
            this.Mobile = mobile;
            this.Sex = sex;
            // Speech permission is false unless the caller passes true.
            this.HasSpeechAuth = hasSpeechAuth;
        }
    }
}
