/*
 * Shows a card for either a personal contact or a work group on the left and collects a short
 * request note on the right, then sends a contact or join request. The constructor picks the mode:
 * 0 builds the personal card at once, while any other value waits for the UserJid setter to fill
 * the group card and for MucInfo to be set. skinOk_Click checks the note, fills a default, and
 * starts a worker thread that runs sendPersonInviInfo or getMucexpansion. Both hand their body
 * back to the UI thread through Invoke, send through an auth manager, and leave the form able only
 * to close. _lastAuthInfo is written by the click and read by the senders, and _star is the thread
 * that cancel aborts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IMPP.Client.Business.CustomEffigy;
using IMPP.Client.Business.PersonManage.Classes;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.SystemMessage;
using IMPP.Client.Business.WorkGroupManage;
using IMPP.Client.Business.WorkGroupManage.WorkGroupAddIn.Contorls;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;
using Utilities.Lib.Base.NLog;
using com.vision.smack.muc;

namespace IMPP.Client.Forms
{
    /// <summary>
    /// Derives from CCSkinMain, whose skin-specific members such as CanResize and ShowBorder are
    /// set on this form.
    /// </summary>
    public class AddInGroup : CCSkinMain
    {
        /// <summary>
        /// Defaults to 1, so the parameterless constructor always gives the work-group mode. Only 0
        /// selects the personal mode anywhere in this class.
        /// </summary>
        private int _nApplicationType = 1;
        /// <summary>
        /// Passed as the contact group to SendPersonAuth. It is used only in the personal mode.
        /// </summary>
        private string _groupName = "我的联系人";

        /// <summary>
        /// Rebuilt on every submit, either around sendPersonInviInfo or around getMucexpansion.
        /// </summary>
        private ThreadStart _threadGetGroupInfo;
        /// <summary>
        /// Holds only the thread from the most recent submit. Earlier threads are no longer
        /// referenced.
        /// </summary>
        private Thread _star = null;

        /// <summary>
        /// Set through the UserJid setter. It is read when a group request is sent and when the
        /// group avatar is clicked.
        /// </summary>
        private MucRoomVO _mucRoomVO = null;
        /// <summary>
        /// Left null by the parameterless constructor, which never calls InitPersonForm or
        /// sendPersonInviInfo.
        /// </summary>
        private UserInfo _personUserInfo;
        // 工作组邀请认证信息
        private String _lastAuthInfo = String.Empty;

        #region 构造方法
        /// <summary>
        /// 移动端打开AddInGroup实例化
        /// </summary>
        public AddInGroup()
        {
            // No person info is loaded here and the mode stays at 1, so the caller must set
            // UserJid and MucInfo before the user submits.
            InitializeComponent();
            this.Disposed += new EventHandler(AddInGroup_Disposed);
        }

        /// <summary>
        /// 1:工作组，0：个人
        /// </summary>
        /// <param name="applicationType"></param>
        public AddInGroup(int applicationType, string _userjid, string _contactGroup)
        {
            InitializeComponent();

            // Only null keeps the default group name. An empty string replaces it.
            if (_contactGroup != null)
            {
                _groupName = _contactGroup;
            }

            _nApplicationType = applicationType;

            // The user info is loaded for both application types, but only type 0 goes on to build
            // the personal layout from it. For type 1 the group display is filled later through
            // the UserJid setter.
            _personUserInfo = UserInfoManager.getUserInfo(_userjid, false);

            // Same cleanup hook as the parameterless constructor. It is attached before
            // InitPersonForm, so a failure in that method still leaves the form unregistering
            // itself when it is disposed.
            this.Disposed += new EventHandler(AddInGroup_Disposed);

            // Here 0 means a personal contact and any other value means a work group.
            if (_nApplicationType == 0)
            {
                InitPersonForm();
            }
        }

        #endregion

        /// <summary>
        /// Carries the member count, expansion entries and administrator list that getMucexpansion
        /// reads. If it is null when a group request runs, the exception raised inside Invoke is
        /// passed back to the worker's catch and only logged.
        /// </summary>
        public MucInfoDTO MucInfo
        {
            get { return _MucInfo; }
            set { _MucInfo = value; }
        }

        #region 初始化个人的界面
        /// <summary>
        /// 初始化有关个人的界面
        /// </summary>
        private void InitPersonForm()
        {
            // In the personal mode the submit button and the window title are relabelled. The
            // designer defaults are worded for joining a group.
            skinOk.Text = "提交验证";

            this.CanResize = false;
            this.Text = "添加联系人";
           
            // The designer's owner caption label is reused as the sex caption, and lblOwner below
            // shows the sex value.
            skinLabel3.Text = "性别：";

            
            // The designer's description caption is moved and reused as the duty caption.
            skinLabel5.Location = new Point(5, 171);
            skinLabel5.Text = "职务：";

            lblOwner.Location = new Point(40, 148);
            // Grey text here, where the designer gives lblOwner a blue colour for the group owner.
            lblOwner.ForeColor = Color.FromArgb(144, 144, 144);
            // Passed through Message, so a missing sex shows as "未登记".
            lblOwner.Text = Message(_personUserInfo.Sex);

            // Names longer than 7 characters are cut to 7 and followed by "...". For example, a
            // 9-character name shows as its first 7 characters plus "...".
            if (Message(_personUserInfo.Name).Length > 7)
            {
                lblGroupName.Text = Message(_personUserInfo.Name).Substring(0, 7) + "...";
            }
            else
            {
                lblGroupName.Text = Message(_personUserInfo.Name);
            }

            // Ids longer than 15 characters keep only the first 14, then "...". For example, a
            // 16-character id shows 14 characters plus "...".
            if (Message(_personUserInfo.Id).Length > 15)
            {
                // An id of exactly 15 characters is shown in full. Only 16 or more are shortened.
                lblGroupNum.Text = Message(_personUserInfo.Id).Substring(0, 14) + "...";
            }
            else
            {
                lblGroupNum.Text = Message(_personUserInfo.Id);
            }

            lblDuty.Location = new Point(40, 171);
            // lblDuty is hidden in the designer and shown only for a person.
            lblDuty.Visible = true;
            // Duties longer than 5 characters are cut to 5 and followed by "...".
            if (Message(_personUserInfo.Duty).Length > 5)
            {
                lblDuty.Text = Message(_personUserInfo.Duty).Substring(0, 5) + "...";
            }
            else
            {
                lblDuty.Text = Message(_personUserInfo.Duty);
            }
            // The separate unit caption stays hidden because the unit is written into the note box
            // with its own "单位 : " prefix.
            skinLabel1.Visible = false;

            lbl_GroupNote.Location = new Point(7, 191);
            // The note box is moved up and resized for the person layout.
            lbl_GroupNote.Size = new Size(114, 136);

            lbl_GroupNote.Text = "单位 : " + Message(_personUserInfo.DeptName);

            // Built for this one person with the Online_70 effigy type, and only its current image
            // is used.
            CustomEffigyManager customEffigyManager = new CustomEffigyManager(_personUserInfo,
                CustomEffigyType.Online_70);

            // card界面的头像改动不影响主界面
            SetCustomImage(customEffigyManager.CustomEffigyImage);

            // The click handler is attached here for a person and in the UserJid setter for a
            // group. Setting UserJid on a personal form would attach it a second time.
            panelHeadImg.Click += new EventHandler(panelHeadImg_Click);
        }
        #endregion

        /// <summary>
        /// 点击个人头像
        /// </summary>
        private void panelHeadImg_Click(Object sender, EventArgs e)
        {
            // Reuses the single shared info window and allows editing only when the displayed
            // person is the signed-in user.
            if (_nApplicationType == 0)
            {
                // One info window is shared application-wide through IMPPManager and is created
                // only on first use.
                if (IMPPManager.Instance.frmLinkmainInfo == null)
                {
                    IMPPManager.Instance.frmLinkmainInfo = new frmLinkmainInfo();
                }

                //使用头像点击事件打开时，应判断当前显示的是否是登录人，如果不是，则不可以编辑
                IMPPManager.Instance.frmLinkmainInfo.UserJid = _personUserInfo.Jid;
                // Plain string comparison of JIDs decides whether the shown person is the
                // signed-in user.
                if (_personUserInfo.Jid == IMPPManager.Instance.UserInfo.Jid)
                {
                    IMPPManager.Instance.frmLinkmainInfo.EditFlag = true;
                }
                else
                {
                    IMPPManager.Instance.frmLinkmainInfo.EditFlag = false;
                }
                IMPPManager.Instance.frmLinkmainInfo.Show();
                // Show followed by Activate brings an already open window to the front.
                IMPPManager.Instance.frmLinkmainInfo.Activate();
            }
            else
            {
                // 打开工作组管理
                if (IMPPManager.Instance.WorkGroupInformation == null)
                {
                    IMPPManager.Instance.WorkGroupInformation = new WorkGroupInformation();
                    // Show is called only when the window is first created. Later clicks restore
                    // it from a minimised state and activate it.
                    IMPPManager.Instance.WorkGroupInformation.Show();
                }

                // The room object itself is handed to the management window through its UserJid
                // property.
                IMPPManager.Instance.WorkGroupInformation.UserJid = _mucRoomVO;
                IMPPManager.Instance.WorkGroupInformation.WindowState = FormWindowState.Normal;
                IMPPManager.Instance.WorkGroupInformation.Activate();
            }
        }

        /// <summary>
        /// 类似微信的自定义个性头像
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <note>
        /// 此事件的监听，是全局的监听，界面显示受到了影响，引起的自定义头像显示不正确
        /// </note>
        private void CustomEffigyManager_CustomEffigyChanged(object sender, Image args)
        {
            // Only forwards the image. Null checks and thread switching are done by
            // SetCustomImage.
            SetCustomImage(args);
        }

        /// <summary>
        /// Sets the avatar panel's background from any thread. It is called from InitPersonForm and
        /// from the effigy-change handler.
        /// </summary>
        private void SetCustomImage(Image effigyArgs)
        {
            //如果赋值为空，直接return
            if (effigyArgs == null)
            {
                return;
            }

            //如果是非界面主线程调用，转为界面线程调事件
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has run the same method
                // again. There InvokeRequired is false, so the call goes on to the assignment.
                Invoke(new System.Action(delegate { SetCustomImage(effigyArgs); }));
                return;
            }

            // A failed assignment is only logged, and the panel keeps its previous image.
            try
            {
                panelHeadImg.BackgroundImage = effigyArgs;
                return;
            }
            catch (BadImageFormatException e)
            {
                Loger.Error(e);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        #region 发送个人邀请信息
        /// <summary>
        /// Runs on the worker thread started by skinOk_Click, in the personal mode only.
        /// </summary>
        private void sendPersonInviInfo()
        {
            // The whole send runs through Invoke on the UI thread, even though it is started from
            // a worker thread, because it updates controls right after sending.
            Invoke(new Action(delegate
                                  {
                                      try
                                      {
                                          List<string> jidList = new List<string>();
                                          string jid = _personUserInfo.Jid;
                                          // The JID list always holds exactly one entry, the
                                          // person on the card.
                                          jidList.Add(jid);

                                          // The request goes only to this one person. _groupName
                                          // is the local contact group chosen in the constructor,
                                          // or "我的联系人" when none was given.
                                          PersonAuthManager.GetInstance().SendPersonAuth(jidList, _lastAuthInfo, 
                                              _groupName);

                                          // Shows the designer's success panel with its fixed
                                          // contact-request text. The group path uses
                                          // AddInGroupMucexpansion controls instead.
                                          labIcon.Visible = true;
                                          labMessage.Visible = true;
                                          skinPanel2.Visible = true;

                                          //改变按钮的显示
                                          skinOk.Visible = false;
                                          // The cancel button stays wired to skinConsole_Click, so
                                          // after relabelling it closes the form.
                                          skinConsole.Text = "关闭";

                                          // Disabling and clearing the box, with its watermark
                                          // emptied, blocks a second request from the same form.
                                          skinWaterTextBox1.Enabled = false;
                                          skinWaterTextBox1.Clear();
                                          skinWaterTextBox1.WaterText = "";
                                      }
                                      catch (NullReferenceException e)
                                      {
                                          Loger.Error(e);
                                      }
                                      catch (Exception ex)
                                      {
                                          Loger.Error(ex);
                                      }
                                  }));
        }
        #endregion

        #region 安全信息转换
        /// <summary>
        /// Normalises a display value. For example "Null" becomes "未登记", while " null" with a
        /// leading space is not equal to "NULL" after ToUpper and is shown as is.
        /// </summary>
        private string Message(string name)
        {
            string names = null;
            // Null, empty and any casing of "null" all display as "未登记", so the label code never
            // receives null.
            if (string.IsNullOrEmpty(name) || name.ToUpper() == "NULL")
            {
                names = "未登记";
            }
            else
            {
                names = name;
            }
            return names;
        }
        #endregion

        #region 释放工作组窗体本身
        /// <summary>
        /// Runs for either mode when the form is disposed.
        /// </summary>
        private void AddInGroup_Disposed(object sender, EventArgs e)
        {
            // Clears the manager's reference to this form and unhooks the global avatar-change
            // event, so a disposed form is no longer called back.
            IMPPManager.Instance.AddInGroup = null;
            // Removing a handler that was never attached does nothing, so this is harmless even
            // when the event was not subscribed.
            CustomEffigyManager.CustomEffigyPublicChanged -= CustomEffigyManager_CustomEffigyChanged;
        }
        #endregion

        #region 根据群JID设置各种显示风格
        /// <summary>
        /// 根据群JID设置各种显示风格
        /// </summary>
        public MucRoomVO UserJid
        {
            get { return _mucRoomVO; }
            set
            {
                // The room is stored even when null. A null value only skips the display update.
                _mucRoomVO = value;
                if (_mucRoomVO != null)
                {
                    try
                    {
                        // Groups always show the fixed "chat_Group" resource, not a custom effigy.
                        panelHeadImg.BackgroundImage = ResManager<Image>.Resource("chat_Group");
                        // The name is cut by bytes at 12. The tooltip shows the full name only
                        // when the text was actually shortened.
                        lblGroupName.Text = RegValue.CutByteString(_mucRoomVO.naturalname,12, "...");
                        if(lblGroupName.Text != _mucRoomVO.naturalname)
                        {
                            toolTip1.SetToolTip(lblGroupName, _mucRoomVO.naturalname);
                        }
                        // The number is shown without shortening, unlike the person id.
                        lblGroupNum.Text = _mucRoomVO.roomid.ToString();
                        // Re-centres the number label horizontally within the left panel.
                        lblGroupNum.Location = new Point((skinPanelleft.Width - lblGroupNum.Width) / 2,
                            lblGroupNum.Location.Y);

                        lblOwner.Text =  RegValue.CutByteString(_mucRoomVO.muccreatorname, 10, "...");
                        // The owner tooltip is always set, even when the name was not shortened.
                        toolTip1.SetToolTip(lblOwner, _mucRoomVO.muccreatorname);

                        // Moved to the same place as in the person layout, but it keeps its
                        // designer caption for the description.
                        skinLabel5.Location = new Point(5, 171);

                        lbl_GroupNote.Location = new Point(7, 191);
                        // Only the literal string "null" is replaced with "暂无描述".
                        lbl_GroupNote.Text = _mucRoomVO.description == "null" ? "暂无描述" : _mucRoomVO.description;
                        panelHeadImg.Click += new EventHandler(panelHeadImg_Click);
                    }
                    catch (NullReferenceException e)
                    {
                        Loger.Error(e);
                    }
                    catch (Exception ex)
                    {
                        Loger.Error(ex);
                    }
                }
            }
        }
        #endregion 设置界面显示
       
        #region 发送邀请信息
        /// <summary>
        /// Backing field of MucInfo. It is set from outside and read only when a group request is
        /// submitted.
        /// </summary>
        MucInfoDTO _MucInfo;
        /// <summary>
        /// 发送邀请信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinOk_Click(object sender, EventArgs e)
        {
            // Any failure while checking the note or starting the thread is logged, and the form
            // stays as it was.
            try
            {
                // Only the trimmed text is validated and sent. The box itself already strips
                // spaces and line breaks as the user types, so this cleanup is a second pass.
                _lastAuthInfo = skinWaterTextBox1.Text.Trim();
                // Any match reported by RegStr blocks the submit and returns focus to the box, so
                // no thread is started.
                if (RegValue.RegStr(_lastAuthInfo))
                {
                    MessageBoxEx.Show("不得含有特殊字符！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    skinWaterTextBox1.Focus();
                    return;
                }
                // Trim has already removed line breaks at the ends, so this loop only removes ones
                // inside the text. For example "ab\r\ncd" becomes "abcd".
                if (_lastAuthInfo.Contains("\r\n"))
                {
                    string[] replaceEnter = {"\r\n"};
                    for (int index = 0; index < replaceEnter.Length; index++)
                    {
                        _lastAuthInfo = _lastAuthInfo.Replace(replaceEnter[index], string.Empty);
                    }
                }

                // An empty note is replaced with "我是" followed by the signed-in user's name, so a
                // request never goes out with a blank message.
                if (_lastAuthInfo == string.Empty)
                {
                    UserInfo userInfo = IMPPManager.Instance.UserInfo;
                    // For example, a signed-in user named 张三 gives the note "我是张三".
                    _lastAuthInfo = "我是" + userInfo.Name;
                }

                // Type 0 means a personal contact request. Any other value is treated as a
                // work-group request and needs _mucRoomVO and _MucInfo to be set first.
                if (_nApplicationType == 0)
                {
                    _threadGetGroupInfo = delegate
                                              {
                                                  sendPersonInviInfo();
                                              };
                }
                else
                {
                    _threadGetGroupInfo = delegate
                                              {
                                                  // Runs on the worker thread started by skinOk_Click.
                                                  // getMucexpansion itself marshals the whole body
                                                  // back onto the UI thread through Invoke, so the
                                                  // thread mainly hands the work off from the click
                                                  // handler.
                                                  try
                                                  {
                                                      getMucexpansion(_mucRoomVO, _MucInfo);
                                                  }
                                                  catch (Exception ex)
                                                  {
                                                      Loger.Error(ex);
                                                  }
                                              };
                }

                // A new thread is started on each click and only the latest one is kept in _star
                // for skinConsole_Click to abort.
                _star = new Thread(_threadGetGroupInfo);
                // A thread created this way is a foreground thread by default.
                _star.Start();
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }
        #endregion

        #region 申请加入工作组（增加用户创建工作组数量的判断）
        /// <summary>
        /// 申请加入工作组（增加用户创建工作组数量的判断）
        /// </summary>
        private void getMucexpansion(MucRoomVO Item,MucInfoDTO mucinfo)
        {
            // Everything below touches controls and adds child controls, so it must run on the UI
            // thread. Each early return still leaves the form in the same closed-off state: OK
            // hidden, cancel relabelled as close, note box cleared.
            Invoke(new Action(delegate
            {
                #region 
                // Expansion entries are optional. When there are none, no refusal or capacity
                // check is made, and only the already-joined test below can stop the request.
                if (mucinfo.mucexpansion != null && mucinfo.mucexpansion.Length > 0)
                {
                    // Read before the loop so that a zero or unparsable MEMBERLIMIT entry can fall
                    // back to this value.
                    int Memberlimit = IMPPManager.Instance.MucManager.DefaultMemberLimit;
                    // The limit starts at the manager's default, so a room with no MEMBERLIMIT
                    // entry is checked against that default.
                    var ChatRoomExtendInfoGet = new ChatRoomExtendInfo(Memberlimit);
                    // Entries are applied in order, so a repeated type keeps the value of its last
                    // entry.
                    for (int j = 0; j < mucinfo.mucexpansion.Length; j++)
                    {
                        ExtendType value;
                        // Type names are matched ignoring case. Unknown types are skipped rather
                        // than failing the whole list.
                        if (Enum.TryParse(mucinfo.mucexpansion[j].type, true, out value))
                        {
                            switch (value)
                            {
                                case ExtendType.IMAGE:
                                    // The portrait value is stored but not read again in this
                                    // method.
                                    ChatRoomExtendInfoGet.Portrait = mucinfo.mucexpansion[j].expansion;
                                    break;
                                case ExtendType.JOININFO:
                                    int joinValueResult = 0;
                                    // A non-numeric value leaves joinValueResult at 0, and that 0
                                    // is cast to GroupAddingMethod as is.
                                    int.TryParse(mucinfo.mucexpansion[j].expansion,out joinValueResult);
                                    // The cast accepts any integer, including ones that are not
                                    // defined members of GroupAddingMethod.
                                    ChatRoomExtendInfoGet.AddingMethodSet = (GroupAddingMethod)joinValueResult;
                                    break;
                                case ExtendType.MEMBERLIMIT:
                                    //人数限制需要参数获取缓存数据中的账户可开工作组数量
                                    int intResult = 0;
                                    int.TryParse(mucinfo.mucexpansion[j].expansion, out intResult);
                                    // A missing, zero or unparsable limit falls back to the
                                    // default. For example, "0" or "abc" gives DefaultMemberLimit,
                                    // while "200" gives 200.
                                    ChatRoomExtendInfoGet.MemberLimit = intResult == 0 ? Memberlimit : intResult;
                                    break;                             
                                default:
                                    break;
                            }
                        }
                    }
                    if (ChatRoomExtendInfoGet != null)
                    {
                        var getAddingMethodSet = ChatRoomExtendInfoGet.AddingMethodSet;
                        // The adding method is compared by its enum name, so renaming the NoAllow
                        // member would silently disable this refusal.
                        if (getAddingMethodSet.ToString() == "NoAllow")
                        {
                            var addInGroupMucexpansionShow = new AddInGroupMucexpansion();
                            // Code 0 is the message used for the NoAllow refusal, and it is added
                            // as a child of the right panel.
                            addInGroupMucexpansionShow.SetMessage(0);
                            // Every result control in this method is placed at the same point,
                            // over the area of the hidden success panel.
                            addInGroupMucexpansionShow.Location = new Point(41, 136);
                            skinPanelright.Controls.Add(addInGroupMucexpansionShow);

                            //改变按钮的显示
                            skinOk.Visible = false;
                            skinConsole.Text = "关闭";
                            skinWaterTextBox1.Enabled = false;
                            skinWaterTextBox1.Clear();
                            skinWaterTextBox1.WaterText = "";
                            return;
                        }

                        //如果该人数大于工作组人数上限，则不让其加入工作组  
                        //工作组登记不超过N个，每个工作组人数不超过N （依据登录对象）
                        if (mucinfo.membership >= ChatRoomExtendInfoGet.MemberLimit)
                        {
                            var addInGroupMucexpansionShow = new AddInGroupMucexpansion();
                            addInGroupMucexpansionShow.SetMessage(3);
                            addInGroupMucexpansionShow.Location = new Point(41, 136);
                            skinPanelright.Controls.Add(addInGroupMucexpansionShow);

                            //改变按钮的显示
                            skinOk.Visible = false;
                            skinConsole.Text = "关闭";
                            skinWaterTextBox1.Enabled = false;
                            skinWaterTextBox1.Clear();
                            skinWaterTextBox1.WaterText = "";
                            return;
                        }
                    }
                }
                // A room already in the local chat list counts as joined unless the ChatRoom found
                // for it reports that it is not the user's own group. If GetChat returns null,
                // isOwnGroup stays true and the request is stopped.
                if (IMPPManager.Instance.MucManager.JidChats.ContainsKey(Item.name))
                {
                    //判断是否不是自己创建的群组，不是自己创建的需判断是否在工作组中
                    bool isOwnGroup = true;
                    // The returned chat is cast to ChatRoom before IsMyOwnGroup is read.
                    ChatRoom chatRoom = (ChatRoom)IMPPManager.Instance.MucManager.GetChat(Item.name);
                    if (chatRoom != null)
                    {
                        isOwnGroup = chatRoom.IsMyOwnGroup;
                    }
                    if (isOwnGroup)
                    {
                        var addInGroupMucexpansionShow = new AddInGroupMucexpansion();
                        // Code 4 marks the already-joined case.
                        addInGroupMucexpansionShow.SetMessage(4);
                        addInGroupMucexpansionShow.Location = new Point(41, 136);
                        skinPanelright.Controls.Add(addInGroupMucexpansionShow);

                        // Unlike the other end states, this branch leaves the note box enabled.
                        skinOk.Visible = false;
                        skinConsole.Text = "关闭";
                        skinWaterTextBox1.Clear();
                        skinWaterTextBox1.WaterText = "";
                        return;
                    }
                }

                List<string> administratorJIDList = new List<string>();
                // An empty administrator array still reaches SendAuth, but with an empty recipient
                // list.
                object[] administratorInfoList = mucinfo.administrator;
                // Each administrator entry is expected to be an object array whose first element
                // is the JID. The authorisation is sent to every administrator in that list.
                for (int index = 0; index < administratorInfoList.Length; index++)
                {
                    // The cast to object[] and the index 0 throw if an entry has another shape.
                    // That exception ends the request before anything is sent.
                    administratorJIDList.Add(((object[])administratorInfoList[index])[0].ToString());
                }

                // Sending happens only after all the refusal, full and already-joined checks have
                // passed.
                GroupAuthManager.GetInstance().SendAuth(administratorJIDList, _lastAuthInfo, Item.name, Item.naturalname);
                var addInGroupMucexpansion = new AddInGroupMucexpansion();

                //已发送添加工作组验证信息
                addInGroupMucexpansion.SetMessage(1);
                addInGroupMucexpansion.Location = new Point(41, 136);
                skinPanelright.Controls.Add(addInGroupMucexpansion);

                // 改变按钮的显示
                skinOk.Visible = false;
                skinConsole.Text = "关闭";
                skinWaterTextBox1.Enabled = false;
                skinWaterTextBox1.Clear();
                skinWaterTextBox1.WaterText = "";
                #endregion
            }));
        }
        #endregion

        #region 关闭窗体
        /// <summary>
        /// Serves both as cancel before a submit and as close after one.
        /// </summary>
        private void skinConsole_Click(object sender, EventArgs e)
        {
            // Aborts the last worker thread if one was started, then closes the form. _star is not
            // cleared here.
            if (_star != null)
            {
                // Only the last thread is aborted, and it does not matter whether it has already
                // finished.
                _star.Abort();
            }

            // Closing the form raises Disposed through the normal form lifecycle when the form is
            // not modal.
            this.Close();
        }
        #endregion

        #region 发送信息内容包含特殊字符的处理
        /// <summary>
        /// Keeps the character counter current and removes spaces and line breaks that get past the
        /// KeyDown filter, such as pasted text.
        /// </summary>
        private void skinWaterTextBox1_TextChanged(object sender, EventArgs e)
        {
            // The counter reads against 50, matching the box's MaxLength of 50.
            skinLabel7.Text = skinWaterTextBox1.Text.Length.ToString() + "/50";

            // Read once, so the check and the cleanup work on the same snapshot.
            string text = skinWaterTextBox1.Text;

            //过滤空格和回车
            if (text.Contains(" ") || text.Contains(Environment.NewLine))
            {
                // Setting Text here raises TextChanged again. The second pass finds no space or
                // newline, so the recursion stops after one step.
                skinWaterTextBox1.Text = RemoveSpaceAndEnter(text);
            }
        }
        #endregion

        #region 去除文本框输入空格或回车内内容
        /// <summary>
        /// For example "a b\r\nc" becomes "abc", and "   " becomes empty.
        /// </summary>
        private string RemoveSpaceAndEnter(string source)
        {
            // Whitespace-only input becomes empty rather than being partly stripped.
            if (string.IsNullOrWhiteSpace(source))
            {
                return string.Empty;
            }

            // Only Environment.NewLine is removed as a pair, so a lone "\n" or "\r" is left in the
            // text.
            return source.Replace(" ", string.Empty).Replace(Environment.NewLine, string.Empty);
        }
        #endregion
       
        #region 屏蔽回车键
        /// <summary>
        /// Stops typed Enter and Space keys. Pasted text still passes and is cleaned by
        /// TextChanged.
        /// </summary>
        private void skinWaterTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            //屏蔽回车空格按键
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
            {
                // SuppressKeyPress also stops the matching KeyPress, so no character is inserted.
                e.SuppressKeyPress = true;
            }
        }
        #endregion
        #region 释放内存
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases toolTip1. Child controls are
            // released by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Disposing through the base class raises the Disposed event handled by
            // AddInGroup_Disposed.
            base.Dispose(disposing);
        }
        #endregion

        #region 自动生成的初始化方法
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddInGroup));
            this.skinPanel1 = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanelright = new IMPP.UI.SkinControl.SkinPanel();
            this.skinPanel2 = new IMPP.UI.SkinControl.SkinPanel();
            this.labIcon = new IMPP.UI.SkinControl.SkinLabel();
            this.labMessage = new IMPP.UI.SkinControl.SkinLabel();
            this.skinWaterTextBox1 = new IMPP.UI.SkinControl.SkinWaterTextBox();
            this.skinLabel7 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinConsole = new IMPP.UI.SkinControl.SkinButton();
            this.skinOk = new IMPP.UI.SkinControl.SkinButton();
            this.skinLabel6 = new IMPP.UI.SkinControl.SkinLabel();
            this.skinPanelleft = new IMPP.UI.SkinControl.SkinPanel();
            this.lblDepartment = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel1 = new IMPP.UI.SkinControl.SkinLabel();
            this.lblDuty = new IMPP.UI.SkinControl.SkinLabel();
            this.lbl_GroupNote = new ToolTipRichTextBox();
            this.skinLabel5 = new IMPP.UI.SkinControl.SkinLabel();
            this.lblOwner = new IMPP.UI.SkinControl.SkinLabel();
            this.skinLabel3 = new IMPP.UI.SkinControl.SkinLabel();
            this.lblGroupNum = new IMPP.UI.SkinControl.SkinLabel();
            this.lblGroupName = new IMPP.UI.SkinControl.SkinLabel();
            this.panelHeadImg = new IMPP.UI.SkinControl.SkinPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.skinPanel1.SuspendLayout();
            this.skinPanelright.SuspendLayout();
            this.skinPanel2.SuspendLayout();
            this.skinPanelleft.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel1.BorderColor = System.Drawing.Color.FromArgb(170,170,170);
            this.skinPanel1.Controls.Add(this.skinPanelright);
            this.skinPanel1.Controls.Add(this.skinPanelleft);
            this.skinPanel1.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Location = new System.Drawing.Point(1, 30);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(455, 325);
            this.skinPanel1.TabIndex = 0;
            // 
            // skinPanelright
            // 
            this.skinPanelright.BackColor = System.Drawing.Color.FromArgb(250,250,250);
            this.skinPanelright.BorderColor = System.Drawing.Color.FromArgb(170,170,170);
            this.skinPanelright.Controls.Add(this.skinPanel2);
            this.skinPanelright.Controls.Add(this.skinWaterTextBox1);
            this.skinPanelright.Controls.Add(this.skinLabel7);
            this.skinPanelright.Controls.Add(this.skinConsole);
            this.skinPanelright.Controls.Add(this.skinOk);
            this.skinPanelright.Controls.Add(this.skinLabel6);
            this.skinPanelright.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanelright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanelright.DownBack = null;
            this.skinPanelright.Location = new System.Drawing.Point(138, 0);
            this.skinPanelright.MouseBack = null;
            this.skinPanelright.Name = "skinPanelright";
            this.skinPanelright.NormlBack = null;
            this.skinPanelright.Radius = 4;
            this.skinPanelright.Size = new System.Drawing.Size(317, 325);
            this.skinPanelright.TabIndex = 1;
            // 
            // skinPanel2
            // 
            this.skinPanel2.BackColor = System.Drawing.Color.FromArgb(214,214,214);
            this.skinPanel2.BorderColor =System.Drawing.Color.FromArgb(214,214,214);
            this.skinPanel2.BorderShowColor = true;
            this.skinPanel2.Controls.Add(this.labIcon);
            this.skinPanel2.Controls.Add(this.labMessage);
            this.skinPanel2.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanel2.DownBack = null;
            this.skinPanel2.Location = new System.Drawing.Point(31, 142);
            this.skinPanel2.MouseBack = null;
            this.skinPanel2.Name = "skinPanel2";
            this.skinPanel2.NormlBack = null;
            this.skinPanel2.RoundStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.skinPanel2.Size = new System.Drawing.Size(260, 40);
            this.skinPanel2.TabIndex = 12;
            this.skinPanel2.Visible = false;
            // 
            // labIcon
            // 
            this.labIcon.BackColor = System.Drawing.Color.Transparent;
            this.labIcon.BorderColor = System.Drawing.Color.White;
            this.labIcon.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labIcon.Image = global::IMPP.Client.Business.ResourceManage.ResManager<System.Drawing.Image>.Resource("receipt_success");
            this.labIcon.Location = new System.Drawing.Point(9, 5);
            this.labIcon.Name = "labIcon";
            this.labIcon.Size = new System.Drawing.Size(33, 34);
            this.labIcon.TabIndex = 11;
            this.labIcon.Text = " ";
            this.labIcon.Visible = false;
            // 
            // labMessage
            // 
            this.labMessage.BackColor = System.Drawing.Color.Transparent;
            this.labMessage.BorderColor = System.Drawing.Color.White;
            this.labMessage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labMessage.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labMessage.Location = new System.Drawing.Point(41, 12);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(212, 27);
            this.labMessage.TabIndex = 10;
            this.labMessage.Text = "您的联系人添加申请已发送成功。";
            this.labMessage.Visible = false;
            // 
            // skinWaterTextBox1
            // 
            this.skinWaterTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.skinWaterTextBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinWaterTextBox1.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.skinWaterTextBox1.Location = new System.Drawing.Point(23, 38);
            this.skinWaterTextBox1.MaxLength = 50;
            this.skinWaterTextBox1.Multiline = true;
            this.skinWaterTextBox1.Name = "skinWaterTextBox1";
            this.skinWaterTextBox1.Size = new System.Drawing.Size(276, 62);
            this.skinWaterTextBox1.TabIndex = 100;
            this.skinWaterTextBox1.WaterColor = System.Drawing.Color.FromArgb(127,127, 127);
            this.skinWaterTextBox1.WaterFontAlign = System.Windows.Forms.TextFormatFlags.Default;
            this.skinWaterTextBox1.WaterText = "我是…";
            this.skinWaterTextBox1.TextChanged += new System.EventHandler(this.skinWaterTextBox1_TextChanged);
            this.skinWaterTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.skinWaterTextBox1_KeyDown);
            // 
            // skinLabel7
            // 
            this.skinLabel7.AutoSize = true;
            this.skinLabel7.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel7.BorderColor = System.Drawing.Color.White;
            this.skinLabel7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel7.Location = new System.Drawing.Point(265, 102);
            this.skinLabel7.Name = "skinLabel7";
            this.skinLabel7.Size = new System.Drawing.Size(34, 17);
            this.skinLabel7.TabIndex = 8;
            this.skinLabel7.Text = "0/50";
            // 
            // skinConsole
            // 
            this.skinConsole.BackColor = System.Drawing.Color.Transparent;
            this.skinConsole.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinConsole.DownBack = ((System.Drawing.Image)(resources.GetObject("skinConsole.DownBack")));
            this.skinConsole.DrawNarrowImage = null;
            this.skinConsole.DrawNarrowText = null;
            this.skinConsole.DrawRightCircle = false;
            this.skinConsole.DrawRightCircleText = null;
            this.skinConsole.DrawType = IMPP.UI.SkinControl.DrawStyle.Middle;
            this.skinConsole.EnableMouse = null;
            this.skinConsole.ForeColor = System.Drawing.Color.FromArgb(51,51,51);
            this.skinConsole.IsShowToolText = false;
            this.skinConsole.IsToolText = null;
            this.skinConsole.Location = new System.Drawing.Point(228, 290);
            this.skinConsole.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinConsole.MouseBack")));
            this.skinConsole.Name = "skinConsole";
            this.skinConsole.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinConsole.NormlBack")));
            this.skinConsole.Size = new System.Drawing.Size(72, 26);
            this.skinConsole.TabIndex = 0;
            this.skinConsole.Text = "取消";
            this.skinConsole.UseCompatibleTextRendering = true;
            this.skinConsole.UseVisualStyleBackColor = false;
            this.skinConsole.Click += new System.EventHandler(this.skinConsole_Click);
            // 
            // skinOk
            // 
            this.skinOk.BackColor = System.Drawing.Color.FromArgb(250,250,250);
            this.skinOk.ButtonsState = IMPP.UI.SkinControl.ButtonsStyleState.all;
            this.skinOk.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinOk.DownBack = ((System.Drawing.Image)(resources.GetObject("skinOk.DownBack")));
            this.skinOk.DrawNarrowImage = null;
            this.skinOk.DrawNarrowText = null;
            this.skinOk.DrawRightCircle = false;
            this.skinOk.DrawRightCircleText = null;
            this.skinOk.DrawType = IMPP.UI.SkinControl.DrawStyle.Middle;
            this.skinOk.EnableMouse = null;
            this.skinOk.ForeColor = System.Drawing.Color.FromArgb(51,51,51);
            this.skinOk.IsShowToolText = false;
            this.skinOk.IsToolText = null;
            this.skinOk.Location = new System.Drawing.Point(149, 290);
            this.skinOk.MouseBack = ((System.Drawing.Image)(resources.GetObject("skinOk.MouseBack")));
            this.skinOk.Name = "skinOk";
            this.skinOk.NormlBack = ((System.Drawing.Image)(resources.GetObject("skinOk.NormlBack")));
            this.skinOk.Size = new System.Drawing.Size(72, 26);
            this.skinOk.TabIndex = 5;
            this.skinOk.Text = "提交";
            this.skinOk.UseCompatibleTextRendering = true;
            this.skinOk.UseVisualStyleBackColor = false;
            this.skinOk.Click += new System.EventHandler(this.skinOk_Click);
            // 
            // skinLabel6
            // 
            this.skinLabel6.AutoSize = true;
            this.skinLabel6.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel6.BorderColor = System.Drawing.Color.White;
            this.skinLabel6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.skinLabel6.ForeColor = System.Drawing.Color.FromArgb(51,51,51);
            this.skinLabel6.Location = new System.Drawing.Point(23, 19);
            this.skinLabel6.Name = "skinLabel6";
            this.skinLabel6.Size = new System.Drawing.Size(92, 17);
            this.skinLabel6.TabIndex = 0;
            this.skinLabel6.Text = "请输入申请信息";
            // 
            // skinPanelleft
            // 
            this.skinPanelleft.BackColor = System.Drawing.Color.FromArgb(232,232,232);
            this.skinPanelleft.BorderColor = System.Drawing.Color.FromArgb(170,170,170);
            this.skinPanelleft.Controls.Add(this.lblDepartment);
            this.skinPanelleft.Controls.Add(this.skinLabel1);
            this.skinPanelleft.Controls.Add(this.lblDuty);
            this.skinPanelleft.Controls.Add(this.lbl_GroupNote);
            this.skinPanelleft.Controls.Add(this.skinLabel5);
            this.skinPanelleft.Controls.Add(this.lblOwner);
            this.skinPanelleft.Controls.Add(this.skinLabel3);
            this.skinPanelleft.Controls.Add(this.lblGroupNum);
            this.skinPanelleft.Controls.Add(this.lblGroupName);
            this.skinPanelleft.Controls.Add(this.panelHeadImg);
            this.skinPanelleft.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.skinPanelleft.Dock = System.Windows.Forms.DockStyle.Left;
            this.skinPanelleft.DownBack = null;
            this.skinPanelleft.Location = new System.Drawing.Point(0, 0);
            this.skinPanelleft.MouseBack = null;
            this.skinPanelleft.Name = "skinPanelleft";
            this.skinPanelleft.NormlBack = null;
            this.skinPanelleft.Size = new System.Drawing.Size(138, 325);
            this.skinPanelleft.TabIndex = 0;
            // 
            // lblDepartment
            // 
            this.lblDepartment.AutoSize = true;
            this.lblDepartment.BackColor = System.Drawing.Color.FromArgb(232,232,232);
            this.lblDepartment.BorderColor = System.Drawing.Color.White;
            this.lblDepartment.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDepartment.ForeColor = System.Drawing.Color.FromArgb(144,144,144);
            this.lblDepartment.Location = new System.Drawing.Point(55, 182);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(32, 17);
            this.lblDepartment.TabIndex = 189;
            this.lblDepartment.Text = "部门";
            this.lblDepartment.Visible = false;
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.ForeColor = System.Drawing.Color.FromArgb(144,144,144);
            this.skinLabel1.Location = new System.Drawing.Point(5, 182);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(44, 17);
            this.skinLabel1.TabIndex = 188;
            this.skinLabel1.Text = "单位：";
            this.skinLabel1.Visible = false;
            // 
            // lblDuty
            // 
            this.lblDuty.AutoSize = true;
            this.lblDuty.BackColor = System.Drawing.Color.FromArgb(232,232,232);
            this.lblDuty.BorderColor = System.Drawing.Color.White;
            this.lblDuty.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDuty.ForeColor = System.Drawing.Color.FromArgb(144,144,144);
            this.lblDuty.Location = new System.Drawing.Point(55, 165);
            this.lblDuty.Name = "lblDuty";
            this.lblDuty.Size = new System.Drawing.Size(32, 17);
            this.lblDuty.TabIndex = 187;
            this.lblDuty.Text = "职务";
            this.lblDuty.Visible = false;
            // 
            // lbl_GroupNote
            // 
            this.lbl_GroupNote.BackColor = System.Drawing.Color.FromArgb(232,232,232);
            this.lbl_GroupNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbl_GroupNote.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_GroupNote.ForeColor = System.Drawing.Color.FromArgb(144,144,144);
            this.lbl_GroupNote.Location = new System.Drawing.Point(8, 186);
            this.lbl_GroupNote.Name = "lbl_GroupNote";
            this.lbl_GroupNote.ReadOnly = true;
            this.lbl_GroupNote.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lbl_GroupNote.Size = new System.Drawing.Size(121, 136);
            this.lbl_GroupNote.TabIndex = 186;
            this.lbl_GroupNote.TabStop = false;
            this.lbl_GroupNote.Text = "这里是简介这里是简介这里是简介这里是简介这里是简介这里是简介这里是简介这里是简介这里是简介";
            // 
            // skinLabel5
            // 
            this.skinLabel5.AutoSize = true;
            this.skinLabel5.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel5.BorderColor = System.Drawing.Color.White;
            this.skinLabel5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.skinLabel5.ForeColor = System.Drawing.Color.FromArgb(144,144,144);
            this.skinLabel5.Location = new System.Drawing.Point(5, 165);
            this.skinLabel5.Name = "skinLabel5";
            this.skinLabel5.Size = new System.Drawing.Size(44, 17);
            this.skinLabel5.TabIndex = 185;
            this.skinLabel5.Text = "简介：";
            // 
            // lblOwner
            // 
            this.lblOwner.AutoSize = true;
            this.lblOwner.BackColor = System.Drawing.Color.Transparent;
            this.lblOwner.BorderColor = System.Drawing.Color.White;
            this.lblOwner.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblOwner.ForeColor = System.Drawing.Color.FromArgb(34,104,185);
            this.lblOwner.Location = new System.Drawing.Point(55, 148);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(44, 17);
            this.lblOwner.TabIndex = 184;
            this.lblOwner.Text = "王小明";
            // 
            // skinLabel3
            // 
            this.skinLabel3.AutoSize = true;
            this.skinLabel3.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel3.BorderColor = System.Drawing.Color.White;
            this.skinLabel3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.skinLabel3.ForeColor = System.Drawing.Color.FromArgb(144,144,144);
            this.skinLabel3.Location = new System.Drawing.Point(5, 148);
            this.skinLabel3.Name = "skinLabel3";
            this.skinLabel3.Size = new System.Drawing.Size(56, 17);
            this.skinLabel3.TabIndex = 183;
            this.skinLabel3.Text = "所有者：";
            // 
            // lblGroupNum
            // 
            this.lblGroupNum.BackColor = System.Drawing.Color.Transparent;
            this.lblGroupNum.BorderColor = System.Drawing.Color.White;
            this.lblGroupNum.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGroupNum.Location = new System.Drawing.Point(6, 108);
            this.lblGroupNum.Name = "lblGroupNum";
            this.lblGroupNum.Size = new System.Drawing.Size(118, 17);
            this.lblGroupNum.TabIndex = 182;
            this.lblGroupNum.Text = "123456789123451";
            this.lblGroupNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGroupName
            // 
            this.lblGroupName.BackColor = System.Drawing.Color.Transparent;
            this.lblGroupName.BorderColor = System.Drawing.Color.White;
            this.lblGroupName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGroupName.Location = new System.Drawing.Point(15, 91);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(101, 17);
            this.lblGroupName.TabIndex = 181;
            this.lblGroupName.Text = "吃神马工作组";
            this.lblGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelHeadImg
            // 
            this.panelHeadImg.BackColor = System.Drawing.Color.Transparent;
            this.panelHeadImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panelHeadImg.BorderColor = System.Drawing.Color.FromArgb(170,170,170);
            this.panelHeadImg.ControlState = IMPP.UI.SkinClass.ControlState.Normal;
            this.panelHeadImg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelHeadImg.DownBack = null;
            this.panelHeadImg.Location = new System.Drawing.Point(27, 17);
            this.panelHeadImg.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeadImg.MouseBack = null;
            this.panelHeadImg.Name = "panelHeadImg";
            this.panelHeadImg.NormlBack = null;
            this.panelHeadImg.Radius = 4;
            this.panelHeadImg.RoundStyle = IMPP.UI.SkinClass.RoundStyle.All;
            this.panelHeadImg.Size = new System.Drawing.Size(72, 72);
            this.panelHeadImg.TabIndex = 180;
            // 
            // AddInGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(457, 356);
            this.Controls.Add(this.skinPanel1);
            this.MaximizeBox = false;
            this.Name = "AddInGroup";
            this.ShowBorder = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "申请加入工作组";
            this.skinPanel1.ResumeLayout(false);
            this.skinPanelright.ResumeLayout(false);
            this.skinPanelright.PerformLayout();
            this.skinPanel2.ResumeLayout(false);
            this.skinPanelleft.ResumeLayout(false);
            this.skinPanelleft.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container created in InitializeComponent for non-visual parts such as toolTip1.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private IMPP.UI.SkinControl.SkinPanel skinPanel1;
        private IMPP.UI.SkinControl.SkinPanel skinPanelright;
        private IMPP.UI.SkinControl.SkinPanel skinPanelleft;
        private IMPP.UI.SkinControl.SkinPanel panelHeadImg;
        private IMPP.UI.SkinControl.SkinLabel skinLabel5;
        private IMPP.UI.SkinControl.SkinLabel lblOwner;
        private IMPP.UI.SkinControl.SkinLabel skinLabel3;
        private IMPP.UI.SkinControl.SkinLabel lblGroupNum;
        private IMPP.UI.SkinControl.SkinLabel lblGroupName;
        /// <summary>
        /// A read-only rich text box without border or scroll bars, used as a multi-line label for
        /// the description or the unit.
        /// </summary>
        private ToolTipRichTextBox lbl_GroupNote;
        private IMPP.UI.SkinControl.SkinLabel skinLabel6;
        private IMPP.UI.SkinControl.SkinButton skinConsole;
        private IMPP.UI.SkinControl.SkinButton skinOk;
        private IMPP.UI.SkinControl.SkinLabel skinLabel7;
        /// <summary>
        /// The 50-character MaxLength set in the designer is the limit shown by the counter label.
        /// </summary>
        private IMPP.UI.SkinControl.SkinWaterTextBox skinWaterTextBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private IMPP.UI.SkinControl.SkinLabel lblDuty;
        private IMPP.UI.SkinControl.SkinLabel skinLabel1;
        private IMPP.UI.SkinControl.SkinLabel lblDepartment;
        private IMPP.UI.SkinControl.SkinLabel labMessage;
        private IMPP.UI.SkinControl.SkinLabel labIcon;
        /// <summary>
        /// The success panel, hidden until sendPersonInviInfo shows it together with its icon and
        /// message labels.
        /// </summary>
        private IMPP.UI.SkinControl.SkinPanel skinPanel2;
    }
}
