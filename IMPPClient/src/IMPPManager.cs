/*
 * Holds the client's single application-wide manager: lazily created sub-managers, the current
 * user's info behind a lock, roster lists, references to open forms, and the service access
 * object. The instance is built in a static field. Its constructor registers which members may
 * update user tokens and publishes the instance as the base class's shared instance. Init extends
 * the base setup by wiring the connection's message-existence check and last-chat-time lookup to
 * the local database, and by reading safe mode from configuration. Most getters create their
 * object on first access and return that same object afterward.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using System.Collections.Generic;

using com.vision.smack;

using IMPP.Client.Business.Ecosphere;
using IMPP.Client.Business.MessageAlert;
using IMPP.Client.Business.MessageManage.WindowForm;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.WindowForm;
using IMPP.Client.Core.Plugins.Manager;
using IMPP.Client.control;
using IMPP.Client.Forms;
using IMPP.Client.Framework.DataBase.ChatRecord;
using IMPP.Client.Framework.Utils;
using IMPP.Client.Business.MessageRoam.WindowForm;
using IMPP.Client.Business.MessageReadBurned.WindowFrom;
using IMPP.Client.Business.MsgReadBurnManage.Classes;

using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.ServiceBase;
using IMPP.Common;
using IMPP.UI.SkinControl;

using SELTEVIK.IMPP.DAL;


namespace IMPP.Client
{
    /// <summary>
    /// Only one instance exists, because the constructor is private and Instance returns the static
    /// one.
    /// </summary>
    public class IMPPManager : SmarkManager
    {
        #region 字段

        /// <summary>
        /// The static readonly initializer creates the instance when the type is first used, so the
        /// constructor's side effects run at that point.
        /// </summary>
        private static readonly IMPPManager _instance = new IMPPManager();

        public static Color BackColor = Color.FromArgb(254, 254, 255);

        public static Color SessionColor = Color.FromArgb(249, 249, 249);

        public static Color LineColor = Color.FromArgb(223, 223, 223);

        /// <summary>
        /// 用户状态管理
        /// </summary>
        private UserStatusManager UserStatusManager;

        /// <summary>
        /// 最近联系人管理
        /// </summary>
        private RecentManager RecentManager;

        /// <summary>
        /// 当前用户信息
        /// </summary>
        private UserInfo _userInfo;

        /// <summary>
        /// 通讯录中所有用户信息
        /// </summary>
        private List<UserInfo> _rosterUserInfoList;

        /// <summary>
        /// 通讯录中所有登录用户
        /// </summary>
        private List<MyRoster> _rosterList;

        /// <summary>
        /// 网络监控
        /// </summary>
        public StatusMonitor mStatusMonitor;

        /// <summary>
        /// 搜索完成
        /// </summary>
        public bool searchFinished;

        /// <summary>
        /// 取消搜索
        /// </summary>
        public bool searchCanceled;

        /// <summary>
        /// 搜索页{当前第几页}
        /// </summary>
        public int searchPage;

        /// <summary> 服务端接入类 </summary>
        private IMPP.ServiceBase.IIMPPService _server;

        /// <summary>
        /// Guards _userInfo in UserInfo, UpdateUserInfo and UpdateToken. The stored object is
        /// changed in place, so readers hold the same shared reference.
        /// </summary>
        private readonly object _userInfoMonitor = new object();

        #endregion 字段

        #region 构造函数

        private IMPPManager()
        {
            // Passes UserInfo a map from the IMPPManager type to the member names UpdateUserInfo
            // and UpdateToken, its list of callers allowed to change tokens.
            UserInfo.InitAllowUpdateTokenTypes(new Dictionary<Type, List<string>>
            {
                { typeof(IMPPManager), new List<string>()
                    { "UpdateUserInfo", "UpdateToken" }
                }
            });
            // Sets the base class's shared reference so that code reaching the manager through
            // SmarkManagerInstance gets this object; Init relies on it.
            SmarkManagerInstance = this;
        }

        public static IMPPManager Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion 构造函数

        #region IMPPManager方法重写

        /// <summary>
        /// 重新Init以实现消息拦截器的监听
        /// </summary>
        public override void Init()
        {
            // The base setup runs first; the lines below then set members on its connection.
            base.Init();
            // Both callbacks answer from the local database: whether a message identified by the
            // given string exists, and the time of the last chat.
            SmarkManagerInstance.Connection.MessageExistCheck = (s) => { return IMPPDAL.Instance.IsExistMessage(s); };
            SmarkManagerInstance.Connection.GetLastChatDateTime = () => { return IMPPDAL.Instance.GetLastChatDateTime(); };
            // On the first start no base config is loaded yet (login.xml is missing), so safe mode is off until it is.
            Connection.IsSafeMode = Config.BaseConfig != null && Config.BaseConfig.IsSafeMode();
        }

        /// <summary>
        /// 获取消息管理器
        /// </summary>
        /// <returns></returns>
        public MessageCenter GetMessageCenter()
        {
            // Created on the first call and reused afterward; the status manager, recent manager
            // and status monitor below follow the same lazy pattern.
            if (MessageCenter == null)
            {
                MessageCenter = new MessageCenter();
            }
            return MessageCenter;
        }

        /// <summary>
        /// 获取状态管理器
        /// </summary>
        /// <returns></returns>
        public UserStatusManager GetUserStatusManager()
        {
            if (this.UserStatusManager == null)
            {
                this.UserStatusManager = new UserStatusManager();
            }
            return this.UserStatusManager;
        }

        /// <summary>
        /// 获取最近联系人管理
        /// </summary>
        /// <returns></returns>
        public RecentManager GetRecentManager()
        {
            if (this.RecentManager == null)
            {
                this.RecentManager = new RecentManager();
            }
            return this.RecentManager;
        }

        /// <summary>
        /// 获取网络监控
        /// </summary>
        /// <returns></returns>
        public StatusMonitor GetStatusMonitor()
        {
            if (mStatusMonitor == null)
            {
                mStatusMonitor = new StatusMonitor();
            }
            return mStatusMonitor;
        }
    
        #endregion IMPPManager方法重写

        #region 属性

        public LoginInfo LogonUser { get; set; }

        public UserInfo UserInfo {
            get
            {
                lock (_userInfoMonitor)
                {
                    return _userInfo;
                }
            }
        }

        /// <summary>
        /// With no current info, the passed object becomes the stored one. Otherwise its data is
        /// copied into the existing object, keeping the reference others already hold. With
        /// useOldUserInfoToken, the token in place before the copy is restored.
        /// </summary>
        public void UpdateUserInfo(UserInfo userInfo, bool useOldUserInfoToken = false)
        {
            lock (_userInfoMonitor)
            {
                if (_userInfo != null)
                {
                    string oldToken = _userInfo.Token;
                    UserInfo.CloneData(userInfo, _userInfo);

                    if (useOldUserInfoToken)
                    {
                        _userInfo.UpdateToken(oldToken);
                    }
                }
                else
                {
                    _userInfo = userInfo;
                }
            }
        }

        /// <summary>
        /// Does nothing until UpdateUserInfo has stored a first object.
        /// </summary>
        public void UpdateToken(string token)
        {
            lock (_userInfoMonitor)
            {
                if (_userInfo != null)
                {
                    _userInfo.UpdateToken(token);
                }
            }
        }

        /// <summary>
        /// Never returns null: a null list, even one set explicitly, is replaced by a new empty
        /// list on the next get.
        /// </summary>
        public List<UserInfo> RosterUserInfoList
        {
            get
            {
                if (_rosterUserInfoList == null)
                {
                    _rosterUserInfoList = new List<UserInfo>();
                }
                return _rosterUserInfoList;
            }
            set
            {
                _rosterUserInfoList = value;
            }
        }

        public List<MyRoster> RosterList
        {
            get
            {
                if (_rosterList == null)
                {
                    _rosterList = new List<MyRoster>();
                }
                return _rosterList;
            }
            set
            {
                _rosterList = value;
            }
        }

        /// <summary> 消息管理 </summary>
        public MessageCenter MessageCenter { get; private set; }

        /// <summary>
        /// 权限控制自动修改状态
        /// </summary>
        public bool IsPermitAutoChangeUserState { get; set; }

        /// <summary>
        /// 超级管理员及企业管理员（负责人）会获取企业用户使用时间,超级管理员在线时间变化
        /// 记录啦固定时间不活跃程度
        /// </summary>
        public long LastActivitySenconds
        {
            // Computes the seconds between the latest group chat time in the local record store
            // and now shifted back by UtilsDateTime.OpenfireTimeSpan, floored, minus one, and not
            // below 0. For example, 10.7 s gives 10 - 1 = 9, and 0.5 s gives -1, which returns 0.
            // An unparseable time throws FormatException from DateTime.Parse. With no stored time,
            // the last value set is returned.
            get
            {
                var longTime = ChatRecordDbHelper.GetGroupLastTime();
                if (!string.IsNullOrWhiteSpace(longTime))
                {
                    DateTime SC=DateTime.Parse(longTime);
                    var ts = DateTime.Now.Subtract(UtilsDateTime.OpenfireTimeSpan) - SC;
                    long sec = ((long)Math.Floor(ts.TotalSeconds)-1);
                    if (sec < 0)
                    {
                        return 0;
                    }
                    return sec;
                }
                else
                {
                    return _lastActivitySenconds;
                }
            }
            set
            {
                _lastActivitySenconds = value;
            }
        }

        public frmMain frmMain { get; set; }

        public frmLock frmLock { get; set; }

        /// <summary>
        /// 锁标记
        /// </summary>
        public bool frmLockFlag { get; set; }

        /// <summary>
        /// 接收离线消息
        /// </summary>
        public List<string> frmMeg { get; set; }

        /// <summary>
        /// 窗口显示拒绝
        /// </summary>
        public bool ShowMainFlag { get; set; }

        public frmLinkmainInfo frmLinkmainInfo { get; set; }

        public AddInGroup AddInGroup { get; set; }

        public WorkGroupInformation WorkGroupInformation { get; set; }

        public WorkGroupVerification WorkGroupVerification { get; set; }

        public ChatListItem chatItem { get; set; }

        public frmMsgView frmMsgView { get; set; }

        public string oldClickMsgSource { get; set; }

        /// <summary> 登陆人Ip地址</summary>
        public string LoginShowName { get; set; }
        
        public frmAtMemberList frmAtMemberList { get; set; }

        /// <summary> 设置离线消息implPlus </summary> 
        public SetRoamMessage SetRoamMessage { get; set; }

        /// <summary> 阅后即焚集合入口 </summary>
        public  FrmMessageReadBurnedEntrance FrmMessageReadBurnedEntrance { get; set; }

        /// <summary> 阅后即焚实现 </summary>
        public MessageReadBurnManage MsgReadBurnManage { get; set; }

        /// <summary>
        /// 同上，进一步层级抽象，便于实现 IMPP.ServiceBase 接入层统一
        /// 以LINQ形式调用服务端
        /// </summary>
        public IIMPPService Service
        {
            // The service object is created on first access and kept for the manager's lifetime.
            get
            {
                if (_server == null)
                {
                    _server = new IMPP.Service.IMPPService();
                }
                return _server;
            }
        }

        /// <summary> 插件选项取得 </summary>
        public UCAppPanel UCAppPanel { get; set; }

        /// <summary>登陆窗体获取登陆信息</summary>
        public FromLoginInfo fromLoginInfo { get; set; }

        #endregion 属性
    }
}
