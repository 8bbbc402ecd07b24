/*
 * Tracks presence for contacts keyed by JID and pushes status strings to listeners. Each
 * MonitoredObject is registered once per JID, and assigning it a StatusEntity from StatusCachePool
 * subscribes it to that entity's changes, which it forwards through OnStatusChanged.
 * InitRecentStatus attaches entities to objects that have none yet, and a StatusRemoved
 * notification from the pool reattaches a fresh entity. GetStatus separately asks the status
 * server over HTTP for one JID's presence.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Xml;
using System.Web;
using IMPP.Client.Business.ResourceManage;
using IMPP.Common;
using IMPP.Client.Business.RosterContacts;
using IMPP.Helper;
using com.vision.smack.status;
using com.vision.smack;

namespace IMPP.Client
{
    /// <summary>
    /// 状态监听器
    /// </summary>
    public class StatusMonitor
    {
        /// <summary>
        /// 监听对象池
        /// </summary>
        private Hashtable mMonitoredObjects = Hashtable.Synchronized(new Hashtable());



        /// <summary>
        /// 构造函数
        /// </summary>
        public StatusMonitor()
        {
            // The pool singleton keeps a reference to this handler, so the monitor stays reachable
            // from it.
            com.vision.smack.status.StatusCachePool.GetInstance().StatusRemoved += new StatusRemovedDelegate(StatusRemovedHandler);
        }

        private void StatusRemovedHandler(string jid)
        {
            // Only registered JIDs are handled. After a removal the pool is asked again for the
            // JID's status, and the object receives that entity and its Status, without the
            // own-device case used elsewhere.
            if (mMonitoredObjects.ContainsKey(jid))
            {
                var fm = (MonitoredObject)mMonitoredObjects[jid];
                if (fm != null)
                {
                    StatusEntity s = com.vision.smack.status.StatusCachePool.GetInstance().GetStatus(jid);
                    fm.StatusEntity = s;
                    fm.mStatus = s.Status;
                    fm.ChangeStatus(s.Status);
                }
            }
        }

        /// <summary>
        /// 初始化最近用户状态
        /// </summary>
        public void InitRecentStatus()
        {
            try
            {
                // Values are copied to an array first, so the loop runs over a snapshot that adds
                // or removes made during it cannot disturb.
                MonitoredObject[] fMObjs = new MonitoredObject[mMonitoredObjects.Values.Count];
                mMonitoredObjects.Values.CopyTo(fMObjs, 0);
                foreach (MonitoredObject fMObj in fMObjs)
                {
                    // Objects that already have an entity are skipped. The signed-in user's own
                    // JID on client devices uses the device-specific status, and listeners are
                    // notified only when the value differs from mStatus.
                    if (fMObj.StatusEntity == null)
                    {
                        StatusEntity s = com.vision.smack.status.StatusCachePool.GetInstance().GetStatus(fMObj.mJid);
                        fMObj.StatusEntity = s;
                        string fStaus = string.Empty;
                        if (fMObj.mJid == IMPPManager.Instance.UserInfo.Jid && RosterContactsManager.IsClientDevices)
                        {
                            fStaus = s.MyDeviceStatus;
                        }
                        else
                        {
                            fStaus = s.Status;
                        }
                        if (fStaus != fMObj.mStatus)
                        {
                            fMObj.mStatus = fStaus;
                            fMObj.ChangeStatus(fStaus);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        /// <summary>
        /// 添加监听对象
        /// </summary>
        /// <param name="fMonitoredObject">监听对象</param>
        /// <returns>成功或者失败</returns>
        public bool AddMonitoredObject(MonitoredObject fMonitoredObject)
        {
            // Returns false for an empty JID or one already registered, so the first object added
            // for a JID stays until it is removed.
            if (string.IsNullOrEmpty(fMonitoredObject.mJid))
            {
                return false;
            }
            if (mMonitoredObjects.ContainsKey(fMonitoredObject.mJid))
            {
                return false;
            }
            mMonitoredObjects.Add(fMonitoredObject.mJid, fMonitoredObject);
            return true;
        }


        /// <summary>
        /// 从监听器缓存中移除监听
        /// </summary>
        /// <param name="fJid">JID</param>
        public void RemoveMonitoredObject(string fJid)
        {
            mMonitoredObjects.Remove(fJid);
        }

        /// <summary>
        /// 获取监听对象
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public MonitoredObject GetMonitoredObject(string jid)
        {
            // Returns null when the JID is not registered, since the Hashtable indexer yields null
            // for missing keys.
            return (MonitoredObject)mMonitoredObjects[jid];
        }

        /// <summary>
        /// 获取JID的状态位置
        /// </summary>
        /// <param name="fJid"></param>
        /// <returns></returns>
        public static string GetStatus(string fJid)
        {
            XmlTextReader fXmlTextReader = null;
            // Unavailable is returned when the request fails, the response is empty, or it carries
            // neither element.
            string fStatus = "Unavailable";
            string fHttpStr = null;

            try
            {
                string domain = fJid.Substring(fJid.IndexOf("@") + 1);
                Jid j = new Jid(fJid);
                Company company = Config.Companys.FirstOrDefault(n => n.StatusServerDNS == j.Domain);
                
                // The URL is built from the configured status server's protocol, IP and port plus
                // the presence plugin path, with the JID appended as given and XML output
                // requested.
                fHttpStr = Config.ServerInfo.StatusServer.GetProtocol() + "://" + Config.ServerInfo.StatusServer.IP + ":" + Config.ServerInfo.StatusServer.Port + "/plugins/presence/status?jid=" + fJid + "&type=xml";
                if (fHttpStr != null)
                {
                    HttpItem item = ServiceManager.GetAuthHttpItem();
                    item.URL = fHttpStr;
                    HttpHelper helper = new HttpHelper();
                    HttpResult http = helper.GetHtml(item);
                    XmlDocument doc = new XmlDocument();
                    // External resources are not resolved while the response is parsed.
                    doc.XmlResolver = null;

                    if (!String.IsNullOrEmpty(http.Html))
                    {
                        doc.LoadXml(http.Html);
                        XmlElement xmlNode = doc.DocumentElement;
                        XmlNode show = xmlNode.SelectSingleNode("show");
                        XmlNode status = xmlNode.SelectSingleNode("status");

                        // A non-empty show wins, then a non-empty status. A status element that is
                        // present but empty maps to chat, so a root holding only an empty status
                        // yields chat, while one with neither element keeps Unavailable.
                        if (show != null && !string.IsNullOrEmpty(show.InnerText))
                        {
                            fStatus = show.InnerText;
                        }
                        else if (status != null && !string.IsNullOrEmpty(status.InnerText))
                        {
                            fStatus = status.InnerText;
                        }
                        else if (status != null && String.IsNullOrEmpty(status.InnerText))
                        {
                            fStatus = "chat";
                        }
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            finally
            {
                if (fXmlTextReader != null)
                {
                    fXmlTextReader.Close();
                }
            }
            return fStatus;
        }


    }


    /// <summary>
    /// 监听对象
    /// </summary>
    public class MonitoredObject                                                       
    {
        public string mJid;
        /// <summary>
        /// Holds the last status pushed to listeners; InitRecentStatus compares against it to avoid
        /// repeat notifications.
        /// </summary>
        public string mStatus;
        StatusEntity _statusEntity;
        public StatusEntity StatusEntity
        {
            get
            {
                return _statusEntity;
            }
            set
            {
                // Each assignment subscribes this object's handler to the given entity, so the
                // value must not be null.
                _statusEntity = value;
                _statusEntity.StatusChanged += new StatusNotifyHandler(StatusChangedHandler);
            }
        }

        /// <summary>
        /// 状态改变事件
        /// </summary>
        public event DeptUserStatusChangedHandler OnStatusChanged;

        public MonitoredObject(string fJid, string fStatus)
        {
            mJid = fJid;
            mStatus = fStatus;
        }

        /// <summary>
        /// 通知对象的状态改变了
        /// </summary>
        public void ChangeStatus(string fStatus)
        {
            // Only raises the event and does not update mStatus, so callers set that themselves
            // first.
            if (OnStatusChanged != null)
            {
                OnStatusChanged(fStatus);
            }
        }
      

        private void StatusChangedHandler(StatusEntity status)
        {
            // The signed-in user's own entry on client devices shows MyDeviceStatus; every other
            // JID shows Status.
            if (status.Jid == IMPPManager.Instance.UserInfo.Jid && RosterContactsManager.IsClientDevices)
            {
                ChangeStatus(status.MyDeviceStatus);
            }
            else
            {
                ChangeStatus(status.Status);
            }
            
        }
    }
}
