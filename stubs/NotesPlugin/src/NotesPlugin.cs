// Stand-in for an app of the store: the notes plug-in. Its window opens the app's page (parameter "url") in the
// client's browser control, runs the page's summary() through the render process and shows the answer; the app
// server's messages are listed in the window and counted as unread.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Cef4CSharp.EventArgs;
using IMPP.Cef4CSharp.Win;
using IMPP.Common;
using IMPP.Interface;
using IMPP.UI;

namespace Plugins.Notes
{
    public class NotesPlugin : AbsPlugin
    {
        private readonly List<string> _messages = new List<string>();
        private FrmNotes _form;

        public override PluginReturnValue fnInit(UserInfo pLocalUserInfo)
        {
            return new PluginReturnValue(PluginReturnValue.ReturnValue.OK, "OK");
        }

        public override void fnDestroy()
        {
            if (_form != null) _form.Dispose();
        }

        public override CCSkinMain DoMainToolBarAction(string pSelfCmd)
        {
            if (_form == null || _form.IsDisposed)
            {
                string url = null;
                if (Extends != null) Extends.TryGetValue("url", out url);
                _form = new FrmNotes(url, LocalUserInfo == null ? "" : LocalUserInfo.Name, _messages);
            }
            return _form;
        }

        public override void MessageArrived(string pMessage)
        {
            lock (_messages) _messages.Add(pMessage);
            NotifyMessageCount(_messages.Count);
            if (_form != null && !_form.IsDisposed && _form.IsHandleCreated)
                _form.BeginInvoke(new Action(() => _form.AddMessage(pMessage)));
        }

        public override CCSkinMain DoUserAction(string pSelfCmd, UserInfo pUserInfoSelected) { return null; }

        public override CCSkinMain DoGroupAction(string pSelfCmd, UserInfo[] pUserInfoListSelected) { return null; }

        public override CCSkinMain DoNotifyAction(string pSelfCmd, PluginMessage pPluginMessage) { return DoMainToolBarAction(pSelfCmd); }

        public override CCSkinMain LoadTodoFrm(string pSelfCmd) { return null; }

        public override CCSkinMain DoFileAction(string pSelfCmd, string[] pFilePaths) { return null; }

        public override CCSkinMain DoMessageAction(string pSelfCmd, string pMessage) { return null; }

        public override CCSkinMain DoFileAndMessageAction(string pSelfCmd, string pMessage, string[] pFilePaths) { return null; }
    }

    /// <summary>The app's window: its page, the answer of the page's script, and the app server's messages.</summary>
    public class FrmNotes : CCSkinMain
    {
        private readonly WinCefBrowser _browser = new WinCefBrowser { Dock = DockStyle.Fill };
        private readonly Label _summary = new Label { Dock = DockStyle.Top, Height = 24, Name = "lblSummary" };
        private readonly ListBox _messages = new ListBox { Dock = DockStyle.Bottom, Height = 80, Name = "lstMessages" };
        private readonly string _userName;

        public FrmNotes(string url, string userName, List<string> messages)
        {
            _userName = userName;
            Text = "便签";
            Size = new Size(600, 420);
            Controls.Add(_browser);
            Controls.Add(_summary);
            Controls.Add(_messages);
            lock (messages) _messages.Items.AddRange(messages.ToArray());
            _browser.LoadEnd += Browser_LoadEnd;
            _browser.ProcessMessageReceived += Browser_ProcessMessageReceived;
            if (!string.IsNullOrEmpty(url)) _browser.NavigateTo(url);
        }

        public void AddMessage(string message)
        {
            _messages.Items.Add(message);
        }

        private void Browser_LoadEnd(object sender, LoadEndEventArgs e)
        {
            if (e.HttpStatusCode == 200)
                _browser.ExecuteJS("summary('" + _userName.Replace("\\", "\\\\").Replace("'", "\\'") + "')");
            else
                _summary.Text = "页面打不开：" + e.HttpStatusCode;
        }

        private void Browser_ProcessMessageReceived(object sender, ProcessMessageEventArgs e)
        {
            if (e.Message.Name == "JavascriptExecutedResult" || e.Message.Name == "Exception")
                _summary.Text = e.Message.Arguments.GetString(0);
        }
    }
}
