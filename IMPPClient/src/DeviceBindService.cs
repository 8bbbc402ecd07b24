/*
 * Client for device-binding HTTP endpoints: checking whether a device code is bound, fetching the
 * bind rule for an account, posting a binding and requesting an SMS verification code. Each public
 * call builds a URL from the server address, gets a request from GetHttpItem and passes it to
 * GetResultData, which runs it and unwraps a JSON envelope of Code, Msg and Data. Empty bodies,
 * non-OK HTTP status, unparseable JSON and envelope codes other than 200 surface as exceptions.
 * Business codes carried in Data become true or false, or a RequestException in SendCode.
 */
using System;
using System.Text;

namespace IMPP.Client
{
    using IMPP.Common;
    using IMPP.Common.Json;
    using System.Net;
    using Utilities.Lib.Base.NLog;
    using Client;
    /// <summary>
    /// 绑定设备服务
    /// </summary>
    public class DeviceBindService
    {        
        /// <summary>
        /// 服务器地址
        /// </summary>
        public string _serverAddress { get; set; }

        public DeviceBindService(string serverAddress)
        {
            _serverAddress = serverAddress;
        }

        /// <summary>
        /// 设备本机是否绑定过
        /// </summary>
        public bool IsDeviceBind(string deviceID)
        {
            if (string.IsNullOrEmpty(deviceID))
                throw new ArgumentException("设备编码为空");

            string path = "/deviceServer/v1/api/bindstate";
            string url = string.Format("{0}{1}?devicecode={2}", this._serverAddress, path, deviceID);

            var item = this.GetHttpItem(url, "GET", string.Empty);

            // Data is read as a string; only "0" counts as bound, and any other value returns
            // false.
            string code = GetResultData<string>(item);

            if (code == "0")
                return true;
            else
                return false;
        }
        /// <summary>
        /// 获取设备绑定规则
        /// </summary>
        /// <param name="cn"></param>
        /// <param name="orgId"></param>
        /// <param name="deviceID"></param>
        public BindRule GetBindRule(string cn, string orgId, string deviceID)
        {
            //Code Msg Data
            if (string.IsNullOrEmpty(cn) || string.IsNullOrEmpty(orgId) || string.IsNullOrEmpty(deviceID))
                throw new ArgumentException(string.Format("有为空的参数,cn:{0},org:{1},dev:{2}", cn, orgId, deviceID));

            string path = "/deviceServer/v1/api/bindrule";
            // bindtype is fixed at "1", the phone-number method, the same value DeviceBindModel
            // sets by default.
            string url = string.Format("{0}{1}?cn={2}&orgid={3}&devicecode={4}&bindtype={5}",
                _serverAddress,
                path,
                cn,
                orgId,
                deviceID,
                "1");

            var item = this.GetHttpItem(url, "GET", string.Empty);

            // RuleCode in the returned BindRule carries the server's decision (0, 101, 150 or
            // 151); this method passes it on without interpreting it.
            return GetResultData<BindRule>(item);
        }

        /// <summary>
        /// 绑定服务器
        /// </summary>
        public bool BindDevice(DeviceBindModel model)
        {
            if (model == null)
                throw new ArgumentException("传入参数为null");

            string path = "/deviceServer/v1/api/binding";
            string url = string.Format("{0}{1}", this._serverAddress, path);

            // Fields are joined into a form body in this fixed order; a null model property is
            // formatted as an empty value.
            var postData = string.Format("cn={0}&orgid={1}&code={2}&bindtype={3}&devicetype={4}&devicename={5}&devicever={6}&devicecode={7}",
                model.CN,
                model.OrgId,
                model.Code,
                model.BindType,
                model.DeviceType,
                model.DeviceName,
                model.DeviceVer,
                model.DeviceCode);

            var item = this.GetHttpItem(url, "POST", postData);

            string code = this.GetResultData<string>(item);

            // Only "0" returns true; every other Data code, such as those listed, returns false,
            // so the specific reason is not passed to the caller.
            if (code == "0")//000正常返回 155 已经绑定本机 210设备和手机号不匹配 130031验证码不正确
                return true;
            else
                return false;
        }

