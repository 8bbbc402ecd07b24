using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IMPP.Client.Business.MessageManage.Classes;
using IMPP.Model.ChatRecord;
using IMPP.UI;
using IMPP.UI.SkinControl;
using Xunit;

namespace IMPP.Tests
{
    /// <summary>
    /// IMPP.UI: the contact list (ChatListBox groups and entries: add, find, open/close, select, double-click,
    /// sort by status, scroll) and MessageBoxEx returning the button pressed. Needs a display (Xvfb).
    /// </summary>
    public class UITests
    {
        /// <summary>Drives the list with the mouse the way its subclasses in the client do (OnMouseDown, OnMouseDoubleClick).</summary>
        private sealed class ContactList : ChatListBox
        {
            public void Press(Point p, MouseButtons button = MouseButtons.Left)
            {
                OnMouseDown(new MouseEventArgs(button, 1, p.X, p.Y, 0));
                OnMouseUp(new MouseEventArgs(button, 1, p.X, p.Y, 0));
            }

            public void Drag(Point from, Point to)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }

            public void DoubleClickAt(Point p)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0));
                OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0));
            }
        }

        private static Point Centre(Rectangle bounds, int scroll = 0)
        {
            return new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2 - scroll);
        }

        private static ContactList TwoGroups()
        {
            ContactList list = new ContactList { Size = new Size(220, 400) };
            ChatListItem friends = new ChatListItem { Text = "我的联系人", IsOpen = true };
            friends.SubItems.Add(new ChatListSubItem("alice", "Alice", "hello") { OnlyGuid = "alice@im", Status = ChatListSubItem.UserStatus.Online });
            friends.SubItems.Add(new ChatListSubItem("bob", "Bob", "") { OnlyGuid = "bob@im", Status = ChatListSubItem.UserStatus.Offline });
            ChatListItem recent = new ChatListItem { Text = "最近联系人" };
            recent.SubItems.Add(new ChatListSubItem("bob", "Bob", "") { OnlyGuid = "bob@im" });
            list.Items.AddRange(new[] { friends, recent });
            return list;
        }

        [Fact]
        public void ChatListBox_AddsFindsSelectsAndDoubleClicksTheEntryUnderTheMouse()
        {
            using (ContactList list = TwoGroups())
            {
                ChatListItem friends = list.GetChatListItemByText("我的联系人");
                Assert.Same(list, friends.OwnerChatListBox);
                Assert.Equal(2, list.GetSubItemsByOnlyGuid("bob@im").Length);
                ChatListSubItem bob = friends.SubItems[1];
                Assert.Same(friends, bob.OwnerListItem);

                ChatListSubItem clicked = null;
                list.MouseDoubleClick += (s, e) => clicked = list.SelectSubItem;
                list.DoubleClickAt(Centre(bob.Bounds));
                Assert.Same(bob, clicked);
                Assert.Same(friends, list.SelectItem);

                // removing the selected entry clears the selection
                friends.SubItems.Remove(bob);
                Assert.Null(list.SelectSubItem);
                Assert.Single(list.GetSubItemsByOnlyGuid("bob@im"));
            }
        }

        [Fact]
        public void ChatListBox_ClickOnAHeaderOpensAndClosesTheGroup()
        {
            using (ContactList list = TwoGroups())
            {
                ChatListItem friends = list.Items[0], recent = list.Items[1];
                Rectangle aliceBounds = friends.SubItems[0].Bounds;
                Assert.True(recent.Bounds.Y > aliceBounds.Y);

                list.Press(Centre(friends.Bounds));
                Assert.False(friends.IsOpen);
                // the closed group's entries are gone: the second header moved up to where Alice was
                Assert.Equal(friends.Bounds.Bottom, recent.Bounds.Y);
                list.Press(Centre(recent.Bounds));
                Assert.True(recent.IsOpen);
                list.Press(Centre(recent.SubItems[0].Bounds));
                Assert.Same(recent.SubItems[0], list.SelectSubItem);
            }
        }

        [Fact]
        public void ChatListBox_SortsEntriesByStatusAndScrollsTheHitTest()
        {
            using (ContactList list = new ContactList { Size = new Size(200, 120) })
            {
                ChatListItem group = new ChatListItem { Text = "g", IsOpen = true };
                list.Items.Add(group);
                group.SubItems.Add(new ChatListSubItem("a", "off1", "") { Status = ChatListSubItem.UserStatus.OffLine });
                group.SubItems.Add(new ChatListSubItem("b", "away", "") { Status = ChatListSubItem.UserStatus.Leave });
                group.SubItems.Add(new ChatListSubItem("c", "on", "") { Status = ChatListSubItem.UserStatus.Online });
                group.SubItems.AddAccordingToStatus(new ChatListSubItem("d", "on2", "") { Status = ChatListSubItem.UserStatus.Online });
                Assert.Equal(new[] { "on2", "off1", "away", "on" }, group.SubItems.Select(s => s.DisplayName));
                group.SubItems.Sort();
                Assert.Equal(new[] { "on2", "on", "away", "off1" }, group.SubItems.Select(s => s.DisplayName));

                // four 54-pixel entries under a 25-pixel header do not fit in 120 pixels: the list scrolls
                ChatListSubItem last = group.SubItems[3];
                bool atBottom = false;
                list.MoveToBottom += (s, e) => atBottom = true;
                list.chatVScroll.Value = int.MaxValue;
                Assert.True(atBottom);
                Assert.Equal(last.Bounds.Bottom - list.Height, list.chatVScroll.Value);
                list.Press(Centre(last.Bounds, list.chatVScroll.Value));
                Assert.Same(last, list.SelectSubItem);
            }
        }

        [Fact]
        public void ChatListBox_DraggingAnEntryOntoAnotherGroupMovesItThereUnlessTheGroupRefuses()
        {
            using (ContactList list = TwoGroups())
            {
                list.FriendsMobile = true;
                ChatListItem friends = list.Items[0], recent = list.Items[1];
                ChatListSubItem alice = friends.SubItems[0];
                recent.IsGroupChildMove = false;
                list.Drag(Centre(alice.Bounds), Centre(recent.Bounds));
                Assert.Same(friends, alice.OwnerListItem);
                Assert.Null(list.NewGroupName);

                recent.IsGroupChildMove = true;
                list.Drag(Centre(alice.Bounds), Centre(recent.Bounds));
                Assert.Same(recent, alice.OwnerListItem);
                Assert.DoesNotContain(alice, friends.SubItems);
                Assert.Equal("最近联系人", list.NewGroupName);
                Assert.Equal("alice@im", list.UserId);
            }
        }

        [Fact]
        public void SkinWaterTextBox_ShowsTheHintOnlyWhileEmptyAndNotFocused()
        {
            using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(20, 20), Size = new Size(260, 120) })
            {
                SkinWaterTextBox box = new SkinWaterTextBox { WaterText = "搜索：联系人", WaterColor = Color.Red, Location = new Point(10, 10), Width = 200 };
                Button other = new Button { Location = new Point(10, 50) };
                form.Controls.Add(other);
                form.Controls.Add(box);
                form.Show();
                other.Focus();
                Assert.True(HintShown(box));
                box.Text = "zhang";
                Assert.False(HintShown(box));
                box.Text = string.Empty;
                Assert.True(HintShown(box));
                box.Focus();
                Assert.False(HintShown(box));
            }
        }

        /// <summary>Whether the hint's colour (pure red) is on the screen inside the box.</summary>
        private static bool HintShown(Control box)
        {
            for (int i = 0; i < 10; i++) Application.DoEvents();
            box.Refresh();
            Rectangle r = box.RectangleToScreen(box.ClientRectangle);
            using (Bitmap shot = new Bitmap(r.Width, r.Height))
            {
                using (Graphics g = Graphics.FromImage(shot)) g.CopyFromScreen(r.Location, Point.Empty, r.Size);
                for (int x = 0; x < shot.Width; x++)
                    for (int y = 0; y < shot.Height; y++)
                    {
                        Color c = shot.GetPixel(x, y);
                        if (c.R > 200 && c.G < 80 && c.B < 80) return true;
                    }
            }
            return false;
        }

        /// <summary>Drags and keys on the capture the way the user does.</summary>
        private sealed class Capture : FrmCapture
        {
            public Capture() : base(new System.Collections.Generic.List<ToolButton> { new ToolButton { Name = "ocr", Text = "识别" } })
            {
            }

            public void Select(Point from, Point to)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }

            public void Key(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
            }

            public void RightClick()
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            }
        }

        [Fact]
        public void FrmCapture_KeepsTheDraggedRegionOfTheScreenAndNothingWhenCancelled()
        {
            using (Form marker = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 50, 40), BackColor = Color.Blue })
            {
                marker.Show();
                for (int i = 0; i < 20; i++) Application.DoEvents();
                // the capture's picture starts at the top left of the virtual screen
                Point o = SystemInformation.VirtualScreen.Location;
                using (Capture capture = new Capture())
                {
                    capture.Show();
                    Assert.True(FrmCapture.HotKeyFlag);
                    // dragged up and to the left, from inside the blue window to its top left corner
                    capture.Select(new Point(140 - o.X, 130 - o.Y), new Point(100 - o.X, 100 - o.Y));
                    capture.Key(Keys.Enter);
                    Assert.False(FrmCapture.HotKeyFlag);
                    Bitmap image = Assert.IsAssignableFrom<Bitmap>(capture.Image);
                    Assert.Equal(new Size(40, 30), image.Size);
                    Color c = image.GetPixel(20, 15);
                    Assert.True(c.B > 200 && c.R < 60, c.ToString());
                }
                using (Capture capture = new Capture())
                {
                    capture.Show();
                    capture.Select(new Point(100 - o.X, 100 - o.Y), new Point(140 - o.X, 130 - o.Y));
                    capture.RightClick();
                    Assert.Null(capture.Image);
                }
            }
        }

        /// <summary>Clicks the form the way the user does, at a point of its caption.</summary>
        private sealed class SkinForm : CCSkinMain
        {
            public void ClickAt(int x, int y)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
        }

        [Fact]
        public void CCSkinMain_CaptionButtonsMaximiseRestoreCloseAndRaiseSysBottomClick()
        {
            using (SkinForm form = new SkinForm { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(50, 60, 300, 200) })
            {
                CmSysButton holdTop = new CmSysButton { Name = "holdTop", Bounds = new Rectangle(0, 0, 30, 24) };
                form.SysButtonItems.Add(holdTop);
                bool clicked = false;
                form.SysBottomClick += (s, e) => clicked = true;
                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                form.Show();
                Application.DoEvents();

                // right to left: close, maximise, minimise, then the form's own buttons
                form.ClickAt(300 - 30 * 3 - 15, 12);
                Assert.True(clicked);
                form.ClickAt(300 - 45, 12);
                Assert.True(form.WindowState == FormWindowState.Maximized || form.Bounds == Screen.FromControl(form).WorkingArea);
                form.ClickAt(form.Width - 45, 12);
                Assert.Equal(new Rectangle(50, 60, 300, 200), form.Bounds);
                form.ClickAt(300 - 15, 12);
                Assert.True(closed);
            }
        }

        [Fact]
        public void CCSkinMain_DockedContentStartsBelowTheCaptionUnlessTheWindowSetsItsPadding()
        {
            using (CCSkinMain form = new CCSkinMain { ClientSize = new Size(300, 200) })
            {
                Panel content = new Panel { Dock = DockStyle.Fill };
                form.Controls.Add(content);
                form.PerformLayout();
                Assert.Equal(new Rectangle(1, 30, 298, 169), content.Bounds);
                form.Padding = new Padding(0);
                Assert.Equal(new Rectangle(0, 0, 300, 200), content.Bounds);
            }
            // a window without an icon gets no dialog frame around its client area
            using (CCSkinMain form = new CCSkinMain { ShowIcon = false, Size = new Size(300, 200) })
            {
                form.Show();
                Assert.Equal(form.Size, form.ClientSize);
            }
        }

        /// <summary>A 16-pixel picture with every pixel transparent, as the build's placeholders are.</summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }

        private static Bitmap Drawn(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        [Fact]
        public void SkinDataGridView_FilledAsTheMessageManagersFileList_ShowsTheFileTypesIcon()
        {
            IMPP.Client.IMPPManager.Instance.UpdateUserInfo(new IMPP.Common.UserInfo { Id = "alice", Jid = "alice@im.local", Name = "Alice" });
            // frmMsgView's 文件助手 list: the file type's icon, the name, the sender, the size, the time, the message id
            using (SkinDataGridView grid = new SkinDataGridView { Size = new Size(300, 60) })
            {
                grid.Columns.Add(new DataGridViewImageColumn());
                for (int i = 0; i < 5; i++)
                {
                    grid.Columns.Add(new DataGridViewTextBoxColumn());
                }
                var file = new ReceiveFileRecord { FileType = ".txt", FileName = "a.txt", FileSize = 10, SendPersonJid = "bob@im.local", SendTime = DateTime.Now, ReceiveMsgGuid = "f1" };
                Operation.FillDataToDataGridView(grid, null, null, new List<ReceiveFileRecord> { file });
                Assert.IsAssignableFrom<Image>(grid.Rows[0].Cells[0].FormattedValue);
                Assert.Equal("a.txt", grid.Rows[0].Cells[1].FormattedValue);
                Drawn(grid);
            }
        }

        [Fact]
        public void SkinRadioButton_WithBlankImagesStillShowsWhetherItIsChecked()
        {
            using (SkinRadioButton radio = new SkinRadioButton { Size = new Size(60, 20), BackColor = Color.White, Text = "男" })
            {
                radio.NormlBack = radio.MouseBack = radio.DownBack = Blank();
                radio.SelectedNormlBack = radio.SelectedMouseBack = radio.SelectedDownBack = Blank();
                radio.Checked = true;
                Bitmap on = Drawn(radio);
                radio.Checked = false;
                Bitmap off = Drawn(radio);
                // the glyph at the left: a ring either way, filled only while checked
                Assert.NotEqual(Color.White.ToArgb(), off.GetPixel(0, 10).ToArgb());
                Assert.NotEqual(off.GetPixel(6, 10).ToArgb(), on.GetPixel(6, 10).ToArgb());
            }
        }

        [Fact]
        public void SkinCode_ShownWithABlankPictureDrawsTheCodeItChecks()
        {
            using (Form form = new Form())
            {
                SkinCode code = new SkinCode { Size = new Size(75, 25), CodeStr = "BS4K", CodeImg = Blank() };
                form.Controls.Add(code);
                form.Show();
                Assert.Equal(4, code.CodeStr.Length);
                Bitmap picture = (Bitmap)code.CodeImg;
                Assert.Contains(Enumerable.Range(0, picture.Width), x => picture.GetPixel(x, picture.Height / 2).A > 0);
            }
        }

        [Fact]
        public void MessageBoxEx_WithoutAnOwnerOpensCentredOnTheWindowShown()
        {
            using (CCSkinMain owner = new CCSkinMain { Text = "owner", StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(300, 200, 500, 400) })
            {
                owner.Show();
                Rectangle shown = Rectangle.Empty;
                Timer look = new Timer { Interval = 50 };
                look.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "居中" && f.Visible);
                    if (box != null) { look.Stop(); shown = box.Bounds; }
                };
                look.Start();
                ShowAndPress("居中", () => MessageBoxEx.Show("文字", "居中"), DialogResult.OK);
                look.Dispose();
                Assert.Equal(new Point(550, 400), new Point(shown.X + shown.Width / 2, shown.Y + shown.Height / 2));
            }
        }

        /// <summary>Uses the face picker the way the user does: the wheel, then a click.</summary>
        private sealed class FacePicker : ImagePopup
        {
            public void Wheel(int delta)
            {
                OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta));
            }

            public void ClickAt(Point p)
            {
                OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            }
        }

        [Fact]
        public void ImagePopup_TheLastDefaultFaceAndAnAddedOnePastTheFirstGridAreReachedAndSelected()
        {
            string root = Path.Combine(Path.GetTempPath(), "faces-" + Guid.NewGuid().ToString("N"));
            string faces = Path.Combine(root, "Emoticons"), mine = Path.Combine(root, "mine.png");
            Directory.CreateDirectory(faces);
            using (Bitmap face = Blank())
            {
                for (int i = 0; i <= 100; i++) face.Save(Path.Combine(faces, "Face_" + i + ".gif"), System.Drawing.Imaging.ImageFormat.Gif);
                face.Save(mine, System.Drawing.Imaging.ImageFormat.Png);
            }
            // as the chat's send box sets it up: 15 x 6 cells of 24 pixels, 6 apart
            using (FacePicker picker = new FacePicker { ImagePath = faces, CustomImagePath = Path.Combine(root, "Custom"), CanManage = true, ShowDemo = true })
            {
                picker.Init(24, 24, 6, 6, 15, 6);
                picker.AddImageFiles(new[] { mine });
                var chosen = new System.Collections.Generic.List<string>();
                picker.Selected += (s, e) => chosen.Add(Path.GetFileName(e.Img.FullName));
                // one row down: the grid's last row holds faces 90 to 100, then the added one
                picker.Wheel(-120);
                picker.ClickAt(new Point(6 + 10 * 30 + 12, 6 + 5 * 30 + 12));
                picker.ClickAt(new Point(6 + 11 * 30 + 12, 6 + 5 * 30 + 12));
                Assert.Equal(new[] { "Face_100.gif", "mine.png" }, chosen);
            }
            Directory.Delete(root, true);
        }

        /// <summary>Releases the mouse on the tab control the way the user does.</summary>
        private sealed class Tabs : SkinTabControl
        {
            public void ClickAt(Point p)
            {
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            }
        }

        [Fact]
        public void SkinTabPage_CloseButtonAsksPageClosingFirstAndACancelKeepsThePage()
        {
            using (Tabs tabs = new Tabs { PageCloseVisble = true, Size = new Size(300, 200) })
            {
                SkinTabPage page = new SkinTabPage("传送文件");
                tabs.TabPages.Add(page);
                int closes = 0;
                bool cancel = true;
                page.PageClosingClick += (s, e) => e.Cancel = cancel;
                page.PageCloseClick += (s, e) => closes++;
                // the close button: 12 x 12 at 2 pixels from the header's top right (CloseRect)
                Rectangle tab = tabs.GetTabRect(0);
                Point close = new Point(tab.Right - 2 - 6, tab.Y + 2 + 6);
                tabs.ClickAt(close);
                Assert.Equal(0, closes);
                cancel = false;
                tabs.ClickAt(close);
                Assert.Equal(1, closes);
                tabs.ClickAt(new Point(tab.X + 4, tab.Y + 4));
                Assert.Equal(1, closes);
            }
        }

        [Fact]
        public void SkinDropDownList_SearchesTheTrimmedTextAndClosesWhenItIsEmptied()
        {
            using (SkinDropDownList search = new SkinDropDownList())
            {
                string searched = null;
                bool closed = false;
                search.SearchExecuteEvent += text => searched = text;
                search.SearchCloseEvent += () => closed = true;
                TextBox box = search.Controls.OfType<TextBox>().Single();
                box.Text = " zhang ";
                Assert.Equal("zhang", searched);
                Assert.False(closed);
                box.Text = "  ";
                Assert.True(closed);
            }
        }

        [Fact]
        public void MessageBoxEx_ReturnsTheButtonPressed()
        {
            Assert.Equal(DialogResult.No, ShowAndPress("删除", () => MessageBoxEx.Show("删除？", "删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question), DialogResult.No));
            Assert.Equal(DialogResult.Cancel, ShowAndPress("确定", () => MessageBoxEx.Show("确定？", "确定", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2), DialogResult.Cancel));
            Assert.Equal(DialogResult.OK, ShowAndPress("提示", () => MessageBoxEx.Show("完成", "提示"), DialogResult.OK));
        }

        /// <summary>Shows the box and, once it is open (found by its caption), clicks the button giving `press`.</summary>
        private static DialogResult ShowAndPress(string caption, Func<DialogResult> show, DialogResult press)
        {
            Timer timer = new Timer { Interval = 50 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption && f.Visible);
                if (box == null && ++ticks < 100) return;
                timer.Stop();
                Button button = box == null ? null : Find(box).FirstOrDefault(b => b.DialogResult == press);
                if (button != null) button.PerformClick();
                else foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) open.Close();
            };
            timer.Start();
            try
            {
                return show();
            }
            finally
            {
                timer.Dispose();
            }
        }

        private static System.Collections.Generic.IEnumerable<Button> Find(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button) yield return (Button)c;
                foreach (Button b in Find(c)) yield return b;
            }
        }
    }
}
