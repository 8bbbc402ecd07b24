/*
 * Keeps a local contact list and a list of group names in step with the XMPP roster held by the
 * server, and raises events when contacts are added, removed, fail to be added, ask to subscribe
 * or change group. getRoster or GetLocalRoster fill _myRosterList and Groups. After that,
 * ProccessPacket, the Manager override, applies roster pushes to those lists and routes presence
 * packets to StatusCachePool. The public commands send roster IQs or presence stanzas and update
 * the same two lists. Contacts taken from the server or from pushes are registered in
 * StatusCachePool, and unsubscribing or removal pushes drop them from it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using com.vision.smack.filter;
using com.vision.smack.packet;
using Utilities.Lib.Base.NLog;
using com.vision.smack.ext;
using com.vision.smack.status;
using com.vision.smack.util;

namespace com.vision.smack
{
    /// <summary>
    /// Uses the Connection supplied through the Manager base for sends, packet collectors and log
    /// names.
    /// </summary>
    public class RosterManager:Manager
    {
        //好友添加成功
        public event RosterAddedHandler RosterAdded;
        //好友添加错误
        public event RosterAddErrorHandler RosterAddError;
        //好友已删除
        public event RosterRemovedHandler RosterRemoved;
        //有用户请求加我为好友
        public event SubscribeRequestHandler SubscribeRequest;
         //有用户的组发生了改变
        public event RosterGroupChangedHandler OnRosterGroupChanged;

        
        /// <summary>
        /// One MyRoster per contact. Duplicates are kept out with List.Contains, so identity
        /// follows MyRoster.Equals.
        /// </summary>
        private readonly List<MyRoster>  _myRosterList = new List<MyRoster>();

        private readonly ArrayList _removedList = new ArrayList();

        //我的联系人--群（实际就是组）列表
        public IList<string > Groups = new List<string>();


        public RosterManager(XMPPConnection p_conn)
            : base(p_conn)
        {
            // Subscribes so that a connection error marks every contact away (see
            // p_conn_OnConnectError).
            p_conn.OnConnectError += new XMPPConnection.OnConnectErrorHandler(p_conn_OnConnectError);
        }

        


        public List<MyRoster> RosterList
        {
            get
            {
                // Returns the internal list itself, not a copy, so changes made by callers affect
                // this manager.
                return _myRosterList;
            }
        }

        public bool IsContain(Jid p_jid)
        {
            // Builds a probe record carrying only the Jid and relies on List.Contains, that is
            // MyRoster.Equals, to find a match.
            return _myRosterList.Contains(new MyRoster(p_jid, null, null, null, null, null, null));
        }

       

        /**
         * 获取花名册列表（方法会阻塞直到服务器返回）.
         * 
         */
        public List<MyRoster > getRoster()
        {
            // Blocking roster fetch. A fresh GUID is both the IQ id and the filter key, so only
            // the reply to this request is collected. The collector is created before the send so
            // it is in place when the reply comes. When nextResult yields null, the method returns
            // null and leaves both lists unchanged.
            String id = System.Guid.NewGuid().ToString();
            IPacketFilter _filter = new PacketIDFilter(id);
            PacketCollector col = new PacketCollector(Connection, _filter,5000);

            // A roster get sent from the full Jid to the account's domain, with an empty
            // jabber:iq:roster query as its child.
            IQ _iq = new IQ(id, Connection.Jid.ToString(), Connection.Jid.Domain, "get");
            String _iqChildElement = "<query xmlns=\"jabber:iq:roster\"/>";
            _iq.childElementXML = _iqChildElement;

            Connection.send(_iq.toXML());
            Loger.Info("SEND：RosterManager.getRoster=", _iq.toXML(), null);
            Packet _result = col.nextResult();
            // Stops the collector whether or not a reply came.
            col. cancel();

            if (_result == null)
                return null;

            // Drops three kinds of item: subscription 'from' unless ask is 'subscribe', 'none'
            // with ask 'unsubscribe', and 'none' with no ask. For example, from/null is dropped,
            // while from/subscribe and both/null are kept.
            List<Roster.Item> pItems = ((Roster)_result).getItems().Where(x => !(("from".Equals(x.subscription) && !"subscribe".Equals(x.ask)) ||
                ("none".Equals(x.subscription) && "unsubscribe".Equals(x.ask)) ||
                ("none".Equals(x.subscription) && string.IsNullOrEmpty(x.ask)))).ToList();
            // The lists are cleared only when at least one item survives; an empty result keeps
            // whatever was loaded before.
            if (pItems.Count > 0)
            {
                _myRosterList.Clear();
                Groups.Clear();

                foreach (Roster.Item item in pItems)
                {
                    Jid _jid = new Jid(item.jid);

                    // Registers the contact in the status cache before any presence for it is
                    // known.
                    StatusCachePool.GetInstance().AddStatusFromRoster(_jid);

                    // New records start offline, with show 'away' and the offline text, until
                    // presence updates them.
                    MyRoster _mr = new MyRoster(_jid, item.name, item.ask, item.subscription, "away", "离线", item.groups);

                    // Duplicate items in the reply are skipped, so the first occurrence wins.
                    if (!_myRosterList.Contains(_mr))
                    {
                        _myRosterList.Add(_mr);

                        // Only the first group of a contact becomes a group name, and the stranger
                        // group is not added.
                        if (_mr.Groups != null && _mr.Groups.Count > 0 && !Groups.Contains(_mr.Groups[0]) && !("pc_stranger_group".Equals(_mr.Groups[0])))
                        {
                            Groups.Add(_mr.Groups[0]);
                        }
                    }
                }
            }

            // Guarantees at least one group: with no named groups, the default contact group is
            // added.
            if (Groups.Count < 1)
            {
                Groups.Add("我的联系人");
            }


            return _myRosterList;
        }

        //得到本地存储的联系人
        public List<MyRoster> GetLocalRoster(List<MyRoster>lst)
        {
            
                // Merges locally stored contacts without clearing the list or touching the status
                // cache. Records already present by MyRoster.Equals are skipped, so calling this
                // after getRoster keeps the server versions.
                foreach (MyRoster _mr in lst)
                {
                    if (!_myRosterList.Contains(_mr))
                    {
                        _myRosterList.Add(_mr);

                        if (_mr.Groups != null && _mr.Groups.Count > 0 && !Groups.Contains(_mr.Groups[0]) && !("pc_stranger_group".Equals(_mr.Groups[0])))
                        {
                            Groups.Add(_mr.Groups[0]);
                        }

                    }
                }
            

            if (Groups.Count < 1)
            {
                Groups.Add("我的联系人");
            }


            return _myRosterList;
        }

        /// <summary>
        /// 通过bareJid得到roster
        /// </summary>
        /// <param name="pBareJid"></param>
        /// <returns></returns>
        public MyRoster GetRosterByBareJid(string pBareJid)
        {
            // Linear search by bare Jid; returns the first match, or null when none matches.
            MyRoster _mr = null;
            for (int i = 0; i < _myRosterList.Count; i++)
            {
                MyRoster _m = _myRosterList[i];

                if (_m.Jid.getBareJid().Equals(pBareJid))
                {
                    _mr = _m;
                    break;
                }
            }
            return _mr;
        }

        /// <summary>
        /// 通过jid得到联系人信息
        /// </summary>
        /// <param name="jid">用户jid</param>
        /// <returns></returns>
        public MyRoster GetRosterByJid(String jid)
        {
            // Same lookup through List.Find. The argument must be in the form getBareJid returns,
            // or nothing matches and null comes back.
            return _myRosterList.Find(p => p.Jid.getBareJid() == jid);
        }

        /// <summary>
        /// 添加联系人
        /// </summary>
        /// <param name="p_contact">要添加的好友</param>
        /// <param name="notify">失败时是否通知</param>
        public void addContact(Contact p_contact,bool notify=true)
        {
            // The contact's own id is the filter key, so the collector waits for the answer to
            // this roster item. No answer raises RosterAddError with the contact when notify is
            // set. An error containing 'Offer Declined' raises it with the reply. A 'result' sends
            // a subscribe presence. Any other reply is ignored.
            String _id = p_contact.id;

            IPacketFilter _filter = new PacketIDFilter(_id);
            PacketCollector _col = new PacketCollector(Connection, _filter, 5000);

            Connection.send(p_contact.toXML());
            Loger.Info("SEND：RosterManager.AddRoster=", p_contact.toXML(), null);

            Packet _result = _col.nextResult();

            if (_result == null)
            {
                if (notify)
                    OnRosterAddError(p_contact, "添加好友失败，对方无应答！");
            }
            else if (_result.type == "error" && _result.toXML().Contains("Offer Declined"))
            {
                //添加好友失败提示
                if (notify)
                    OnRosterAddError(_result, "添加好友失败，对方或者服务器拒绝添加好友！");
            }
            else if (_result.type == "result")
            {
                // The roster entry was accepted, so a subscription request follows. The local
                // record is inserted only by ProccessPacket when the matching roster push arrives.
                Presence _p = new Presence(System.Guid.NewGuid().ToString(), null, p_contact.jid, "subscribe");
                Connection.send(_p.toXML());
            }
        }

       

        /// <summary>
        /// 移动联系人分组
        /// </summary>
        /// <param name="p_contact">移动的联系人</param>
        /// <param name="pNewGroup">新分组</param>
        public void ChangeRoster2Group(Contact p_contact, string pNewGroup)
        {
            // Sends the caller-built roster item, then mirrors the move locally by replacing the
            // first group. _oldGroup stays empty when the contact had no group. The contact must
            // already be in the list, and Groups itself is not updated here.
            String _oldGroup = "";
            Connection.send(p_contact.toXML());

            MyRoster _mr = GetRosterByJid(new Jid(p_contact.jid).getBareJid());
            if (_mr.Groups.Count > 0)
            {
                _oldGroup = _mr.Groups[0];
                _mr.Groups[0] = pNewGroup;
            }
            else
            {
                _mr.Groups.Add(pNewGroup);
            }

            // Clears the stranger placeholder nick when the contact is moved.
            if (_mr.Nick.Equals("pc_stranger"))
                _mr.Nick = "";

            if (OnRosterGroupChanged != null && _mr!=null)
            {
                OnRosterGroupChanged(_mr, pNewGroup, _oldGroup);

            }
            
        }

        /// <summary>
        /// 删除分组
        /// </summary>
        /// <param name="pOldGroup">要删除的分组</param>
        public void RemoveGroup(string pOldGroup)
        {
            // Removes only the name from Groups. Contacts whose first group is this name keep it,
            // and nothing is sent to the server.
            Groups.Remove(pOldGroup);
        }

        /// <summary>
        /// 修改分组名称
        /// </summary>
        /// <param name="pOldGroup">原分组名称</param>
        /// <param name="pNewGroup">新分组名称</param>
        public void ChangeRostersGroupName(string pOldGroup, string pNewGroup)
        {
            // Rewrites the first group of each contact in the old group and lists those contacts
            // in one roster set IQ. For example, renaming 'A' to 'B' with two contacts in 'A'
            // sends two items, each with group 'B' and its current nick, and with no subscription
            // or ask.
            List<MyRoster> lstNC = _myRosterList.Cast<MyRoster>().Where(s => s.Groups.Count > 0 && s.Groups[0] == pOldGroup).ToList();
            // Built before the loop so all renamed contacts go out in a single request.
            Roster _iq = new Roster(System.Guid.NewGuid().ToString(),Connection.Jid.ToString(), null, "set");

            for (int i = 0; i < lstNC.Count; i++)
            {
                MyRoster _nc = lstNC[i];
                _nc.Groups[0] = pNewGroup;
                Roster.Item item = new Roster.Item(_nc.Jid.getBareJid(), _nc.Nick, null, null, new List<string>() { pNewGroup });
                _iq.addItems(item);
            }

            // The old name is removed, and the new one is added unless it is already present or is
            // the stranger group.
            Groups.Remove(pOldGroup);
            if (!Groups.Contains(pNewGroup) && !("pc_stranger_group".Equals(pNewGroup)))
            {
                Groups.Add(pNewGroup);
            }

            Connection.send(_iq.toXML());
        }

        /// <summary>
        /// 接收用户请求加为好友（针对其他用户发送添加好友申请）
        /// </summary>
        /// <param name="p_fromJid"></param>
        /// <param name="p_name"></param>
        /// <param name="p_groups"></param>
        public void AcceptSubscribe(string p_fromJid, string p_name,string p_groups)
        {
            // Approves the request by sending 'subscribed' to the requester's bare Jid; the local
            // lists are not changed here.
            String _from = new Jid(p_fromJid).getBareJid();
            Presence p = new Presence(null, null, _from, "subscribed");
            Connection.send(p.toXML());

            Loger.Info("SEND：RosterManager.AcceptSubscribe=", p.toXML(), null);

        }

        /// <summary>
        /// 取消订阅好友（取消后，对方无法获得状态信息）
        /// </summary>
        /// <param name="p_toJid"></param>
        public void UnSubscribe(String p_toJid)
        {
            // Looks the contact up by bare Jid and clears its nick; when no contact matches,
            // nothing is sent.
            MyRoster _mr = null;
            foreach (MyRoster m in _myRosterList)
            {
                if (m.Jid.getBareJid().Equals(new Jid(p_toJid).getBareJid()))
                {
                    _mr = m;
                    m.Nick = "";
                    break;
                }
            }

            if (_mr != null)
            {
                // Subscription 'none' with no ask or a pending 'subscribe', or 'to', removes the
                // entry from the server roster and locally, then fires RosterRemoved. Any other
                // state, for example 'both' or 'from', only sends an unsubscribe presence, and the
                // record stays in the list.
                if ((("none".Equals(_mr.Subscription) && (_mr.Ask == null || "".Equals(_mr.Ask) || "subscribe".Equals(_mr.Ask)) || ("to".Equals(_mr.Subscription)))))
                {
                    IQ p = new IQ(System.Guid.NewGuid().ToString(),Connection.Jid.ToString(), null, "set");
                    StringBuilder xml = new StringBuilder();
                    xml.Append("<query xmlns='jabber:iq:roster'>");
                    xml.Append("<item jid='" + new Jid(p_toJid).getBareJid() + "' subscription='remove'/>");
                    xml.Append("</query>");
                    p.childElementXML = xml.ToString();

                    Connection.send(p.toXML());
                    Loger.Info("SEND：RosterManager.UnSubscribe=" + p.toXML());

                    _myRosterList.Remove(_mr);
                    if (RosterRemoved != null)
                    {
                        RosterRemoved(_mr);
                    }
                }
                else
                {
                    Presence p = new Presence(null, null, p_toJid, "unsubscribe");
                    Connection.send(p.toXML());
                    Loger.Info("SEND：RosterManager.UnSubscribe=" + p.toXML());
                }

                // The status cache entry is dropped in both cases.
                StatusCachePool.GetInstance().Remove(_mr.Jid.getBareJid(),_mr.Jid);
            }
        }

        /**
         * Updates a contact's name in the roster.
         * @param contact the contact. 
         * @param group the group the contact belongs to.
         */
        public void UpdateRosterRemarks(Contact contact, string group)
        {
            //impp添加备注的标志代码

            contact.name = "#anmerkung#" + StringUtils.escapeForXML(contact.name);
            // The name is XML-escaped and prefixed with the remark marker. In ProccessPacket's
            // update branch, a pushed nick is copied onto an existing record only when it carries
            // this marker. The passed Contact object itself is modified before sending.
            contact.group = group;
            Connection.send(contact.toXML());
        }

        /// <summary>
        /// Handles only roster IQs of type 'set' and presence packets. Each pushed item is
        /// classified by subscription and ask in the order below, and the first matching branch
        /// wins. For example, 'to' with ask 'unsubscribe' is treated as an add, not a removal.
        /// </summary>
        public override void ProccessPacket(Packet p_packet)
        {
            try
            {
                //处理花名册
                if (p_packet is com.vision.smack.ext.Roster)
                {
                    if ("set".Equals(((Roster)p_packet).type))
                    {
                        List<Roster.Item> p_items = ((Roster)p_packet).getItems();
                        foreach (Roster.Item item in p_items)
                        {
                            MyRoster _mr = new MyRoster(new Jid(item.jid), item.name, item.ask, item.subscription, "away", "离线", item.groups);

                            // Active or pending subscription. A new contact gets a record, a group
                            // name, RosterAdded and a status cache entry; a known contact only
                            // takes the pushed nick.
                            if ((("none".Equals(item.subscription) || "from".Equals(item.subscription)) && "subscribe".Equals(item.ask))||
                                ("to".Equals(item.subscription) || "both".Equals(item.subscription)))
                            {
                                if (!_myRosterList.Contains(_mr))
                                {
                                    _myRosterList.Add(_mr);

                                    if (_mr.Groups != null && _mr.Groups.Count > 0 && !Groups.Contains(_mr.Groups[0]) && !("pc_stranger_group".Equals(_mr.Groups[0])))
                                    {
                                        Groups.Add(_mr.Groups[0]);
                                    }

                                    //我添加别人成功，则回调本地加入花名册成功
                                    if (RosterAdded != null)
                                    {
                                        RosterAdded(_mr);
                                    }

                                    Jid _jid = _mr.Jid;

                                    StatusCachePool.GetInstance().AddStatusFromRoster(_jid);
                                }
                                else
                                {
                                    for (int i = 0; i < _myRosterList.Count; i++)
                                    {
                                        if (_myRosterList[i].Equals(_mr))
                                        {
                                            _myRosterList[i].Nick = _mr.Nick;
                                            break;
                                        }
                                    }
                                }
                            }
                            else if ("from".Equals(item.subscription) && "unsubscribe".Equals(item.ask))
                            {

                                // 'from' with ask 'unsubscribe' removes the record and notifies if
                                // it is present; the status cache entry is dropped regardless.
                                if (_myRosterList.Contains(_mr))
                                {
                                    _myRosterList.Remove(_mr);

                                    if (RosterRemoved != null)
                                    {
                                        RosterRemoved(_mr);
                                    }
                                }

                                StatusCachePool.GetInstance().Remove(_mr.Jid.getBareJid(),_mr.Jid);
                            }
                            else if ("none".Equals(item.subscription) && "unsubscribe".Equals(item.ask))
                            {

                                // Same as the previous branch, except that the nick is cleared on
                                // the probe record passed to RosterRemoved, not on the stored one.
                                if (_myRosterList.Contains(_mr))
                                {
                                    _mr.Nick = "";
                                    _myRosterList.Remove(_mr);

                                    if (RosterRemoved != null)
                                    {
                                        RosterRemoved(_mr);
                                    }
                                }

                                StatusCachePool.GetInstance().Remove(_mr.Jid.getBareJid(), _mr.Jid);
                            }
                            else if ("remove".Equals(item.subscription) && string.IsNullOrEmpty(item.ask))
                            {
                                // A 'remove' push fires RosterRemoved even when the contact was
                                // not in the list, and the status cache is left alone.
                                _myRosterList.Remove(_mr);

                                if (RosterRemoved != null)
                                {
                                    RosterRemoved(_mr);
                                }                             
                            }
                            else
                            {//花名册有更新，本地更新

                                // Any other combination, for example 'from' with no ask, only
                                // updates an existing record: Subscription and Ask always, Nick
                                // only when it carries the remark marker. Unknown contacts are not
                                // added.
                                if (_myRosterList.Contains(_mr))
                                {
                                    for (int i = 0; i < _myRosterList.Count; i++)
                                    {
                                        if (_myRosterList[i].Equals(_mr))
                                        {                                         
                                            _myRosterList[i].Subscription = _mr.Subscription;
                                            _myRosterList[i].Ask = _mr.Ask;

                                            if (_mr.Nick.Contains("#anmerkung#"))
                                                _myRosterList[i].Nick = _mr.Nick;
                                            else
                                                break;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                //处理presence
                else if (p_packet is Presence)
                {
                    // Subscription requests go to SubscribeRequest. Unsubscribe, subscribed and
                    // unsubscribed presences and the two MUC presence types are ignored. All
                    // remaining presence goes to the status cache.
                    if ("subscribe".Equals(p_packet.type))
                    {
                        if (SubscribeRequest != null)
                        {
                            SubscribeRequest((Presence)p_packet);
                        }
                    }
                    else if ("unsubscribed".Equals(p_packet.type))
                    {

                    }
                    else if ("unsubscribe".Equals(p_packet.type) || p_packet.GetType() == typeof(com.vision.smack.muc.packet.PresenceMucStatus)||
                        p_packet.GetType()==typeof(com.vision.smack.muc.packet.PresenceMucResponse))
                    {

                    }
                    else if("subscribed".Equals(p_packet.type))
                    {

                    }
                    else
                    {
                        StatusCachePool.GetInstance().ProccessRoster((Presence)p_packet);
                    }                    
                }
            }
            catch (NullReferenceException ex)
            {
                // Errors are logged with the account name and not rethrown; items handled before
                // the failure keep their effect.
                Loger.Error(this.Connection.Jid.Name + "RosterManager-ProccessPacket", ex);
            }
            catch (Exception e)
            {
                Loger.Error(this.Connection.Jid.Name + "RosterManager-ProccessPacket", e);
            }
        }

        /// <summary>
        /// 处理连接错误
        /// </summary>
        /// <param name="p_error_code"></param>
        void p_conn_OnConnectError(int p_error_code)
        {
            // Sets every record to show 'away' with the show table's text for 'away'.
            foreach (MyRoster m in _myRosterList)
            {
                m.Status = (string)Presence.GetShowTable()["away"];
                m.Show = "away";
            }
        }

        /// <summary>
        /// Applies one presence to a contact list. The first record whose bare Jid is a prefix of
        /// the sender takes the full sender Jid; for example, 'a@h/pc' matches 'a@h'.
        /// </summary>
        private class ThreadStatus
        {
            private List<MyRoster> _myRosterStatusList;
            private Presence _p;

            public ThreadStatus(List<MyRoster> p_list, Presence p)
            {
                _myRosterStatusList = p_list;
                _p = p;
            }

            public void Proccess()
            {
                List<MyRoster> _lmm = _myRosterStatusList.Cast<MyRoster>().ToList().Where(p => _p.from.StartsWith(p.Jid.getBareJid())).ToList();

                if (_lmm != null && _lmm.Count > 0)
                {
                    MyRoster _m = _lmm[0];
                    _m.Jid = new Jid(_p.from);

                    // Unavailable gives the offline text with show 'away'. No show and no status
                    // gives 'xa' with the away text. Show alone maps through the show table.
                    // Otherwise both values are copied.
                    if ("unavailable".Equals(_p.type))
                    {
                        _m.Status = "离线";
                        _m.Show = "away";
                    }
                    else
                    {
                        if (_p.show == null && _p.status == null)
                        {
                            _m.Status = "离开";
                            _m.Show = "xa";
                        }
                        else if (_p.show != null && _p.status == null)
                        {
                            _m.Status = (string)Presence.GetShowTable()[_p.show];
                            _m.Show = _p.show;
                        }
                        else
                        {
                            _m.Status = _p.status;
                            _m.Show = _p.show;
                        }
                    }
                }
             
            }
        }

        //添加好友失败回调
        protected virtual void OnRosterAddError(Packet roster, string errorInfo)
        {
            // Copies the delegate to a local first, so the null check and the call use the same
            // handler list.
            RosterAddErrorHandler temp = RosterAddError;
            if (temp != null)
            {
                temp(roster, errorInfo);
            }
        }      

    }//end of class RoterManager
}
