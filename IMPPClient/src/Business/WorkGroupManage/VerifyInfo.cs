/*
 * A plain data holder for one verification entry, carrying a group Jid, a sender Jid and two
 * flags; each property reads and writes its backing field directly, with no checks.
 */
namespace IMPP.Client.Business.WorkGroupManage
{
    public class VerifyInfo
    {
        #region Fields

        private bool handlestate;
        private string groupjid;
        private string sendpersonjid;
        private bool isperson;
        /// <summary>
        /// Unlike the other string fields, which start as null, this one starts empty, so
        /// ChildGroupJid returns an empty string when it was never set.
        /// </summary>
        private string _childGroupJid = string.Empty;

        #endregion

        #region Properties
        public bool HandleState
        {
            get { return handlestate; }
            set { handlestate = value; }
        }
        public string GroupJid
        {
            get { return groupjid; }
            set { groupjid = value; }
        }
        public string SendPersonJid
        {
            get { return sendpersonjid; }
            set { sendpersonjid = value; }
        }

        public bool IsPerson
        {
            get { return isperson; }
            set { isperson = value; }
        }

        public string ChildGroupJid
        {
            get { return _childGroupJid; }
            set { _childGroupJid = value; }
        }

        #endregion

    }
}
