/*
 * Looks up server properties in the shared cached list from ConfigBase and works out which server
 * domain a chat belongs to. GetLocalServerProperty can first ask ConfigServerManager and
 * ConfigInitLocalManager to refresh the list, then matches names case-insensitively.
 * GetRemoteServerDomain picks a domain from the chat's JIDs according to the chat type. Both
 * methods catch exceptions, log them and return null.
 */
using com.vision.smack;
using com.vision.smack.muc;
using Utilities.Lib.Base.NLog;
using System;

namespace IMPP.Client.Framework.Config
{
    /// <summary>
    /// ConfigPropertyManager：服务器/客户端属性信息管理
    /// </summary>
    public class ConfigPropertyManager : ConfigBase
    {
        #region 属性
        /// <summary>
        /// 获取服务器属性
        /// </summary>
        /// <param name="serverProperty"></param>
        /// <param name="isRemoteUpdate"></param>
        public static ConfigServerPropertyModel GetLocalServerProperty(ServerPropertyName serverProperty, bool isRemoteUpdate = false)
        {
            // With no cached list, null is returned even when isRemoteUpdate is true, so a remote
            // refresh only runs once a list has been loaded.
            if (_configLocalServerPropertyList == null || _configLocalServerPropertyList.Count == 0)
            {
                return null;
            }
            else
            {
                if (isRemoteUpdate)
                {
                    // The refresh calls run before the name lookup, so the lookup reads the shared
                    // list as it stands after them; the list is checked again below for that
                    // reason.
                    ConfigServerManager.UpgradeProperty();

                    ConfigInitLocalManager.ReadLocalProperty();
                }

                // Both sides are upper-cased, so a stored name "Localhost" matches
                // ServerPropertyName.LOCALHOST. When nothing matches, Find returns null.
                var serverPropertyName = serverProperty.ToString().ToUpper();
                ConfigServerPropertyModel propertyModel = null;

                try
                {
                    if (_configLocalServerPropertyList != null && _configLocalServerPropertyList.Count > 0)
                    {
                        propertyModel = new ConfigServerPropertyModel();
                        propertyModel = _configLocalServerPropertyList.Find(p => p.PropertyName.ToUpper() == serverPropertyName);
                    }
                }
                catch (NullReferenceException nullEx)
                {
                    Loger.Error(nullEx);
                }
                catch (Exception ex)
                {
                    Loger.Error(ex);
                }
                return propertyModel;
            }
        }

        /// <summary>
        /// 获取远端服务器域名
        /// </summary>
        /// <param name="chat"></param>
        /// <param name="deptProperty"></param>
        public static string GetRemoteServerDomain(Chat chat, string deptProperty)
        {
            string remoteDomain = null;

            try
            {
                if (chat is P2PChat)
                {
                    var p2pChat = (P2PChat)chat;

                    // For a P2P chat, deptProperty selects the own JID's domain (LOCALHOST) or the
                    // other party's (REMOTE). Any other value gives null, and a null deptProperty
                    // throws, is logged, and also gives null.
                    if (deptProperty.ToUpper() == ServerPropertyName.LOCALHOST.ToString().ToUpper())
                    {
                        remoteDomain = p2pChat.myJid.Domain;
                    }
                    else if (deptProperty.ToUpper() == ServerPropertyName.REMOTE.ToString().ToUpper())
                    {
                        remoteDomain = p2pChat.OtherJid.Domain;
                    }
                }
                else if (chat is ChatRoom)
                {
                    var chatRoom = (ChatRoom)chat;
                    if (chatRoom.ChatRoomJid.Domain != null)
                    {
                        // Removes every "conference." in the domain, so "conference.im.local"
                        // becomes "im.local".
                        remoteDomain = chatRoom.ChatRoomJid.Domain.Replace("conference.", string.Empty);
                    }
                    if (remoteDomain == null)
                    {
                        remoteDomain = chatRoom.ChatRoomJid.Resource.Split('@')[1].Split('/')[0];
                    }
                }
            }
            catch (NullReferenceException nullEx)
            {
                Loger.Error(nullEx);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            return remoteDomain;
        }
        #endregion
    }
}
