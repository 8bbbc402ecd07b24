using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IMPP.Client.Business.ChatManager.ImagesUpload;
using IMPP.Client.Controls;

namespace RalreRio
{
    /// <summary>
    /// The chat display and compose box. An embedded control (picture, file card, marker label) takes
    /// one character of the text: an em space whose font is sized to the control, with the control
    /// laid over it as a child window. Mouse input on an embedded control reaches the box's own mouse
    /// events with that character selected, as with the OLE objects of a native RichEdit, and
    /// SelectionType reports it as an object.
    /// </summary>
    public partial class ChatRichTextBox : RichTextBox
    {
        /// <summary>The colours the designers give TextColor and HiglightColor.</summary>
        public enum RtfColor
        {
            Black,
            White
        }

        /// <summary>The character that stands for an embedded control in the text.</summary>
        internal const char ObjectChar = '\u2003';

        /// <summary>Line height per em of the placeholder font.</summary>
        private const float LineHeightPerEm = 1.17f;

        private sealed class EmbeddedObject
        {
            public Control Control;
            public int Position;
            public IntPtr Unknown;
        }

        private sealed class LinkRange
        {
            public int Start;
            public int Length;
            public string LinkText;
        }

        private readonly List<EmbeddedObject> _objects = new List<EmbeddedObject>();
        private readonly List<LinkRange> _links = new List<LinkRange>();
        private string _lastText = string.Empty;
        private EmbeddedObject _inserting;
        private int _formatPosition = -1;
        private Font _formatFont;
        private Color _formatColor = Color.Empty;
        private bool _layoutPending;
        private bool _controlsHidden;
        private bool _atTop = true;
        private EmbeddedObject _pressedObject;
        private bool _maySetSplitterCenter;

        public ChatRichTextBox()
        {
            RichEditOle = new RichEditOle(this);
            // Registered after the base box's own mouse handling and before any owner's handlers,
            // so an owner sees the object selected when the press was on one.
            MouseDown += SelectObjectUnderMouse;
            MouseUp += SelectPressedObject;
            MouseUp += RaiseLinkClicked;
            DoubleClick += SelectPressedObject;
        }

        #region Properties

        /// <summary>The embedded objects with their positions and IUnknown pointers.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RichEditOle RichEditOle { get; private set; }

        /// <summary>The quoted message a reply is composed against (it sits in the text as an object).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UCMessageReply MessageReplyControl { get; set; }

        /// <summary>Colour of record text the box writes without a #font# block (history pages).</summary>
        public RtfColor TextColor { get; set; } = RtfColor.Black;

        /// <summary>Background of record text the box writes without a #font# block (history pages).</summary>
        public RtfColor HiglightColor { get; set; } = RtfColor.White;

        /// <summary>Read-only for the user while keeping the back colour the box was given.</summary>
        public bool IsReadOnly
        {
            get { return ReadOnly; }
            set
            {
                Color backColor = BackColor;
                ReadOnly = value;
                BackColor = backColor;
            }
        }

        /// <summary>Position of the splitter between history and unread messages; 0 when there is none.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SplitMessagePosition { get; set; }

        /// <summary>
        /// While true, the view keeps the history splitter in the middle when the box is resized or
        /// the flag is set again; while history pages are inserted above it, the owner turns it off.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MaySetSplitterCenter
        {
            get { return _maySetSplitterCenter; }
            set
            {
                _maySetSplitterCenter = value;
                if (value)
                {
                    CenterSplitter();
                }
            }
        }

        /// <summary>Object when the selection is exactly one embedded control; the base types otherwise.</summary>
        public new RichTextBoxSelectionTypes SelectionType
        {
            get
            {
                int start = SelectionStart;
                int length = SelectionLength;
                if (length == 0)
                {
                    return RichTextBoxSelectionTypes.Empty;
                }
                int objects = _objects.Count(o => o.Position >= start && o.Position < start + length);
                if (objects == 0)
                {
                    return base.SelectionType;
                }
                RichTextBoxSelectionTypes type = RichTextBoxSelectionTypes.Object;
                if (objects > 1)
                {
                    type |= RichTextBoxSelectionTypes.MultiObject;
                }
                if (objects < length)
                {
                    type |= RichTextBoxSelectionTypes.Text;
                    if (length - objects > 1)
                    {
                        type |= RichTextBoxSelectionTypes.MultiChar;
                    }
                }
                return type;
            }
        }

