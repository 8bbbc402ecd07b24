/*
 * Filters the system messages read from IMPPDAL so that only those from chat-enabled users of the
 * configured companies are returned, through a lazily created shared instance.
 */
using System.Collections.Generic;
using System.Linq;
using SELTEVIK.IMPP.DAL;
using IMPP.Model.ChatRecord;
using com.vision.smack.muc;
using com.vision.smack;
using IMPP.Model;
using IMPP.Common;
using Utilities.Lib.Base.NLog;
using IMPP.Client.Business.RosterContacts;
using IMPP.Interface;
using IMPP.Common.Json;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate;
using IMPP.UI;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Operate;
using IMPP.Client.Business.WorkGroupManage.WorkGroupOperate.Entity;
using IMPP.Client.Business.ServerLog;


namespace IMPP.Client.Business.WorkGroupManage.Classes
{
    public class IMPPDAL_InterConnection
    {
        private static IMPPDAL_InterConnection _instance;

        /// <summary>
        /// Created on first access and reused after that.
        /// </summary>
        public static IMPPDAL_InterConnection Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new IMPPDAL_InterConnection();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 获取系统消息
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="pageLimit"></param>
        /// <param name="pageIndex"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<WorkGroupAuth> SearchSysMsg(string msgType, int pageLimit, int pageIndex, List<string> list = null)
        {
            List<WorkGroupAuth> idList = new List<WorkGroupAuth>();

            // The page is read first and filtered after, so the returned list can hold fewer than
            // pageLimit items even when more messages exist.
            var groupauth = IMPPDAL.Instance.SearchSysMsg(msgType, pageLimit, pageIndex, list);

            if (groupauth == null) return idList;

            foreach (WorkGroupAuth item in groupauth)
            {
                // An item is kept only when its sender resolves to a UserInfo, that user's
                // CompanyID matches an entry in Config.Companys, and chatAble is "1". Unresolved
                // senders are dropped.
                UserInfo user = MemoryCacheHelper.GetUserInfo(item.SendPersonJid, true);

                if (user != null && Config.Companys.Any(n => n.ID == user.CompanyID))
                {
                    if (user.chatAble == "1")
                        idList.Add(item);
                }
            }

            return idList;
        }
    }
}
