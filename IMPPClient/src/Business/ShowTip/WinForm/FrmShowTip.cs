/*
 * Shows a borderless tip window holding a message, sized to the measured text and placed just
 * below the mouse point but kept inside the screen's working area. The constructor sizes and
 * positions the window, then starts two timers: one closes the tip after 5 seconds, and the other
 * checks the static IsClosedChatFile flag every 100 ms and closes the tip once that flag is true.
 * The static _isShowFileFrm flag is true from construction until the form starts closing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.UI.SkinControl;
using Timer = System.Timers.Timer;

namespace IMPP.Client.Business.ShowTip.WinForm
{
	public class FrmShowTip : Form
	{
		/// <summary>
		/// Set to false by the constructor and read every 100 ms by CloseFrmChatFile, so setting it
		/// to true from elsewhere closes any open tip on the next tick.
		/// </summary>
		public static bool IsClosedChatFile = true;

		/// <summary>
		/// Shared across instances: set in the constructor and cleared in FrmShowTip_FormClosing.
		/// </summary>
		public static bool _isShowFileFrm = false;

		private int _formWidth;

		private int _formHeight;

		private string _showTipMsg = string.Empty;

		private Point _mousePos;

		private Font _fontTip = new Font("微软雅黑", 9f);

		private Timer _timer;

		private Timer _timerChatFile;

		private IContainer components;

		private SkinWaterTextBox skinWaterTextBox1;

		public FrmShowTip(string showTip, Point mousePosition, string type)
		{
			InitializeComponent();
			// For null or blank text the constructor returns early, so the form keeps its designer
			// size and location, starts no timers and leaves both static flags unchanged.
			if (string.IsNullOrEmpty(showTip) || string.IsNullOrWhiteSpace(showTip))
			{
				return;
			}
			_showTipMsg = showTip;
			_mousePos = mousePosition;
			_mousePos.X = mousePosition.X;
			// Places the tip 20 pixels below the cursor so the tip does not sit under the pointer.
			_mousePos.Y = mousePosition.Y + 20;
			GetTipMsgSize();
			SetTimer();
			SetTimerClose();
			_isShowFileFrm = true;
			IsClosedChatFile = false;
		}

		private void SetTimer()
		{
			_timer = new Timer();
			_timer.Interval = 5000.0;
			// SynchronizingObject is this form, so Elapsed and the Close call run on the UI
			// thread.
			_timer.SynchronizingObject = this;
			_timer.Elapsed += CloseTipFrm;
			_timer.Enabled = true;
		}

		private void SetTimerClose()
		{
			_timerChatFile = new Timer();
			_timerChatFile.Interval = 100.0;
			_timerChatFile.Elapsed += CloseFrmChatFile;
			_timerChatFile.Enabled = true;
		}

		private void CloseFrmChatFile(object source, ElapsedEventArgs e)
		{
			if (IsClosedChatFile)
			{
				_timerChatFile.Enabled = false;
				_timer.Enabled = false;
				Close();
			}
		}

		/// <summary>
		/// Disables both timers before Close so that neither of them fires again for this form.
		/// </summary>
		private void CloseTipFrm(object source, ElapsedEventArgs e)
		{
			if (_timerChatFile.Enabled)
			{
				_timerChatFile.Enabled = false;
			}
			_timer.Enabled = false;
			Close();
		}

		private void GetTipMsgSize()
		{
			string text = string.Empty;
			Graphics graphics = this.CreateGraphics();
			SizeF sizeF = graphics.MeasureString(_showTipMsg, _fontTip);
			// Text wider than 236 px is wrapped by UtilsText.GetShowMsg, and the height comes from
			// the number of line breaks, at 17 px per line; for example, 2 "\r\n" matches give 3
			// lines, a form height of 55 and a text box height of 51.
			if ((int)sizeF.Width > 236)
			{
				text = UtilsText.GetShowMsg(_showTipMsg, 236, _fontTip);
				int count = Regex.Matches(text, "\\r\\n").Count;
				base.Height = (count + 1) * 17 + 4;
				base.Width = 243;
				skinWaterTextBox1.Height = 17 * (count + 1);
				skinWaterTextBox1.Width = 236;
			}
			else
			{
				text = _showTipMsg;
				base.Height = 22;
				// Single-line case: the form is the text width plus 11 px wide and 22 px high.
				base.Width = (int)sizeF.Width + 1 + 10;
				skinWaterTextBox1.Height = 17;
				skinWaterTextBox1.Width = (int)sizeF.Width + 1 + 3;
			}
			// frmLocation reads these fields, so they must be set before it is called.
			_formWidth = base.Width;
			_formHeight = base.Height;
			skinWaterTextBox1.Text = text;
			frmLocation();
			graphics.Dispose();
		}

		private void frmLocation()
		{
			int height = Screen.GetWorkingArea(this).Height;
			int width = Screen.GetWorkingArea(this).Width;
			Point location = new Point(_mousePos.X, _mousePos.Y);
			// Clamps against the working area's width and height: with a width of 1920, a mouse X
			// of 1800 and a form width of 243, 2043 > 1920, so X becomes 1920 - 243 - 2 = 1675.
			if (_mousePos.X + _formWidth > width && _mousePos.Y + _formHeight > height)
			{
				location = new Point(width - _formWidth - 2, height - _formHeight - 2);
				base.Location = location;
			}
			else if (_mousePos.X + _formWidth > width)
			{
				location = new Point(width - _formWidth - 2, _mousePos.Y);
				base.Location = location;
			}
			else if (_mousePos.Y + _formHeight > height)
			{
				location = new Point(_mousePos.X, height - _formHeight - 2);
				base.Location = location;
			}
			else
			{
				base.Location = location;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Pen pen = new Pen(Color.FromArgb(118, 118, 118));
			// Width and height minus 1 keep the right and bottom border lines inside the drawable
			// area.
			Rectangle rect = new Rectangle(0, 0, base.Width - 1, base.Height - 1);
			e.Graphics.FillRectangle(Brushes.White, rect);
			e.Graphics.DrawRectangle(pen, rect);
			pen.Dispose();
		}

		private void FrmShowTip_FormClosing(object sender, FormClosingEventArgs e)
		{
			_isShowFileFrm = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			skinWaterTextBox1 = new SkinWaterTextBox();
			SuspendLayout();
			skinWaterTextBox1.BackColor = Color.FromArgb(254, 254, 255);
			skinWaterTextBox1.BorderStyle = BorderStyle.None;
			skinWaterTextBox1.Font = new Font("微软雅黑", 9f);
			skinWaterTextBox1.ForeColor = Color.FromArgb(87, 87, 87);
			skinWaterTextBox1.ImeMode = ImeMode.Hangul;
			skinWaterTextBox1.Location = new Point(6, 2);
			skinWaterTextBox1.Margin = new Padding(3, 4, 3, 4);
			skinWaterTextBox1.MaximumSize = new Size(1166, 324);
			skinWaterTextBox1.Multiline = true;
			skinWaterTextBox1.Name = "skinWaterTextBox1";
			skinWaterTextBox1.Size = new Size(100, 22);
			skinWaterTextBox1.TabIndex = 0;
			skinWaterTextBox1.WaterColor = Color.FromArgb(127, 127, 127);
			skinWaterTextBox1.WaterText = "";
			skinWaterTextBox1.WordWrap = false;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			base.ClientSize = new Size(148, 85);
			base.ControlBox = false;
			base.Controls.Add(skinWaterTextBox1);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Location = new Point(1, 1);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			MinimumSize = new Size(18, 18);
			base.Name = "FrmShowTip";
			base.Padding = new Padding(0, 30, 0, 0);
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			Text = "FrmShowTip";
			base.FormClosing += FrmShowTip_FormClosing;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