        /// <summary>
        /// With an empty selection, the font is kept for the text inserted next at the caret (the base
        /// box would drop it).
        /// </summary>
        public new Font SelectionFont
        {
            get { return base.SelectionFont; }
            set
            {
                if (SelectionLength == 0)
                {
                    KeepInsertionFormat();
                    _formatFont = value;
                }
                else
                {
                    base.SelectionFont = value;
                }
            }
        }

        /// <summary>With an empty selection, the colour is kept for the text inserted next at the caret.</summary>
        public new Color SelectionColor
        {
            get { return base.SelectionColor; }
            set
            {
                if (SelectionLength == 0)
                {
                    KeepInsertionFormat();
                    _formatColor = value;
                }
                else
                {
                    base.SelectionColor = value;
                }
            }
        }

        public event ScrollToTopDele OnScrollToTop;

        public event ScrollToTopDele OnLeaveTop;

        #endregion Properties

        #region Embedded controls

        /// <summary>Inserts a control at the caret.</summary>
        public void InsertControl(Control control)
        {
            InsertControl(control, SelectionStart);
        }

        /// <summary>Inserts a control at a character position; the caret goes after it.</summary>
        public void InsertControl(Control control, int position)
        {
            if (control == null)
            {
                return;
            }
            position = Math.Max(0, Math.Min(position, TextLength));
            Font font = _formatPosition == position ? _formatFont : null;
            Color color = _formatPosition == position ? _formatColor : Color.Empty;

            var obj = new EmbeddedObject { Control = control, Position = position, Unknown = Marshal.GetIUnknownForObject(control) };
            _inserting = obj;
            try
            {
                Select(position, 0);
                base.SelectedText = ObjectChar.ToString();
                // Read now if the base box raised no TextChanged for it.
                SyncText();
            }
            finally
            {
                _inserting = null;
            }

            SizePlaceholder(obj);
            Select(position + 1, 0);
            // Text written next goes on in the format it had before the control, not in the
            // placeholder's font.
            _formatPosition = position + 1;
            _formatFont = font ?? Font;
            _formatColor = color.IsEmpty ? ForeColor : color;

            control.SizeChanged += EmbeddedControl_SizeChanged;
            HookMouse(control);
            control.Visible = !_controlsHidden;
            Controls.Add(control);
            RequestLayout();
        }

        /// <summary>Removes an embedded control with its character; returns its position, or -1 when it is not in the box.</summary>
        public int RemoveControl(Control control)
        {
            EmbeddedObject obj = _objects.FirstOrDefault(o => o.Control == control);
            if (obj == null)
            {
                return -1;
            }
            int position = obj.Position;
            int selectionStart = SelectionStart;
            int selectionLength = SelectionLength;
            Select(position, 1);
            base.SelectedText = string.Empty;
            if (_objects.Contains(obj))
            {
                SyncText();
                DropObject(obj);
                ShiftFrom(position + 1, -1);
            }
            if (selectionStart > position)
            {
                selectionStart--;
            }
            Select(Math.Min(selectionStart, TextLength), selectionLength);
            return position;
        }

        /// <summary>The embedded control drawn at a point the caller got from GetPositionFromCharIndex, or null.</summary>
        public Control GetControl(Point point)
        {
            EmbeddedObject obj = ObjectAt(point);
            return obj == null ? null : obj.Control;
        }

        /// <summary>Same as GetControl.</summary>
        public Control fnGetControl(Point point)
        {
            return GetControl(point);
        }

        /// <summary>The file shown by the picture at a point, or null (no picture there, or a pasted picture without a file).</summary>
        public string fnGetPointFileName(Point point)
        {
            GifBox box = GetControl(point) as GifBox;
            return box == null ? null : box.FileName;
        }

        /// <summary>Hides the embedded controls while many entries are written.</summary>
        public void HideControl()
        {
            _controlsHidden = true;
            foreach (EmbeddedObject obj in _objects)
            {
                obj.Control.Visible = false;
            }
        }

        /// <summary>Shows the embedded controls again, each at its place.</summary>
        public void ShowControl()
        {
            _controlsHidden = false;
            LayoutObjects();
            foreach (EmbeddedObject obj in _objects)
            {
                obj.Control.Visible = true;
            }
        }

