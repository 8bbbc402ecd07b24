/*
 * Shapes the JSON reply of the member list request. The envelope holds category, code and message
 * strings around a data list, with one entry per member: jid, avatar, names, pinyin forms, sex,
 * permission and creation time, all kept as strings.
 */
using System.Collections.Generic;

namespace IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity
{
    /// <summary>
    /// 整理群组成员返回的结果
    /// </summary>
    public class PwebWorkGroupMembers
    {
        public string category { get; set; }
        public string code { get; set; }
        public List<PwebWorkGroupMember> data { get; set; }
        public string message { get; set; }

    }
    /// <summary>
    /// 整理群组成员的详细信息
    /// </summary>
    public class PwebWorkGroupMember
    {
        public string jid { get; set; }
        public string headImg { get; set; }

        public string username { get; set; }

        public string jppy { get; set; }

        public string pinyinName { get; set; }

        public string sex { get; set; }
        public string permission { get; set; }
        public string myEnterId { get; set; }
        public string createtime { get; set; }
    }
}
