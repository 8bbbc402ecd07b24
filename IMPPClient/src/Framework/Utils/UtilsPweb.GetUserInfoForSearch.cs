/*
 * Turns one dynamic user record into a UserInfoDTO_ by copying plain fields, decrypting the
 * sensitive ones with a private key and gathering any extra attributes into an array. If any step
 * outside the extension block throws, the error is logged and null is returned.
 */
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Helper.Utils;
using IMPP.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;


namespace IMPP.Client.Framework.Utils
{
    /// <summary>
    /// pweb使用
    /// </summary>
    public partial class UtilsPweb
    {
        /// <summary>
        /// 转换用户信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private static UserInfoDTO_ GetUserInfo_(dynamic info)
        {
            try
            {
                // The current connection's Jid name is stamped as cn on every extension entry
                // built below.
                var info3 = IMPPManager.Instance.Connection.Jid;
                UserInfoDTO_ info2 = new UserInfoDTO_();
                info2.chatAble = info.chatAble;
                info2.companyId = info.myEnterId;
                info2.deptname = info.dept_fullname;
                // The domain is parsed from the record's jid, so a jid that fails to parse sends
                // the whole conversion to the outer catch.
                info2.domain = new com.vision.smack.Jid(info.jid).Domain;
                info2.duty = info.duty;
                info2.edittime = info.edittime;
                // Each encrypted field is decrypted on its own, and a throw from any one of them
                // makes the method return null.
                info2.email = RSAForJava.DecryptByPrivateKey(info.email);
                info2.email2 = RSAForJava.DecryptByPrivateKey(info.email2);
                info2.email3 = RSAForJava.DecryptByPrivateKey(info.email3);
                info2.enable = info.enable;
                info2.fax = info.fax;
                info2.idcard = RSAForJava.DecryptByPrivateKey(info.idcard);
                info2.jid = info.jid;
                info2.ldeptId = info.dept_id;
                info2.mobile = RSAForJava.DecryptByPrivateKey(info.mobile);
                info2.mobile2 = RSAForJava.DecryptByPrivateKey(info.mobile2);
                info2.name = info.name;
                info2.namepy = info.s_py;
                // Only the exact string "0" maps to "男"; any other value, including a missing one,
                // maps to "女".
                info2.sex = (info.sex == "0") ? "男" : "女";
                info2.tel = info.tel;
                info2.tel2 = info.tel2;
                // This inner try keeps a bad userEx from discarding the user, who is still
                // returned, just without ee.
                try
                {
                    if (info.userEx != null && (info.userEx is DynamicJsonConverter.DynamicJsonObject))
                    {
                        List<EmployeeExpansionDTO> eeL = new List<EmployeeExpansionDTO>();
                        IDictionary<string, Object> dict = (info.userEx as DynamicJsonConverter.DynamicJsonObject).GetDictionary();
                        if (dict != null)
                        {
                            foreach (var val in dict)
                            {
                                if (val.Value != null)
                                {
                                    // For example, userEx {"a":"x","b":null} yields one entry:
                                    // property "a", expansionAttr "x".
                                    eeL.Add(new EmployeeExpansionDTO() { cn = info3.Name, expansionAttr = val.Value.ToString(), property = val.Key });
                                }
                            }
                            // ee is left unset rather than empty when nothing was collected.
                            if (eeL.Count > 0)
                            {
                                info2.ee = eeL.ToArray();
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    Utilities.Lib.Base.NLog.Loger.Error("GetUserInfo_-expansion", ex);
                }
                

                return info2;
            }
            catch (Exception ex)
            {
                Utilities.Lib.Base.NLog.Loger.Error("GetUserInfo_", ex);
                // Callers must expect null on failure.
                return null;
            }
        }
    }
}
