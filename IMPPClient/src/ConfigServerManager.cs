/*
 * Keeps the client's configuration in step with the server and exposes lookups over the cached
 * result. UpgradeConfigVersion compares version numbers stored in a local file with those the web
 * service reports, then refreshes the organisation roots, the per-root server lists and the system
 * properties as needed. Each refresh writes a local file and reloads the shared lists held in
 * ConfigBase. Roots must be refreshed before server info, because the server query is made per
 * root department. After a successful reset the company logo is downloaded to a temporary file on
 * a background thread, renamed into place, and SystemLogoDownloadCompletedEvent is raised.
 */
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using IMPP.Helper.Utils;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.Interface;
using IMPP.Model;
using IMPP.UI;
using Utilities.Lib.Base.NLog;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using IMPP.Helper.Config;
using IMPP.Client.Framework.Config;

namespace IMPP.Client
{
	/// <summary>
	/// Static helper over the shared ConfigBase caches; every member is static, so callers use the
	/// class without creating an instance.
	/// </summary>
	public class ConfigServerManager : ConfigBase
	{
		#region logo
		/// <summary>
		/// Raised with true when no logo property exists locally, and with false after a downloaded
		/// logo has been moved into place.
		/// </summary>
		public static event SystemLogoDownloadCompleted SystemLogoDownloadCompletedEvent;
		/// <summary>
		/// Runs from the download callback with the temporary file path; nothing is done and no
		/// event is raised if that file does not exist.
		/// </summary>
		private static void _trans_DownloadCompletedEvent(string saveedFileName)
		{
			if (File.Exists(saveedFileName))
			{
				try
				{
					string tempFilePath = saveedFileName;
					// Removing the "_tmp" marker turns a name such as logo_tmp.png back into
					// logo.png in the same folder, the path the logo is read from.
					string filePath = tempFilePath.Replace("_tmp", string.Empty);
					// The old logo is deleted first so that File.Move, which fails if the target
					// exists, can succeed.
					UtilsFile.DeleteFile(filePath);
					File.Move(tempFilePath, filePath);
					ConfigServerPropertyModel serverProperty = ConfigPropertyManager.GetLocalServerProperty(ServerPropertyName.Company_Logo);
				}
				catch (IOException ex)
				{
					Loger.Error(ex);
				}
				catch (Exception ex)
				{
					Loger.Error(ex);
				}
				// The event is raised even when the rename failed and was only logged.
				if (SystemLogoDownloadCompletedEvent != null)
				{
					SystemLogoDownloadCompletedEvent(false);
				}
			}
		}

		#endregion

