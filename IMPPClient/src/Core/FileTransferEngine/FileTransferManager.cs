/*
 * Static helpers that work out file sizes, server domains and upload folder paths for file
 * transfers. Every upload path is built by GetUploadFolderPath, which puts a three-character
 * bucket from the MD5 string of a JID in front of the JID itself. The Chat overloads go through
 * getUploadPath, which takes the JID from a P2PChat or ChatRoom and appends a type folder such as
 * files, image(s) or voice. LoadFileSize reads the size from disk and falls back to the stored
 * send or receive record. No state is kept between calls; each result comes from the arguments and
 * the stores queried.
 */
using System;
using com.vision.smack;
using SELTEVIK.IMPP.DAL;
using IMPP.Common;
using IMPP.Model.ChatRecord;
using IMPP.Helper.Utils;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Core.FileTransferEngine
{
    public class FileTransferManager
    {
        /// <summary>
        /// 根据不同的情况计算文件大小
        /// </summary>
        /// <param name="transferMethod"></param>
        /// <param name="msgType"></param>
        /// <param name="msgText"></param>
        /// <param name="msgId"></param>
        /// <returns></returns>
        public static long LoadFileSize(FileTransferMethod transferMethod, string msgType, string msgText, string msgId)
        {
            // Stays 0 when the path is missing on disk; a file that exists but is empty also reads
            // 0, so it too goes on to the record lookup below.
            Int64 fileSize = 0;
            // Only the exact text "Folder" selects the directory branch; any other message type,
            // including null, is treated as a single file path held in msgText.
            if (msgType == "Folder")
            {
                if (System.IO.Directory.Exists(msgText))
                {
                    fileSize = UtilsFile.GetFolderSize(msgText);
                }
            }
            else
            {
                if (System.IO.File.Exists(msgText))
                {
                    fileSize = new System.IO.FileInfo(msgText).Length;
                }
            }

            // Falls back to the size saved with the transfer record under msgId, so a path that no
            // longer exists on disk can still report a size.
            if (fileSize == 0)
            {
                // Any other transfer method, or a record that is not found, leaves the result at
                // 0.
                switch (transferMethod)
                {
                    case FileTransferMethod.Send:
                        SendFileRecord sendFileRecord = IMPPDAL.Instance.SearchSendFile(msgId);
                        if (sendFileRecord != null)
                        {
                            fileSize = (long)sendFileRecord.FileSize;
                        }
                        break;
                    case FileTransferMethod.Receive:
                        ReceiveFileRecord receiveFileRecord = IMPPDAL.Instance.SearchReceiveFile(msgId);
                        if (receiveFileRecord != null)
                        {
                            fileSize = (long)receiveFileRecord.FileSize;
                        }
                        break;
                }
            }
            return fileSize;
        }

        /// <summary>
        /// 获取消息发送者的文件上传路径
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public static string GetUploadFolderPath(string jid)
        {
            //3,最终的上传路径
            int levels = 3;
            // A null, empty or whitespace JID gives an empty string, so callers that append
            // segments get paths starting with "/"; for example GetUploadFilePath("") returns
            // "/files/".
            string uploadFolderpath = string.Empty;
            if (!string.IsNullOrWhiteSpace(jid))
            {
                // Example: for jid "bob" the result is the first three characters of the MD5
                // string of "bob", followed by "/bob".
                uploadFolderpath = UtilsText.GetMd5String(jid).Substring(0, levels) + "/" + jid;
            }
            return uploadFolderpath;
        }

        /// <summary>
        /// 获取域
        /// </summary>
        /// <param name="chat"></param>
        /// <param name="serverType"></param>
        /// <returns></returns>
        public static string GetDomain(Chat chat, string serverType)
        {
            // Returned empty when the chat is neither a P2PChat nor a ChatRoom, when serverType
            // matches neither LOCALHOST nor REMOTE, or when any step throws.
            string Domain = string.Empty;
            try
            {
                if (chat is P2PChat)
                {
                    P2PChat p2pchat = (P2PChat)chat;
                    // serverType is compared without regard to case through ToUpper; a null
                    // serverType throws here, and the exception is caught and logged below.
                    if (serverType.ToUpper() == "LOCALHOST")
                    {
                        Domain = p2pchat.myJid.Domain;
                    }
                    else if (serverType.ToUpper() == "REMOTE")
                    {
                        Domain = p2pchat.OtherJid.Domain; ;
                    }
                }
                else if (chat is com.vision.smack.muc.ChatRoom)
                {
                    com.vision.smack.muc.ChatRoom chatRoom = (com.vision.smack.muc.ChatRoom)chat;
                    if (chatRoom.ChatRoomJid.Domain != null)
                    {
                        // Removing "conference." from the room's domain gives the server domain,
                        // e.g. "conference.example.org" becomes "example.org".
                        Domain = chatRoom.ChatRoomJid.Domain.Replace("conference.", string.Empty);
                    }
                    if (string.IsNullOrEmpty(Domain))
                    {
                        Domain = chatRoom.ChatRoomJid.Resource.Split('@')[1].Split('/')[0];
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                // Both handlers only log, so to callers a failure shows up as an empty domain.
                Loger.Error(ex);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
            return Domain;
        }

        /// <summary>
        /// 获取消息发送的时候，上传文件的路径
        /// </summary>
        /// <param name="chat"></param>
        /// <returns></returns>
        public static string GetUploadFilePath(Chat chat)
        {
            return getUploadPath(chat, "files");
        }

        /// <summary>
        /// 获取file的文件上传路径,p2p使用
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public static string GetUploadFilePath(string jid)
        {
            // One-to-one layout: <bucket>/<jid>/files/.
            return GetUploadFolderPath(jid) + "/files/";
        }

        /// <summary>
        /// 获取file的文件上传路径,群发使用
        /// </summary>
        /// <param name="charRoomJid">消息发送者的jid</param>
        /// <param name="jid">发送者自己的Jid</param>
        /// <returns></returns>
        public static string GetUploadFilePath(string charRoomJid, string jid)
        {
            // For group sends the sender's folder sits under the room's folder: <bucket>/<room
            // jid>/<jid>/files/.
            return GetUploadFolderPath(charRoomJid) + "/" + jid + "/files/";
        }

        /// <summary>
        /// 获取face的文件上传路径
        /// </summary>
        /// <param name="jid"></param>
        /// <returns></returns>
        public static string GetUploadFacePath(string jid)
        {
            // Face uploads go under a separate top-level "face/" tree instead of under the user's
            // own folder.
            return "face/" + GetUploadFolderPath(jid) + "/";
        }

        /// <summary>
        /// 获取image的文件上传路径
        /// </summary>
        /// <param name="chat"></param>
        /// <returns></returns>
        public static string GetUploadImagePath(Chat chat)
        {
            string uploadFolder = "image";
            if (chat is com.vision.smack.muc.ChatRoom)
            {
                //群聊使用images，p2p使用image
                uploadFolder = uploadFolder + "s";
            }
            return getUploadPath(chat, uploadFolder);
        }

        /// <summary>
        /// 获取amr的文件上传路径
        /// </summary>
        /// <param name="chat"></param>
        /// <returns></returns>
        public static string GetUploadAmrPath(Chat chat)
        {
            return getUploadPath(chat, "voice");
        }

        /// <summary>
        /// 获取文件的文件上传路径
        /// </summary>
        /// <param name="chat"></param>
        /// <returns></returns>
        private static string getUploadPath(Chat chat, string dirType)
        {
            // Stays null for a null chat or for any Chat that is neither P2PChat nor ChatRoom,
            // unlike GetUploadFolderPath, which returns an empty string.
            String uploadPath = null;
            if (chat != null)
            {
                if (chat is P2PChat)
                {
                    P2PChat p2pchat = (P2PChat)chat;
                    // P2P uploads go under the local user's name, not the peer's:
                    // <bucket>/<myJid.Name>/<dirType>/.
                    uploadPath = GetUploadFolderPath(p2pchat.myJid.Name) + "/" + dirType + "/";
                }
                else if (chat is com.vision.smack.muc.ChatRoom)
                {
                    com.vision.smack.muc.ChatRoom chatRoom = (com.vision.smack.muc.ChatRoom)chat;
                    // Room uploads nest the local user's name under the room's name, so each
                    // member has a separate folder in each room.
                    uploadPath = GetUploadFolderPath(chatRoom.ChatRoomJid.Name) + "/" + chatRoom.myJid.Name + "/" + dirType + "/";
                }
            }
            return uploadPath;
        }
    }
}
