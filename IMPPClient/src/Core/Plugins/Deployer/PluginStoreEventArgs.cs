/*
 * Result of a store-list request: the filtered plugins, the plugin types, and the error when the
 * request failed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IMPP.Common;
using Utilities.Lib.Base.NLog;
namespace IMPP.Client.Core.Plugins.Deployer
{
    #region PluginEventArgs

    public class PluginStoreEventArgs : EventArgs
    {
        public List<AppInfoDTO> PluginList { get; set; }
        public List<String> PluginType { get; set; }

        /// <summary>
        /// When set, PluginList and PluginType may be null.
        /// </summary>
        public Exception Error { get; set; }
    }

    #endregion
}
