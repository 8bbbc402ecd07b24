/*
 * Plain holder for three settable string values, code, msg and data, with no logic or checks of
 * its own.
 */
using IMPP.Helper;
using System.Windows.Forms;
using IMPP.Model;

namespace IMPP.Client.Forms
{
    class PasswordChangeResult
    {
        public string code
        {
            get;
            set;
        }

        public string msg
        {
            get;
            set;
        }

        public string data
        {
            get;
            set;
        }
    }
}
