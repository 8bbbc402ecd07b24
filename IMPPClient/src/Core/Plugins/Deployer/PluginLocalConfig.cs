/*
 * Persists plugin ordering in one XML file, pluginConfig.xml in the plugins folder, shared by all
 * users as rows of userID, pluginID and order. LoadConfig returns the current user's rows as
 * PluginConfigInfo, and SaveConfig replaces that user's rows with the order of the plugins
 * PluginManager holds; both log and swallow every exception. Other users' rows survive a save
 * because only the current user's rows are removed before the file is rewritten.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;

using System.Linq;
using IMPP.Helper.Config;
using IMPP.Client.Core.Plugins.Manager;


namespace IMPP.Client.Core.Plugins.Deployer
{
    internal class PluginLocalConfig
    {
        /// <summary>
        /// Column names shared by the template, the writer and the reader; renaming one makes
        /// existing files fail to load, and LoadConfig then returns an empty list.
        /// </summary>
        private static string _colUserID = "userID";
        private static string _colPluginID = "pluginID";
        private static string _colOrder = "order";

        public static List<PluginConfigInfo> LoadConfig()
        {
            List<PluginConfigInfo> infos = new List<PluginConfigInfo>();
            try
            {
                // Keeps rows whose userID equals IMPPManager's current UserInfo.Id exactly; order
                // is stored as text and parsed back, so a non-numeric value throws and the whole
                // load yields an empty list.
                infos = ReadLocalConfig().AsEnumerable().Where(row => row[_colUserID].ToString() == IMPPManager.Instance.UserInfo.Id).Select(row => new PluginConfigInfo
                {
                    PluginID = row[_colPluginID].ToString(),
                    Order = Convert.ToInt32(row[_colOrder].ToString())
                }).ToList();
            }
            catch (NullReferenceException exc)
            {
                PluginLog.ReadLocalConfigError(exc);
            }
            catch (Exception exc)
            {
                PluginLog.ReadLocalConfigError(exc);
            }
            // Still the empty list from the start after any failure, because infos is assigned
            // only once the query has completed.
            return infos;
        }

        public static void SaveConfig()
        {
            try
            {
                WriteToLocalConfig();
            }
            catch (NullReferenceException exc)
            {
                PluginLog.WriteLocalConfigError(exc);
            }
            catch (Exception exc)
            {
                PluginLog.WriteLocalConfigError(exc);
            }
        }

        private static void WriteToLocalConfig()
        {
            // Starts from the existing file so other users' rows are kept.
            DataTable dtCfg = ReadLocalConfig();
            string userID = IMPPManager.Instance.UserInfo.Id;
            // Walks backwards so RemoveAt does not shift rows that have not been checked yet.
            for (int i = dtCfg.Rows.Count - 1; i >= 0; i--)
            {
                if (dtCfg.Rows[i][_colUserID].ToString().Equals(userID))
                {
                    dtCfg.Rows.RemoveAt(i);
                }
            }
            // Writes one row per plugin in the manager's list, with its current Order.
            List<IMPlugin> pluginlist = PluginManager.GetInstance().GetPluginList();
            foreach (IMPlugin plugin in pluginlist)
            {
                DataRow dr = dtCfg.NewRow();
                dr[_colUserID] = userID;
                dr[_colPluginID] = plugin.PluginID;
                dr[_colOrder] = plugin.Order;
                dtCfg.Rows.Add(dr);
            }

            string filepath = GetLocalConfigFilePath();
            // The schema is written with the data so ReadXml can rebuild the columns into a fresh
            // DataTable that has none on the next read.
            dtCfg.WriteXml(filepath, XmlWriteMode.WriteSchema);
        }

        private static DataTable ReadLocalConfig()
        {
            string filepath = GetLocalConfigFilePath();
            DataTable dt = new DataTable();
            // With no file yet, returns an empty table with the three columns, so the first save
            // creates the file.
            if (!File.Exists(filepath))
            {
                dt = GetDataTableTemplate();
                return dt;
            }

            dt.ReadXml(filepath);
            return dt;
        }

        private static DataTable GetDataTableTemplate()
        {
            DataTable dt = new DataTable("pluginConfig");
            dt.Columns.Add(_colUserID);
            dt.Columns.Add(_colPluginID);
            dt.Columns.Add(_colOrder);
            return dt;
        }

        private static string GetLocalConfigFilePath()
        {
            return ConfigPath.Plugins.PluginsPath + "pluginConfig.xml";
        }

    }
}
