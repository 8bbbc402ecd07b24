using System;
using System.Net;

namespace IMPP.Common.Soap
{
    /// <summary>
    /// 向票据服务（CAS REST：POST 票据服务地址 得到 TGT，再 POST TGT 地址 得到 ST）申请服务票据，存入 Tickets.Ticket
    /// </summary>
    public static class GetTicket
    {
        /// <summary>
        /// 申请票据的用户（帐号 Id、密码 PassWord）
        /// </summary>
        private static UserInfo _userInfo;

        /// <summary>
        /// 设置申请票据的用户
        /// </summary>
        public static void SetUserInfo(UserInfo userInfo)
        {
            _userInfo = userInfo;
        }

        /// <summary>
        /// 申请新的服务票据(ST)；未配置票据服务地址时不申请。申请失败时抛出异常
        /// </summary>
        /// <param name="tokenUrl">票据服务地址</param>
        public static void GetSt(string tokenUrl)
        {
            if (string.IsNullOrWhiteSpace(tokenUrl))
            {
                return;
            }
            if (_userInfo == null)
            {
                throw new ApplicationException("未设置申请票据的用户");
            }
            HttpHelper http = new HttpHelper();
            HttpResult tgt = http.GetHtml(new HttpItem
            {
                URL = tokenUrl,
                Method = "POST",
                ContentType = "application/x-www-form-urlencoded",
                Postdata = "username=" + Uri.EscapeDataString(_userInfo.Id ?? string.Empty) + "&password=" + Uri.EscapeDataString(_userInfo.PassWord ?? string.Empty)
            });
            string tgtUrl = tgt.Header == null ? null : tgt.Header[HttpResponseHeader.Location];
            if (tgt.StatusCode != HttpStatusCode.Created || string.IsNullOrEmpty(tgtUrl))
            {
                throw new ApplicationException("获取票据失败：" + tgt.Html);
            }
            HttpResult st = http.GetHtml(new HttpItem
            {
                URL = tgtUrl,
                Method = "POST",
                ContentType = "application/x-www-form-urlencoded",
                Postdata = "service=" + Uri.EscapeDataString(WinCommand.WebServiceBaseUrl ?? string.Empty)
            });
            if (st.StatusCode != HttpStatusCode.OK || string.IsNullOrWhiteSpace(st.Html))
            {
                throw new ApplicationException("获取服务票据失败：" + st.Html);
            }
            Tickets.Ticket = st.Html.Trim();
        }
    }
}
