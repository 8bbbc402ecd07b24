/*
 * Detects, extracts and displays automation-operation blocks embedded in chat message text.
 * CheckAutoOprationMessage tests for an <autoopration ...>...</autoopration> block. Parse takes
 * the text between the tags of the first such block and deserialises it as JSON into
 * AutoOprationMsg, and GetAutoOprationMessageControl wraps a parsed message in a UI control.
 * Errors are logged and turned into false or null instead of exceptions.
 */
using Utilities.Lib.Base.NLog;
using System;
using System.Text.RegularExpressions;
using IMPP.Client.utils;
using System.Windows.Forms;

namespace IMPP.Client.Business.ChatManager.AutoOpration.Classes
{
    /// <summary>
    /// 自动化运维、运营相关管理类
    /// </summary>
    public  class AutoOprationManager
    {
        /// <summary>
        /// 检查自动化消息格式
        /// </summary>
        /// <param name="body">自动化消息内容</param>
        /// <returns></returns>
        public static bool CheckAutoOprationMessage(string body)
        {
            bool result = false;
            try
            {
                string pattern = @"<autoopration.*?>[\s\S]*?<\/autoopration>";

                // The match is case-sensitive, unlike Parse; a null body throws inside the try and
                // yields false.
                result = Regex.IsMatch(body, pattern);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// 分析自动化消息数据
        /// </summary>
        /// <param name="xmlText">消息内容</param>
        /// <returns></returns>
        public static AutoOprationMsg Parse(string xmlText)
        {
            AutoOprationMsg obj = null;
            try
            {
                string pattern = @"<autoopration.*?>[\s\S]*?<\/autoopration>";
                Match m = Regex.Match(xmlText, pattern, RegexOptions.IgnoreCase);
                // Regex.Match does not return null, so an empty Value is what signals that no
                // block was found.
                if (m != null && !string.IsNullOrWhiteSpace(m.Value))
                {
                    // The lazy group stops at the first closing tag, so only the first block's
                    // inner text is deserialised; a parsing exception is logged and null is
                    // returned.
                    var mt = Regex.Match(m.Value, "<autoopration.*?>([\\s\\S]*?)<\\/autoopration>", RegexOptions.IgnoreCase).Groups[1].Value;
                    obj = JSON.parse<AutoOprationMsg>(mt, false);
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            return obj;
        }

        /// <summary>
        ///  获取运维消息控件
        /// </summary>
        /// <param name="pDataSource">数据源</param>
        /// <param name="pWidth">基础宽度，默认320</param>
        /// <param name="pIsReadOnly">是否可以操作，默认否</param>
        /// <returns></returns>
        public static Control GetAutoOprationMessageControl(AutoOprationMsg pDataSource, int pWidth = 320, bool pIsReadOnly = false)
        {
            UC_AutoOprationMessage uc_message = new UC_AutoOprationMessage(pDataSource, pWidth,0, pIsReadOnly);
            return uc_message;
        }
    }
}
