/*
 * Client-side gateway to the work-group shared-file web service, plus a per-group record of newly
 * arrived file messages. Each service method does nothing when ServiceManager.WorkGroupService is
 * null. When an exception's message contains the ticket-validation text, the method increments
 * Tickets.StCount, requests a fresh ticket through GetTicket.GetSt, and shows a re-login prompt
 * once the count passes ServiceTicket.CASRequestCount(); the failed call is not retried. Errors
 * are logged and swallowed, so callers get null, false or nothing instead of exceptions.
 * ArrivedFlags maps each group JID to a FileMessageFlagModel and is always accessed under its
 * SyncRoot lock.
 */
using IMPP.Client.Business.WorkGroupFileShare;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace IMPP.Client
{
    public class WorkGroupFileShareManager
    {
        /// <summary>
        /// 全局单实例
        /// </summary>
        private static WorkGroupFileShareManager _Instance = null;

        /// <summary>
        /// 为保存上传时的并发问题
        /// </summary>
        private object _lockSaveUpload = new object();

        /// <summary>
        /// 关联表，gid要小写
        /// </summary>
        private Hashtable ArrivedFlags = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// 文件上传完成处理事件，通知界面更新状态消息
        /// </summary>
        public event FileUploadCompletedHandler FileUploadCompleted;
        /// <summary>
        /// msgGUID defaults to null, so subscribers can be invoked without naming a message.
        /// </summary>
        public delegate void FileUploadCompletedHandler(string msgGUID = null);

        /// <summary>
        /// Empty constructor; ArrivedFlags and the lock object are set up by their field
        /// initializers.
        /// </summary>
        public WorkGroupFileShareManager()
        {
        }

        /// <summary>
        /// 获取全局缓存实例
        /// </summary>
        /// <returns></returns>
        public static WorkGroupFileShareManager GetInstance()
        {
            // Lazy creation: the first caller builds the shared instance and later callers get the
            // same one.
            if (_Instance == null)
            {
                _Instance = new WorkGroupFileShareManager();
            }
            return _Instance;
        }

        /// <summary>
        /// 获取工作组共享文件总大小和总空间配额
        /// </summary>
        /// <returns></returns>
        public ShareFileTotalAndQuotaDTO GetWorkShareFileInfo(string mucJid)
        {
            // Stays null when the service is missing or the call throws, so callers must
            // null-check the result.
            ShareFileTotalAndQuotaDTO shareFileTotalAndQuotaDTOInfo = null;
            try
            {
                if (ServiceManager.WorkGroupService != null)
                {
                    shareFileTotalAndQuotaDTOInfo = ServiceManager.WorkGroupService.queryMucShareFileTotalAndQuota(mucJid);
                }
            }
            catch (Exception ex)
            {
                // For example, if CASRequestCount() returns 3, the first three such failures only
                // refresh the ticket, and the fourth, with StCount at 4, also shows the re-login
                // prompt.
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
                        // If fetching the ticket throws, the same threshold check still decides
                        // whether to prompt.
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }
                // Logged for every failure, whether or not it was about the ticket.
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            return shareFileTotalAndQuotaDTOInfo;
        }

        /// <summary>
        /// 发送文件判断是否超出工作组共享文件配额限制
        /// </summary>
        /// <returns></returns>
        public bool GetWorkQuotaIsExceedLimit(string workGroupJid, string localFilePath)
        {
            // Defaults to false, so missing quota data or any failure lets the send go ahead.
            bool isExceedLimit = false;
            try
            {
                var shareFileTotalAndQuotaDTOInfo = GetWorkShareFileInfo(workGroupJid);
                if (shareFileTotalAndQuotaDTOInfo != null)
                {
                    FileQuota fileQuota = shareFileTotalAndQuotaDTOInfo.fileQuota;
                    if (fileQuota != null)
                    {
                        // FileInfo.Length throws FileNotFoundException for a missing path, which
                        // the catch below turns into a false result.
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(localFilePath);
                        // Flags only when the sum passes the quota: with 900 used, a 200-byte file
                        // and a total of 1000, 1100 > 1000 gives true, while a sum of exactly 1000
                        // would pass.
                        if ((fileQuota.used + fileInfo.Length) > fileQuota.totalquota)
                        {
                            isExceedLimit = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Tags the exception with a custom-type entry before logging it.
                ex.Data.Add(ExceptionType.CustomException, "超出空间配额限制！");
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
            return isExceedLimit;
        }

        /// <summary>
        /// 获取共享文件列表
        /// </summary>
        /// <returns></returns>
        public List<FileInfoDTO> GetShareFileList(string workGroupJid, string orderByParam, string orderType, int firstResult, int maxResult, out bool isSearchError)
        {
            // The list stays null unless the service returns at least one item, so an empty
            // listing comes back as null rather than as an empty list.
            FileInfoDTO[] mucShareFiles = null;
            List<FileInfoDTO> mucShareFileList = null;

            try
            {
                if (ServiceManager.WorkGroupService != null)
                {
                    // Sort and paging arguments are passed to the service unchanged.
                    mucShareFiles = ServiceManager.WorkGroupService.queryMucShareFileList(workGroupJid, orderByParam, orderType, firstResult, maxResult);
                }
                else
                {
                    isSearchError = true;
                }
                if (mucShareFiles != null && mucShareFiles.Length > 0)
                {
                    mucShareFileList = mucShareFiles.ToList();
                }
                else
                {
                    Utilities.Lib.Base.NLog.Loger.Debug("查询工作组共享文件列表结果为空");
                }
                // Reached whenever the try block completes, so isSearchError ends false on every
                // path that does not throw.
                isSearchError = false;
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error(ex);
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
                // Any exception, ticket-related or not, reports isSearchError as true.
                isSearchError = true;
            }
            return mucShareFileList;
        }

        /// <summary>
        /// 保存上传文件信息
        /// </summary>
        /// <param name="fileInfoDTO"></param>
        public void SaveUploadFileInfo(FileInfoDTO fileInfoDTO)
        {
            // A null argument is ignored without logging.
            if (fileInfoDTO != null)
            {
                try
                {
                    // The lock serializes uploads, so the id assignment and the save run as one
                    // step per call.
                    lock (_lockSaveUpload)
                    {
                        // The stored record uses the file path as its file id.
                        fileInfoDTO.fileid = fileInfoDTO.filepath;

                        if (ServiceManager.WorkGroupService != null)
                        {
                            ServiceManager.WorkGroupService.saveUploadFileInfo(fileInfoDTO);
                        }
                    }
                }
                catch (Exception ex)
                {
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
                    Utilities.Lib.Base.NLog.Loger.Error(ex);
                }
            }
        }

        /// <summary>
        /// 清空标志
        /// </summary>
        /// <param name="GroupJid"></param>
        public void ClearArrivedFlag(string GroupJid)
        {
            // Taking SyncRoot makes the Contains check and the following lookup one atomic step;
            // the Synchronized wrapper alone guards only single calls.
            lock (ArrivedFlags.SyncRoot)
            {
                // Unknown groups are a no-op.
                if (ArrivedFlags.Contains(GroupJid))
                {
                    ((FileMessageFlagModel)ArrivedFlags[GroupJid]).ClearFileMessage();
                }
            }

        }

        /// <summary>
        /// 是否有新文件：
        /// 已被清除
        /// 有新文件
        /// 尚未认为已读
        /// </summary>
        /// <param name="GroupJid"></param>
        public bool HasNewGroupFile(string GroupJid)
        {

            lock (ArrivedFlags.SyncRoot)
            {
                if (ArrivedFlags.Contains(GroupJid))
                {
                    return ((FileMessageFlagModel)ArrivedFlags[GroupJid]).HasNewFileMessage();
                }
            }
            // A group with no flag entry reports no new files.
            return false;
        }

        /// <summary>
        /// 获取到取回操作
        /// </summary>
        /// <param name="command"></param>
        public void WorkGroupFileShareManager_FetchBackEvent(com.vision.smack.commandCenter.CommandMessage command)
        {
            // Only GROUP_FILEBACK commands are handled; all others are ignored.
            if (command.Command == "GROUP_FILEBACK")
            {
                // The key is the sender's bare JID, without any resource part, so it must match
                // the key that UpdateArrivedFlag was given.
                string GroupJid = new com.vision.smack.Jid(command.from).getBareJid();
                lock (ArrivedFlags.SyncRoot)
                {
                    // A fetch-back for a group with no recorded file messages is ignored.
                    if (ArrivedFlags.Contains(GroupJid))
                    {
                        ((FileMessageFlagModel)ArrivedFlags[GroupJid]).FetchBackFile(command.Parameters.fileId);

                    }

                }

            }

        }

        /// <summary>
        /// Signature for NewGroupFileArrived, which passes the JID of the group that just received
        /// a file message.
        /// </summary>
        public delegate void NewGroupFileArrivedHandler(string GroupJid);

        public event NewGroupFileArrivedHandler NewGroupFileArrived;

        /// <summary>
        /// 更新标志，同时更新文件列表
        /// </summary>
        /// <param name="GroupJid"></param>
        /// <param name="message"></param>
        public void UpdateArrivedFlag(string GroupJid, com.vision.smack.packet.XmppMessage message)
        {
            lock (ArrivedFlags.SyncRoot)
            {
                // The first file message for a group creates its flag entry; later ones are added
                // to it.
                if (ArrivedFlags.Contains(GroupJid))
                {
                    ((FileMessageFlagModel)ArrivedFlags[GroupJid]).AddFileMessage(message);

                }
                else
                {
                    FileMessageFlagModel flag = new FileMessageFlagModel();
                    flag.AddFileMessage(message);
                    ArrivedFlags.Add(GroupJid, flag);
                }
            }

            // Raised for every message after the lock is released, whether or not the flag entry
            // was new.
            if (NewGroupFileArrived != null)
            {
                NewGroupFileArrived(GroupJid);
            }

        }

        /// <summary>
        /// 保存下载共享文件记录
        /// </summary>
        /// <param name="fileId">文件ID</param>
        /// <param name="receiver">接收人</param>
        /// <param name="domain">工作组域名</param>
        public void saveDownloadFileInfo(string fileId, string receiver, string domain)
        {
            try
            {
                // Calls the async variant, so this method does not wait for the server to store
                // the record.
                if (ServiceManager.WorkGroupService != null)
                {
                    ServiceManager.WorkGroupService.saveDownloadFileInfo1Async(fileId, receiver, domain);
                }
            }
            catch (Exception ex)
            {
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
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }

        /// <summary>
        /// 文件删除
        /// </summary>
        /// <param name="fileId"></param>
        public void DeleteFile(string fileId, string domain, bool isSync = false)
        {
            try
            {
                if (ServiceManager.WorkGroupService != null)
                {
                    // isSync defaults to false; pass true when the caller needs deleteFile1 to
                    // finish before continuing.
                    if (isSync)
                    {
                        ServiceManager.WorkGroupService.deleteFile1(fileId, domain);
                    }
                    else
                    {
                        ServiceManager.WorkGroupService.deleteFile1Async(fileId, domain);
                    }
                }
            }
            catch (Exception ex)
            {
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
                // Logged and swallowed, so the caller cannot tell a failed delete from a
                // successful one.
                Utilities.Lib.Base.NLog.Loger.Error(ex);
            }
        }
    }
}