        /// <summary>Disposes every embedded control; the owner clears the text after it.</summary>
        public void FreeMemory()
        {
            foreach (EmbeddedObject obj in _objects.ToList())
            {
                DropObject(obj);
                obj.Control.Dispose();
            }
            _objects.Clear();
            _links.Clear();
            MessageReplyControl = null;
        }

        internal List<REOBJECT> GetObjects()
        {
            return _objects.Select(o => new REOBJECT { cp = o.Position, poleobj = o.Unknown }).ToList();
        }

        private EmbeddedObject ObjectAt(Point point)
        {
            // Laid out, a control stands at its character's position.
            foreach (EmbeddedObject obj in _objects)
            {
                if (_layoutPending ? GetPositionFromCharIndex(obj.Position) == point : obj.Control.Location == point)
                {
                    return obj;
                }
            }
            foreach (EmbeddedObject obj in _objects)
            {
                if (obj.Control.Visible && obj.Control.Bounds.Contains(point))
                {
                    return obj;
                }
            }
            return null;
        }

        private void AddObject(EmbeddedObject obj)
        {
            int index = _objects.FindIndex(o => o.Position >= obj.Position);
            _objects.Insert(index < 0 ? _objects.Count : index, obj);
        }

        private void DropObject(EmbeddedObject obj)
        {
            _objects.Remove(obj);
            obj.Control.SizeChanged -= EmbeddedControl_SizeChanged;
            UnhookMouse(obj.Control);
            Controls.Remove(obj.Control);
            if (obj.Unknown != IntPtr.Zero)
            {
                Marshal.Release(obj.Unknown);
                obj.Unknown = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Gives the placeholder a font whose em is high enough for the control, and wide enough for it
        /// when more follows on its line (a control that ends its line may reach past its character).
        /// </summary>
        private void SizePlaceholder(EmbeddedObject obj)
        {
            Size size = obj.Control.Size;
            int next = obj.Position + 1;
            bool endsLine = next >= _lastText.Length || _lastText[next] == '\r' || _lastText[next] == '\n';
            float em = Math.Max(1, Math.Max(endsLine ? 0 : size.Width, (float)Math.Ceiling(size.Height / LineHeightPerEm)));
            int selectionStart = SelectionStart;
            int selectionLength = SelectionLength;
            Select(obj.Position, 1);
            base.SelectionFont = new Font(FontFamily.GenericSansSerif, em, GraphicsUnit.Pixel);
            Select(selectionStart, selectionLength);
        }

        private void EmbeddedControl_SizeChanged(object sender, EventArgs e)
        {
            EmbeddedObject obj = _objects.FirstOrDefault(o => o.Control == sender);
            if (obj != null)
            {
                SizePlaceholder(obj);
                RequestLayout();
            }
        }

        #endregion Embedded controls

        #region Pictures and links

        /// <summary>The size a picture is shown at: its own, or scaled down to fit 400 x 300.</summary>
        public static Size ComputeGifBoxSize(Size imageSize)
        {
            const int maxWidth = 400;
            const int maxHeight = 300;
            if (imageSize.Width <= maxWidth && imageSize.Height <= maxHeight)
            {
                return imageSize;
            }
            double scale = Math.Min((double)maxWidth / imageSize.Width, (double)maxHeight / imageSize.Height);
            return new Size(Math.Max(1, (int)(imageSize.Width * scale)), Math.Max(1, (int)(imageSize.Height * scale)));
        }

        /// <summary>Inserts the picture in a file at the caret.</summary>
        public bool InsertImage(string fileName)
        {
            return InsertImage(fileName, SelectionStart, null);
        }

        public bool InsertImage(string fileName, int position)
        {
            return InsertImage(fileName, position, null);
        }

        /// <summary>
        /// Inserts the picture in a file (an animated GIF keeps playing); false when the file can't be
        /// read as a picture.
        /// </summary>
        public bool InsertImage(string fileName, int position, ImageUploader uploader)
        {
            Image image = GifBox.LoadImage(fileName);
            if (image == null)
            {
                return false;
            }
            GifBox box = new GifBox();
            box.BackColor = BackColor;
            box.Image = image;
            box.Size = ComputeGifBoxSize(image.Size);
            box.FileName = fileName;
            if (uploader != null)
            {
                box.Uploader = uploader;
            }
            InsertControl(box, position);
            return true;
        }

        /// <summary>Inserts a picture that has no file (pasted from the clipboard).</summary>
        public bool InsertImage(Image image)
        {
            if (image == null)
            {
                return false;
            }
            GifBox box = new GifBox();
            box.BackColor = BackColor;
            box.Image = image;
            box.Size = ComputeGifBoxSize(image.Size);
            InsertControl(box, SelectionStart);
            return true;
        }

        /// <summary>Inserts a sent picture at the caret; it shows the progress of its upload.</summary>
        public bool InsertImageWithUploader(string fileName, ImageUploader uploader)
        {
            return InsertImage(fileName, SelectionStart, uploader);
        }

        /// <summary>
        /// Inserts a link at the caret: the text shown underlined, and LinkClicked reports
        /// "text#hyperlink" when it is clicked.
        /// </summary>
        public void InsertLink(string text, string hyperlink)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            int position = SelectionStart;
            Font font = _formatPosition == position && _formatFont != null ? _formatFont : Font;
            Color color = _formatPosition == position && !_formatColor.IsEmpty ? _formatColor : ForeColor;
            SelectedText = text;
            Select(position, text.Length);
            base.SelectionFont = new Font(font, font.Style | FontStyle.Underline);
            base.SelectionColor = color;
            AddLink(position, text.Length, text + "#" + hyperlink);
            Select(position + text.Length, 0);
            _formatPosition = position + text.Length;
            _formatFont = font;
            _formatColor = color;
        }

        /// <summary>Makes the selected text a link (reported with its own text) or plain text again.</summary>
        public void SetSelectionLink(bool link)
        {
            int start = SelectionStart;
            int length = SelectionLength;
            if (length == 0)
            {
                return;
            }
            _links.RemoveAll(l => l.Start < start + length && start < l.Start + l.Length);
            Font font = base.SelectionFont ?? Font;
            base.SelectionFont = new Font(font, link ? font.Style | FontStyle.Underline : font.Style & ~FontStyle.Underline);
            if (link)
            {
                AddLink(start, length, SelectedText);
            }
        }

        private void AddLink(int start, int length, string linkText)
        {
            int index = _links.FindIndex(l => l.Start >= start);
            _links.Insert(index < 0 ? _links.Count : index, new LinkRange { Start = start, Length = length, LinkText = linkText });
        }

        private void RaiseLinkClicked(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || SelectionLength > 0 || _links.Count == 0)
            {
                return;
            }
            int index = GetCharIndexFromPosition(e.Location);
            LinkRange link = _links.FirstOrDefault(l => index >= l.Start && index < l.Start + l.Length);
            if (link != null)
            {
                OnLinkClicked(new LinkClickedEventArgs(link.LinkText));
            }
        }

