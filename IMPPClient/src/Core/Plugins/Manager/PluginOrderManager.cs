/*
 * Holds each plugin's order value by ID. InitPluginOrderManager loads the list from the plugin
 * service and falls back to the local plugin config when the service returns none. GetPluginOrder
 * looks an ID up and appends unknown IDs at the end. UploadPluginOrder rebuilds the list from the
 * live plugins and sends it to the service.
 */
using IMPP.Client.Core.Plugins.Deployer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IMPP.Client.Core.Plugins.Manager
{
    public class PluginOrderManager
    {
        /// <summary>
        /// Static, so every instance locks on the same object around list access.
        /// </summary>
        private static readonly object _thisLock = new object();

        List<PluginOrderInfo> _orderList = new List<PluginOrderInfo>();

        /// <summary>
        /// The highest Order in the list. ComputeMaxIndex leaves it unchanged when the list is
        /// empty.
        /// </summary>
        int _maxIndex = 0;

        public void InitPluginOrderManager()
        {
            PluginService service = new PluginService();
            this._orderList = service.RequestAppOrderList();
            if (this._orderList.Count == 0)
            {
                IList<PluginConfigInfo> configList = PluginLocalConfig.LoadConfig();
                foreach (PluginConfigInfo plugin in configList)
                {
                    PluginOrderInfo orderInfo = new PluginOrderInfo();
                    orderInfo.PluginID = plugin.PluginID;
                    orderInfo.Order = plugin.Order;
                    lock (_thisLock)
                    {
                        this._orderList.Add(orderInfo);
                    }
                }
            }

            this.ComputeMaxIndex();
        }

        public int GetPluginOrder(string pluginID)
        {
            PluginOrderInfo order = new PluginOrderInfo();
            lock (_thisLock)
            {
                // The ID match ignores case.
                order = this._orderList.Where(p => p.PluginID.Equals(pluginID, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            }
            if (order != null)
            {
                return order.Order;
            }
            // An unknown ID is appended after the current maximum: with a maximum of 7 it gets 8,
            // and the next unknown ID gets 9.
            this._maxIndex++;
            PluginOrderInfo newOrder = new PluginOrderInfo();
            newOrder.PluginID = pluginID;
            newOrder.Order = this._maxIndex;

            lock (_thisLock)
            {
                this._orderList.Add(newOrder);
            }

            return this._maxIndex;
        }

        public void UploadPluginOrder()
        {
            // Replaces the whole list rather than merging, so entries added by earlier lookups are
            // dropped unless the plugin manager still lists them.
            this._orderList = new List<PluginOrderInfo>();
            foreach (IMPlugin item in PluginManager.GetInstance().GetPluginList())
            {
                PluginOrderInfo info = new PluginOrderInfo();
                info.PluginID = item.PluginID;
                info.Order = item.Order;
                lock (_thisLock)
                {
                    this._orderList.Add(info);
                }
            }

            // Recomputed so GetPluginOrder numbers later unknown IDs after the uploaded orders.
            this.ComputeMaxIndex();

            PluginService pService = new PluginService();
            pService.UploadPluginOrderList(this._orderList);
        }

        private void ComputeMaxIndex()
        {
            PluginOrderInfo first = new PluginOrderInfo();
            lock (_thisLock)
            {
                first = this._orderList.OrderByDescending(p => p.Order).FirstOrDefault();
            }
            if (first != null)
            {
                this._maxIndex = first.Order;
            }
        }
    }
}
