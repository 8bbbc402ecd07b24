/*
 * Polls the server once for the state of a QR-code login identified by _qID and turns the reply
 * into a status plus login details. A config flag picks both the base URL (the gateway or the
 * configured QR-login server) and the endpoint path, and also how the reply is parsed. Under the
 * flag, Loggedin needs cn, pwd and orgId; otherwise only cn is read. Any failure leaves the status
 * at Logining, so a caller treats it as still waiting.
 */
using System;
using System.Windows.Forms;
using System.Media;

using IMPP.Client.Business.QuickMarkLogin;
using IMPP.Client.Framework;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Helper;
using IMPP.Interface;
using IMPP.Model;
using IMPP.Service;
using IMPP.UI;
using IMPP.Util;
using Utilities.Lib.Base;
using Utilities.Lib.Base.NLog;
using IMPP.ServiceBase;
using ThoughtWorks.QRCode.Codec;


namespace IMPP.Client
{
    public partial class frmLogin : CCSkinMain
    {
        /*
        * 获取登录状态
        */
        private QuickMarkLoginStatusType GetLoginStatus(out string cn, out string riddle, out string orgId)
        {
            // Default result, kept whenever the reply is missing, fails to parse or matches no
            // known case.
            QuickMarkLoginStatusType status = QuickMarkLoginStatusType.Logining;
            // Out parameters must be assigned before returning; they stay empty unless the status
            // becomes Loggedin.
            cn = string.Empty;
            riddle = string.Empty;
            orgId = string.Empty;
            try
            {
                Server gateWayServer = Config.ServerInfo.GateWayServer;
                string gateWayUrl = gateWayServer.Protocol + "://" + gateWayServer.IP + ":" + gateWayServer.Port;
                bool IsIphone = Config.BaseConfig.QrcodeScanQrServer();
                string serverUrl = (IsIphone == true ?  gateWayUrl : Config.BaseConfig.QuickMarkLoginServerUrl()).TrimEnd('\\') + (IsIphone == true ? _quickMarkCheckLoginStatusRalderia : _quickMarkCheckLoginStatus);
                string parameter = string.Format("?callback=rtxcallback&qid={0}", _qID);
                // Timeout is 60 * 1000 ms, or 60 seconds.
                string result = IMPP.Client.Framework.Utils.UtilsHttp.Get(serverUrl.TrimEnd('\\') + parameter, 60 * 1000);

                if (result != null)
                {
                    if(IsIphone == true)
                    {
                        // This branch parses the reply as plain JSON, and resultValue is itself a
                        // JSON string parsed a second time.
                        dynamic dynamicObj = IMPP.Common.Json.Json.DynamicParse(result);
                        if (dynamicObj != null && dynamicObj.successful == "true" && dynamicObj.resultValue != null)
                        {
                            dynamic resultValue = IMPP.Common.Json.Json.DynamicParse(dynamicObj.resultValue);
                            // All three fields must be non-empty; a partial answer leaves the
                            // status at Logining.
                            if (!string.IsNullOrEmpty(resultValue.cn) && !string.IsNullOrEmpty(resultValue.pwd) && !string.IsNullOrEmpty(resultValue.orgId))
                            {
                                status = QuickMarkLoginStatusType.Loggedin;
                                cn = resultValue.cn;
                                riddle = resultValue.pwd;
                                orgId = resultValue.orgId;
                            }
                        }
                        else if(dynamicObj != null && !string.IsNullOrEmpty(dynamicObj.errCode) && dynamicObj.errCode == "1")
                        {
                                 // An errCode of "1" means the QR code has expired.
                                 status = QuickMarkLoginStatusType.Overdue;
                        }
                    }
                    else
                    {
                        //去掉格式头中的(callbackfun(这11个字符；去掉格式尾中的);)这2个字符
                        int idx1 = result.IndexOf("{");
                        // A reply such as rtxcallback({...}); keeps the text from the first {
                        // through the last }; if either brace is missing, the whole reply is
                        // parsed unchanged.
                        int idx2 = result.LastIndexOf("}");

                        //截取中间的json
                        if (idx1 >= 0 && idx2 >= 0)
                            result = result.Substring(idx1, idx2 - idx1 + 1);
                        QuickMarkLoginStatusJosn quick = IMPP.Common.Json.Json.ParseToObject<QuickMarkLoginStatusJosn>(result);
                        if (quick != null && !string.IsNullOrEmpty(quick.successful) && quick.successful.ToUpper() == "TRUE")
                        {
                            if (quick.resultValue != null && !string.IsNullOrEmpty(quick.resultValue.cn))
                            {
                                status = QuickMarkLoginStatusType.Loggedin;
                                cn = quick.resultValue.cn;
                            }
                            else
                            {
                                // A successful reply without cn is only logged, and the status
                                // stays Logining.
                                Loger.Error("checkLoginStatus:" + quick.resultValue);
                            }
                        }
                        else if (!string.IsNullOrEmpty(quick.errCode) && quick.errCode == "1")
                        {
                            status = QuickMarkLoginStatusType.Overdue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the status set before the failure is
                // returned.
                Loger.Error("GetLoginStatus:" + ex.Message);
            }
            return status;
        }
	}
}