		#region 重置配置
		/// <summary>
		/// 配置同步
		/// </summary>
		public static bool ConfigResetInit(out Exception ex)
		{
			// Clearing before the upgrade makes the later checks treat each local file as missing
			// and fetch it again.
			ClearConfig();
			bool upgradeSuccess = UpgradeConfigVersion(out ex);
			// A server error clears again and skips local initialisation, so a half-fetched state
			// is not loaded; the caller sees the error through ex.
			if (ex != null)
			{
				ClearConfig();
				return upgradeSuccess;
			}
			ConfigInitLocalManager.InitLocalConfig();
			if (upgradeSuccess)
			{
				// The logo download runs on its own thread so the reset returns without waiting
				// for the file transfer.
				new Thread(delegate()
				{
					InitUpdateSystemLogo();
				}).Start();
			}
			return upgradeSuccess;
		}
		/// <summary>
		/// Expects the skin property value as "R,G,B", e.g. "45,120,200" gives Color.FromArgb(45,
		/// 120, 200). Nothing is caught here, so a value with fewer than three parts or a
		/// non-number throws to the caller.
		/// </summary>
		public static void InitSkinColor(CCSkinMain frmLogin)
		{
			ConfigServerPropertyModel serverProperty = ConfigPropertyManager.GetLocalServerProperty(ServerPropertyName.Company_Skin);
			if (serverProperty != null)
			{
				string[] RGBArray = serverProperty.PropertyValue.Split(',');
				int red = int.Parse(RGBArray[0]);
				int green = int.Parse(RGBArray[1]);
				int blue = int.Parse(RGBArray[2]);
				Color skinColor = Color.FromArgb(red, green, blue);
				// The colour is stored in the shared colour table as well as applied to the login
				// form.
				SkinFormColorTable._back = skinColor;
				frmLogin.BackColor = skinColor;
			}
		}
		public static void InitUpdateSystemLogo()
		{
			try
			{
				ConfigServerPropertyModel serverProperty = ConfigPropertyManager.GetLocalServerProperty(ServerPropertyName.Company_Logo);
				if (serverProperty != null)
				{
					string downFileName = string.Empty;
					string serverLogoName = serverProperty.PropertyValue;
					string localLogoPath = ConfigPath.Common.LogoFilePath;
					if (downFileName != serverLogoName || !File.Exists(localLogoPath))
					{
						string localDir = Path.GetDirectoryName(localLogoPath);
						// The download target is the logo file name with "_tmp" added and a .png
						// extension, in the logo's folder; any leftover from an earlier attempt is
						// deleted first.
						localDir = Path.Combine(localDir, Path.GetFileNameWithoutExtension(localLogoPath) + "_tmp" + ".png");
						UtilsFile.DeleteFile(localDir);

						string serverDomain = string.Empty;

						// The XMPP server's domain selects the file server address; with no cached
						// XMPP entry an empty domain is passed on.
						ConfigServerModel serverModel = GetLocalServerModel(ServerType.XMPP, false);
						if (serverModel != null)
						{
							serverDomain = serverModel.serverDomain;
						}
						Tuple<string, string> fileProper = Config.GetDownloadAddressAndPort(serverDomain);
						string serverIp = fileProper.Item1;
						string serverPort = fileProper.Item2;
						string requestUrl = Config.FileURLDomain(serverDomain);
						// The logo is requested as "file/" followed by the name the server
						// property holds.
						string sendRoot = "file/" + serverLogoName;
						// Convert.ToUInt16 throws on a non-numeric port or one above 65535; the
						// outer catch logs it and no download starts.
						FileDownPara downloadPara = new FileDownPara(serverIp, Convert.ToUInt16(serverPort), requestUrl, localDir, sendRoot);

						// Completion is reported through this handler rather than a return value,
						// since the transfer finishes later.
						downloadPara.FileTransferNodity += downloadPara_FileTransferNodity;
						IMPPManager.Instance.Service.FileTransfer.FileDownload(downloadPara);
					}
				}
				else
				{
					if (SystemLogoDownloadCompletedEvent != null)
					{
						SystemLogoDownloadCompletedEvent(true);
					}
				}
			}
			catch (NullReferenceException ex)
			{
				Loger.Error(ex);
			}
			catch (Exception ex)
			{
				Loger.Error(ex);
			}
		}

		/// <summary>
		/// Only the TransferCompleted status finishes the logo update; other statuses are ignored.
		/// </summary>
		private static void downloadPara_FileTransferNodity(object sender, FileTransferNodityArgs e)
		{
			try
			{
				if (e.Status == FileTransferStatus.TransferCompleted)
				{
					_trans_DownloadCompletedEvent(e.TransferPara.LocalFilePath);
				}
			}
			catch (Exception ex)
			{
				Loger.Error(ex);
			}
		}

