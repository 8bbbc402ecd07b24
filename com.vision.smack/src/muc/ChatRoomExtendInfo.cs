/*
 * Plain data holders for group and room details. ChildGroup identifies a sub-group by its Jid.
 * ChatRoomExtendInfo holds per-room settings with defaults: empty strings, ReceiveAndPrompt for
 * message prompts and a member limit of 300. AddingMethodSet is the only setter that checks its
 * input. The class is marked Serializable. The Extends dictionary is kept out of XML serialization
 * with XmlIgnore, because XmlSerializer cannot write a Dictionary.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.vision.smack.muc
{
    public class ChildGroup
    {
        public String Jid { get; set; }
        public String Name { get; set; }

        /// <summary>分类（工作组或会议组），按组列表显示时用</summary>
        public String Category { get; set; }

        public String CategoryName { get; set; }

        public String ChildrenType { get; set; }

        public ChildGroup()
        {
        }

        public ChildGroup(String p_jid, String p_name)
        {
            this.Jid = p_jid;
            this.Name = p_name;
        }
        /// <summary>
        /// Two ChildGroups are equal when their Jid strings match exactly, using an ordinal,
        /// case-sensitive comparison. Name and the category fields are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ChildGroup && ((ChildGroup)obj).Jid.Equals(this.Jid))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Copies only Jid and Name. Category, CategoryName and ChildrenType stay null in the copy.
        /// </summary>
        public ChildGroup Clone()
        {
            return new ChildGroup(Jid, Name);
        }
    }

    /// <summary>
    /// 工作室对象 
    /// </summary>
    [Serializable]
    public class ChatRoomExtendInfo
    {
        private string _roomJid = string.Empty;
        /// <summary>
        /// 工作室jid
        /// </summary>
        public string RoomJid
        {
            get { return _roomJid; }
            set { _roomJid = value; }
        }

        private int _roomId;
        /// <summary>
        /// 工作室编号
        /// </summary>
        public int RoomID
        {
            get { return _roomId; }
            set { _roomId = value; }
        }
        private string _creationDate = string.Empty;
        /// <summary>
        /// 创建日期
        /// </summary>
        public string CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        private string _portrait = string.Empty;
        /// <summary>
        /// 工作室头像
        /// </summary>
        public string Portrait
        {
            get { return _portrait; }
            set { _portrait = value; }
        }


        /// <summary>
        /// New rooms start at ReceiveAndPrompt rather than at the enum's zero value.
        /// </summary>
        private GroupMessagePrompt _messagePromptSet = GroupMessagePrompt.ReceiveAndPrompt;
        /// <summary>
        /// 群组消息设置
        /// </summary>
        public GroupMessagePrompt MessagePromptSet
        {
            get { return _messagePromptSet; }
            set { _messagePromptSet = value; }
        }

        /// <summary>
        /// Has no initializer, so it starts at whatever GroupAddingMethod member has the value 0.
        /// </summary>
        private GroupAddingMethod _addingMethodSet;
        /// <summary>
        /// 群组添加方式
        /// </summary>
        public GroupAddingMethod AddingMethodSet
        {
            get { return _addingMethodSet; }
            set
            {
                // Counts the enum's names and accepts only values 0 to count-1. For example, with
                // three names, a value of 5 or -1 is stored as AllowAll. The check assumes the
                // members are numbered from 0 upward with no gaps.
                int len = Enum.GetNames(typeof(GroupAddingMethod)).GetLength(0);
                if ((int)value > len - 1 || (int)value < 0)
                {
                    _addingMethodSet = GroupAddingMethod.AllowAll;
                }
                else
                {
                    _addingMethodSet = value;
                }
            }
        }

        private UploadPermissions _uploadPermissionSet;
        /// <summary>
        /// 上传权限
        /// </summary>
        public UploadPermissions UploadPermissionSet
        {
            get { return _uploadPermissionSet; }
            set { _uploadPermissionSet = value; }
        }

        /// <summary>
        /// Defaults to 300. Both constructors also write this field.
        /// </summary>
        private int _memberLimit = 300;
        /// <summary>
        /// 工作室人员上限
        /// </summary>
        public int MemberLimit
        {
            get { return _memberLimit; }
            set { _memberLimit = value; }
        }

        private string _twoDimenPic = string.Empty;
        /// <summary>
        /// 二维码
        /// </summary>
        public string TwoDimenPic
        {
            get { return _twoDimenPic; }
            set { _twoDimenPic = value; }
        }

        private bool _autoDownloadSet;
        /// <summary>
        /// 是否自动下载
        /// </summary>
        public bool AutoDownloadSet
        {
            get { return _autoDownloadSet; }
            set { _autoDownloadSet = value; }
        }

        private bool _stopDocInfoSet;
        /// <summary>
        /// 中止文档知会
        /// </summary>
        public bool StopDocInfoSet
        {
            get { return _stopDocInfoSet; }
            set { _stopDocInfoSet = value; }
        }

        private bool _personnelChangesSet;
        /// <summary>
        /// 中止人员变动知会
        /// </summary>
        public bool PersonnelChangesSet
        {
            get { return _personnelChangesSet; }
            set { _personnelChangesSet = value; }
        }


        /// <summary>
        /// 扩展信息
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> Extends = new Dictionary<string, string>();

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. The limit stays at 300.
        /// </summary>
        public ChatRoomExtendInfo()
        {
            _memberLimit = 300;
        }

        /// <summary>
        /// The given limit is stored as is, with no range check, so zero or a negative value is
        /// accepted.
        /// </summary>
        public ChatRoomExtendInfo(int memberLimit)
        {
            _memberLimit = memberLimit;
        }
    }
}
