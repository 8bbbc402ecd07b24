/*
 * Plain data holders for a company's server endpoints and for per-category configuration versions,
 * with string constants that name those categories. Company keeps every address and port as a
 * string, ConfigTyper supplies the category keys, and ConfigVersion tracks one integer per key
 * through a shared Default instance.
 */
using System;
using System.Collections.Generic;

namespace IMPP.Client
{
    public class Company
    {
        /// <summary>
        /// Shared list that starts empty and is filled elsewhere, so readers must handle a count of
        /// zero.
        /// </summary>
        public static List<Company> Default = new List<Company>();
        public String ID { get; set; }
        public String Name { get; set; }
        /// <summary>
        /// Counts and ports here are strings, so callers must parse them before any numeric use.
        /// </summary>
        public String UserCount { get; set; }
        public String MessageIP { get; set; }
        public String MessageDNS { get; set; }
        public String MessagePort { get; set; }
        public String Propery { get; set; }
        public String FileServerIP { get; set; }
        public String FileServerDNS { get; set; }
        public String FileServerPort { get; set; }
        public String AppServerIP { get; set; }
        public String AppServerDNS { get; set; }
        public String AppServerPort { get; set; }
        public String StatusServerIP { get; set; }
        public String StatusServerDNS { get; set; }
        public String StatusServerPort { get; set; }

        public ServerInfo Server { get; set; }
    }

    public class ConfigTyper
    {
        public static string ORGANIZE_PROPERTY { get { return "ORGANIZE_PROPERTY"; } }//组织属性
        public static string SERVER_PROPERTY { get { return "SERVER_PROPERTY"; } }//服务地址
        public static string BASE_PROPERTY { get { return "BASE_PROPERTY"; } }//基础属性
        public static string ORGA_PROPERTY { get { return "ORGA_PROPERTY"; } }//组织属性
        public static string SENSITIVE_PROPERTY { get { return "SENSITIVE_PROPERTY"; } }//敏感词

        /// <summary>
        /// Joins only three of the five keys into
        /// "ORGANIZE_PROPERTY,SERVER_PROPERTY,BASE_PROPERTY", leaving out ORGA_PROPERTY and
        /// SENSITIVE_PROPERTY.
        /// </summary>
        public static string TypeList { get { return ORGANIZE_PROPERTY + "," + SERVER_PROPERTY + "," + BASE_PROPERTY; } }

    }

    public class ConfigVersion
    {
        public static ConfigVersion Default;
        /// <summary>
        /// Starts every category at -1 instead of the int default of 0, so a stored version of 0
        /// can be told apart from one that was never set.
        /// </summary>
        static ConfigVersion()
        {
            Default = new ConfigVersion();
            Default.BASE_PROPERTY = -1;
            Default.ORGANIZE_PROPERTY = -1;
            Default.SERVER_PROPERTY = -1;
            Default.ORGA_PROPERTY = -1;
            Default.SENSITIVE_PROPERTY = -1; // 敏感词
        }
        public int ORGANIZE_PROPERTY { get; set; }//组织属性
        public int SERVER_PROPERTY { get; set; }//服务地址
        public int BASE_PROPERTY { get; set; }//基础属性
        public int ORGA_PROPERTY { get; set; }//组织属性
        public int SENSITIVE_PROPERTY { get; set; }//敏感词
    }
}
