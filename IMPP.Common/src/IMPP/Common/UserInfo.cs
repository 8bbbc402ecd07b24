/*
 * Holds a user's profile fields and provides copy, comparison and extension-attribute helpers. Two
 * constructors build it from transfer objects, splitting the jid at '@' into Id and Domain. Token
 * can only be set through UpdateToken, which checks the calling method against a static registry
 * of allowed type and method names filled by InitAllowUpdateTokenTypes. That registry is shared by
 * all instances and locked on itself, and Colone relies on it having been filled first. Extension
 * values live in EmpExArray, read and written by property name through GetExpansion and
 * SetExpansion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace IMPP.Common
{
    /// <summary>
    /// The equality methods here compare field by field but don't override object.Equals or
    /// GetHashCode, so collections and == still use reference identity.
    /// </summary>
    public class UserInfo
    {
        #region 字段
        /// <summary>
        /// Maps a type to the names of its methods that may call UpdateToken. Being static, it is
        /// shared by every instance, and each read or write locks on this dictionary.
        /// </summary>
        private static readonly Dictionary<Type, List<string>> _allowUpdateTokenTypeMethods = new Dictionary<Type, List<string>>();
        #endregion


        #region 属性
        /// <summary>
        /// 用户ID
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Holds the full jid as given, e.g. "u1@d"; when built by the DTO constructors, Id and
        /// Domain are its two parts.
        /// </summary>
        public string Jid { get; set; }
        /// <summary>
        /// 域名
        /// </summary>
        public string Domain { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string IDCard { get; set; }
        /// <summary>
        /// 部门ID
        /// </summary>
        public string DeptID { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public string CompanyID { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public string DeptName { get; set; }
        /// <summary>
        /// 职务
        /// </summary>
        public string Duty { get; set; }
        /// <summary>
        /// 固定电话
        /// </summary>
        public string Tel { get; set; }
        /// <summary>
        /// 固定电话2
        /// </summary>
        public string Tel_Add1 { get; set; }
        /// <summary>
        /// 固定传真
        /// </summary>
        public string Fax { get; set; }
        /// <summary>
        /// 移动电话
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 移动电话2
        /// </summary>
        public string Mobile_Add1 { get; set; }
        /// <summary>
        /// 电子邮件
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// 电子邮件2
        /// </summary>
        public string Email_Add1 { get; set; }
        /// <summary>
        /// 电子邮件3
        /// </summary>
        public string Email_Add2 { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public string Birthday { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord { get; set; }
        /// <summary>
        /// 员工扩展信息
        /// </summary>
        public EmployeeExpansionDTO[] EmpExArray { get; set; }
        /// <summary>
        /// 通讯名称
        /// </summary>
        public string ContactGrouping { get; set; }

        private string _enable;

        public string Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        /// <summary>
        /// 聊天权限1.允许聊天 2.禁用聊天
        /// </summary>
        private string chatAbleField;

        /// <summary>
        /// 聊天权限1.允许聊天 2.禁用聊天
        /// </summary>
        public string chatAble
        {
            get
            {
                return this.chatAbleField;
            }
            set
            {
                this.chatAbleField = value;
            }
        }

        /// <summary>
        /// Returns the same fixed value for every instance; it has no setter and is neither copied
        /// by CloneData nor compared by Equals.
        /// </summary>
        public string AppKey
        {
            get
            {
                return "<APP_KEY>";
            }
        }

        /// <summary>
        /// Fixed like AppKey: no setter, not copied and not compared.
        /// </summary>
        public string AppSecret
        {
            get
            {
                return "<APP_SECRET>";
            }
        }

        /// <summary>
        /// Its private setter means outside code changes the token only through UpdateToken, which
        /// enforces the caller registry.
        /// </summary>
        public string Token { get; private set; }
        #endregion
        /// <summary>
        /// Leaves every field null; Colone uses it before CloneData fills the copy.
        /// </summary>
        public UserInfo()
        { }

        /// <summary>
        /// Splitting the jid: "u1@d" gives Id "u1" and Domain "d"; "u1@d@x" gives Id "u1" and
        /// leaves Domain null. A jid with no '@' throws, so no object is produced, and a blank jid
        /// sets both Id and Domain to empty strings. Every other blank string field becomes "", and
        /// chatAble defaults to "0".
        /// </summary>
        public UserInfo(IMPP.Common.UserInfoDTO _oUser)
        {
            if (string.IsNullOrWhiteSpace(_oUser.jid))
            {
                Id = "";
                Domain = "";
            }
            else
            {
                string[] strArr = _oUser.jid.Split('@');
                if (strArr.Length > 1)
                {
                    Id = strArr[0];
                    if (strArr.Length == 2)
                    {
                        Domain = strArr[1];
                    }
                }
                else
                {
                    Id = _oUser.jid;
                    throw new Exception("用户Jid格式不正确");
                }
            }

            Jid = string.IsNullOrWhiteSpace(_oUser.jid) ? "" : _oUser.jid;

            Name = string.IsNullOrWhiteSpace(_oUser.name) ? "" : _oUser.name;
            Sex = string.IsNullOrWhiteSpace(_oUser.sex) ? "" : _oUser.sex;
            IDCard = string.IsNullOrWhiteSpace(_oUser.idcard) ? "" : _oUser.idcard;
            DeptID = string.IsNullOrWhiteSpace(_oUser.ldeptId) ? "" : _oUser.ldeptId;
            CompanyID = string.IsNullOrWhiteSpace(_oUser.companyId) ? "" : _oUser.companyId;
            DeptName = string.IsNullOrWhiteSpace(_oUser.deptname) ? "" : _oUser.deptname;
            Duty = string.IsNullOrWhiteSpace(_oUser.duty) ? "" : _oUser.duty;
            Tel = string.IsNullOrWhiteSpace(_oUser.tel) ? "" : _oUser.tel;
            Tel_Add1 = string.IsNullOrWhiteSpace(_oUser.tel2) ? "" : _oUser.tel2;
            Fax = string.IsNullOrWhiteSpace(_oUser.fax) ? "" : _oUser.fax;
            Mobile = string.IsNullOrWhiteSpace(_oUser.mobile) ? "" : _oUser.mobile;
            Mobile_Add1 = string.IsNullOrWhiteSpace(_oUser.mobile2) ? "" : _oUser.mobile2;
            Email = string.IsNullOrWhiteSpace(_oUser.email) ? "" : _oUser.email;
            Email_Add1 = string.IsNullOrWhiteSpace(_oUser.email2) ? "" : _oUser.email2;
            Email_Add2 = string.IsNullOrWhiteSpace(_oUser.email3) ? "" : _oUser.email3;
            // The extension array is taken by reference, not copied, so edits SetExpansion makes
            // to existing entries are seen through the DTO too.
            EmpExArray = _oUser.ee;
            Enable = string.IsNullOrWhiteSpace(_oUser.enable) ? "" : _oUser.enable;
            chatAble = string.IsNullOrWhiteSpace(_oUser.chatAble) ? "0" : _oUser.chatAble;
        }

        /// <summary>
        /// Handles the jid the same way as the other constructor, but fills fewer fields from this
        /// source. Tel_Add1, Fax, Mobile_Add1, Email_Add1 and Email_Add2 stay null, and chatAble is
        /// always "1" whatever the source holds.
        /// </summary>
        public UserInfo(IMPP.Common.UserInfoDTO_ _oUser)
        {
            if (string.IsNullOrWhiteSpace(_oUser.jid))
            {
                Id = "";
                Domain = "";
            }
            else
            {
                string[] strArr = _oUser.jid.Split('@');
                if (strArr.Length > 1)
                {
                    Id = strArr[0];
                    if (strArr.Length == 2)
                    {
                        Domain = strArr[1];
                    }
                }
                else
                {
                    Id = _oUser.jid;
                    throw new Exception("用户Jid格式不正确");
                }
            }

            Jid = string.IsNullOrWhiteSpace(_oUser.jid) ? "" : _oUser.jid;

            Name = string.IsNullOrWhiteSpace(_oUser.name) ? "" : _oUser.name;
            Sex = string.IsNullOrWhiteSpace(_oUser.sex) ? "" : _oUser.sex;
            // A non-empty idcard is decrypted with RSAForJava and the key passed here. If
            // decryption throws, the raw value is kept and the error logged, so IDCard may end up
            // holding either decrypted or still-encrypted text.
            if (!string.IsNullOrEmpty(_oUser.idcard))
            {
                try
                {
                    IDCard = IMPP.Helper.Utils.RSAForJava.DecryptByPrivateKey(_oUser.idcard, "<RSA_PRIVATE_KEY>");
                }
                catch (Exception ex)
                {
                    IDCard = string.IsNullOrWhiteSpace(_oUser.idcard) ? "" : _oUser.idcard;
                    Utilities.Lib.Base.NLog.Loger.Error("身份证号SM4解码异常", ex);
                }
            }
            else
            {
                IDCard = string.IsNullOrWhiteSpace(_oUser.idcard) ? "" : _oUser.idcard;
            }
            DeptID = string.IsNullOrWhiteSpace(_oUser.ldeptId) ? "" : _oUser.ldeptId;
            CompanyID = string.IsNullOrWhiteSpace(_oUser.companyId) ? "" : _oUser.companyId;
            DeptName = string.IsNullOrWhiteSpace(_oUser.deptname) ? "" : _oUser.deptname;
            Duty = string.IsNullOrWhiteSpace(_oUser.duty) ? "" : _oUser.duty;
            Tel = string.IsNullOrWhiteSpace(_oUser.tel) ? "" : _oUser.tel;
            Mobile = string.IsNullOrWhiteSpace(_oUser.mobile) ? "" : _oUser.mobile;           
            Email = string.IsNullOrWhiteSpace(_oUser.email) ? "" : _oUser.email;
            EmpExArray = _oUser.ee;
            Enable = string.IsNullOrWhiteSpace(_oUser.enable) ? "" : _oUser.enable;
            chatAble = "1";
        }

        /// <summary>
        /// Sets only jid, name and sex exactly as given, with no '@' split, so Id and Domain stay
        /// null and every other field is null.
        /// </summary>
        public UserInfo(string jid,string name,string sex)
        {
            Jid = jid;
            Name = name;
            Sex = sex;
        }

        /// <summary>
        /// Copies fields through CloneData, then hands over the token via UpdateToken. That call
        /// succeeds only if the registry lists Colone under UserInfo, which needs
        /// InitAllowUpdateTokenTypes to have run first; otherwise it throws.
        /// </summary>
        public UserInfo Colone()
        {
            UserInfo u = new UserInfo();
            CloneData(this, u);
            u.UpdateToken(this.Token);
            return u;
        }

        /// <summary>
        /// Copies references field by field, so both objects share the same EmpExArray afterwards.
        /// Tel_Add1, Fax, Mobile_Add1, Email_Add1, Email_Add2, ContactGrouping and chatAble are not
        /// copied, and neither is Token, which Colone passes separately.
        /// </summary>
        public static void CloneData(UserInfo from, UserInfo to)
        {
            if (from == null)
            {
                throw new ArgumentNullException("from");
            }
            if (to == null)
            {
                throw new ArgumentNullException("to");
            }
            to.Id = from.Id;
            to.Jid = from.Jid;
            to.Domain = from.Domain;
            to.Name = from.Name;
            to.Sex = from.Sex;
            to.IDCard = from.IDCard;
            to.DeptID = from.DeptID;
            to.CompanyID = from.CompanyID;
            to.DeptName = from.DeptName;
            to.Duty = from.Duty;
            to.Tel = from.Tel;
            to.Mobile = from.Mobile;
            to.Email = from.Email;
            to.Birthday = from.Birthday;
            to.PassWord = from.PassWord;
            to.EmpExArray = from.EmpExArray;
            to.Enable = from.Enable;
        }

        /// <summary>
        /// 与给定用户信息实体对比其所有字段值都相等返回True
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Equals(UserInfo value)
        {
            if (value == null)
            {
                return false;
            }

            // Every field is checked even after a difference is found, though the result is the
            // same as stopping early. Strings compare by value, but EmpExArray compares by
            // reference, so users holding equal but separate arrays are unequal; the fields
            // CloneData skips are not compared either.
            bool equal = true;
            if (this.Id != value.Id)
            {
                equal = false;
            }
            if (this.Jid != value.Jid)
            {
                equal = false;
            }
            if (this.Domain != value.Domain)
            {
                equal = false;
            }
            if (this.Name != value.Name)
            {
                equal = false;
            }
            if (this.Sex != value.Sex)
            {
                equal = false;
            }
            if (this.IDCard != value.IDCard)
            {
                equal = false;
            }
            if (this.DeptID != value.DeptID)
            {
                equal = false;
            }
            if (this.CompanyID != value.CompanyID)
            {
                equal = false;
            }
            if (this.DeptName != value.DeptName)
            {
                equal = false;
            }
            if (this.Duty != value.Duty)
            {
                equal = false;
            }
            if (this.Tel != value.Tel)
            {
                equal = false;
            }
            if (this.Mobile != value.Mobile)
            {
                equal = false;
            }
            if (this.Email != value.Email)
            {
                equal = false;
            }
            if (this.Birthday != value.Birthday)
            {
                equal = false;
            }
            if (this.PassWord != value.PassWord)
            {
                equal = false;
            }
            if (this.EmpExArray != value.EmpExArray)
            {
                equal = false;
            }
            if (this.Enable != value.Enable)
            {
                equal = false;
            }
            return equal;
        }

        /// <summary>
        /// 对比两个用户信息实体所有字段值都相等返回True
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool Equals(UserInfo a, UserInfo b)
        {
            // Two nulls count as equal and exactly one null as unequal; otherwise the same fields
            // as the instance Equals are compared.
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null && b != null || a != null && b == null)
            {
                return false;
            }

            bool equal = true;
            if (a.Id != b.Id)
            {
                equal = false;
            }
            if (a.Jid != b.Jid)
            {
                equal = false;
            }
            if (a.Domain != b.Domain)
            {
                equal = false;
            }
            if (a.Name != b.Name)
            {
                equal = false;
            }
            if (a.Sex != b.Sex)
            {
                equal = false;
            }
            if (a.IDCard != b.IDCard)
            {
                equal = false;
            }
            if (a.DeptID != b.DeptID)
            {
                equal = false;
            }
            if (a.CompanyID != b.CompanyID)
            {
                equal = false;
            }
            if (a.DeptName != b.DeptName)
            {
                equal = false;
            }
            if (a.Duty != b.Duty)
            {
                equal = false;
            }
            if (a.Tel != b.Tel)
            {
                equal = false;
            }
            if (a.Mobile != b.Mobile)
            {
                equal = false;
            }
            if (a.Email != b.Email)
            {
                equal = false;
            }
            if (a.Birthday != b.Birthday)
            {
                equal = false;
            }
            if (a.PassWord != b.PassWord)
            {
                equal = false;
            }
            if (a.EmpExArray != b.EmpExArray)
            {
                equal = false;
            }
            if (a.Enable != b.Enable)
            {
                equal = false;
            }
            return equal;
        }

        /// <summary>
        /// 初始向用户信息类型中添加允许更新Token的类型和方法
        /// </summary>
        /// <param name="allowUpdateTokenTypeMethods"></param>
        public static void InitAllowUpdateTokenTypes(Dictionary<Type, List<string>> allowUpdateTokenTypeMethods)
        {
            // Merges the given map into the registry without duplicates: an existing type gains
            // only names it lacks, e.g. {T:[A,B]} followed by {T:[B,C]} leaves T:[A,B,C].
            lock (_allowUpdateTokenTypeMethods)
            {
                foreach (KeyValuePair<Type, List<string>> item in allowUpdateTokenTypeMethods)
                {
                    List<string> list;
                    if (_allowUpdateTokenTypeMethods.ContainsKey(item.Key))
                    {
                        list = _allowUpdateTokenTypeMethods[item.Key];
                    }
                    else
                    {
                        list = new List<string>();
                        _allowUpdateTokenTypeMethods.Add(item.Key, list);
                    }
                    foreach (string value in item.Value)
                    {
                        if (!list.Contains(value))
                        {
                            list.Add(value);
                        }
                    }
                }

                // UserInfo's entry with CopyTo and Colone is added only when absent. If a caller
                // already supplied UserInfo with other names, these two are not added.
                Type userInfoType = typeof(UserInfo);                
                if (!_allowUpdateTokenTypeMethods.ContainsKey(userInfoType))
                {
                    List<string> list = new List<string>() { "CopyTo", "Colone" };
                    _allowUpdateTokenTypeMethods.Add(userInfoType, list);
                }
            }
        }

        /// <summary>
        /// 更新用户信息访问令牌 Token
        /// </summary>
        /// <param name="token"></param>
        public void UpdateToken(string token)
        {
            // Frame 1 is the direct caller of UpdateToken, and its declaring type and method name
            // are the keys checked. A call routed through a helper method is judged by that
            // helper, not by the code that called the helper.
            StackFrame frame = new StackFrame(1, true);
            MethodBase method = frame.GetMethod();
            lock (_allowUpdateTokenTypeMethods)
            {
                // An unknown type or an unlisted method throws instead of being ignored, and Token
                // stays unchanged.
                if (_allowUpdateTokenTypeMethods.ContainsKey(method.DeclaringType))
                {
                    if (_allowUpdateTokenTypeMethods[method.DeclaringType].Contains(method.Name))
                    {
                        this.Token = token;
                        return;
                    }
                    else
                    {
                        throw new Exception(string.Format("类型{0}中的方法{1}不允许更新Token", method.DeclaringType.FullName, method.Name));
                    }
                }
                else
                {
                    throw new Exception(string.Format("类型{0}中不允许更新Token", method.DeclaringType.FullName));
                }
            }
        }

        /// <summary>
        /// 获取用户自定义信息
        /// </summary>
        /// <param name="expansionType"></param>
        /// <returns></returns>
        public string GetExpansion(UserInfoExpansionType expansionType)
        {
            // Returns the first entry whose property equals the enum value's name ignoring case,
            // e.g. property "mobile" matches a value named Mobile. A null or empty array, or no
            // match, returns null.
            string v = null;
            if (this.EmpExArray != null)
            {
                List<EmployeeExpansionDTO> list = this.EmpExArray.ToList();
                if (list != null && list.Count > 0)
                {
                    EmployeeExpansionDTO expansionDTO = null;
                    foreach (var item in list)
                    {
                        if (item != null && item.property != null && item.property.ToUpper() == expansionType.ToString().ToUpper())
                        {
                            expansionDTO = item;
                            break;
                        }
                    }
                    if (expansionDTO != null)
                    {
                        v = expansionDTO.expansionAttr;
                    }
                }
            }
            return v;
        }

        /// <summary>
        /// 获取用户自定义信息
        /// </summary>
        /// <param name="extKey"></param>
        /// <returns></returns>
        public string GetExpansion(string extKey)
        {
            // Does the same case-insensitive first-match lookup with a free-form key; extKey is
            // upper-cased, so it must not be null.
            if (this.EmpExArray == null || this.EmpExArray.Length == 0)
            {
                return null;
            }
            EmployeeExpansionDTO expansionDTO = this.EmpExArray.FirstOrDefault((c) =>
            {
                return c.property != null && c.property.ToUpper() == extKey.ToUpper();
            });

            if (expansionDTO != null)
            {
                return expansionDTO.expansionAttr;
            }
            return null;
        }

        /// <summary>
        /// 设置员工自定义信息
        /// </summary>
        /// <param name="expansionType"></param>
        /// <param name="cn"></param>
        /// <returns></returns>
        public string SetExpansion(UserInfoExpansionType expansionType, string cn)
        {
            // Writes by exact, case-sensitive property match, unlike GetExpansion's
            // case-insensitive read. When EmpExArray is null nothing is stored, though cn is still
            // returned. A matching entry is changed in place; otherwise a new entry with cn set to
            // this user's Id is appended by building a new array.
            string v = cn;
            if (this.EmpExArray != null)
            {
                List<EmployeeExpansionDTO> list = this.EmpExArray.ToList();
                if (list != null)
                {
                    // For an empty array, the first branch adds the entry; the Count > 0 branch
                    // then finds that same entry and sets the same value again.
                    if (list.Count == 0)
                    {
                        EmployeeExpansionDTO expansionDTO = new EmployeeExpansionDTO();
                        expansionDTO.property = expansionType.ToString();
                        expansionDTO.cn = this.Id;
                        expansionDTO.expansionAttr = v;
                        list.Add(expansionDTO);
                        this.EmpExArray = list.ToArray();
                    }
                    if (list.Count > 0)
                    {
                        EmployeeExpansionDTO expansionDTO = list.Find(p => p.property == expansionType.ToString());
                        if (expansionDTO != null)
                        {
                            expansionDTO.expansionAttr = v;
                        }
                        if (expansionDTO == null)
                        {
                            expansionDTO = new EmployeeExpansionDTO();
                            expansionDTO.property = expansionType.ToString();
                            expansionDTO.cn = this.Id;
                            expansionDTO.expansionAttr = v;
                            list.Add(expansionDTO);
                            this.EmpExArray = list.ToArray();
                        }
                    }
                }
            }
            // The input value is returned unchanged on every path, whether or not it was stored.
            return v;
        }

    }
}
