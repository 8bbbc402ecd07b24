/*
 * Builds a user profile object from a dynamic JSON record, copying plain fields, decrypting the
 * email, ID card and mobile fields with RSAForJava, and turning the nested userEx object into
 * key/value extension entries. Any failure in the main mapping is logged and yields null. A
 * failure in the extension step is logged separately and still returns the rest of the profile.
 */
using com.vision.smack;
using com.vision.smack.util;
using IMPP.Client.Framework;
using IMPP.Common;
using IMPP.Common.Json;
using IMPP.Helper.Utils;
using IMPP.Service;
using System;
using System.Collections.Generic;
using System.Web.UI;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Framework.Utils
{
    public partial class UtilsPweb
    {
        /// <summary>
        /// 获取个人信息
        /// </summary>
        private static UserInfoDTO GetUserInfo(dynamic info)
        {
            UserInfoDTO result = null;

            try
            {
                // Read first, so a missing connection or Jid throws into the outer catch before
                // any mapping starts. Its Name labels every extension entry, rather than a value
                // taken from the record.
                Jid jid = IMPPManager.Instance.Connection.Jid;

                result = new UserInfoDTO();
                result.chatAble = info.chatAble;
                result.companyId = info.myEnterId;
                result.deptname = info.deptname;
                // The domain is parsed from the record's own jid string, not taken from the
                // current connection.
                result.domain = new Jid(info.jid).Domain;
                result.duty = info.duty;
                result.edittime = info.edittime;

                // If decryption throws for any field, the outer catch discards the whole result.
                result.email = RSAForJava.DecryptByPrivateKey(info.email);
                result.email2 = RSAForJava.DecryptByPrivateKey(info.email2);
                result.email3 = RSAForJava.DecryptByPrivateKey(info.email3);
                result.enable = info.enable;
                result.fax = info.fax;

                result.idcard = RSAForJava.DecryptByPrivateKey(info.idcard);

                result.jid = info.jid;
                result.ldeptId = info.dept_id;

                result.mobile = RSAForJava.DecryptByPrivateKey(info.mobile);
                result.mobile2 = RSAForJava.DecryptByPrivateKey(info.mobile2);

                result.name = info.name;
                result.namepy = info.s_py;

                // Only the exact string "0" selects the first value; any other value, including
                // null, selects the second.
                result.sex = info.sex == "0" ? "男" : "女";
                result.tel = info.tel;
                result.tel2 = info.tel2;

                // The nested try keeps an extension parsing error from discarding the fields
                // already mapped.
                try
                {
                    var userEx = info.userEx;
                    if (userEx != null && userEx is DynamicJsonConverter.DynamicJsonObject)
                    {
                        List<EmployeeExpansionDTO> expansions = new List<EmployeeExpansionDTO>();

                        var d = (userEx as DynamicJsonConverter.DynamicJsonObject).GetDictionary();
                        if (d != null)
                        {
                            foreach (var kv in d)
                            {
                                // Null values are skipped, so a key with a null value produces no
                                // entry.
                                if (kv.Value == null)
                                    continue;

                                expansions.Add(new EmployeeExpansionDTO { cn = jid.Name, expansionAttr = kv.Value.ToString(), property = kv.Key });
                            }

                            // ee stays unset (null) when the dictionary is empty or every value
                            // was null.
                            if (expansions.Count > 0)
                            {
                                result.ee = expansions.ToArray();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Loger.Error("GetUserInfo-expansion", ex);
                }
            }
            catch (Exception ex)
            {
                Loger.Error("GetUserInfo", ex);
                // Cleared so a partly filled object is never returned after an error.
                result = null;
            }

            return result;
        }
    }
}