        #endregion Pictures and links

        #region Text changes

        /// <summary>Keeps the embedded controls and links at their characters through every change of the text.</summary>
        protected override void OnTextChanged(EventArgs e)
        {
            SyncText();
            base.OnTextChanged(e);
        }

        private void SyncText()
        {
            string text = Text;
            string old = _lastText;
            if (text == old)
            {
                return;
            }
            _lastText = text;

            // The changed region: old[start, start + removed) became text[start, start + inserted).
            // The caret ends an edit, so the unchanged tail never reaches before it.
            int caret = Math.Min(SelectionStart, text.Length);
            int suffix = 0;
            int maxSuffix = Math.Min(Math.Min(old.Length, text.Length), text.Length - caret);
            while (suffix < maxSuffix && old[old.Length - 1 - suffix] == text[text.Length - 1 - suffix])
            {
                suffix++;
            }
            int start = 0;
            int maxPrefix = Math.Min(old.Length, text.Length) - suffix;
            while (start < maxPrefix && old[start] == text[start])
            {
                start++;
            }
            int removed = old.Length - suffix - start;
            int inserted = text.Length - suffix - start;

            // The kept format follows its place through changes elsewhere; a change over it drops it.
            if (_formatPosition >= 0 && _formatPosition != start)
            {
                _formatPosition = _formatPosition >= start + removed ? _formatPosition + inserted - removed : -1;
            }
            foreach (EmbeddedObject obj in _objects.Where(o => o.Position >= start && o.Position < start + removed).ToList())
            {
                DropObject(obj);
            }
            _links.RemoveAll(l => l.Start < start + removed && start < l.Start + l.Length);
            ShiftFrom(start + removed, inserted - removed);
            if (_inserting != null)
            {
                AddObject(_inserting);
            }
            else if (inserted > 0)
            {
                ApplyInsertionFormat(start, inserted);
            }
            if (inserted > 0 || removed > 0)
            {
                // Text put in right after a placeholder takes the placeholder's format in the base
                // box, which then measures the placeholder in the text's font; a placeholder that
                // was the last character got no font of its own (the base box formats nothing at
                // the end of its text); what follows a placeholder decides its width: a neighbour
                // is sized again.
                foreach (EmbeddedObject obj in _objects.Where(o => o != _inserting && (o.Position == start - 1 || o.Position == start + inserted)).ToList())
                {
                    SizePlaceholder(obj);
                }
            }
            RequestLayout();
        }