		/// <summary>
		/// Returns true only if at least one section was refreshed. A missing version file leaves
		/// all local versions at 0, so every section the server reports with a positive version is
		/// upgraded.
		/// </summary>
		public static bool UpgradeConfigVersion(out Exception ex)
		{
			int localOrgVersion = 0;
			int localServerVersion = 0;
			int localPropertyVersion = 0;

			int updatedOrgVersion = 0;
			int updatedServerVersion = 0;
			int updatedPropertyVersion = 0;

			bool hasUpgraded = false;
			int updateCount = 0;

			SerializableDictionary<object, object> sdConfig = ReadLocalConfigList<SerializableDictionary<object, object>>(ConfigPath.Config.VersionPath);
			if (sdConfig != null)
			{
				foreach (KeyValuePair<object, object> kp in sdConfig)
				{
					// Enum.Parse throws on a stored key that is not a ConfigType name, and the
					// cast throws if a value is not a boxed int; neither is caught here.
					ConfigType configType = (ConfigType)Enum.Parse(typeof(ConfigType), kp.Key.ToString());
					switch (configType)
					{
						case ConfigType.BASE_PROPERTY:
							localPropertyVersion = (int)kp.Value;
							break;
						case ConfigType.SERVER_PROPERTY:
							localServerVersion = (int)kp.Value;
							break;
						case ConfigType.ORGANIZE_PROPERTY:
							localOrgVersion = (int)kp.Value;
							break;
					}
				}
			}
			List<ConfigType> configTypeList = new List<ConfigType>();
			configTypeList.Add(ConfigType.ORGANIZE_PROPERTY);
			configTypeList.Add(ConfigType.SERVER_PROPERTY);
			configTypeList.Add(ConfigType.BASE_PROPERTY);
			// Returns null when the call fails or the server reports nothing; ex is set only on
			// failure.
			var updateList = GetServerVersion(configTypeList, out ex);
			//如果获取版本纪录失败则确认读取配置信息失败
			if (updateList != null)
			{
				foreach (var lstItem in updateList)
				{
					ConfigType configType = (ConfigType)Enum.Parse(typeof(ConfigType), lstItem.VersionType);
					switch (configType)
					{
						case ConfigType.BASE_PROPERTY:
							updatedPropertyVersion = lstItem.Version;
							break;
						case ConfigType.SERVER_PROPERTY:
							updatedServerVersion = lstItem.Version;
							break;
						case ConfigType.ORGANIZE_PROPERTY:
							updatedOrgVersion = lstItem.Version;
							break;
					}
				}
				// A section is refreshed when the server is ahead or its local file is missing,
				// e.g. local organisation version 3 and server 4.
				if (updatedOrgVersion > localOrgVersion || !File.Exists(ConfigPath.Config.ServerRootPath))
				{
					// A failed organisation refresh bumps updateCount, so the server and property
					// refreshes below are skipped for this run.
					if (UpgradeOrganize())
					{
						hasUpgraded = true;
					}
					else
					{
						updateCount++;
					}
				}
				if (updatedServerVersion > localServerVersion || !File.Exists(ConfigPath.Config.ServerInfoPath))
				{
					// Only attempted while nothing earlier has failed, since server info depends
					// on freshly saved roots.
					if (updateCount == 0)
					{
						if (UpgradeServer())
						{
							hasUpgraded = true;
						}
						else
						{
							updateCount++;
						}
					}
				}
				if (updatedPropertyVersion > localPropertyVersion || !File.Exists(ConfigPath.Config.ServerPropertyPath))
				{
					if (updateCount == 0)
					{
						if (UpgradeProperty())
						{
							hasUpgraded = true;
						}
						else
						{
							updateCount++;
						}
					}
				}

				// The server's versions are saved only when something changed and nothing failed.
				// After any failure the old numbers stay, so the next run retries.
				if (hasUpgraded && updateCount == 0 && updateList != null && updateList.Count > 0)
				{
					SerializableDictionary<object, object> sdConfigUpdate = new SerializableDictionary<object, object>();
					foreach (var lstItem in updateList)
					{
						sdConfigUpdate.Add(lstItem.VersionType, lstItem.Version);
					}
					SaveLocalConfig<SerializableDictionary<object, object>>(ConfigPath.Config.VersionPath, sdConfigUpdate);
				}
			}
			return hasUpgraded;
		}

		/// <summary>
		/// An empty or failed property fetch leaves the local file untouched and returns false.
		/// After saving, the local property cache is reread so lookups see the new values.
		/// </summary>
		public static bool UpgradeProperty()
		{
			bool success = false;
			List<SerializableDictionary<object, object>> serverPropertyList = GetServerPropertyAll();
			if (serverPropertyList != null && serverPropertyList.Count > 0)
			{
				success = SaveLocalConfig(ConfigPath.Config.ServerPropertyPath, serverPropertyList);
				ConfigInitLocalManager.ReadLocalProperty();
			}
			return success;
		}
		#endregion