        /// <summary>
        /// 请求下发验证码
        /// </summary>
        public bool SendCode(string cn, string orgId)
        {
            if (string.IsNullOrEmpty(cn) || string.IsNullOrEmpty(orgId))
                throw new ArgumentException("cn或orgId为空！");

            string path = "/IMUserServer/v1/api/userinfo/sendcode";
            string url = string.Format("{0}{1}", this._serverAddress, path);
            // The format indices are swapped so orgid comes first in the body, yet each still gets
            // its own value: orgid={1} takes orgId and cn={0} takes cn.
            string postData = string.Format("orgid={1}&cn={0}", cn, orgId);

            var item = this.GetHttpItem(url, "POST", postData);


            string code = this.GetResultData<string>(item);

            // 160038 (requests too frequent) and 160040 (daily limit for the number reached)
            // become a RequestException with a message for the user; any other non-zero code just
            // returns false.
            if (code == "0")
                return true;
            else if (code == "160038")
                throw new RequestException("验证码请求过于频繁，请稍后再试");
            else if (code == "160040")
                throw new RequestException("该手机号码今天接收验证码的数目已达上限");
            else
                return false;
        }

        /// <summary>
        /// 获取网络请获取返回值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item"></param>
        /// <returns></returns>
        private T GetResultData<T>(HttpItem item)
        {         
            HttpHelper http = new HttpHelper();
            var result = http.GetHtml(item);

            // Checked before the status code, so a failed response with an empty body is reported
            // as "no result" rather than as a network failure.
            if (result == null || string.IsNullOrEmpty(result.Html))
            {
                var message = "服务没有返回结果";
                Loger.Error(message + "," + (result == null ? string.Empty : result.Html));
                throw new Exception(message);
            }

            if (result.StatusCode != HttpStatusCode.OK)
                throw new Exception("网络请求失败，请重试！");

            HttpResultInfo<T> httpResult = null;
            try
            {
                // A deserialization error is logged together with the raw body and rethrown with
                // its original stack.
                httpResult = Json.WebScriptDeserializeObject<HttpResultInfo<T>>(result.Html);
            }
            catch (Exception ex)
            {
                Loger.Error(result.Html, ex);
                throw;
            }

            // An envelope Code of 200 is the only success; otherwise a ResultException carries the
            // code as a string together with Msg, so callers can branch on the server's code.
            if (httpResult.Code != 200)
            {
                Loger.Error(string.Format("执行失败，错误码：{0}，{1}", httpResult.Code, httpResult.Msg));
                throw new ResultException(httpResult.Code.ToString(), httpResult.Msg);
            }
            return httpResult.Data;
        }

        /// <summary>
        /// 获取http请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        private HttpItem GetHttpItem(string url, string method, string postData)
        {
            // Starts from the request returned by ServiceManager.GetAuthHttpItem, then overwrites
            // URL, method, body, encoding and content type; GET calls pass an empty body.
            HttpItem item = ServiceManager.GetAuthHttpItem();

            item.URL = url;
            item.Method = method;
            item.Postdata = postData;
            item.Encoding = Encoding.UTF8;
            item.ContentType = "application/x-www-form-urlencoded";

            return item;
        }
    }


    /// <summary>
    /// 返回异常
    /// </summary>
    public class ResultException : Exception
    {
        public string Code { set; get; }

        public string Msg { set; get; }

        /// <summary>
        /// The base message joins code and text with a comma, e.g. code "500" and msg "error" give
        /// "500,error".
        /// </summary>
        public ResultException(string code, string msg)
            : base(code + "," + msg)
        {
            this.Code = code;
            this.Msg = msg;
        }
    }

    /// <summary>
    /// 请求异常
    /// </summary>
    public class RequestException : Exception
    {
        public string ErrMsg { set; get; }

        public RequestException(string errMsg)
            : base(errMsg)
        {
            ErrMsg = errMsg;
        }
    }
}