        private void ShiftFrom(int position, int delta)
        {
            if (delta == 0)
            {
                return;
            }
            foreach (EmbeddedObject obj in _objects)
            {
                if (obj.Position >= position)
                {
                    obj.Position += delta;
                }
            }
            foreach (LinkRange link in _links)
            {
                if (link.Start >= position)
                {
                    link.Start += delta;
                }
            }
        }

        /// <summary>Remembers the caret as the place the kept font and colour are for.</summary>
        private void KeepInsertionFormat()
        {
            int caret = SelectionStart;
            if (_formatPosition != caret)
            {
                _formatPosition = caret;
                _formatFont = null;
                _formatColor = Color.Empty;
            }
        }

        /// <summary>
        /// Gives inserted text the font and colour kept for its place; text right after an embedded
        /// control gets the box's own format rather than the placeholder's.
        /// </summary>
        private void ApplyInsertionFormat(int start, int length)
        {
            Font font = null;
            Color color = Color.Empty;
            if (_formatPosition == start)
            {
                font = _formatFont;
                color = _formatColor;
            }
            else if (_objects.Any(o => o.Position == start - 1))
            {
                font = Font;
                color = ForeColor;
            }
            if (font == null && color.IsEmpty)
            {
                return;
            }
            int selectionStart = SelectionStart;
            int selectionLength = SelectionLength;
            // A character typed after the first one behind a placeholder puts that one back into the
            // placeholder's run in the base box: it is formatted again with the new one.
            int from = _objects.Any(o => o.Position == start - 2) && !_objects.Any(o => o.Position == start - 1) ? start - 1 : start;
            Select(from, start + length - from);
            if (font != null)
            {
                base.SelectionFont = font;
            }
            if (!color.IsEmpty)
            {
                base.SelectionColor = color;
            }
            Select(selectionStart, selectionLength);
            // Later text at the end of this insertion goes on in the same format.
            _formatPosition = start + length;
            _formatFont = font;
            _formatColor = color;
        }

        #endregion Text changes

        #region Layout and scrolling

        /// <summary>Lays the embedded controls out once the current batch of changes is done.</summary>
        private void RequestLayout()
        {
            if (_layoutPending)
            {
                return;
            }
            if (!IsHandleCreated)
            {
                LayoutObjects();
                return;
            }
            _layoutPending = true;
            BeginInvoke(new MethodInvoker(LayoutObjects));
        }

        /// <summary>Moves every embedded control onto its character.</summary>
        private void LayoutObjects()
        {
            _layoutPending = false;
            if (IsDisposed)
            {
                return;
            }
            foreach (EmbeddedObject obj in _objects)
            {
                Point location = GetPositionFromCharIndex(obj.Position);
                if (obj.Control.Location != location)
                {
                    obj.Control.Location = location;
                }
            }
        }

        /// <summary>Scrolls the splitter into view, then half a page further, so that it stands in the middle.</summary>
        private void CenterSplitter()
        {
            if (SplitMessagePosition <= 0 || SplitMessagePosition > TextLength || !IsHandleCreated)
            {
                return;
            }
            int selectionStart = SelectionStart;
            int selectionLength = SelectionLength;
            Select(SplitMessagePosition, 0);
            ScrollToCaret();
            Point splitter = GetPositionFromCharIndex(SplitMessagePosition);
            Select(GetCharIndexFromPosition(new Point(splitter.X, splitter.Y + ClientSize.Height / 2)), 0);
            ScrollToCaret();
            Select(selectionStart, selectionLength);
            RequestLayout();
        }

        protected override void OnVScroll(EventArgs e)
        {
            base.OnVScroll(e);
            RequestLayout();
            bool atTop = GetPositionFromCharIndex(0).Y >= 0;
            if (atTop != _atTop)
            {
                _atTop = atTop;
                ScrollToTopDele handler = atTop ? OnScrollToTop : OnLeaveTop;
                if (handler != null)
                {
                    handler();
                }
            }
        }

