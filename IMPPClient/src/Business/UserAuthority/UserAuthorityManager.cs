/*
 * Loads the logged-in user's PC permissions from the web service into a shared static list and
 * answers questions about them by AuthorityName. Init fills the list once per call; HasAuthority
 * and GetAuthorityValue only read it, so before Init they report no permission and -1. Server IDs
 * are turned into names by a fixed table, and unknown IDs map to None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.vision.smack.commandCenter;
using IMPP.Common;
using IMPP.Common.Soap;

namespace IMPP.Client.Business.UserAuthority
{
    public class UserAuthorityManager
    {
        /// <summary>
        /// Public and static; Init_ appends without clearing, so a repeat call adds the same
        /// entries again, and Find returns the first match.
        /// </summary>
        public static List<AuthorrityModel> AuthorityList = new List<AuthorrityModel>();

        /// <summary>
        /// 检测是否拥有某个权限
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool HasAuthority(AuthorityName name)
        {
            if (AuthorityList.Count > 0)
            {
                // Any entry with that name counts, whatever its value; because unknown IDs map to
                // None, HasAuthority(None) is true whenever the server sent an unmapped ID.
                AuthorrityModel author = AuthorityList.Find(p => p.AuthorityName == name);
                if (author != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取权限值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int GetAuthorityValue(AuthorityName name)
        {
            if (AuthorityList.Count > 0)
            {
                AuthorrityModel author = AuthorityList.Find(p => p.AuthorityName == name);
                if (author != null)
                {
                    int result = 0;
                    // -1 means no entry; an entry whose value is not a number gives 0, e.g. "5"
                    // gives 5 and "null" gives 0.
                    int.TryParse(author.AuthorityValue, out result);
                    return result;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 初始化用户权限
        /// </summary>
        public static void Init()
        {
            Init_();
        }

        private static void Init_()
        {
            try
            {
                // A missing user throws here, and the exception is logged below with the list left
                // unchanged.
                string userJID = IMPPManager.Instance.UserInfo.Id;
                //查询用户的权限列表
                TbPclientfunDTO[] dtos = ServiceManager.webService.queryFunListByUser(userJID, "PC");

                if (null != dtos && dtos.Length > 0)
                {
                    for (int i = 0; i < dtos.Length; i++)
                    {
                        AuthorrityModel model = new AuthorrityModel();
                        model.AuthorityID = dtos[i].funid;
                        model.AuthorityValue = dtos[i].value;

                        // Empty values and the literal text "null" mark a check-box permission;
                        // every other value keeps the InputValue default.
                        if (string.IsNullOrEmpty(model.AuthorityValue) || model.AuthorityValue == "null")
                        {
                            model.AuthorityType = AuthorityType.CheckBox;
                        }

                        model.AuthorityName = TranslateID2Name(model.AuthorityID);
                        AuthorityList.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                #region         认证控制

                // Same ticket handling as UpdateServer.HasNewVersion: raise the count, refresh the
                // ST, and show the message only after failures outnumber
                // ServiceTicket.CASRequestCount().
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;                    
                    //ticket验证失败时
                    try
                    {
                        //验证获取最新的凭证ST
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            IMPP.UI.MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }                        
                    }
                    catch 
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                        {
                            IMPP.UI.MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                        }
                    }
                }

                #endregion

                // Every exception is logged, including ticket failures after their handling above.
                Utilities.Lib.Base.NLog.Loger.Error("InitUserAuthority", ex);
            }
        }

        private static AuthorityName TranslateID2Name(string id)
        {
            // IDs outside the table, including null, keep None.
            AuthorityName name = AuthorityName.None;

            switch (id)
            {
                case "100101": name = AuthorityName.Signature; break;
                case "100201": name = AuthorityName.EnterConsole; break;
                case "100301": name = AuthorityName.FileTransfer; break;
                case "100302": name = AuthorityName.AudioAndVideo; break;
                case "100303": name = AuthorityName.CreateDiscussion; break;
                case "100304": name = AuthorityName.WorkGroupCount; break;
                case "100305": name = AuthorityName.MultiAudio; break;
                case "100306": name = AuthorityName.MultiVideo; break;
                case "100307": name = AuthorityName.ShowWeather; break;
                case "100308": name = AuthorityName.ShowBurnMode; break;
                //消息撤回
                case "100363": name = AuthorityName.MsgBack; break;
                default: break;
            }

            return name;
        }
    }
}