		#region get
		public static List<ConfigRootModel> GetRootAllList()
		{
			return ConfigBase._configRootList;
		}
		/// <summary>
		/// Matches the cached serverType upper-cased against the enum name, so "xmpp" matches
		/// ServerType.XMPP; returns the first match or null.
		/// </summary>
		public static ConfigServerModel GetLocalServerModel(ServerType _serverType, bool isLocalLoad)
		{
			ConfigServerModel model = null;
			if (ConfigBase._configLocalServerList != null && ConfigBase._configLocalServerList.Count > 0)
			{
				try
				{
					model = ConfigBase._configLocalServerList.Find(p => p.serverType.ToUpper() == _serverType.ToString());
				}
				catch (Exception ex)
				{
					Loger.Error(ex);
				}
			}
			return model;
		}
		/// <summary>
		/// Picks the first root whose message server DNS equals domain exactly, then its upload
		/// server entry.
		/// </summary>
		public static ConfigServerModel GetRemoteServerInfo(string domain)
		{
			List<ConfigRootModel> list = GetRootAllList();
			ConfigServerModel model = null;
			if (list != null && list.Count > 0)
			{
				var rootList = list.Where(p => p.messageserverdns == domain).ToList();
				if (rootList.Count > 0)
				{
					model = GetFileServerInfo(rootList[0].ServerInfoList);
				}
			}
			return model;
		}
		public static ConfigServerModel GetLocalServerInfo()
		{
			return GetFileServerInfo(ConfigBase._configLocalServerList);
		}

		/// <summary>
		/// 根据文件传输类型获取上传相关配置信息
		/// </summary>
		public static ConfigServerModel GetFileServerInfo(List<ConfigServerModel> serverList)
		{
			ConfigServerModel model = null;
			if(serverList != null && serverList.Count > 0)
			{
				List<ConfigServerModel> rootList = new List<ConfigServerModel>();
				if(TransferFactory.ProtocolType == ServerType.FTP.ToString())
				{
					rootList = serverList.Where(p => p.serverType == ServerType.FTP.ToString()).ToList();
				}
				else
				{
					rootList = serverList.Where(p => p.serverType == ServerType.HTTP.ToString()).ToList();
				}

				if(rootList.Count > 0)
				{
					model = rootList[0];
				}
			}
			return model;
		}
		#endregion

		#region upgrade
		/// <summary>
		/// GetServerRoot returns an empty list on failure, which counts as an unsuccessful upgrade
		/// here.
		/// </summary>
		static bool UpgradeOrganize()
		{
			bool success = false;
			try
			{
				List<ConfigRootModel> serverRoot = GetServerRoot();
				if (serverRoot == null || serverRoot.Count == 0)
				{
					success = false;
				}
				else
				{
					// Each root is stored as a dictionary with the same eight keys as the
					// ConfigRootModel fields, the form read back from ServerRootPath.
					List<SerializableDictionary<object, object>> sdRootList = new List<SerializableDictionary<object, object>>();
					foreach (var maper in serverRoot)
					{
						SerializableDictionary<object, object> sdRoot = new SerializableDictionary<object, object>();
						sdRoot.Add("deptid", maper.deptid);
						sdRoot.Add("deptname", maper.deptname);
						sdRoot.Add("deptProperty", maper.deptProperty);
                        sdRoot.Add("fileserverip", maper.fileserverip);
                        sdRoot.Add("fileserverdns", maper.fileserverdns);
                        sdRoot.Add("messageserverip", maper.messageserverip);
                        sdRoot.Add("messageserverdns", maper.messageserverdns);
                        sdRoot.Add("rootUsers", maper.rootUsers);
						sdRootList.Add(sdRoot);
					}

					success = SaveLocalConfig(ConfigPath.Config.ServerRootPath, sdRootList);
					// The in-memory root list is replaced with the fetched models whatever
					// SaveLocalConfig returned.
					ConfigBase._configRootList = null;
					ConfigBase._configRootList = serverRoot;
				}
			}
			catch (NullReferenceException ex)
			{
				success = false;
				Loger.Error(ex);
			}
			catch (Exception ex)
			{
				success = false;
				Loger.Error(ex);
			}
			return success;
		}

