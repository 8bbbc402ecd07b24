/*
 * Wraps two file-picking steps used before sending files: showing a Windows Forms open-file
 * dialog, and rejecting picked files whose extension is on the configured send blacklist. OpenFile
 * returns the chosen paths or null. IsBlackListFile takes such paths, warns the user and reports
 * true at the first blocked one.
 */
using IMPP.Interface;
using IMPP.Model;
using IMPP.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.vision.smack;
using System.IO;

namespace IMPP.Client
{
    public class UIHelper
    {
        /// <summary>
        /// 打开文件对话框
        /// </summary>
        /// <param name="filter">过滤</param>
        /// <param name="initDir">初始化文件夹</param>
        /// <param name="multiselect">是否多选</param>
        /// <param name="title">标题名称</param>
        /// <param name="filterIndex">过滤器索引</param>
        /// <returns>成功返回 文件数组，不成功返回 null</returns>
        public static string[] OpenFile(string filter, string initDir = null, bool multiselect = true, string title = "请选择文件", int filterIndex = 0)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = initDir;
            openFileDialog.Multiselect = multiselect;
            openFileDialog.Title = title;
            openFileDialog.FilterIndex = filterIndex;
            openFileDialog.Filter = filter;
            // Any result other than OK, such as closing the dialog, yields null, so callers must
            // check for null before iterating the result.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                return openFileDialog.FileNames;
            }
            return null;
        }


        /// <summary>
        /// 选择了黑名单里面的文件
        /// </summary>
        /// <param name="fileNames"></param>
        /// <returns></returns>
        public static bool IsBlackListFile(IEnumerable<string> fileNames)
        {
            List<string> blackList = Config.BaseConfig.SendFileBlackList;
            string fileNameExponent = "";

            //判断是否为黑名单的文件
            foreach (string fileName in fileNames)
            {
                // GetExtension keeps the leading dot and returns an empty string when there is no
                // extension, so "Report.EXE" becomes ".EXE" and then ".exe". Blacklist entries
                // must therefore be lowercase and start with a dot to match.
                fileNameExponent = System.IO.Path.GetExtension(fileName);

                if (blackList.Contains(fileNameExponent.ToLower()))
                {
                    // Only the first blocked file is reported, because the method returns right
                    // after the message. The message shows the extension in its original case.
                    MessageBoxEx.Show(string.Format("目前尚不支持{0}文件格式，请重新选择", fileNameExponent), "提示信息:", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
            }

            return false;
        }
    }
}
