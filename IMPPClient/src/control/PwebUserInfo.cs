/*
 * Plain data holders for user records: PwebUserInfos pairs a category and a code string with a
 * list of PwebUserInfo entries, and each PwebUserInfo carries one user's contact, department and
 * profile fields. Every field is a string settable property with no logic, so no value is checked
 * or converted here.
 */
using System.Collections.Generic;

namespace IMPP.Client.control
{
    /// <summary>
    /// Wrapper for one batch of user records; category and code are kept as raw strings beside the
    /// list.
    /// </summary>
    public class PwebUserInfos
    {
        public string category { get; set; }

        public string code { get; set; }

        /// <summary>
        /// Stays null until assigned, so readers must check it before iterating.
        /// </summary>
        public List<PwebUserInfo> data { get; set; }
    }

    /// <summary>
    /// One user's record, with all fields held as strings.
    /// </summary>
    public class PwebUserInfo
    {
        public string addContactType { get; set; }

        public string addGroupType { get; set; }

        public string chatLevel { get; set; }

        public string dept_dname { get; set; }

        public string dept_fullname { get; set; }

        public string dept_id { get; set; }

        public string deptname { get; set; }

        public string duty { get; set; }

        /// <summary>
        /// Kept as text rather than a date type, so any parsing or comparison is left to the
        /// caller.
        /// </summary>
        public string edittime { get; set; }

        public string email { get; set; }

        public string email2 { get; set; }

        public string email3 { get; set; }

        /// <summary>
        /// Also a string rather than a bool, so callers compare its text.
        /// </summary>
        public string enable { get; set; }

        public string f_py { get; set; }

        public string fax { get; set; }

        public string friend { get; set; }

        public string groupname { get; set; }

        public string head_url { get; set; }

        /// <summary>
        /// 认证文件的URL
        /// </summary>
        public string hfcv { get; set; }

        /// <summary>
        /// 后台生成简历URL
        /// </summary>
        public string hscv { get; set; }

        public string idcard { get; set; }

        public string jid { get; set; }

        public string mobile { get; set; }

        public string mobile2 { get; set; }

        public string myEnterId { get; set; }

        public string name { get; set; }

        public string nickName { get; set; }

        public string rank { get; set; }

        public string s_py { get; set; }

        public string sex { get; set; }

        public string signature { get; set; }

        /// <summary>
        /// A string, so ordering by it directly compares text, not numbers.
        /// </summary>
        public string sort { get; set; }

        /// <summary>
        ///		固定电话
        /// </summary>
        public string tel { get; set; }

        public string tel2 { get; set; }

        public string twoDimenPic { get; set; }

    }
}