		static bool UpgradeServer()
		{
			bool success = false;
			//本地读取部门信息 因为网络请求服务器信息需要根部门信息顺带请求
			ConfigInitLocalManager.ReadLocalRootInfo();
			if (ConfigBase._configRootList != null && ConfigBase._configRootList.Count > 0)
			{
				// One inner list is produced per root that reported servers; a null result means
				// the queries failed.
				var serverInfoList = GetServerInfoAll(ConfigBase._configRootList);
				if (serverInfoList != null && serverInfoList.Count > 0)
				{
					success = SaveLocalConfig(ConfigPath.Config.ServerInfoPath, serverInfoList);
					// Reloads the local server list so GetLocalServerModel and GetLocalServerInfo
					// see the new entries.
					ConfigInitLocalManager.ReadLocalServerInfo();
				}
			}
			return success;
		}
		#endregion

		#region 请求服务器
		/// <summary>
		/// Joins the requested types into one comma-separated string, e.g.
		/// "ORGANIZE_PROPERTY,SERVER_PROPERTY,BASE_PROPERTY". An exception is stored in serverEx,
		/// and any list already started is still returned. With no web service, the result is null
		/// and serverEx stays null.
		/// </summary>
		private static List<ConfigVersionModel> GetServerVersion(List<ConfigType> configType, out Exception serverEx)
		{
			List<ConfigVersionModel> updateVersionList = null;
			ConfigVersionDTO[] serverVersionArray = null;
			serverEx = null;
			try
			{
				StringBuilder typeBuf = new StringBuilder();
				foreach (var confType in configType)
				{
					if (typeBuf.Length == 0)
					{
						typeBuf.Append(confType);
					}
					else
					{
						typeBuf.Append(",");
						typeBuf.Append(confType);
					}
				}
				
				if (ServiceManager.webService != null)
				{
					// The version check gets a 3000 timeout. The finally block restores 100000 so
					// later calls on the shared service are not cut short, even if this one
					// throws.
					ServiceManager.webService.Timeout = 3000;
					try
					{
						serverVersionArray = ServiceManager.webService.queryConfigVersion(typeBuf.ToString().ToUpper());
					}
					finally
					{
						ServiceManager.webService.Timeout = 100000;
					}
				}

				if (serverVersionArray != null && serverVersionArray.Length != 0)
				{
					updateVersionList = new List<ConfigVersionModel>(0);
					foreach (var versionDTO in serverVersionArray)
					{
						ConfigVersionModel configVersion = new ConfigVersionModel();
						// version.Value throws when the server sends no version; the catch below
						// records it in serverEx.
						configVersion.Version = versionDTO.version.Value;
						configVersion.VersionType = versionDTO.versionType;
						updateVersionList.Add(configVersion);
					}
				}
			}
			catch (System.Net.WebException ex)
			{
				serverEx = ex;
				Loger.Error(ex);
			}
			catch (Exception ex)
			{
				serverEx = ex;
				Loger.Error(ex);
			}
			return updateVersionList;
		}
		
