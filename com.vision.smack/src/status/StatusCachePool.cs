using System;
using System.Collections.Generic;
using System.Linq;
using com.vision.smack.packet;

namespace com.vision.smack.status
{
    public delegate void StatusNotifyHandler(StatusEntity status);

    public delegate void StatusRemovedDelegate(string jid);

    /// <summary>
    /// 一个用户（bare JID）的在线状态，按资源记录。
    /// </summary>
    public class StatusEntity
    {
        private readonly Dictionary<string, Presence> _resources = new Dictionary<string, Presence>();
        private string _lastResource;

        public StatusEntity(string p_jid)
        {
            Jid = p_jid;
            Show = "away";
            Status = Show;
            MyDeviceStatus = Status;
        }

        public event StatusNotifyHandler StatusChanged;

        /// <summary>bare JID</summary>
        public string Jid { get; private set; }

        public string Show { get; private set; }

        /// <summary>状态：chat（在线）、xa（离开）、dnd（请勿打扰）、away（离线），客户端按此取头像</summary>
        public string Status { get; private set; }

        /// <summary>自己在其它设备（其它资源）上的状态。</summary>
        public string MyDeviceStatus { get; private set; }

        /// <summary>当前在线的资源，以逗号分隔（客户端按其中是否含 "imp_pc" 判断对方 PC 端在线）。</summary>
        public string ValidResource
        {
            get
            {
                lock (_resources)
                {
                    return string.Join(",", _resources.Keys);
                }
            }
        }

        internal void Update(Presence p, string myResource)
        {
            string resource = new Jid(p.from).Resource ?? string.Empty;
            lock (_resources)
            {
                if ("unavailable".Equals(p.type))
                {
                    _resources.Remove(resource);
                    if (_lastResource == resource)
                    {
                        _lastResource = _resources.Keys.LastOrDefault();
                    }
                }
                else
                {
                    _resources[resource] = p;
                    _lastResource = resource;
                }
                Refresh(myResource);
            }
            OnStatusChanged();
        }

        internal void SetOffLine()
        {
            lock (_resources)
            {
                _resources.Clear();
                _lastResource = null;
                Refresh(null);
            }
            OnStatusChanged();
        }

        private void Refresh(string myResource)
        {
            Show = Describe(_lastResource == null ? null : _resources[_lastResource]);
            Status = Show;
            string other = _resources.Keys.LastOrDefault(r => r != myResource);
            MyDeviceStatus = Describe(other == null ? null : _resources[other]);
        }

        /// <summary>
        /// 与 RosterManager 的规则相同：无资源为离线（away）；无 show 无 status 为离开（xa）；否则按 show。
        /// </summary>
        private static string Describe(Presence p)
        {
            if (p == null)
            {
                return "away";
            }
            if (p.show == null && p.status == null)
            {
                return "xa";
            }
            return p.show;
        }

        private void OnStatusChanged()
        {
            StatusNotifyHandler handler = StatusChanged;
            if (handler != null)
            {
                handler(this);
            }
        }
    }

    /// <summary>
    /// 联系人和群成员的在线状态缓存（单例）。一个用户可来自花名册和多个群，来源全部移除后才移出缓存。
    /// </summary>
    public class StatusCachePool
    {
        private static readonly StatusCachePool _instance = new StatusCachePool();
        private readonly Dictionary<string, StatusEntity> _statuses = new Dictionary<string, StatusEntity>();
        private readonly Dictionary<string, HashSet<string>> _sources = new Dictionary<string, HashSet<string>>();
        private const string RosterSource = "roster";

        public static StatusCachePool GetInstance()
        {
            return _instance;
        }

        public XMPPConnection Connection { get; set; }

        /// <summary>任一用户状态变化</summary>
        public event StatusNotifyHandler StatusChangeNotify;

        /// <summary>用户移出缓存（参数为 bare JID）</summary>
        public event StatusRemovedDelegate StatusRemoved;

        /// <summary>取用户状态；不在缓存中的用户返回一个离线状态并加入缓存。</summary>
        public StatusEntity GetStatus(string p_jid)
        {
            string bareJid = new Jid(p_jid).getBareJid();
            lock (_statuses)
            {
                StatusEntity entity;
                if (!_statuses.TryGetValue(bareJid, out entity))
                {
                    entity = new StatusEntity(bareJid);
                    entity.StatusChanged += OnStatusChangeNotify;
                    _statuses.Add(bareJid, entity);
                }
                return entity;
            }
        }

        public void AddStatusFromRoster(Jid p_jid)
        {
            AddSource(p_jid.getBareJid(), RosterSource);
        }

        public void AddStatusFromGroup(Jid p_jid, Jid p_roomJid)
        {
            AddSource(p_jid.getBareJid(), p_roomJid.getBareJid());
        }

        /// <summary>
        /// 去掉一个来源（花名册联系人自身的 JID 表示花名册，群 JID 表示该群）；没有来源时移出缓存。
        /// </summary>
        public void Remove(string p_bareJid, Jid p_source)
        {
            string source = p_source.getBareJid() == p_bareJid ? RosterSource : p_source.getBareJid();
            bool removed = false;
            lock (_statuses)
            {
                HashSet<string> sources;
                if (_sources.TryGetValue(p_bareJid, out sources))
                {
                    sources.Remove(source);
                    if (sources.Count == 0)
                    {
                        _sources.Remove(p_bareJid);
                        _statuses.Remove(p_bareJid);
                        removed = true;
                    }
                }
            }
            if (removed && StatusRemoved != null)
            {
                StatusRemoved(p_bareJid);
            }
        }

        /// <summary>联系人是否为陌生人（在“陌生人”分组中）。</summary>
        public bool IsStranger(MyRoster p_roster)
        {
            return p_roster != null && p_roster.Groups != null && p_roster.Groups.Count > 0 && "pc_stranger_group".Equals(p_roster.Groups[0]);
        }

        /// <summary>用一条普通出席更新发送者的状态。</summary>
        public void ProccessRoster(Presence p)
        {
            if (p == null || string.IsNullOrEmpty(p.from))
            {
                return;
            }
            XMPPConnection conn = Connection;
            string myResource = conn != null && conn.Jid != null ? conn.Jid.Resource : null;
            GetStatus(p.from).Update(p, myResource);
        }

        /// <summary>连接断开：所有用户置为离线。</summary>
        public void SetOffLine()
        {
            List<StatusEntity> all;
            lock (_statuses)
            {
                all = _statuses.Values.ToList();
            }
            foreach (StatusEntity entity in all)
            {
                entity.SetOffLine();
            }
        }

        private void AddSource(string p_bareJid, string p_source)
        {
            GetStatus(p_bareJid);
            lock (_statuses)
            {
                HashSet<string> sources;
                if (!_sources.TryGetValue(p_bareJid, out sources))
                {
                    sources = new HashSet<string>();
                    _sources.Add(p_bareJid, sources);
                }
                sources.Add(p_source);
            }
        }

        private void OnStatusChangeNotify(StatusEntity p_status)
        {
            StatusNotifyHandler handler = StatusChangeNotify;
            if (handler != null)
            {
                handler(p_status);
            }
        }
    }
}
