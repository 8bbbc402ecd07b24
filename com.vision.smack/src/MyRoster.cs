using System;
using System.Collections.Generic;

namespace com.vision.smack
{
    public delegate void NickChangeHandler(MyRoster p_roster);

    /// <summary>
    /// 花名册中的一个联系人；两个联系人按 bare JID 判等。
    /// </summary>
    public class MyRoster
    {
        public MyRoster(Jid p_jid, String p_nick, String p_ask, String p_subscription, String p_show, String p_status, IList<String> p_groups)
        {
            Jid = p_jid;
            Nick = p_nick;
            Ask = p_ask;
            Subscription = p_subscription;
            Show = p_show;
            Status = p_status;
            Groups = p_groups;
        }

        public Jid Jid { get; set; }

        private String _nick;

        /// <summary>昵称（备注）；改成不同的值时发出 NickChanged。</summary>
        public String Nick
        {
            get { return _nick; }
            set
            {
                bool changed = _nick != null && _nick != value;
                _nick = value;
                NickChangeHandler handler = NickChanged;
                if (changed && handler != null)
                {
                    handler(this);
                }
            }
        }

        public event NickChangeHandler NickChanged;

        public String Ask { get; set; }

        public String Subscription { get; set; }

        public String Show { get; set; }

        public String Status { get; set; }

        public IList<String> Groups { get; set; }

        /// <summary>联系人资料（IMPP.Common.UserInfo）；未取到时为 null，调用方再从本地库取。</summary>
        public object UserInfo { get; set; }

        public override bool Equals(object obj)
        {
            MyRoster other = obj as MyRoster;
            if (other == null || other.Jid == null || Jid == null)
            {
                return false;
            }
            return Jid.getBareJid().Equals(other.Jid.getBareJid());
        }

        public override int GetHashCode()
        {
            return Jid == null ? 0 : Jid.getBareJid().GetHashCode();
        }
    }
}
