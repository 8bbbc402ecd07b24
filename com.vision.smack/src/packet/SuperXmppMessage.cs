/*
 * Turns a supermessage's JSON body into a display-ready entity. GetSuperMessageEntity runs first:
 * it takes the package's shared entity and overlays any section addressed to the current user. The
 * constructor writes the merged entity back to the body as JSON, fills the [#jid], [#cn] and
 * [#device] placeholders, and reads the text into Entity. It then normalises Entity's plugin
 * colour and name, title attach count, content paths and labels, and the detail URL.
 * IsUpdateMessage comes from the connection's MessageExistCheck callback when one is set,
 * otherwise from a non-blank notice.
 */
using IMPP.Common.Json;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using com.vision.smack.status;
using System;
using System.Linq;



namespace com.vision.smack.packet
{
    /// <summary>
    /// Super Message
    /// </summary>
    public class SuperXmppMessage : XmppMessage
    {
        /// <summary>
        /// True if the message is an update of a message we have already seen
        /// </summary>
        public bool IsUpdateMessage;

        /// <summary>
        /// Super Message's Entity
        /// </summary>
        public SuperMessageEntity Entity;

        /// <summary>
        /// 是否为校内+同步的消息
        /// </summary>
        public bool IsSyncMsg = false;

        /// <summary>
        /// 更新消息状态：未开始：''； 同步中：shared；并入校内+中：synced；被拒绝：denied
        /// IsSyncMsg状态为true时候，先是active,最后几种状态来判断this[细节] 数据
        /// </summary>
        public string SyncStatus = "";