		/// <summary>
		/// Copies each root DTO field by field. Any failure, or a missing web service, yields an
		/// empty list rather than null.
		/// </summary>
		private static List<ConfigRootModel> GetServerRoot()
		{
			try
			{
				List<ConfigRootModel> configList = new List<ConfigRootModel>();
				if (ServiceManager.webService != null)
				{
					RootDeptDTO[] RootArray = ServiceManager.webService.queryRootDepts();
					if (RootArray != null)
					{
						foreach (var maper in RootArray)
						{
							ConfigRootModel config = new ConfigRootModel();
							config.deptid = maper.deptid;
							config.deptname = maper.deptname;
							config.deptProperty = maper.deptProperty;
                            config.fileserverip = maper.fileserverip;
                            config.fileserverdns = maper.fileserverdns;
                            config.messageserverip = maper.messageserverip;
                            config.messageserverdns = maper.messageserverdns;
                            config.rootUsers = maper.rootUsers;
							configList.Add(config);
						}
					}
				}
				return configList;
			}
			catch (System.Net.WebException net)
			{
				Loger.Error("ConfigServerManager-GetServerRoot", net);
				Loger.Error(net);
				return new List<ConfigRootModel>();
			}
			catch (Exception ex)
			{
				Loger.Error("ConfigServerManager-GetServerRoot", ex);
				Loger.Error(ex);
				return new List<ConfigRootModel>();
			}
		}
		//读取部门下子服务器
		private static List<List<SerializableDictionary<object, object>>> GetServerInfoAll(List<ConfigRootModel> configRootList)
		{
			List<List<SerializableDictionary<object, object>>> configList = null;
			if (configRootList != null && configRootList.Count > 0)
			{
				configList = new List<List<SerializableDictionary<object, object>>>(0);
				try
				{
					foreach (var group in configRootList)
					{
						ServerInfoDTO[] serverInfoArray = null;
						if (ServiceManager.webService != null)
						{
							// Servers are queried per root department id; a root with none adds no
							// inner list, so positions in the result do not line up with positions
							// in configRootList.
							serverInfoArray = ServiceManager.webService.queryOrgSeverInfo(group.deptid);
						}
						if (serverInfoArray != null && serverInfoArray.Length != 0)
						{
							List<SerializableDictionary<object, object>> lstInfo = new List<SerializableDictionary<object, object>>();
							foreach (var info in serverInfoArray)
							{
								SerializableDictionary<object, object> sdInfo = new SerializableDictionary<object, object>();
								sdInfo.Add("serverId", info.serverId);
								sdInfo.Add("serverName", info.serverName);
								sdInfo.Add("serverIp", info.serverIp);
								sdInfo.Add("serverDomain", info.serverDomain);
								sdInfo.Add("orgId", info.orgId);
								sdInfo.Add("orgName", info.orgName);
								sdInfo.Add("serverType", info.serverType);
                                sdInfo.Add("serUserName", info.serUserName);
                                sdInfo.Add("serPassword", info.serPassword);
                                int port = 0;
                                // The port is stored only when it parses as an integer, e.g.
                                // "8080" is kept and "" is left out.
                                if (int.TryParse(info.port, out port))
                                {
                                    sdInfo.Add("port", info.port);
                                }
                                sdInfo.Add("protocol", info.protocol);
								lstInfo.Add(sdInfo);
							}
							configList.Add(lstInfo);
						}
					}
				}
				catch (System.Net.WebException net)
				{
					// A network failure discards every list already gathered.
					configList = null;
					Loger.Error(net);
				}
                catch (Exception ex)
                {
                    // On a ticket validation failure a new service ticket is requested and the
                    // retry count is increased. The user is told to log in again once the count
                    // exceeds the allowed number of attempts. The list gathered so far is
                    // discarded and null is returned.
                    configList = null;
                    if (ex.Message.Contains("票据验证失败"))
                    {
                        Tickets.StCount++;
                        try
                        {
                            GetTicket.GetSt(Tickets.TokenUrl);//新的ST
                            if (Tickets.StCount > ServiceTicket.CASRequestCount())
                            {
                                MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                            }
                        }
                        catch
                        {
                            // The attempt limit is also checked when requesting a new ticket
                            // throws, so the prompt appears after too many failures either way.
                            if (Tickets.StCount > ServiceTicket.CASRequestCount())
                            {
                                MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                            }
                        }
                    }
                    Loger.Error(ex);
                }
			}
			return configList;
		}

		/// <summary>
		/// Each property becomes a dictionary with PropertyID, PropertyName, PropertyValue and
		/// PropertyDescription. On failure the entries gathered so far are returned, and an empty
		/// list makes UpgradeProperty report no change.
		/// </summary>
		private static List<SerializableDictionary<object, object>> GetServerPropertyAll()
		{
			List<SerializableDictionary<object, object>> confList = new List<SerializableDictionary<object, object>>();
			try
			{
				if(ServiceManager.webService != null)
				{ 
					SysProperty[] proArray = ServiceManager.webService.AllSysProperty();
					if (proArray != null)
					{
						foreach (var maper in proArray)
						{
							SerializableDictionary<object, object> sdPro = new SerializableDictionary<object, object>();
							sdPro.Add("PropertyID", maper.propertyId);
							sdPro.Add("PropertyName", maper.propertyName);
							sdPro.Add("PropertyValue", maper.propertyValue);
							sdPro.Add("PropertyDescription", maper.propertyDesc);
							confList.Add(sdPro);
						}
					}
				}
			}
			catch (NullReferenceException ex)
			{
				Loger.Error(ex);
			}
			catch (Exception ex)
			{
				Loger.Error(ex);
			}
			return confList;
		}
		#endregion
	}
}
