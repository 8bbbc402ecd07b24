/*
 * Three static properties share a user name, the UserRiddle value and a flag marking a URL login
 * across the whole process; the class has no logic and checks nothing.
 */
using System;
using com.vision.smack.commandCenter;
using IMPP.Client.Core;
using System.Security.Cryptography;

namespace IMPP.Client.Business.URLEnter
{
    public class URLEnter
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public static String UserName { get; set; }

        /// <summary>
        /// 密文
        /// </summary>
        public static String UserRiddle { get; set; }

        /// <summary>
        /// 是否为URL登陆
        /// </summary>
        public static bool IsURLEnter { get; set; }
    }

    
}
