/*
 * Shows one burn-after-reading chat message as a user control. It starts as a closed placeholder
 * image and opens into a drawn bubble or an image preview. The constructor subscribes to the
 * message's ShowDetail event and paints the closed look. When the event fires it sets
 * _isBeginDraw, and DrawOpen then lays out the parsed items of _info, draws a rounded bubble with
 * a left-pointing tail and resizes the control to fit. The owning chat box forwards mouse moves
 * and clicks through OnCtrlMouseMove and OnCtrlMouseDown. A click on a closed message marks it
 * Open and hands it the image path. The begion flag decides whether OnPaint draws anything.
 */
using RalreRio;
using IMPP.Client.Business.MessageReadBurned.Classes;
using IMPP.Client.Business.ResourceManage;
using IMPP.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace IMPP.Client.Business.MessageReadBurned {
	/// <summary>
	/// A WinForms control that is painted by hand; the chat box that hosts it must forward mouse
	/// events to it.
	/// </summary>
	public class UC_MessageReadBurned : UserControl {

		/// <summary>
		/// Parsed form of the message. Only the BodyText setter builds it, so BodyText must be set
		/// before DrawOpen or OnCtrlMouseDown read it.
		/// </summary>
		private MessageBurnedChatRecord _info;

		#region 属性
		/// <summary>
		/// Optional fixed drawing surface. When it is null, GetGraphics makes a new one from the
		/// control each time.
		/// </summary>
		private Graphics graphicObj;
		public Graphics GraphicObj {
			get { return graphicObj; }
			set { graphicObj = value; }
		}

		/// <summary>
		/// 阅读状态
		/// </summary>
		private bool _readstate = true;
		public bool ReadState {
			get {
				return _readstate;
			}
			set {
				_readstate = value;
			}
		}

		/// <summary>
		/// 消息对应的MessageId
		/// </summary>
		private string _messageid;
		public string MessageId {
			get {
				return _messageid;
			}
			set {
				_messageid = value;
			}
		}

		/// <summary>
		/// 消息内容
		/// </summary>
		private string _bodytext;
		public string BodyText {
			get {
				return _bodytext;
			}
			set {
				_bodytext = value;
				_info = new MessageBurnedChatRecord(GetGraphics());
				_info.TranslateMessage(_bodytext);
			}
		}

		/// <summary>
		/// 用来制定消息体宽度的字段
		/// </summary>
		private int _fromwidth;
		/// <summary>
		/// Wrap width for the bubble's content. A value of 0 makes DrawOpen use 385.
		/// </summary>
		public int FromWidth {
			get {
				return _fromwidth;
			}
			set {
				_fromwidth = value;
			}
		}

		private bool _isreadimg;
		public bool IsReadImg {
			get {
				return _isreadimg;
			}
			set {
				_isreadimg = value;
			}
		}

		// 阅后即焚
		public MessageBurnedBase _msgBurn;
		private MessageType _msgType; 
		/// <summary>
		/// Set once ShowDetail has fired. DrawClient draws nothing until then.
		/// </summary>
		private bool _isBeginDraw = false;
		/// <summary>
		/// While true, OnPaint skips drawing, so the closed background image or the image preview
		/// is left as it is. DrawOntOpen and the image branch set it, and a mouse down clears it.
		/// </summary>
		private bool begion = false;

		private IContainer components = null;

		#endregion

		public UC_MessageReadBurned() {
			InitializeComponent();
			this.Disposed +=new EventHandler(UC_MessageReadBurned_Disposed);
		}

		/// <summary>
		/// The cast for the message type throws InvalidCastException if msgBurn is not the expected
		/// subclass, so Text messages must be RTFMsgBurn and all other types ImgMsgBurn.
		/// </summary>
		public UC_MessageReadBurned(MessageBurnedBase msgBurn, MessageType msgType) {
			InitializeComponent();
			this.Disposed +=new EventHandler(UC_MessageReadBurned_Disposed);
			_msgBurn = msgBurn;			
			_msgType = msgType;
			if (msgType == MessageType.Text) {
				_msgBurn = (RTFMsgBurn)_msgBurn;
				_msgBurn.ShowDetail += new MessageBurnedBase.ShowDetailEvent(_msgBurn_ShowDetail);
			} else {				
				_msgBurn = (ImgMsgBurn)_msgBurn;
				_msgBurn.ShowDetail += new MessageBurnedBase.ShowDetailEvent(_msgBurn_ShowDetail);
			}
			// graphicObj is still null here, but DrawOntOpen does not read its argument. It only
			// sets the background image and begion.
			DrawOntOpen(graphicObj);
		}

		/// <summary>
		/// Stores the text and turns on drawing, then draws at once on GetGraphics.
		/// </summary>
		private void _msgBurn_ShowDetail(string bodyText) {
			_bodytext = bodyText;
			_isBeginDraw = true;
			DrawClient(GetGraphics());
		}
        /// <summary>
        /// 释放事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void UC_MessageReadBurned_Disposed(object sender, EventArgs e) {
			// Detaching the handler stops the message object from calling back into a disposed
			// control.
			if (_msgBurn != null) {
				_msgBurn.ShowDetail -= _msgBurn_ShowDetail;
			}
			_info = null;
		}

		/// <summary>
		/// base.OnPaint is not called, so the control shows only its BackColor, its BackgroundImage
		/// and what DrawClient draws.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			if (!begion) {
				DrawClient(e.Graphics);
			}
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			Invalidate();
		}

		#region 超链接鼠标事件

		/// <summary>
		/// 鼠标移动事件
		/// </summary>
		/// <param name="richTextBox"></param>
		/// <param name="e"></param>
		/// <param name="pos"></param>
		public void OnCtrlMouseMove(ChatRichTextBox richTextBox, System.Windows.Forms.MouseEventArgs e, int pos) {
			// Converts the mouse point so it is measured from the screen point of character pos in
			// the rich text box.
			Point getLocation = richTextBox.GetPositionFromCharIndex(pos);
			int x = e.Location.X - getLocation.X;
			int y = e.Location.Y - getLocation.Y;
			Point newP = new Point(x, y);
			Control ctrl = this;
			SetCursor(richTextBox, ctrl, newP);
		}

		string _isControlAreaLast = null;
		string _isControlArea = null;
		/// <summary>
		/// Shows a hand cursor when the point is inside the control's bounds and an I-beam
		/// otherwise. The cursor is assigned only when it would change.
		/// </summary>
		private void SetCursor(ChatRichTextBox richTextBox, Control ctrls, Point newP) {
			string isCotrol = "NoActiveCtrl";
			if (isControlArea(ctrls, newP)) {
				isCotrol = "ActiveCtrl";
			}
			_isControlArea = isCotrol;
			if (_isControlArea != _isControlAreaLast) {
				if (isCotrol == "ActiveCtrl") {
					if (richTextBox.Cursor != System.Windows.Forms.Cursors.Hand)
						richTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
				} else {
					if (richTextBox.Cursor != System.Windows.Forms.Cursors.IBeam)
						richTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
				}
			}
		}

		/// <summary>
		/// 鼠标是否移动到控件的坐标内
		/// </summary>
		/// <param name="ctrl"></param>
		/// <param name="newP"></param>
		/// <param name="ht"></param>
		/// <returns></returns>
		private bool isControlArea(Control ctrl, Point newP, Hashtable ht = null) {
			// Builds the test rectangle from the control's Location and size, so newP must use the
			// same coordinates as Location.
			int Ctrl_X = ctrl.Location.X;
			int Ctrl_Y = ctrl.Location.Y;
			RectangleF controlrectf = new Rectangle(Ctrl_X, Ctrl_Y, ctrl.Width, ctrl.Height);
			if (controlrectf.Contains(newP)) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// 鼠标盘下事件
		/// </summary>
		/// <param name="richTextBox"></param>
		/// <param name="e"></param>
		/// <param name="pos"></param>
		/// <returns></returns>
		public bool OnCtrlMouseDown(ChatRichTextBox richTextBox, System.Windows.Forms.MouseEventArgs e, int pos) {
			// On the first click of a closed message, marking it Open and setting Path hands
			// control to the message object, which is then expected to raise ShowDetail. Once
			// drawing has begun, a click only redraws. The method returns true in both cases.
			if (!_isBeginDraw) {
				_msgBurn.Status = MsgBurnOpenState.Open;
				_msgBurn.Path = _info.ImgPath;
				begion = false;
			} else {
				DrawClient(GetGraphics());
				begion = false;
			}
			return true;
		}
		#endregion

		private void DrawClient(Graphics congraphics) {
			if (_isBeginDraw) {
				DrawOpen(congraphics);
			}
		}

		/// <summary>
		/// 消息未打开时绘制界面
		/// </summary>
		/// <param name="congraphics"></param>
		private void DrawOntOpen(Graphics congraphics) {
			BackColor = Color.FromArgb(255, 255, 255);
			if (_msgType == MessageType.Text) {
				// Compares the message's sender, as a bare Jid, with the current user to pick the
				// receive or send variant of the placeholder.
				if (new com.vision.smack.Jid(_msgBurn.Message.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid) {
					BackgroundImage = ResManager<Image>.Resource("MsgReadBurn_Recv_RTF");
				} else {
					BackgroundImage = ResManager<Image>.Resource("MsgReadBurn_Sender_RTF");
				}
			} else {
				if (new com.vision.smack.Jid(_msgBurn.Message.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid) {
					BackgroundImage = ResManager<Image>.Resource("MsgReadBurn_Recv_Img");
				} else {
					BackgroundImage = ResManager<Image>.Resource("MsgReadBurn_Sender_Img");
				}
			}
			begion = true;
		}

		/// <summary>
		/// 消息打开状态绘制界面
		/// </summary>
		/// <param name="congraphics"></param>
		private void DrawOpen(Graphics congraphics) {
			// The layout pass starts the pen at x = 10 (h) and y = 10 (h1). Line_Height starts at
			// 0 and grows to the tallest item on the current line.
			congraphics.FillRectangle(Brushes.Transparent, ClientRectangle);
			MessageBurnedChatRecord info = _info;
			BackgroundImage = null;
			Pen pen1 = new Pen(Color.FromArgb(208, 214, 220));
			Pen pen2 = new Pen(Color.FromArgb(232, 235, 241));
			Brush fontbakcolor = new SolidBrush(Color.FromArgb(51, 51, 51));
			int y = 0;
			float h = 10;
			float h1 = y + 10;              //y1  = y+10；

			float show_Width = 0;

			if (_fromwidth != 0) {
				show_Width = _fromwidth;
			} else {
				show_Width = 385;
			}
			float Area_Height = 0;
			float Line_Height = Area_Height;
			float Area_Width = 0;
			RectangleF drawrect;
			//绘制表情、文字、图片
			for (int i = 0; i < info.ListItem.Count; i++) {
				RTFItem part = info.ListItem[i];
				// A NewLine item is placed at the pen and then moves the pen to the next row. Rows
				// after the first start at least one font height tall.
				if (part.Type == RTFItemType.NewLine) {
					part.Rect = new RectangleF(h, h1, part.Rect.Width, part.Rect.Height);
					h = 10;
					h1 += Line_Height;
					Area_Height += Line_Height;
					Line_Height = info.Font.Height;
				} else {
					//控制文本跨行
					if (part.Rect.Width + h > show_Width) {
						h = 10;
						h1 += Line_Height;
						Area_Height += Line_Height;
						Line_Height = info.Font.Height;
					}
					switch (part.Type) {
							case RTFItemType.Face:
								// Faces are nudged 3 right and 1 down, and strings 2 left, to line
								// them up with each other.
								part.Rect = new RectangleF(h + 3, h1 + 1, part.Rect.Width, part.Rect.Height);
								break;
							case RTFItemType.String:
								part.Rect = new RectangleF(h - 2, h1, part.Rect.Width, part.Rect.Height);
								break;
							case RTFItemType.Image:
								// Looks for an open preview window by its title. If one exists,
								// its image list is replaced. If not, a new preview is shown, and
								// it raises AleadySee only when the current user is the message's
								// recipient.
								var imgFormProHandle = NativeMethods.FindWindow(null, "图片预览窗");
								List<Image> img = new List<Image>();
								img.Add(part.image);
								if (imgFormProHandle != (IntPtr)0) {
									if (new com.vision.smack.Jid(_msgBurn.Message.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid) {
										BackgroundImage = ResManager<Image>.Resource("MsgReadBurn_Recv_Img");
									} else {
										BackgroundImage = ResManager<Image>.Resource("MsgReadBurn_Sender_Img");
									}
									FrmPrintscreen frmImgView = (FrmPrintscreen)FrmPrintscreen.FromHandle(imgFormProHandle);
									frmImgView.ListImg = img;
									frmImgView.Activate();
								} else {
									if (new com.vision.smack.Jid(_msgBurn.Message.to).getBareJid() == IMPPManager.Instance.UserInfo.Jid) {
										FrmPrintscreen frm = new FrmPrintscreen(img, 0, true);
										frm.AleadySee += new FrmPrintscreen.AleadySeeEvent(frm_AleadySee);
										frm.Show(this);
									} else {
										FrmPrintscreen frm = new FrmPrintscreen(img, 0, false);
										frm.Show(this);
									}
								}
								if (new com.vision.smack.Jid(_msgBurn.Message.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid) {
									BackgroundImage = ResManager<Image>.Resource("MsgReadBurn_Recv_Img");
								} else {
									BackgroundImage = ResManager<Image>.Resource("MsgReadBurn_Sender_Img");
								}
								// The image branch returns before the bubble is drawn or the
								// control resized. begion stays true, so OnPaint leaves the
								// placeholder image in view.
								begion = true;
								return;
					}
					if (part.Rect.Height > Line_Height) {
						Line_Height = part.Rect.Height;
					}
					// h advances by the item width, and Area_Width keeps the furthest right edge
					// reached.
					h += part.Rect.Width;
					if (Area_Width < h) {
						Area_Width = h;
					}
				}
			}
			// Adds the last row's height and removes the 10 px left margin. For example, one
			// string 100 wide and 14 tall gives Area_Height 14 and Area_Width 100.
			Area_Height += Line_Height;
			Area_Width -= 10;

			RectangleF rectangle = new RectangleF(10, y + 10, Size.Width - 60, Area_Height);
			rectangle.Width = Area_Width + 5;
			GraphicsPath rectFill = new GraphicsPath();   //绘制外部框形状  圆角矩形框
			// left is the left x and top is the right x. right is the top y and bottom is the
			// bottom y. With the example above: left 6, top 124, right 6, bottom 28.
			float left = rectangle.X - 4;
			float top = rectangle.X + rectangle.Width - 1 + 10;
			float right = rectangle.Y - 4;
			float bottom = rectangle.Y + rectangle.Height + 4;
			RectangleF TopRght = new RectangleF(top - 10, right, 10, 10);        //绘制圆角用的画笔框
			RectangleF BtRght = new RectangleF(top - 10, bottom - 10, 10, 10);
			RectangleF BtLft = new RectangleF(left, bottom - 10, 10, 10);
			RectangleF TpLft = new RectangleF(left, right, 10, 10);
			rectFill.AddLine(left + 5, right, top - 5, right);                  //绘制外部框
			rectFill.AddArc(TopRght, -90, 90);
			rectFill.AddLine(top, right + 5, top, bottom - 5);
			rectFill.AddArc(BtRght, 0, 90);
			rectFill.AddLine(top - 5, bottom, left + 5, bottom);
			rectFill.AddArc(BtLft, 90, 90);
			// Between right + 10 and right + 20 the left edge bends out 6 px to form the bubble's
			// tail.
			rectFill.AddLine(left, right + 5, left, right + 10);
			rectFill.AddLine(left, right + 10, left - 6, right + 15);
			rectFill.AddLine(left - 6, right + 15, left, right + 20);
			rectFill.AddLine(left, right + 20, left, bottom - 5);
			rectFill.AddArc(TpLft, 180, 90);
			Brush rectanglebackcolor;
			// The current user's own messages get a light grey gradient, and other people's
			// messages a flat light blue.
			if (new com.vision.smack.Jid(_msgBurn.Message.from).getBareJid() == IMPPManager.Instance.UserInfo.Jid) {
				rectanglebackcolor = new LinearGradientBrush(rectangle, Color.FromArgb(230, 234, 240), Color.FromArgb(226, 230, 237), 90);
			} else {
				rectanglebackcolor = new LinearGradientBrush(rectangle, Color.FromArgb(207, 234, 253), Color.FromArgb(207, 234, 253), 90);
			}
			congraphics.FillPath(rectanglebackcolor, rectFill);
			congraphics.DrawPath(pen1, rectFill);
			rectFill.Dispose();

			// Builds the same outline again from the same numbers and traces it with the lighter
			// pen2.
			GraphicsPath rectSite = new GraphicsPath();                                  //绘制内部框
			float innleft = rectangle.X - 4;
			float inntop = rectangle.X + rectangle.Width - 1 + 10;
			float innright = rectangle.Y - 4;
			float innbottom = rectangle.Y + rectangle.Height + 4;
			RectangleF inn_TopRght = new RectangleF(inntop - 10, innright, 10, 10);
			RectangleF inn_BtRght = new RectangleF(inntop - 10, innbottom - 10, 10, 10);
			RectangleF inn_BtLft = new RectangleF(innleft, innbottom - 10, 10, 10);
			RectangleF inn_TpLft = new RectangleF(innleft, innright, 10, 10);
			rectSite.AddLine(innleft + 5, innright, inntop - 5, innright);
			rectSite.AddArc(inn_TopRght, -90, 90);
			rectSite.AddLine(inntop, innright + 5, inntop, innbottom - 5);
			rectSite.AddArc(inn_BtRght, 0, 90);
			rectSite.AddLine(inntop - 5, innbottom, innleft + 5, innbottom);
			rectSite.AddArc(inn_BtLft, 90, 90);
			rectSite.AddLine(innleft, innright + 5, innleft, innright + 10);
			rectSite.AddLine(innleft, innright + 10, innleft - 6, innright + 15);
			rectSite.AddLine(innleft - 6, innright + 15, innleft, innright + 20);
			rectSite.AddLine(innleft, innright + 20, innleft, innbottom - 5);
			rectSite.AddArc(inn_TpLft, 180, 90);
			congraphics.DrawPath(pen2, rectSite);
			rectSite.Dispose();

			// Draws each item at the Rect that the layout pass gave it.
			foreach (RTFItem part in info.ListItem) {
				switch (part.Type) {
				case RTFItemType.String:
					congraphics.DrawString(part.Str, info.Font, fontbakcolor, part.Rect.X, part.Rect.Y);
					break;
				case RTFItemType.Face:
					congraphics.DrawImage(part.Face, part.Rect);
					break;
				case RTFItemType.Image:
					congraphics.DrawImage(part.image, part.Rect);
					break;
				default:
					break;
				}
			}
			// Fits the control to the content: the example gives Height 34 and Width 133. A size
			// change raises OnResize, which calls Invalidate, so OnPaint runs again while begion
			// is false.
			Height = Convert.ToInt32(Area_Height) + 20;
			Width = Convert.ToInt32(Area_Width) + 33;
			fontbakcolor.Dispose();
			pen1.Dispose();
			pen2.Dispose();
		}

		/// <summary>
		/// The preview reports that the recipient has seen the image, and the message is then
		/// marked Burned.
		/// </summary>
		private void frm_AleadySee(bool isSee) {
			_msgBurn.Status = MsgBurnOpenState.Burned;

		}

		/// <summary>
		/// 获取Graphics对象
		/// </summary>
		/// <returns></returns>
		public Graphics GetGraphics() {
			// A Graphics from CreateGraphics belongs to the caller and paints straight onto the
			// control outside the paint cycle.
			if (graphicObj != null) {
				return graphicObj;
			} else {
				return CreateGraphics();
			}
		}

		/// <summary>
		/// 强制重绘计算大小
		/// </summary>
		public void CalculateSize() {
			// Resizes only after ShowDetail has fired; before that, DrawClient does nothing.
			DrawClient(GetGraphics());
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// UC_MessageReadBurned
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "UC_MessageReadBurned";
			this.Size = new System.Drawing.Size(112, 35);
			this.ResumeLayout(false);

		}
	}
}
