/*
 * Provides contact and group profile pictures. It keeps a local record per JID and returns a
 * resized picture from disk, or a built-in default. It queues a download when the server's face
 * image path names a different file, or when the local file is missing. Three static lists are
 * shared by every instance: the local records loaded from the database, the JIDs with a download
 * in flight, and lookups made before initialization. GetInstance hands out one static instance.
 * InitLocalCustomEffigy loads the records and replays the remembered lookups; completed downloads
 * and uploads replace a JID's record and raise the change events with the resized picture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using com.vision.smack;
using SELTEVIK.IMPP.DAL;
using IMPP.Client.Business.ResourceManage;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.Model.ChatRecord;
using IMPP.UI;
using NLog = Utilities.Lib.Base.NLog.Loger;

namespace IMPP.Client.Business.CustomEffigy
{
    /// <summary>
    /// 自定义头像业务层
    /// </summary>
    public class CustomEffigyManager
    {
        /// <summary>
        /// 自定义头像管理实体
        /// </summary>
        private static CustomEffigyManager _customEffigyManage = new CustomEffigyManager();

        /// <summary>
        /// 存放登录时从本地数据库读取的个人联系人头像缓存
        /// </summary>
        private static List<CustomEffigyModel> _localCustomEffigy = new List<CustomEffigyModel>();

        /// <summary>
        /// 存放需要下载的自定义头像队列
        /// </summary>
        private static List<string> _downloadQueue = new List<string>();

        /// <summary>
        /// 存放延迟获取的自定义头像索引
        /// </summary>
        private static List<KeyValuePair<UserInfo, CustomEffigyType>> _delayQueue =
            new List<KeyValuePair<UserInfo, CustomEffigyType>>();

        /// <summary>
        /// Only GetCustomEffigyImage takes this lock, so its local lookup and its delay-queue
        /// append happen as one step; other methods that touch the shared lists do not take it.
        /// </summary>
        private static object _getLock = new object();

        /// <summary>
        /// 初始化加载操作
        /// </summary>
        private static bool _isInit = true;


        /// <summary>
        /// 记录存放自定义头像的本地目录
        /// </summary>
        private static string _localPath = string.Empty;

        /// <summary>
        /// 自定义头像更改事件
        /// </summary>
        public static event CustomEffigyChangedHandler CustomEffigyPublicChanged;

        /// <summary>
        /// 自定义头像更改事件
        /// </summary>
        public event CustomEffigyChangedHandler CustomEffigyChanged;

        /// <summary>
        /// 构造时获取的自定义头像
        /// </summary>
        public Image CustomEffigyImage { get; set; }

        /// <summary>
        /// 获取自定义头像下载完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void effigyDownload_CustomEffigyDownloadCompleted(object sender, CustomEffigyDownloadEventArgs e)
        {
            // Replacing rather than adding the record leaves exactly one in-memory entry for this
            // JID, and dropping the JID from the download list lets a later lookup queue it again.
            if (!string.IsNullOrWhiteSpace(e.FileName) && e != null)
            {
                var customModel = _localCustomEffigy.Find(p => p.PersonJid == e.DownloadUserInfo.Jid);
                if (customModel != null)
                {
                    _localCustomEffigy.RemoveAll(p => p.PersonJid == customModel.PersonJid);
                }

                // e.FileName becomes the record's LocalPath; LoadLocalCustomEffigy compares
                // LocalPath with the bare server file name, so a match needs a name relative to
                // _localPath.
                var model = SaveLocalEffigyInfo(e.DownloadUserInfo, e.FileName);
                if (model != null)
                {
                    _localCustomEffigy.Add(model);
                }

                if (_downloadQueue.Exists(p => p == e.DownloadUserInfo.Jid))
                {
                    _downloadQueue.Remove(e.DownloadUserInfo.Jid);
                }

                // The event path is built the same way, _localPath plus the file name, so both
                // refer to the same file on disk.
                SendChangedEvent(e.DownloadUserInfo, _localPath + e.FileName, e.CustomType);
            }
        }

        /// <summary>
        /// 自定义头像下载异常事件
        /// </summary>
        /// <param name="ex">异常信息</param>
        /// <param name="args">当前下载用户信息</param>
        private void effigyDownload_CustomEffigyDownloadErrorEvent(Exception ex, CustomEffigyDownloadEventArgs args)
        {
            //移出下载队列
            if (_downloadQueue.Exists(p => p == args.DownloadUserInfo.Jid))
            {
                // Only the JID leaves the download list and no record changes, so the next lookup
                // for this user sees the same mismatch and queues a fresh download.
                _downloadQueue.Remove(args.DownloadUserInfo.Jid);
            }
        }


        /// <summary>
        /// 默认构造函数
        /// </summary>
        public CustomEffigyManager()
        {
            // The directory is set once for all instances by the first constructor run, which the
            // static instance initializer triggers; later code appends file names to it with plain
            // string concatenation.
            if (string.IsNullOrWhiteSpace(_localPath))
            {
                _localPath = ConfigPath.CustomFacePath;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="effigyType"></param>
        public CustomEffigyManager(UserInfo userInfo, CustomEffigyType effigyType)
            : this()
        {
            //初始化方法
            CustomEffigyImage = GetCustomEffigyImage(userInfo, effigyType);
        }


        /// <summary>
        /// 获取头像管理实例
        /// </summary>
        /// <returns></returns>
        public static CustomEffigyManager GetInstance()
        {
            // Returns the static instance built by the parameterless constructor; instances made
            // by the two-argument constructor are separate objects but share every static list.
            return _customEffigyManage;
        }

        /// <summary>
        /// 加载头像管理之前，载入本地自定义头像信息
        /// </summary>
        public void InitLocalCustomEffigy()
        {
            // The flag is raised again before the database read, so lookups from other threads
            // during the read still land in the delay queue; the loaded list replaces the previous
            // one wholesale, dropping any records added before this call.
            _isInit = true;
            _localCustomEffigy = IMPPDAL.Instance.ReadLocalEffigyInfo();
            LoadDelayQueue();
        }

        /// <summary>
        /// 根据人员jid获取该自定义档次的头像
        /// </summary>
        /// <param name="userInfo">人员Info</param>
        /// <param name="customType">头像档次</param>
        /// <returns></returns>
        public Image GetCustomEffigyImage(UserInfo userInfo, CustomEffigyType customType)
        {
            // A null user becomes a placeholder whose JID is l_Default at the file server domain
            // and whose sex is 男, so the default lookup takes the male branch.
            if (userInfo == null)
            {
                userInfo = new UserInfo();
                //设置默认的Jid
                userInfo.Jid = ("l_Default@" + Config.ServerInfo.HTTPFileServer.Domain);
                userInfo.Sex = "男";
            }

            Image image = null;
            lock (_getLock)
            {
                //获取本地自定义头像
                image = LoadLocalCustomEffigy(userInfo, customType);
                // While _isInit is true the request is also remembered, so LoadDelayQueue can
                // repeat it once the database records are loaded; the image returned now reflects
                // only the records already in memory.
                if (_isInit)
                {
                    var values = new KeyValuePair<UserInfo, CustomEffigyType>(userInfo, customType);
                    _delayQueue.Add(values);
                }
            }
            return image;
        }


        /// <summary>
        /// 加载默认的头像方法
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="customType"></param>
        /// <returns></returns>
        public Image LoadDefaultCustomEffigy(UserInfo userInfo, CustomEffigyType customType)
        {
            Image defaultImage = null;
            // Any JID containing "@conference." gets the group picture regardless of sex;
            // Online_Tree_16 and every type without a case here return null, so callers must
            // accept a null default.
            if (userInfo.Jid.Contains("@conference."))
            {
                switch (customType)
                {
                    case CustomEffigyType.Online_Tree_16:
                        break;
                    case CustomEffigyType.Notify_16:
                        defaultImage = ResManager<Image>.Resource("chat_Group");
                        break;
                    case CustomEffigyType.Online_16:
                        defaultImage = ResManager<Image>.Resource("head_Group_Online_16");
                        break;
                    case CustomEffigyType.Online_56:
                        defaultImage = ResManager<Image>.Resource("chat_Group");
                        break;
                    case CustomEffigyType.Online_85:
                        defaultImage = ResManager<Image>.Resource("group_Big_Head");
                        break;
                }
                return defaultImage;
            }
            #region 女性默认头像
            // Only the exact string "女" selects the female set; any other value, including null or
            // empty, falls to the male set. In either set a type without a case returns null.
            if (userInfo.Sex == "女")
            {
                switch (customType)
                {
                    case CustomEffigyType.Notify_16:
                        defaultImage = ResManager<Image>.Resource("tree_woman_online_ico");
                        break;
                    case CustomEffigyType.Online_16:
                        defaultImage = ResManager<Image>.Resource("head_Info_Woman_Online_16");
                        break;
                    case CustomEffigyType.Online_Tree_16:
                        defaultImage = ResManager<Image>.Resource("tree_Woman_Online");
                        break;
                    case CustomEffigyType.Online_56:
                        defaultImage = ResManager<Image>.Resource("chat_Woman_Online");
                        break;
                    case CustomEffigyType.Online_60:
                        defaultImage = ResManager<Image>.Resource("head_Info_Woman_Online_60");
                        break;
                    case CustomEffigyType.Online_70:
                        defaultImage = ResManager<Image>.Resource("head_Woman");
                        break;
                    case CustomEffigyType.Online_80:
                        defaultImage = ResManager<Image>.Resource("head_Woman_Info");
                        break;
                    case CustomEffigyType.Online_95:
                        defaultImage = ResManager<Image>.Resource("head_Woman_Info_Big_Right");
                        break;
                    case CustomEffigyType.Online_85:
                        defaultImage = ResManager<Image>.Resource("head_Woman_Info_Right");
                        break;
                    case CustomEffigyType.Offline_16:
                        defaultImage = ResManager<Image>.Resource("head_Info_Woman_OffLine_16");
                        break;
                    case CustomEffigyType.Offline_Tree_16:
                        defaultImage = ResManager<Image>.Resource("tree_Woman_OffLine");
                        break;
                    case CustomEffigyType.Offline_56:
                        defaultImage = ResManager<Image>.Resource("chat_Woman_OffLine");
                        break;
                    case CustomEffigyType.Offline_60:
                        defaultImage = ResManager<Image>.Resource("head_Info_Woman_Offline_60");
                        break;
                    case CustomEffigyType.Offline_70:
                        defaultImage = ResManager<Image>.Resource("head_Woman_OffLine");
                        break;
                    case CustomEffigyType.Offline_80:
                        defaultImage = ResManager<Image>.Resource("head_Info_Woman_Offline");
                        break;
                    case CustomEffigyType.Offline_95:
                        defaultImage = ResManager<Image>.Resource("head_Info_Big_Woman_Offline");
                        break;
                    case CustomEffigyType.Offline_85:
                        defaultImage = ResManager<Image>.Resource("head_Info_Right_Woman_Offline");
                        break;
                    case CustomEffigyType.Leave_16:
                        defaultImage = ResManager<Image>.Resource("head_Info_Woman_Leave_16");
                        break;
                    case CustomEffigyType.Leave_Tree_16:
                        defaultImage = ResManager<Image>.Resource("tree_Woman_Leave");
                        break;
                    case CustomEffigyType.Leave_56:
                        defaultImage = ResManager<Image>.Resource("chat_Woman_Leave");
                        break;
                    case CustomEffigyType.Leave_60:
                        defaultImage = ResManager<Image>.Resource("head_Info_Right_Woman_Leave_60");
                        break;
                    case CustomEffigyType.Leave_70:
                        defaultImage = ResManager<Image>.Resource("head_Woman_Leave");
                        break;
                    case CustomEffigyType.Leave_80:
                        defaultImage = ResManager<Image>.Resource("head_Info_Woman_Leave");
                        break;
                    case CustomEffigyType.Leave_95:
                        defaultImage = ResManager<Image>.Resource("head_Info_Big_Woman_Leave");
                        break;
                    case CustomEffigyType.Leave_85:
                        defaultImage = ResManager<Image>.Resource("head_Info_Right_Woman_Leave");
                        break;
                }
            }
            #endregion
            #region 男性默认头像
            else
            {
                // The male switch has the same cases as the female one, with male resource names.
                switch (customType)
                {
                    case CustomEffigyType.Notify_16:
                        defaultImage = ResManager<Image>.Resource("tree_man_online_ico");
                        break;
                    case CustomEffigyType.Online_16:
                        defaultImage = ResManager<Image>.Resource("head_Info_Man_Online_16");
                        break;
                    case CustomEffigyType.Online_Tree_16:
                        defaultImage = ResManager<Image>.Resource("tree_Man_Online");
                        break;
                    case CustomEffigyType.Online_56:
                        defaultImage = ResManager<Image>.Resource("chat_Man_Online");
                        break;
                    case CustomEffigyType.Online_60:
                        defaultImage = ResManager<Image>.Resource("head_Info_Man_Online_60");
                        break;
                    case CustomEffigyType.Online_70:
                        defaultImage = ResManager<Image>.Resource("head_Man");
                        break;
                    case CustomEffigyType.Online_80:
                        defaultImage = ResManager<Image>.Resource("head_Man_Info");
                        break;
                    case CustomEffigyType.Online_95:
                        defaultImage = ResManager<Image>.Resource("head_Man_Info_Big_Right");
                        break;
                    case CustomEffigyType.Online_85:
                        defaultImage = ResManager<Image>.Resource("head_Man_Info_Right");
                        break;
                    case CustomEffigyType.Offline_16:
                        defaultImage = ResManager<Image>.Resource("head_Info_Man_OffLine_16");
                        break;
                    case CustomEffigyType.Offline_Tree_16:
                        defaultImage = ResManager<Image>.Resource("tree_Man_OffLine");
                        break;
                    case CustomEffigyType.Offline_56:
                        defaultImage = ResManager<Image>.Resource("chat_Man_OffLine");
                        break;
                    case CustomEffigyType.Offline_60:
                        defaultImage = ResManager<Image>.Resource("head_Info_Man_Offline_60");
                        break;
                    case CustomEffigyType.Offline_70:
                        defaultImage = ResManager<Image>.Resource("head_Man_OffLine");
                        break;
                    case CustomEffigyType.Offline_80:
                        defaultImage = ResManager<Image>.Resource("head_Info_Man_Offline");
                        break;
                    case CustomEffigyType.Offline_95:
                        defaultImage = ResManager<Image>.Resource("head_Info_Big_Man_Offline");
                        break;
                    case CustomEffigyType.Offline_85:
                        defaultImage = ResManager<Image>.Resource("head_Info_Right_Man_Offline");
                        break;
                    case CustomEffigyType.Leave_16:
                        defaultImage = ResManager<Image>.Resource("head_Info_Man_Leave_16");
                        break;
                    case CustomEffigyType.Leave_Tree_16:
                        defaultImage = ResManager<Image>.Resource("tree_Man_Leave");
                        break;
                    case CustomEffigyType.Leave_56:

                        defaultImage = ResManager<Image>.Resource("chat_Man_Leave");
                        break;
                    case CustomEffigyType.Leave_60:
                        defaultImage = ResManager<Image>.Resource("head_Info_Right_Man_Leave_60");
                        break;
                    case CustomEffigyType.Leave_70:
                        defaultImage = ResManager<Image>.Resource("head_Man_Leave");
                        break;
                    case CustomEffigyType.Leave_80:
                        defaultImage = ResManager<Image>.Resource("head_Info_Man_Leave");
                        break;
                    case CustomEffigyType.Leave_95:
                        defaultImage = ResManager<Image>.Resource("head_Info_Big_Man_Leave");
                        break;
                    case CustomEffigyType.Leave_85:
                        defaultImage = ResManager<Image>.Resource("head_Info_Right_Man_Leave");
                        break;
                }
            }

            #endregion

            return defaultImage;
        }

        /// <summary>
        /// 下载新头像
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="customType"></param>
        public void DownloadCustomEffigy(UserInfo userInfo, CustomEffigyType customType)
        {
            // Does nothing for a null user or an empty face image path. Otherwise it clears old
            // and target files, derives the server domain, trims the path and starts the download
            // with this instance's handlers attached.
            if (userInfo != null)
            {
                var userImage = userInfo.GetExpansion(UserInfoExpansionType.FaceImagePath);
                if (string.IsNullOrWhiteSpace(userImage))
                {
                    return;
                }

                var localModel = _localCustomEffigy.Find(p => p.PersonJid == userInfo.Jid);
                if (localModel != null)
                {
                    // Example: the record holds "old.png" and the server path is "f/new.png", so
                    // old.png is deleted. When the names match the file is kept here, but the next
                    // step deletes it because it is the target path.
                    var name = Path.GetFileName(localModel.LocalPath);
                    if (Path.GetFileName(userImage) != name)
                    {
                        UtilsFile.DeleteFile(_localPath + localModel.LocalPath, false);
                    }
                }
                var fullName = _localPath + Path.GetFileName(userImage);
                if (System.IO.File.Exists(fullName))
                {
                    UtilsFile.DeleteFile(fullName, false);
                    // If the file is still present after the delete attempt, no download starts
                    // and no event is raised.
                    if (System.IO.File.Exists(fullName)) return;
                }

                var domainServer = new Jid(userInfo.Jid);
                string domain = domainServer.Domain;
                // Room JIDs have a domain starting with "conference.", and the label after the
                // first dot is used. Example: "conference.chat.local" splits into conference,
                // chat, local, giving "chat".
                if (domainServer.Domain.StartsWith("conference."))
                {
                    domain = domain.Split('.')[1];
                }
                // Text from the first ';' on is dropped: "f/a.png;7" becomes "f/a.png". fullName
                // was taken before this step, so the local name keeps the suffix ("a.png;7").
                if (userImage .Contains(";"))
                {
                    userImage = userImage.Substring(0, userImage.IndexOf(";", StringComparison.Ordinal));
                }

                CustomEffigyDownload effigyDownload = new CustomEffigyDownload(userInfo, domain, userImage, fullName,
                                                                               customType);

                // Both handlers are attached before the download starts, so a completion or error
                // raised inside DownloadCustomEffigy still reaches them.
                effigyDownload.CustomEffigyDownloadCompleted += effigyDownload_CustomEffigyDownloadCompleted;
                effigyDownload.CustomEffigyDownloadErrorEvent += effigyDownload_CustomEffigyDownloadErrorEvent;
                effigyDownload.DownloadCustomEffigy();
            }
        }

        /// <summary>
        /// 删除用户本地自定义图像
        /// </summary>
        /// <param name="userJid"></param>
        private void DeleteUserFaceLocalFile(string userJid)
        {
            // Removes the file whose name the database holds for the JID. An empty or whitespace
            // name does nothing; otherwise the file is deleted under ConfigPath.CustomFacePath,
            // the same setting the constructor copies into _localPath.
            string oldFileName = IMPPDAL.Instance.GetUserFaceLocalFileName(userJid);
            if (string.IsNullOrWhiteSpace(oldFileName))
            {
                return;
            }
            UtilsFile.DeleteFile(ConfigPath.CustomFacePath + oldFileName, false);
        }


        /// <summary>
        /// 上传本地文件到服务器保存到数据库
        /// </summary>
        /// <param name="uploadFileName">要上传的文件路径</param>
        /// <param name="customType">头像尺寸</param>
        public void SaveEffigyFileToServer(string uploadFileName, CustomEffigyType customType)
        {
            // Order for the logged-in user: push the new path to the web service, update the user
            // info and cache, drop the in-memory record, delete the old local file, persist a new
            // record, leave the download list, then run a local lookup.
            try
            {
                var userInfo = IMPPManager.Instance.UserInfo;

                //保存头像到服务器
                string imagePath = uploadFileName;
                // With no web service the server and in-memory user info are not updated, but the
                // local record steps below still run.
                if (ServiceManager.webService != null)
                {
                    ServiceManager.webService.updateExpansionAttr(userInfo.Id, imagePath, UserInfoExpansionType.FaceImagePath.ToString());
                    userInfo.SetExpansion(UserInfoExpansionType.FaceImagePath, imagePath);
                    IMPPManager.Instance.UserInfo.SetExpansion(UserInfoExpansionType.FaceImagePath, imagePath);
                    UserInfoManager.UpdateUserInfoCache(userInfo);

                    var customModel = _localCustomEffigy.Find(p => p.PersonJid == userInfo.Jid);
                    if (customModel != null)
                    {
                        _localCustomEffigy.RemoveAll(p => p.PersonJid == customModel.PersonJid);
                    }
                }
                //删除本地原有头像
                if (userInfo != null)
                {
                    DeleteUserFaceLocalFile(userInfo.Jid);
                }
                // The returned record is not added to _localCustomEffigy. The lookup below
                // therefore finds no record and, when the face image path is set, queues a
                // download of the new path.
                SaveLocalEffigyInfo(userInfo, uploadFileName);
                //移出下载队列
                if (_downloadQueue.Exists(p => p == userInfo.Jid))
                {
                    _downloadQueue.Remove(userInfo.Jid);
                }
                //处理图像，保存列本地目录
                LoadLocalCustomEffigy(userInfo, customType);
            }
            catch (System.Net.WebException wex)
            {
                // Network failures are only logged; the steps after the failing call are skipped.
                NLog.Error(wex);
            }
            catch (Exception ex)
            {
                // Other errors whose message contains 票据验证失败 increase Tickets.StCount and request
                // a new one through GetTicket.GetSt. Once the count exceeds
                // ServiceTicket.CASRequestCount() the user is told to log in again, whether or not
                // the request threw. The save itself is not retried.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }

                }

                NLog.Error(ex);
            }
        }

        /// <summary>
        /// 群组头像修改后保存路径
        /// </summary>
        public void SaveGroupEffigyToDB(UserInfo userInfo, string uploadFileName, CustomEffigyType customType)
        {
            // Runs the same local steps as SaveEffigyFileToServer without a server call, setting
            // the path only on the passed UserInfo. With a null userInfo, SaveLocalEffigyInfo
            // throws a NullReferenceException, the general catch logs it, and nothing after it
            // runs.
            try
            {
                string imagePath = uploadFileName;
                if (userInfo != null)
                {
                    DeleteUserFaceLocalFile(userInfo.Jid);
                    userInfo.SetExpansion(UserInfoExpansionType.FaceImagePath, imagePath);
                    var customModel = _localCustomEffigy.Find(p => p.PersonJid == userInfo.Jid);
                    if (customModel != null)
                    {
                        _localCustomEffigy.RemoveAll(p => p.PersonJid == customModel.PersonJid);
                    }
                }

                SaveLocalEffigyInfo(userInfo, uploadFileName);
                //移出下载队列
                if (_downloadQueue.Exists(p => p == userInfo.Jid))
                {
                    _downloadQueue.Remove(userInfo.Jid);
                }
                //处理图像，保存列本地目录
                LoadLocalCustomEffigy(userInfo, customType);
            }
            catch (IOException ioex)
            {
                NLog.Error(ioex);
            }
            catch (Exception ex)
            {
                NLog.Error(ex);
            }
        }


        /// <summary>
        /// 发送改变系统默认头像事件
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="customType"></param>
        public void SendChangedLoadDefaultEvent(UserInfo userInfo, CustomEffigyType customType)
        {
            // The default is looked up only when at least one handler is attached. A null default
            // raises nothing; otherwise the static event fires first, then the instance event,
            // with the same Image object.
            if (CustomEffigyPublicChanged != null || CustomEffigyChanged != null)
            {
                Image defaultImage = LoadDefaultCustomEffigy(userInfo, customType);
                if (defaultImage != null)
                {
                    if (CustomEffigyPublicChanged != null)
                        CustomEffigyPublicChanged.Invoke(userInfo, defaultImage);

                    if (CustomEffigyChanged != null)
                        CustomEffigyChanged.Invoke(userInfo, defaultImage);
                }
            }
        }

        /// <summary>
        /// 获取本地头像信息
        /// </summary>
        /// <returns></returns>
        public List<CustomEffigyModel> GetCustomEffigyModel()
        {
            // Returns the live shared list, not a copy, so caller changes affect later lookups. A
            // reference held across InitLocalCustomEffigy points to the replaced list.
            return _localCustomEffigy;
        }

        /// <summary>
        /// 获取自定义头像
        /// </summary>
        /// <param name="userInfo">个人信息实体</param>
        /// <param name="effigyType">自定义头像类型</param>
        /// <returns></returns>
        private Image LoadLocalCustomEffigy(UserInfo userInfo, CustomEffigyType effigyType)
        {
            // The default is computed first so there is always a fallback. With no server face
            // image path the default is returned and nothing is queued; otherwise a stale or
            // missing file queues a download while the current local file is still returned.
            Image defaultImage = LoadDefaultCustomEffigy(userInfo, effigyType);
            var userImageName = Path.GetFileName(userInfo.GetExpansion(UserInfoExpansionType.FaceImagePath));
            var customModel = _localCustomEffigy.Find(p => p.PersonJid == userInfo.Jid);
            string localName = string.Empty;
            if (customModel != null)
            {
                localName = customModel.LocalPath;
            }

            if (!string.IsNullOrEmpty(userImageName))
            {
                // Example: server path "p/a.png" and record "a.png" with the file present means no
                // download, and a.png is resized and returned. If the record holds "b.png", a
                // download is queued and b.png is shown until the completion event.
                if (userImageName != localName || !System.IO.File.Exists(_localPath + localName))
                {
                    if (!_downloadQueue.Exists(p => p == userInfo.Jid))
                    {
                        //存入下载队列
                        _downloadQueue.Add(userInfo.Jid);
                        // The JID entry blocks a second queue request until completion or error
                        // removes it; only the first requester's type reaches the download queue.
                        CustomEffigyDownloadQueue.GetThreadQueue().Add(userInfo, effigyType, this);
                    }
                }
            }
            else
            {
                return defaultImage;
            }

            if (customModel != null)
            {
                // If the recorded file is missing or unreadable, LoadCustomNewImage gives null and
                // the default is kept.
                Image cusImage = LoadCustomNewImage(_localPath + customModel.LocalPath, effigyType);
                if (cusImage != null)
                {
                    defaultImage = cusImage;
                }
            }

            return defaultImage;
        }

        /// <summary>
        /// 在系统初始化完成后，读取缓存的头像数据
        /// </summary>
        private void LoadDelayQueue()
        {
            // The flag is cleared before the replay so the repeated GetCustomEffigyImage calls do
            // not append to _delayQueue while foreach walks it; an append would make the
            // enumeration throw. Replayed results are discarded, and their effect is to queue
            // downloads for stale entries.
            _isInit = false;
            if (_delayQueue.Count > 0)
            {
                //循环队列
                foreach (var de in _delayQueue)
                {
                    GetCustomEffigyImage(de.Key, de.Value);
                }
                _delayQueue.Clear();
            }
        }


        /// <summary>
        /// 发送头像更改事件
        /// </summary>
        /// <param name="userInfo">个人信息</param>
        /// <param name="fullPathName">头像全路径名字</param>
        /// <param name="customType">新头像类型</param>
        private void SendChangedEvent(UserInfo userInfo, string fullPathName, CustomEffigyType customType)
        {
            // Without subscribers the file is not read. A missing or unreadable file raises no
            // event.
            if (CustomEffigyPublicChanged != null || CustomEffigyChanged != null)
            {
                if (System.IO.File.Exists(fullPathName))
                {
                    Image customImage = LoadCustomNewImage(fullPathName, customType);
                    if (customImage != null)
                    {
                        if (CustomEffigyPublicChanged != null)
                            CustomEffigyPublicChanged.Invoke(userInfo, customImage);

                        if (CustomEffigyChanged != null)
                            CustomEffigyChanged.Invoke(userInfo, customImage);
                    }
                }
            }
        }

        /// <summary>
        /// 加载处理下载后的自定义头像数据
        /// </summary>
        /// <param name="fullPathName">处理后的图像数据路径</param>
        /// <param name="customType">头像尺寸类型</param>
        /// <returns></returns>
        private Image LoadCustomNewImage(string fullPathName, CustomEffigyType customType)
        {
            // The switch picks the square size and whether the offline treatment applies. It also
            // sets the flag passed to CuttingImageFormSize as isLeave, which adds the leave badge:
            // every Leave type sets it except Leave_56. A type without a case keeps Size.Empty,
            // and new Bitmap(0, 0) throws ArgumentException.
            bool isMan = false;
            bool isOffline = false;
            Size effigSize = Size.Empty;
            //根据不同的自定义头像类型，重置头像的大小
            switch (customType)
            {
                case CustomEffigyType.Notify_16:
                    effigSize = new Size(16, 16);
                    break;
                case CustomEffigyType.Online_16:
                case CustomEffigyType.Online_Tree_16:
                    effigSize = new Size(16, 16);
                    break;
                case CustomEffigyType.Online_56:
                    effigSize = new Size(56, 56);
                    break;
                case CustomEffigyType.Online_60:
                    effigSize = new Size(60, 60);
                    break;
                case CustomEffigyType.Online_70:
                    effigSize = new Size(70, 70);
                    break;
                case CustomEffigyType.Online_80:
                    effigSize = new Size(80, 80);
                    break;
                case CustomEffigyType.Online_95:
                    effigSize = new Size(95, 95);
                    break;
                case CustomEffigyType.Online_85:
                    effigSize = new Size(85, 85);
                    break;
                case CustomEffigyType.Offline_16:
                case CustomEffigyType.Offline_Tree_16:
                    effigSize = new Size(16, 16);
                    isOffline = true;
                    break;
                case CustomEffigyType.Offline_56:
                    effigSize = new Size(56, 56);
                    isOffline = true;
                    break;
                case CustomEffigyType.Offline_60:
                    effigSize = new Size(60, 60);
                    isOffline = true;
                    break;
                case CustomEffigyType.Offline_70:
                    effigSize = new Size(70, 70);
                    isOffline = true;
                    break;
                case CustomEffigyType.Offline_80:
                    effigSize = new Size(80, 80);
                    isOffline = true;
                    break;
                case CustomEffigyType.Offline_95:
                    effigSize = new Size(95, 95);
                    isOffline = true;
                    break;
                case CustomEffigyType.Offline_85:
                    effigSize = new Size(85, 85);
                    isOffline = true;
                    break;
                case CustomEffigyType.Leave_16:
                case CustomEffigyType.Leave_Tree_16:
                    effigSize = new Size(16, 16);
                    isMan = true;
                    break;
                case CustomEffigyType.Leave_56:
                    effigSize = new Size(56, 56);
                    isMan = false;
                    break;
                case CustomEffigyType.Leave_60:
                    effigSize = new Size(60, 60);
                    isMan = true;
                    break;
                case CustomEffigyType.Leave_70:
                    effigSize = new Size(70, 70);
                    isMan = true;
                    break;
                case CustomEffigyType.Leave_80:
                    effigSize = new Size(80, 80);
                    isMan = true;
                    break;
                case CustomEffigyType.Leave_95:
                    effigSize = new Size(95, 95);
                    isMan = true;
                    break;
                case CustomEffigyType.Leave_85:
                    effigSize = new Size(85, 85);
                    isMan = true;
                    break;
            }
            // If the file cannot be turned into an image the result is null, and callers fall back
            // to the default or raise no event.
            var oriImage = UtilsFile.GetBytesImage(fullPathName);
            Image resultImage = null;
            if (oriImage != null)
            {
                if (isOffline)
                {
                    oriImage = UtilsFile.GetOffLineImage(oriImage);
                }
                resultImage = CuttingImageFormSize(oriImage, effigSize.Width, effigSize.Height, isMan);
            }
            return resultImage;
        }


        /// <summary>
        /// 保存下载的头像信息
        /// </summary>
        /// <param name="userInfo">下载头像的用户信息</param>
        /// <param name="localFileName">保存头像的本地完整路径</param>
        private CustomEffigyModel SaveLocalEffigyInfo(UserInfo userInfo, string localFileName)
        {
            // Builds the record with an empty HeadImageSize and a GetOpenfireDateTime timestamp,
            // then persists it. Adding it to the in-memory list is left to the caller: the
            // completion handler does, the two save methods do not.
            CustomEffigyModel model = new CustomEffigyModel();
            model.PersonJid = userInfo.Jid;
            model.PersonName = userInfo.Name;
            model.PersonSex = userInfo.Sex;
            model.HeadImageSize = string.Empty;
            model.LocalPath = localFileName;
            model.ServerUpdateTime = UtilsDateTime.GetOpenfireDateTime();
            IMPPDAL.Instance.SaveLocalEffigyInfo(model);
            return model;
        }


        /// <summary>
        /// 根据图片的尺寸进行裁剪照片
        /// </summary>
        /// <param name="img"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="isLeave"></param>
        /// <returns></returns>
        private static Bitmap CuttingImageFormSize(Image img, int width, int height, bool isLeave)
        {
            // The whole source is stretched into width by height, with no crop and no kept aspect
            // ratio. The Graphics is disposed at the end, the caller owns the returned Bitmap, and
            // img is not disposed here.
            Bitmap bmpOut = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmpOut);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(img, 0, 0, bmpOut.Width, bmpOut.Height);
            if (width == 95 || height == 95)//因为百度编辑软件导致存在白色边线问题，目前把边框处理下，后续可以实现固定尺寸，加载不同图片，目前是用百度编辑源文件导致边线出现
            {
                // For 95 the 2-pixel ellipse bounds are (-1, -1, 97, 97), slightly larger than the
                // bitmap, so the stroke lies on the picture's outer rim.
                g.DrawEllipse(new Pen(Color.FromArgb(238, 238, 238), 2), -1, -1, width + 2, height + 2);
            }
            if (width == 85 || height == 85)
            {
                // For 85 the bounds are (-1, -1, 86, 86), so the stroke again sits on the outer
                // edge.
                g.DrawEllipse(new Pen(Color.FromArgb(254, 254, 255), 2), -1, -1, width + 1, height + 1);
            }

            if (isLeave)//如果是离开状态
            {
                // The 15-pixel badge sits 20 pixels from the right and touches the bottom. At 56
                // it is drawn at (36, 41); at 16 it lands at (-4, 1), so part of it is clipped.
                int imgX = bmpOut.Width - 20;//开始X坐标
                int imgY = bmpOut.Height - 15;
                g.DrawImage(ResManager<Image>.Resource("headImage_leaveNew"), imgX, imgY, 15, 15);
            }
            g.Dispose();
            return bmpOut;
        }
    }
}
