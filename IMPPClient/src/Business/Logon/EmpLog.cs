/*
 * Builds a small XML record of a user's login or logout and sends its text to the debug logger
 * under the login-info category; nothing is written to a file. The record has a UTF-8 declaration,
 * an Info root and one Login or Logout child. That child's attributes copy the user's id, name,
 * department, duty, mobile, email and the local time. Every exception is logged as an error and
 * swallowed, so callers never see this method fail.
 */
using IMPP.Common;
using IMPP.Model.Constant;
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.Logon
{
    /// <summary>
    /// 精神文明工具日志
    /// </summary>
    public class EmpLog
    {
        #region 静态方法

        /// <summary>
        /// 写入xml日志
        /// </summary>
        /// <param name="loginFlag">登陆标识</param>
        /// <param name="uInfo">用户信息</param>
        public static void WriteXml(bool loginFlag, IMPP.Common.UserInfo uInfo)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                //添加XML文档声明
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(xmldecl);
                //创建根节点
                XmlElement root = doc.CreateElement("Info");
                doc.AppendChild(root);

                XmlElement el = null;
                //登陆与注销日志区分
                if (loginFlag)
                {
                    el = doc.CreateElement("Login");
                }
                else
                {
                    el = doc.CreateElement("Logout");
                }
                el.SetAttribute("UserID", uInfo.Id);
                el.SetAttribute("UserName", uInfo.Name);
                el.SetAttribute("Dept", uInfo.DeptName);
                el.SetAttribute("Duty", uInfo.Duty);
                el.SetAttribute("Mobile", uInfo.Mobile);
                el.SetAttribute("Email", uInfo.Email);
                // The invariant culture keeps the '/' and ':' separators literal; under the
                // current culture a custom format string maps them to that culture's own
                // separators.
                el.SetAttribute("DateTime", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo));
                root.AppendChild(el);
                Loger.Debug(doc.InnerXml, IMPPLogConstant.LoginInfo);
            }
            catch (IOException ioex)
            {
                Loger.Error(ioex, IMPPLogConstant.LoginInfo);
            }
            catch (Exception ex)
            {
                Loger.Error(ex, IMPPLogConstant.LoginInfo);
            }
        }
        #endregion
    }
}