        protected override void OnHScroll(EventArgs e)
        {
            base.OnHScroll(e);
            RequestLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (_maySetSplitterCenter)
            {
                CenterSplitter();
            }
            RequestLayout();
        }

        #endregion Layout and scrolling

        #region Mouse on embedded controls

        private void HookMouse(Control control)
        {
            control.MouseDown += EmbeddedControl_MouseDown;
            control.MouseUp += EmbeddedControl_MouseUp;
            control.MouseMove += EmbeddedControl_MouseMove;
            control.MouseDoubleClick += EmbeddedControl_MouseDoubleClick;
            control.ControlAdded += EmbeddedControl_ControlAdded;
            foreach (Control child in control.Controls)
            {
                HookMouse(child);
            }
        }

        private void UnhookMouse(Control control)
        {
            control.MouseDown -= EmbeddedControl_MouseDown;
            control.MouseUp -= EmbeddedControl_MouseUp;
            control.MouseMove -= EmbeddedControl_MouseMove;
            control.MouseDoubleClick -= EmbeddedControl_MouseDoubleClick;
            control.ControlAdded -= EmbeddedControl_ControlAdded;
            foreach (Control child in control.Controls)
            {
                UnhookMouse(child);
            }
        }

        private void EmbeddedControl_ControlAdded(object sender, ControlEventArgs e)
        {
            HookMouse(e.Control);
        }

        /// <summary>The embedded object a control belongs to (itself or an ancestor).</summary>
        private EmbeddedObject ObjectOf(object sender)
        {
            for (Control control = sender as Control; control != null && control != this; control = control.Parent)
            {
                EmbeddedObject obj = _objects.FirstOrDefault(o => o.Control == control);
                if (obj != null)
                {
                    return obj;
                }
            }
            return null;
        }

        private MouseEventArgs ToBox(object sender, MouseEventArgs e)
        {
            Point point = PointToClient(((Control)sender).PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta);
        }

        private void EmbeddedControl_MouseDown(object sender, MouseEventArgs e)
        {
            _pressedObject = ObjectOf(sender);
            if (_pressedObject != null)
            {
                OnMouseDown(ToBox(sender, e));
            }
        }

        private void EmbeddedControl_MouseUp(object sender, MouseEventArgs e)
        {
            EmbeddedObject obj = ObjectOf(sender);
            if (obj == null)
            {
                return;
            }
            _pressedObject = obj;
            MouseEventArgs args = ToBox(sender, e);
            OnMouseUp(args);
            if (obj == ObjectOf(sender))
            {
                OnClick(args);
                OnMouseClick(args);
            }
            _pressedObject = null;
        }

        private void EmbeddedControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (ObjectOf(sender) != null && e.Button == MouseButtons.None)
            {
                OnMouseMove(ToBox(sender, e));
            }
        }

        private void EmbeddedControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            EmbeddedObject obj = ObjectOf(sender);
            if (obj != null)
            {
                _pressedObject = obj;
                MouseEventArgs args = ToBox(sender, e);
                OnDoubleClick(args);
                OnMouseDoubleClick(args);
                _pressedObject = null;
            }
        }

        /// <summary>
        /// A press on an embedded control (passed on from it, or on its character) selects that
        /// control's character, so the owner's handlers find it at SelectionStart.
        /// </summary>
        private void SelectObjectUnderMouse(object sender, MouseEventArgs e)
        {
            EmbeddedObject obj = _pressedObject;
            if (obj == null)
            {
                int index = GetCharIndexFromPosition(e.Location);
                obj = _objects.FirstOrDefault(o => (o.Position == index || o.Position == index - 1) && o.Control.Bounds.Contains(e.Location));
            }
            if (obj != null && _objects.Contains(obj))
            {
                Select(obj.Position, 1);
            }
        }

        private void SelectPressedObject(object sender, EventArgs e)
        {
            if (_pressedObject != null && _objects.Contains(_pressedObject))
            {
                Select(_pressedObject.Position, 1);
            }
        }

        #endregion Mouse on embedded controls

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (EmbeddedObject obj in _objects.ToList())
                {
                    DropObject(obj);
                }
            }
            base.Dispose(disposing);
        }
    }
}
