/*
 * Turns robot messages, received as dynamic JSON, into MsgInfo models and renders them into a chat
 * rich text box as a header line followed by a menu, alarm or result control. A "getcmd" message
 * names a file by URL. If a file with that name already sits in the robot JSON folder, it is read
 * and shown at once. Otherwise a single BackgroundWorker downloads it, shows it on completion and
 * clears other files from the folder. ShowJson reads the UInfo and XmpMeg properties, so callers
 * set them before passing a message in.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using RalreRio;
using com.vision.smack;
using com.vision.smack.packet;
using IMPP.Client.Business.RosterRemarks;
using IMPP.Common;
using IMPP.Helper.Config;
using IMPP.Helper.Utils;
using IMPP.ServiceBase.ModelBase.FileServiceBase;
using IMPP.Client.utils;
using Utilities.Lib.Base.NLog;

namespace IMPP.Client.Controls.Robot
{
    public class RobotHelper
    {
        #region 单例实体

        /// <summary>
        /// Created on the first GetInstance call and returned on every later call.
        /// </summary>
        private static RobotHelper _instance;

        /// <summary>
        /// Box and chat for the download now running; set just before RunWorkerAsync and read by
        /// the completion handler to know where to render.
        /// </summary>
        private ChatRichTextBox _rtbBox;
        private P2PChat _chat;

        #endregion

        /// <summary>
        /// Supplies the time shown in the header line ShowJson writes; must be set before any
        /// message is shown.
        /// </summary>
        public XmppMessage XmpMeg { get; set; }

        /// <summary>
        /// Its Name, passed through the roster remarks lookup, becomes the sender name in that
        /// header.
        /// </summary>
        public UserInfo UInfo { get; set; }

        public static Boolean AuthorityFlag = false;

        public RobotHelper()
        {
            // Field initializers run before the constructor body, so _bgwDownFile already exists
            // when the handlers are attached.
            _bgwDownFile.DoWork += _bgwDownFile_DoWork;
            _bgwDownFile.RunWorkerCompleted += _bgwDownFile_RunWorkerCompleted;
        }

        private BackgroundWorker _bgwDownFile = new BackgroundWorker();

        /// <summary>
        /// Each entry holds the file URL plus the box and chat where its content should appear, in
        /// arrival order.
        /// </summary>
        private readonly Queue<Tuple<string, ChatRichTextBox, P2PChat>> _pendingDownloads = new Queue<Tuple<string, ChatRichTextBox, P2PChat>>();

        private void _bgwDownFile_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; the argument is the file URL, whose last segment names the
            // local file while "file" plus the whole URL is sent as the remote name.
            if (e.Argument != null)
            {
                var strArgu = e.Argument.ToString();
                var fileName = GetRobotFileName(strArgu);
                if (fileName == null)
                {
                    // An empty result makes the completion handler's File.Exists check false, so
                    // nothing is shown or deleted.
                    e.Result = string.Empty;
                    return;
                }
                var path = ConfigPath.User.RobotJsonPath + fileName;

                var domain = IMPPManager.Instance.UserInfo.Domain;
                // Server address and port come from the current user's domain; the port is
                // converted to a 16-bit value.
                var dstInfo = Config.GetDownloadAddressAndPort(domain);
                FileDownPara fDConfig = new FileDownPara(dstInfo.Item1, Convert.ToUInt16(dstInfo.Item2), null, path
                    , "file" + strArgu, 4096, 3600000, 0L, null);
                IMPPManager.Instance.Service.FileTransfer.FileDownload(fDConfig);

                // The local path is returned whether or not the download wrote it; the completion
                // handler checks that the file exists.
                e.Result = path;
            }
        }

        private void _bgwDownFile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reading e.Result when Error is set throws, which is why the result is only used in
            // the else branch; a DoWork exception is just logged.
            if (e.Error != null)
            {
                Loger.Error(e.Error);
            }
            else if (File.Exists(e.Result.ToString()))
            {
                var sr = new StreamReader(e.Result.ToString());
                var strJson = sr.ReadToEnd();
                sr.Close();
                if (!string.IsNullOrWhiteSpace(strJson))
                {
                    var model = BuildModelByJson(strJson);
                    // Uses the box and chat stored when the download started; queued downloads
                    // start only after this runs.
                    ShowJson(model, _rtbBox, _chat);
                }

                // Keeps only files whose names contain the first 14 characters of this file's
                // name.
                DeleteOldFile(e.Result.ToString());
            }

            // Runs after success and failure alike, so one failed download does not stall the
            // queued requests.
            if (_pendingDownloads.Count > 0)
            {
                var next = _pendingDownloads.Dequeue();
                _rtbBox = next.Item2;
                _chat = next.Item3;
                _bgwDownFile.RunWorkerAsync(next.Item1);
            }
        }

        public static RobotHelper GetInstance()
        {
            if (_instance == null)
            {
                _instance = new RobotHelper();
            }

            return _instance;
        }

        public void CreateRobotMsg(dynamic json, ChatRichTextBox rtbBox, Boolean flag, P2PChat chat)
        {
            var model = new MsgInfo();
            // msgtype is cast to String before comparing, so the check is an exact, case-sensitive
            // match on "getcmd".
            if (((String)json.msgtype).Equals("getcmd"))
            {
                String url = json.filepath;
                if (!Directory.Exists(ConfigPath.User.RobotJsonPath))
                {
                    Directory.CreateDirectory(ConfigPath.User.RobotJsonPath);
                }

                // A filepath such as "a/b/menu.json" yields "menu.json"; a URL with no slash, or
                // one ending in a slash, yields no name and nothing happens.
                var lastIndex = url.LastIndexOf("/");
                var fileName = lastIndex != -1 ? GetRobotFileName(url) : null;
                if (fileName != null)
                {
                    // The local copy is keyed only by its name, so a later URL with the same last
                    // segment reuses it without downloading.
                    var path = ConfigPath.User.RobotJsonPath + fileName;
                    if (File.Exists(path))
                    {
                        var sr = new StreamReader(path);
                        var strJson = sr.ReadToEnd();
                        sr.Close();
                        if (!string.IsNullOrWhiteSpace(strJson))
                        {
                            model = BuildModelByJson(strJson);
                            ShowJson(model, rtbBox, chat);
                        }
                    }
                    else
                    {
                        // A getcmd arriving while a previous download is still running is queued
                        // and started when that download completes.
                        if (_bgwDownFile.IsBusy)
                        {
                            _pendingDownloads.Enqueue(Tuple.Create(url, rtbBox, chat));
                        }
                        else
                        {
                            _rtbBox = rtbBox;
                            _chat = chat;
                            _bgwDownFile.RunWorkerAsync(url);
                        }
                    }
                }

            }
            else
            {
                // Other message types carry all their fields in the incoming object, so it is
                // mapped directly with no file access.
                model = BuildModelByJson(string.Empty, json);
                ShowJson(model, rtbBox, chat);
            }
        }

        /// <summary>
        /// Takes the text after the last slash, or the whole string when there is none, and rejects
        /// empty, ".", ".." or names with invalid file-name characters, so appending the result to
        /// the robot folder path names a file directly inside that folder.
        /// </summary>
        private static string GetRobotFileName(string url)
        {
            var name = url.Substring(url.LastIndexOf("/") + 1);
            if (name.Length == 0 || name == "." || name == ".." || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return null;
            }

            return name;
        }

        /// <summary>
        /// Reads from strJson only when dyJson is null. Advice, Content, ListAlarmCmds and ListCmds
        /// are always created, left empty when their keys are absent, and each alarmcmds and cmds
        /// entry is copied field by field.
        /// </summary>
        private MsgInfo BuildModelByJson(String strJson, dynamic dyJson = null)
        {
            var model = new MsgInfo();

            var dynamic = dyJson == null ? JSON.DynamicParse(strJson) : dyJson;

            var adviceList = dynamic.advice;

            model.Advice = new List<String>();
            if (adviceList != null)
            {
                foreach (var str in adviceList)
                {
                    model.Advice.Add(str);
                }
            }

            model.AlarmID = dynamic.alarmid;

            model.CmdTitle = dynamic.cmdtitle;
            model.FilePath = dynamic.filepath;

            var ContentList = dynamic.content;
            model.Content = new List<String>();
            if (ContentList != null)
            {

                foreach (var str in ContentList)
                {
                    model.Content.Add(str);
                }
            }

            var listAlarmCmds = dynamic.alarmcmds;
            model.ListAlarmCmds = new List<Alarm_Cmds>();

            if (listAlarmCmds != null)
            {
                foreach (var dyAlarmCmds in listAlarmCmds)
                {
                    var alarmCmds = new Alarm_Cmds();
                    alarmCmds.Alarm_CmdsName = dyAlarmCmds.name;
                    alarmCmds.Alarm_CmdsSn = dyAlarmCmds.sn;
                    alarmCmds.Alarm_CmdsType = dyAlarmCmds.type;
                    alarmCmds.Alarm_CmdsValue = dyAlarmCmds.value;
                    alarmCmds.Alarm_Unit = dyAlarmCmds.unit;
                    model.ListAlarmCmds.Add(alarmCmds);
                }
            }

            var listCmds = dynamic.cmds;
            model.ListCmds = new List<Cmds>();

            if (listCmds != null)
            {
                foreach (var dynaCmds in listCmds)
                {
                    var cmds = new Cmds();
                    cmds.CmdsID = dynaCmds.id;
                    cmds.CmdsName = dynaCmds.name;
                    cmds.CmdsPid = dynaCmds.pid;
                    cmds.CmdsSn = dynaCmds.sn;
                    cmds.CmdsType = dynaCmds.type;
                    model.ListCmds.Add(cmds);
                }
            }

            model.MsgType = dynamic.msgtype;
            model.RootID = dynamic.rootid;
            model.Title = dynamic.title;

            return model;
        }

        /// <summary>
        /// Splits at the last backslash and ignores paths without one. For "menu_alpha_1234.json"
        /// the key is "menu_alpha_123", and every other file in the directory whose name lacks it
        /// is deleted. A name shorter than 14 characters makes Substring throw; the catch logs it
        /// and nothing is deleted.
        /// </summary>
        public static void DeleteOldFile(string filePath)
        {
            try
            {
                var index = filePath.LastIndexOf("\\");
                if (index != -1)
                {
                    var strDirPath = filePath.Substring(0, index);
                    var strFileName = filePath.Substring(index + 1);
                    strFileName = strFileName.Substring(0, 14);

                    if (Directory.Exists(strDirPath))
                    {
                        var directory = new DirectoryInfo(strDirPath);
                        foreach (var file in directory.GetFiles())
                        {
                            if (!file.Name.Contains(strFileName))
                            {
                                File.Delete(Path.Combine(strDirPath, file.Name));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }

        /// <summary>
        /// Moves the caret to the end and appends a header of sender name and message time in the
        /// configured colour at indent 0. It then inserts one control chosen by MsgType at indent
        /// 10, followed by a newline. An unmatched MsgType writes only the header and the blank
        /// line.
        /// </summary>
        private void ShowJson(MsgInfo mInfo, ChatRichTextBox rtbBox, P2PChat chat)
        {
            rtbBox.SelectionStart = (rtbBox.Text).Length;
            var userNameColor = ConfigSystemManager.ChatForm_UserName_Color;
            var DstString = RosterRemarksManager.GetSubStringRosterRemarks(string.Empty, UInfo.Name) + " " + UtilsDateTime.getDTime(XmpMeg.Time) + Environment.NewLine;
            rtbBox.SelectionColor = userNameColor;
            rtbBox.SelectionFont = new Font("微软雅黑", 9);
            rtbBox.SelectionIndent = 0;
            rtbBox.AppendText(DstString);

            rtbBox.SelectionIndent = 10;
            switch (mInfo.MsgType)
            {
                case "getcmd":
                    var uQcMenu = new UCMenu();
                    rtbBox.InsertControl(uQcMenu);
                    uQcMenu.MInfo = mInfo;
                    uQcMenu.Chat = chat;
                    break;
                case "warning":
                    var uQcAlarm = new UCAlarm();
                    rtbBox.InsertControl(uQcAlarm);
                    uQcAlarm.Chat = chat;

                    uQcAlarm.MInfo = mInfo;
                    break;
                case "result":
                    // The result control gets no chat reference, unlike the menu and alarm
                    // controls.
                    var uQcResult = new UCResult();
                    rtbBox.InsertControl(uQcResult);
                    uQcResult.MInfo = mInfo;
                    break;
            }
            rtbBox.AppendText(Environment.NewLine);
            // Indent is reset so text appended to the box later starts at the left margin.
            rtbBox.SelectionIndent = 0;
        }
    }
}