        #region [::XmppSuper Message::]
        /// <summary>
        /// Super Message
        /// </summary>
        /// <param name="p_id"></param>
        /// <param name="p_from"></param>
        /// <param name="p_to"></param>
        /// <param name="p_type"></param>
        /// <param name="messageBodybody"></param>
        /// <param name="connection"></param>
        public SuperXmppMessage(string p_id, string p_from, string p_to, string p_type, XmppMessage.Body messageBodybody,XMPPConnection connection)
            : base(p_id, p_from, p_to, p_type)
        {
            // Needs non-null messageBodybody and connection. When the body reads as a package with
            // an all entity, the merged entity replaces the body text. Otherwise the text stays as
            // received and is read below as a bare entity.
            SuperMessageEntity _SuperTempEntity = GetSuperMessageEntity(messageBodybody.text,connection.Jid);
            if (_SuperTempEntity != null)
            {
                string _newMessageBodyText = Json.ParseToString(_SuperTempEntity);
                messageBodybody.text = _newMessageBodyText;
            }
            body = messageBodybody;

            #region [::Replace[#jid][#cn]in message::]
            // The placeholder values come from the pooled connection's JID, not from the
            // connection argument. They are filled into the serialized text, so they land inside
            // JSON string values before Entity is read.
            StatusCachePool cachepool = StatusCachePool.GetInstance();

            Jid _MyProfilejid = cachepool.Connection.Jid;
            string nodename = _MyProfilejid.Name;

            string domainAndResource= _MyProfilejid.getBareJid();

            messageBodybody.text = messageBodybody.text.Replace("[#jid]", domainAndResource);
            messageBodybody.text = messageBodybody.text.Replace("[#cn]", nodename);
            messageBodybody.text = messageBodybody.text.Replace("[#device]", "P0201703130001");
            #endregion

            // Entity is read after the replacement, so it holds the filled-in values; when this
            // yields null, all normalisation below is skipped.
            Entity = Json.WebScriptDeserializeObject<SuperMessageEntity>(messageBodybody.text);

            if (Entity != null)
            {
                Entity.MessageID = p_id;
                if (Entity.plugin != null)
                {
                    int _tempNumber = 0;
                    // A value that does not parse gives 0, and anything above 6 is reset to 0
                    // before indexing PluginColor: "4" picks index 4, while "9" and "red" both
                    // pick index 0.
                    int.TryParse(Entity.plugin.background_color, out _tempNumber);

                    if (_tempNumber > 6)
                    {
                        _tempNumber = 0;
                    }

                    PluginColor _PluginColor = new PluginColor();
                    Entity.plugin.BackgroundColor = _PluginColor[_tempNumber];

                    if (connection != null
                        && connection.PluginNameLoader != null
                        && string.IsNullOrWhiteSpace(Entity.plugin.value))
                    {
                        // A blank plugin value is filled by the connection's PluginNameLoader from
                        // the plugin id; a value already present is kept.
                        Entity.plugin.value = connection.PluginNameLoader(Entity.plugin.id);
                    }
                }

                if (Entity.title != null)
                {
                    // attachNum ends up 0 when attach is null or not a number.
                    int.TryParse(Entity.title.attach, out Entity.title.attachNum);
                }

                if (Entity.contents != null)
                {
                    foreach (Contents _contents in Entity.contents)
                    {
                        // An item with src and no saved path gets its src's XML escapes read back and a fresh
                        // GUID-named path under the user's image folder. Setting the path in the
                        // same step keeps a later pass over the same item from reading src back again.
                        // The name branch runs only when this one does not.
                        if (_contents.src != null && string.IsNullOrWhiteSpace(_contents.localImageSavePath))
                        {
                            _contents.src = com.vision.smack.util.StringUtils.escapeToXML(_contents.src);
                            _contents.localImageSavePath = UtilsFile.GetNewPathForDupes(ConfigPath.User.ImagesPath + "\\" + Guid.NewGuid().ToString());
                        }
                        else if (_contents.name != null)
                        {
                            // Labels get a full-width colon unless they already end in an ASCII or
                            // full-width one, so "Score" becomes "Score：" and a second run adds
                            // nothing.
                            if (!_contents.name.EndsWith(":") && !_contents.name.EndsWith("："))
                            {
                                _contents.name = _contents.name + "：";
                            }
                        }
                    }
                }

                if (Entity.detail != null && Entity.detail.pc != null)
                {
                    Entity.detail.pc.url = com.vision.smack.util.StringUtils.escapeToXML(Entity.detail.pc.url);
                }
            }


            #region [::是否更新消息::]
            if (connection != null && connection.MessageExistCheck != null)
            {
                // The callback receives the packet id; a true result marks this message as an
                // update of one already held.
                this.IsUpdateMessage = connection.MessageExistCheck(p_id);
            }
            else
            {
                // Without the callback, a non-blank notice alone marks the message as an update.
                this.IsUpdateMessage = Entity != null && !string.IsNullOrWhiteSpace(Entity.notice);
            }
            #endregion
        }
        /// <summary>
        /// Returns null when the package reads as null or has no all entity. Otherwise the first
        /// other entry whose key JID matches jid on node name and domain, ignoring resource,
        /// overwrites each section of all that it sets; its null sections keep all's. Example: all
        /// has title T1 and contents C1, and other["u1@d/pc"] has title T2 and no contents; for jid
        /// u1@d/phone the result has T2 and C1. all itself is changed and returned.
        /// </summary>
        public SuperMessageEntity GetSuperMessageEntity(string messagebody, Jid jid)
        {
            SuperMessagePackage _SuperMessagePackage = Json.WebScriptDeserializeObject<SuperMessagePackage>(messagebody);

            if (_SuperMessagePackage == null || _SuperMessagePackage.all == null)
            {
                return null;
            }
            else if (_SuperMessagePackage.other != null && _SuperMessagePackage.other.Count > 0)
            {
                // When nothing matches, FirstOrDefault yields a default pair whose Value is null,
                // and the check below then returns all unchanged.
                SuperMessageEntity _tempEntity = _SuperMessagePackage.other.FirstOrDefault(n =>
                {
                    Jid nJid = new Jid(n.Key);

                    if (nJid.Name == jid.Name && nJid.Domain == jid.Domain)
                    {
                        return true;
                    }

                    return false;
                }).Value;

                if (_tempEntity == null)
                {
                    return _SuperMessagePackage.all;
                }
                else
                {
                    _SuperMessagePackage.all.plugin = _tempEntity.plugin != null ? _tempEntity.plugin : _SuperMessagePackage.all.plugin;

                    _SuperMessagePackage.all.title = _tempEntity.title != null ? _tempEntity.title : _SuperMessagePackage.all.title;

                    _SuperMessagePackage.all.contents = _tempEntity.contents != null ? _tempEntity.contents : _SuperMessagePackage.all.contents;

                    _SuperMessagePackage.all.detail = _tempEntity.detail != null ? _tempEntity.detail : _SuperMessagePackage.all.detail;

                    _SuperMessagePackage.all.buttons = _tempEntity.buttons != null ? _tempEntity.buttons : _SuperMessagePackage.all.buttons;

                    _SuperMessagePackage.all.notice = _tempEntity.notice != null ? _tempEntity.notice : _SuperMessagePackage.all.notice;
                }
            }

            return _SuperMessagePackage.all;
        }
        #endregion
    }
}
