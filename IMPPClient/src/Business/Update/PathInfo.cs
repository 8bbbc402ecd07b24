/*
 * XML-serializable holder for a single exePath string, which UpdateServer.Read36XPath
 * deserializes; the constructor without parameters lets XmlSerializer create it empty.
 */
using System;
using System.Xml.Serialization;

namespace IMPP.Client.Business.Update
{
    /// <summary>
    /// 用于读取3.6升级的安装路径
    /// </summary>
    [Serializable]
    public class PathInfo
    {
        public string exePath { get; set; }

        public PathInfo()
        {
            this.exePath = string.Empty;
        }

    }
}
