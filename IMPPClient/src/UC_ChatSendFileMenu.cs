/*
 * Drop-down toolbar button that turns a user's file choice into a FileSelected event. Its three
 * items are "send file", which opens a file dialog, and two submenus of recently used files and
 * folders, which are filled from RecentlyFileHelper the first time the mouse enters them. The
 * dialog paths, started by "send file" or a recent folder, go through SendFile; it refuses while
 * the parent form's send box is disabled and rejects the whole choice if any file name contains a
 * sensitive word. Every path ends in OnRaiseFileSelected, which drops null input and selections
 * that UIHelper.IsBlackListFile flags before notifying subscribers.
 */
using IMPP.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.ShowTip.WinForm;
using IMPP.UI.SkinControl;
using com.vision.smack;
using System.Linq;
using IMPP.Client.Framework.Utils;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.Client.control.ContextMenu;
using IMPP.Client.Business.ChatManager.WorkGroup;
using IMPP.Client.utils;
using System.IO;

namespace IMPP.Client
{
    public class UC_ChatSendFileMenu : ToolStripDropDownButton
    {
        /// <summary>
        /// 选择文件成功
        /// </summary>
        public event FileSelectedHandler FileSelected;
        public delegate void FileSelectedHandler(string[] selectedFiles);
        
        /// <summary>
        /// 选择委派
        /// </summary>
        /// <param name="fileNames"></param>
        private void OnRaiseFileSelected(string[] fileNames)
        {
            // A null array (nothing chosen) raises nothing; when the blacklist check returns true
            // for the array, the whole selection is discarded silently, not just the matching
            // files.
            if (null != fileNames)
            {
                if (UIHelper.IsBlackListFile(fileNames))
                {
                    return;
                }
                // The event field is null when no one has subscribed, so it must be checked before
                // invoking.
                if (FileSelected != null)
                {
                    FileSelected(fileNames);
                }
            }
        }

        /// <summary>
        /// 最近使用文件菜单
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemRecentFile = new ToolStripMenuItem();
        /// <summary>
        /// 最近使用文件夹菜单
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemRecentFolder = new ToolStripMenuItem();
        /// <summary>
        /// 发送文件菜单
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemSendFile = new ToolStripMenuItem();
        /// <summary>
        /// Optional owner form; when it is null the "send box disabled" guard in SendFile and
        /// itemRecentFile_Click is skipped and files can always be chosen.
        /// </summary>
        public frmReserveChatRoom frmParent{get;set;}
        public UC_ChatSendFileMenu()
            : base()
        {
            // The three menu items are only configured here; their order in the menu comes from
            // the AddRange call below.
            this.toolStripMenuItemSendFile.Name = "toolStripMenuItemSendFile";
            this.toolStripMenuItemSendFile.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemSendFile.Text = "发送文件";
            this.toolStripMenuItemSendFile.Click += new System.EventHandler(this.toolStripMenuItemSendFile_Click);
            //
            this.toolStripMenuItemRecentFile.Name = "toolStripMenuItemRecentFile";
            this.toolStripMenuItemRecentFile.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemRecentFile.Text = "最近使用文件";
            this.toolStripMenuItemRecentFile.MouseEnter += new EventHandler(toolStripMenuItemRecentFile_MouseEnter);
            //
            this.toolStripMenuItemRecentFolder.Name = "toolStripMenuItemRecentFolder";
            this.toolStripMenuItemRecentFolder.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemRecentFolder.Text = "最近使用文件夹";
            this.toolStripMenuItemRecentFolder.MouseEnter += new EventHandler(toolStripMenuItemRecentFolder_MouseEnter);
            //
            this.AutoSize = false;
            this.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            // Menu order is send file, recent files, recent folders.
            base.DropDownItems.AddRange(new ToolStripItem[] {
															    this.toolStripMenuItemSendFile,
															    this.toolStripMenuItemRecentFile, 
															    this.toolStripMenuItemRecentFolder
														    });
            this.Image = ResManager<Image>.Resource("tool_File_Default");
            this.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ImageTransparentColor = Color.Magenta;
            this.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.Size = new System.Drawing.Size(45, 31);
            this.Text = "发送文件";
            this.ToolTipText = "更多功能";
        }

        private void toolStripMenuItemRecentFolder_MouseEnter(object sender, EventArgs e)
        {
            // The submenu is built only while it is empty, so the first hover builds it and later
            // hovers reuse it; this class never clears it.
            if (toolStripMenuItemRecentFolder.DropDownItems.Count < 1)
            {
                if (RecentlyFileHelper.Dirs != null)
                {
                    List<string> fullpaths = new List<string>();
                    foreach (string fullpath in RecentlyFileHelper.Dirs)
                    {
                        // Blank entries and repeated paths are skipped; fullpaths remembers what
                        // was already added, so Dirs of ["D:\a", "D:\a", ""] yields a single item.
                        if (string.IsNullOrWhiteSpace(fullpath) == false && !fullpaths.Exists(p => p == fullpath))
                        {
                            string displayName = UtilsText.CapturePersonName(fullpath);
                            ToolStripMenuItem tsmi = new ToolStripMenuItem(displayName);
                            // The full path goes into Tag for the click handler and into the
                            // tooltip, while the visible text is the shortened form from
                            // CapturePersonName.
                            tsmi.Tag = fullpath;
                            tsmi.ToolTipText = fullpath;
                            tsmi.Click += new EventHandler(itemRecentFolder_Click);
                            toolStripMenuItemRecentFolder.DropDownItems.Add(tsmi);
                            fullpaths.Add(fullpath);
                        }
                    }
                    fullpaths = null;
                }
                // Called after each build, including when Dirs was null.
                RecentlyFileHelper.InitRecentlyFiles();
            }
        }

