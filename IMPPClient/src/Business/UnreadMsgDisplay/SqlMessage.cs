/*
 * An XmppMessage that carries an SQL string and its parameters, marked with the type string
 * "excuteSQL" so it can be told apart from other messages by type.
 */
using System.Data;
using com.vision.smack.packet;

namespace IMPP.Client.Business.UnreadMsgDisplay
{
    public class SqlMessage:XmppMessage
    {
        public const string TypeStr = "excuteSQL";

        private string _sqlStr;
        public string SqlStr
        {
            get { return _sqlStr; }
            set { _sqlStr = value; }
        }

        private IDataParameter[] _parameters;
        public IDataParameter[] Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// Passes TypeStr as the fourth base argument with the other three null, then stores the
        /// SQL text and parameters unchanged, so null values are kept as null.
        /// </summary>
        public SqlMessage(string sqlStr, IDataParameter[] parameters)
            : base(null, null, null, TypeStr)
        {
            this._sqlStr = sqlStr;
            this._parameters = parameters;
        }
    }
}
