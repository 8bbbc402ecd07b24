/*
 * A borderless, topmost drop-down that lists city names as clickable labels just below a given
 * rectangle and reports the chosen name through DefautButtonClicked. A static field keeps one
 * instance at a time: OpenWindow builds it from either loaded city weather or city search results,
 * and the field is cleared when the form closes. The form closes itself when it loses focus or
 * after any label click, so callers must subscribe to the event on the instance OpenWindow returns
 * before the user clicks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.WeatherManage.Classes;

namespace IMPP.Client.Business.WeatherManage
{
    public partial class FrmWeatherSelect : CCSkinMain
    {
        private Rectangle weatherSelectstatusGetRectangle;
        /// <summary>
        /// The one open instance, or null once it has closed.
        /// </summary>
        static FrmWeatherSelect frmWeatherSelect;

        public delegate void DefautButtonClickHandle(object Tag);
        public event DefautButtonClickHandle DefautButtonClicked;
        public static FrmWeatherSelect OpenWindow(Rectangle rectangle, CityWeather[] cityWether)
        {
            // When a window is already open, it is shown again with its existing list, and the
            // rectangle and data passed now are ignored.
            if (frmWeatherSelect == null)
                frmWeatherSelect = new FrmWeatherSelect(rectangle, cityWether);
            frmWeatherSelect.Show();
            return frmWeatherSelect;
        }

        public static FrmWeatherSelect OpenWindow(Rectangle rectangle, CityInfo[] searchcity)
        {
            if (frmWeatherSelect == null)
                frmWeatherSelect = new FrmWeatherSelect(rectangle, searchcity);
            frmWeatherSelect.Show();
            return frmWeatherSelect;
        }

        public static void CloseWindow()
        {
            if (frmWeatherSelect != null)
            {
                // Closing fires FormClosed, which clears the static field.
                frmWeatherSelect.Close();
            }
        }


        public FrmWeatherSelect(Rectangle rectangle, CityInfo[] searchcity)
        {
            InitializeComponent();
            this.weatherSelectstatusGetRectangle = rectangle;

            // Together with the Leave handler wired in the designer, any loss of focus closes the
            // popup.
            this.LostFocus += FrmWeatherSelect_LostFocus;

            frmLocation();

            InitSearchCity(searchcity);
        }

        public FrmWeatherSelect(Rectangle rectangle, CityWeather[] cityWether)
        {
            InitializeComponent();
            this.weatherSelectstatusGetRectangle = rectangle;

            this.LostFocus += FrmWeatherSelect_LostFocus;

            frmLocation();

            InitWeatherSelect(cityWether);
        }


        private void FrmStatusGet_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Lets the next OpenWindow call build a fresh form.
            frmWeatherSelect = null;
        }


        /// <summary>
        /// 失去焦点时关闭窗体
        /// </summary>
        private void FrmWeatherSelect_LostFocus(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 按钮框在主窗体中的定位--》左下角
        /// </summary>
        private void frmLocation()
        {
            int height = Screen.GetWorkingArea(this).Height;
            int width = Screen.GetWorkingArea(this).Width;

            // Puts the popup's top-left corner at the rectangle's bottom-left. For example,
            // rectangle (100, 40, 80, 20) gives location (100, 60).
            Point locationForm = new Point(weatherSelectstatusGetRectangle.X, weatherSelectstatusGetRectangle.Y + weatherSelectstatusGetRectangle.Height);
            this.Location = locationForm;
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>

        private void InitWeatherSelect(CityWeather[] cityWether)
        {
            // An empty array adds no labels and leaves the designer size unchanged.
            for (int i = 0; i < cityWether.Length; i++)
            {
                int buttonMaxWidth = 0;
                // The form only widens, to the widest city name measured in the 9-point font; it
                // is never made narrower here.
                for (int j = 0; j < cityWether.Length; j++)
                {
                    using (Graphics g = this.CreateGraphics())
                    {
                        SizeF sizeTextF = g.MeasureString(cityWether[j].citycn, new System.Drawing.Font("微软雅黑", 9));
                        if (sizeTextF.Width > buttonMaxWidth)
                        {
                            buttonMaxWidth = (int)sizeTextF.Width;
                        }
                        if (buttonMaxWidth > this.Width)
                        {
                            this.Width = buttonMaxWidth;
                        }
                    }
                }

                SkinLabel lbl = new SkinLabel();
                // Each label spans the form's width as measured before this label is added.
                lbl.Width = Width;
                lbl.Text = cityWether[i].citycn;
                lbl.Tag = cityWether[i].citycn;
                lbl.AutoSize = false;
                lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lbl.Margin = new Padding(0);
                lbl.ForeColor = Color.White;
                // The click handler reports the label's text; Tag holds the same name.
                lbl.MouseClick += new MouseEventHandler(lblButton_MouseClick);
                lbl.MouseEnter += new EventHandler(lblButton_MouseEnter);
                lbl.MouseLeave += new EventHandler(lblButton_MouseLeave);
                this.FLPnlSelect.Controls.Add(lbl);
                // Recomputed on every pass, so after the loop the form is as tall as all the
                // labels stacked: the count times one label's height.
                this.Height = (cityWether.Length * lbl.Height);
            }
        }

        private void InitSearchCity(CityInfo[] searchcity)
        {
            // Same layout as InitWeatherSelect, but using the cityname of each search result.
            for (int i = 0; i < searchcity.Length; i++)
            {
                int buttonMaxWidth = 0;
                for (int j = 0; j < searchcity.Length; j++)
                {
                    SizeF sizeTextF = this.CreateGraphics().MeasureString(searchcity[j].cityname, new System.Drawing.Font("微软雅黑", 9));
                    if (sizeTextF.Width > buttonMaxWidth)
                    {
                        buttonMaxWidth = (int)sizeTextF.Width;
                    }
                    if (buttonMaxWidth > this.Width)
                    {
                        this.Width = buttonMaxWidth;
                    }

                }
                SkinLabel lbl = new SkinLabel();
                lbl.Width = Width;
                lbl.Text = searchcity[i].cityname;
                lbl.Tag = searchcity[i].cityname;
                lbl.AutoSize = false;
                lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lbl.Margin = new Padding(0);
                lbl.ForeColor = Color.White;
                lbl.MouseClick += new MouseEventHandler(lblButton_MouseClick);
                lbl.MouseEnter += new EventHandler(lblButton_MouseEnter);
                lbl.MouseLeave += new EventHandler(lblButton_MouseLeave);
                this.FLPnlSelect.Controls.Add(lbl);
                this.Height = (searchcity.Length * lbl.Height);
            }
        }

        /// <summary>
        /// 鼠标进入控件事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblButton_MouseEnter(object sender, EventArgs e)
        {
            SkinLabel pl = sender as SkinLabel;
            // Hover shows the highlight image, and MouseLeave removes it again.
            pl.BackgroundImage = ResManager<Image>.Resource("weatuer_town_hover");
        }

        /// <summary>
        /// 鼠标离开控件事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblButton_MouseLeave(object sender, EventArgs e)
        {
            SkinLabel pl = sender as SkinLabel;
            pl.BackColor = Color.Transparent;
            pl.BackgroundImage = null;
        }

        /// <summary>
        /// 控件MouseClick事件
        /// </summary>

        private void lblButton_MouseClick(object sender, EventArgs e)
        {
            // The cast holds because this handler is wired only to label MouseClick events.
            MouseEventArgs me = (MouseEventArgs)e;
            SkinLabel lbl = (SkinLabel)sender;
            // me.Location is relative to the clicked label but is tested against the form's client
            // area. The event argument is the label's text.
            if (ClientRectangle.Contains(me.Location))
            {
                if (DefautButtonClicked != null)
                {
                    DefautButtonClicked(lbl.Text);
                }
            }
            // The form closes after every click, whether or not the event was raised.
            this.Close();
        }
    }
}