        private void toolStripMenuItemRecentFile_MouseEnter(object sender, EventArgs e)
        {
            // Same lazy build as the folder submenu: only populated while it has no items.
            if (toolStripMenuItemRecentFile.DropDownItems.Count < 1)
            {
                if (RecentlyFileHelper.Files != null)
                {
                    foreach (string fullpath in RecentlyFileHelper.Files)
                    {
                        string displayName = Path.GetFileName(fullpath);
                        // A path whose file-name part is blank, such as one ending in a separator,
                        // gets no menu item.
                        if (string.IsNullOrWhiteSpace(displayName) == false)
                        {
                            string firstName = UtilsText.CaptureFileName(displayName, 30, false);
                            string extension = Path.GetExtension(displayName);
                            string lastName = Path.GetFileNameWithoutExtension(fullpath);
                            // When the 30-limit shortened name differs from the name without
                            // extension, the label is rebuilt as shortened text + last two
                            // characters of the name + extension; e.g. name "budget_2_v7" and
                            // extension ".xlsx" give shortened text + "v7.xlsx".
                            if (firstName != lastName)
                            {
                                firstName += lastName.Substring(lastName.Length - 2, 2);
                                firstName += extension;
                                displayName = firstName;
                            }
                            ToolStripMenuItem tsmi = new ToolStripMenuItem(displayName);
                            tsmi.Tag = fullpath;
                            tsmi.ToolTipText = fullpath;
                            tsmi.Click += new EventHandler(itemRecentFile_Click);
                            toolStripMenuItemRecentFile.DropDownItems.Add(tsmi);
                        }
                    }
                }
                RecentlyFileHelper.InitRecentlyFiles();
            }
        }

        private void toolStripMenuItemSendFile_Click(object sender, EventArgs e)
        {
            // A null initial directory leaves the starting folder to UIHelper.OpenFile.
            SendFile(null);
        }

        private void itemRecentFolder_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            // Opens the file dialog in the clicked recent folder, read back from the item's Tag.
            SendFile(tsmi.Tag as string);
        }

        /// <summary>
        /// Checks run in order: parent send box enabled, dialog not cancelled, no sensitive word in
        /// any file name; only then is the selection raised.
        /// </summary>
        private void SendFile(string initDir)
        {
            //订单会话中，解码中，编码中不能发送文件
            if ((frmParent != null) && ((frmParent.BaseRtbSendMessage != null) && (!frmParent.BaseRtbSendMessage.Enabled)))
            {
                return;
            }
            string[] fileNames = UIHelper.OpenFile("所有文件(*.*)|*.*", initDir, true, "请选择文件", 0);
            // A null or empty result is treated as a cancelled dialog.
            if (fileNames == null || fileNames.Length == 0)
            {
                return;
            }
            
            //判断文件中包含敏感词
            foreach (string fileItem in fileNames)
            {
                // Only the file name, not the directory part, is checked; the first hit shows a
                // warning and abandons every file in the selection.
                string fileName = Path.GetFileName(fileItem);
                var resultItem = IsContainSensitive(fileName);
                if (resultItem.Item1)
                {
                    var msgItem = string.Format("文件名：“{0}”中包含敏感词“{1}”,请重新选择文件！", fileName, resultItem.Item2);
                    //提示用户文件名中包含了敏感词读，请重新选择文件
                    MessageBoxEx.Show(msgItem, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            OnRaiseFileSelected(fileNames);
        }

        //文件名中包含敏感词的判断判断
        private Tuple<bool, string> IsContainSensitive(string fileName)
        {
            //中文逗号分割符
            char chrSplit = '，';
            //敏感词检测
            var resultCheck = KeywordsManager.CheckContent(fileName);
            // Surrounding spaces and trailing full-width commas are removed, so a result like
            // "词A，词B，" becomes "词A，词B" for the message.
            resultCheck = resultCheck.Trim().TrimEnd(chrSplit);
            var result = new Tuple<bool, string>(false, string.Empty);
                
            // Any non-empty remainder counts as a hit and is returned as the matched words; an
            // empty one yields (false, empty).
            if (resultCheck.Length > 0)
            {
                result = new Tuple<bool, string>(true, resultCheck);
            }
            return result;
        }

        private void itemRecentFile_Click(object sender, EventArgs e)
        {
            //订单会话中，解码中，编码中不能发送文件
            if ((frmParent != null) && ((frmParent.BaseRtbSendMessage != null) && (!frmParent.BaseRtbSendMessage.Enabled)))
            {
                // Same send-box guard as SendFile, because this path bypasses it.
                return;
            }
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            string fullpath = (string)tsmi.Tag;
            // A recent file skips both the dialog and the sensitive-word check and goes straight
            // to the blacklist check as a one-element array.
            OnRaiseFileSelected(new string[] { fullpath });
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Adds nothing; painting is left entirely to the base button.
            base.OnPaint(e);
        }
    }
}
