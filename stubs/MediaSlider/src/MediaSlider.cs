// Replacement for the MediaSlider control (a skinned slider library that is not served), with the members the client's
// video call window sets: a horizontal or vertical track, filled in TrackProgressColor up to Value, and a button at
// Value (a round button); the mouse (click or drag) and the arrow and page keys move it within Minimum..Maximum. The
// animation, fly-out, tick and shadow settings are kept and have no effect.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MediaSlider
{
    public class MediaSlider : UserControl
    {
        public enum AnimateSpeed { Fast }

        public enum ButtonType { Round }

        public enum FlyOutStyle { None }

        public enum TickMode { Standard }

        public enum TrackType { Progress }

        private int _minimum;
        private int _maximum = 10;
        private int _value;
        private Orientation _orientation = Orientation.Horizontal;
        private Size _buttonSize = new Size(14, 14);
        private int _trackDepth = 6;
        private bool _dragging;

        public MediaSlider()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            SmallChange = 1;
            LargeChange = 5;
            ButtonColor = Color.SteelBlue;
            ButtonBorderColor = Color.Black;
            TrackBorderColor = Color.Gray;
            TrackProgressColor = Color.SteelBlue;
            TrackFillColor = Color.Transparent;
        }

        public bool Animated { get; set; }
        public float AnimationSize { get; set; }
        public AnimateSpeed AnimationSpeed { get; set; }
        public Color ButtonAccentColor { get; set; }
        public Color ButtonBorderColor { get; set; }
        public Color ButtonColor { get; set; }
        public uint ButtonCornerRadius { get; set; }
        public ButtonType ButtonStyle { get; set; }
        public int LargeChange { get; set; }
        public int SmallChange { get; set; }
        public bool ShowButtonOnHover { get; set; }
        public FlyOutStyle SliderFlyOut { get; set; }
        public bool SmoothScrolling { get; set; }
        public Color TickColor { get; set; }
        public TickStyle TickStyle { get; set; }
        public TickMode TickType { get; set; }
        public Color TrackBorderColor { get; set; }
        public Color TrackFillColor { get; set; }
        public Color TrackProgressColor { get; set; }
        public bool TrackShadow { get; set; }
        public Color TrackShadowColor { get; set; }
        public TrackType TrackStyle { get; set; }

        public Size ButtonSize
        {
            get { return _buttonSize; }
            set { _buttonSize = value; Invalidate(); }
        }

        public int TrackDepth
        {
            get { return _trackDepth; }
            set { _trackDepth = Math.Max(1, value); Invalidate(); }
        }

        public Orientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; Invalidate(); }
        }

        public int Minimum
        {
            get { return _minimum; }
            set { _minimum = value; if (_maximum < value) _maximum = value; Value = _value; }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; if (_minimum > value) _minimum = value; Value = _value; }
        }

        public int Value
        {
            get { return _value; }
            set
            {
                _value = Math.Max(_minimum, Math.Min(_maximum, value));
                Invalidate();
            }
        }

        private bool Vertical { get { return _orientation == Orientation.Vertical; } }

        /// <summary>The length of the track the button's centre travels along.</summary>
        private int TravelLength
        {
            get { return Math.Max(1, (Vertical ? Height - _buttonSize.Height : Width - _buttonSize.Width)); }
        }

        /// <summary>The offset of the button's centre from the track's start for the current value (vertical: from the bottom).</summary>
        private int ValueOffset
        {
            get { return _maximum == _minimum ? 0 : (int)((long)(_value - _minimum) * TravelLength / (_maximum - _minimum)); }
        }

        private Rectangle ButtonBounds
        {
            get
            {
                int offset = ValueOffset;
                return Vertical
                    ? new Rectangle((Width - _buttonSize.Width) / 2, Height - _buttonSize.Height - offset, _buttonSize.Width, _buttonSize.Height)
                    : new Rectangle(offset, (Height - _buttonSize.Height) / 2, _buttonSize.Width, _buttonSize.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle track = Vertical
                ? new Rectangle((Width - _trackDepth) / 2, _buttonSize.Height / 2, _trackDepth, TravelLength)
                : new Rectangle(_buttonSize.Width / 2, (Height - _trackDepth) / 2, TravelLength, _trackDepth);
            Rectangle progress = Vertical
                ? new Rectangle(track.X, track.Bottom - ValueOffset, track.Width, ValueOffset)
                : new Rectangle(track.X, track.Y, ValueOffset, track.Height);
            using (Brush fill = new SolidBrush(TrackFillColor))
            using (Brush done = new SolidBrush(TrackProgressColor))
            using (Pen border = new Pen(TrackBorderColor))
            {
                g.FillRectangle(fill, track);
                g.FillRectangle(done, progress);
                g.DrawRectangle(border, track);
            }
            Rectangle button = ButtonBounds;
            button.Width -= 1;
            button.Height -= 1;
            using (Brush fill = new SolidBrush(ButtonColor))
            using (Pen border = new Pen(ButtonBorderColor))
            {
                g.FillEllipse(fill, button);
                g.DrawEllipse(border, button);
            }
        }

        /// <summary>The value at a point of the control.</summary>
        private int ValueAt(Point point)
        {
            int offset = Vertical ? Height - _buttonSize.Height / 2 - point.Y : point.X - _buttonSize.Width / 2;
            return _minimum + (int)Math.Round((double)offset * (_maximum - _minimum) / TravelLength);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Focus();
                _dragging = true;
                Value = ValueAt(e.Location);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragging)
            {
                Value = ValueAt(e.Location);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _dragging = false;
            base.OnMouseUp(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Right:
                    Value += SmallChange;
                    break;
                case Keys.Down:
                case Keys.Left:
                    Value -= SmallChange;
                    break;
                case Keys.PageUp:
                    Value += LargeChange;
                    break;
                case Keys.PageDown:
                    Value -= LargeChange;
                    break;
                case Keys.Home:
                    Value = _minimum;
                    break;
                case Keys.End:
                    Value = _maximum;
                    break;
            }
            base.OnKeyDown(e);
        }
    }
}
