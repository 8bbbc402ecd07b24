/*
 * Serializable login settings and results with a shared Default instance, whose strings start
 * empty and whose two flags start false.
 */
using System;

namespace IMPP.Client
{
    [Serializable]
    public class LoginInfo
    {
        public static LoginInfo Default;
        static LoginInfo()
        {
            // TrueTraid and UUKey are not set here, so on Default they stay null while the other
            // strings are empty.
            Default = new LoginInfo();
            Default.Trait = "";
            Default.Riddle = "";
            Default.KeepRiddle = false;
            Default.Organize = "";
            Default.AutoLogin = false;
            Default.ProductName = "";
            Default.Tel = "";
            Default.Status = "";
            Default.RtnMessage = "";
        }
        public String Trait { get; set; }
        
        public String Riddle { get; set; }

        public bool KeepRiddle { get; set; }

        public bool AutoLogin { get; set; }

        public String Organize { get; set; }

        public String Status { get; set; }

        public String ProductName { get; set; }

        public String Tel { get; set; }

        public String TrueTraid { get; set; }

        public String RtnMessage { get; set; }

        public String UUKey { get; set; }
    }
}
