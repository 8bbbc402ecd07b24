/*
 * A small topmost settings window where the user picks up to three cities to show weather for,
 * alongside the configured default city. Typing in the input box starts a 500 ms timer; when it
 * fires, the query runs on the timer's thread and the matching city names fill a drop-down list
 * under the box. Choosing an entry by click or Enter adds a UCWeatherCity row to the flow panel,
 * whose first child is the default-city panel from the designer, so a count of four means three
 * added cities and the input is then locked. On OK the rows are joined into a comma string for
 * WeatherManageClass.SetWeather, and the parent FrmWeather is refreshed and shown again.
 */
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.WeatherManage.Classes;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;
using System;
using System.Drawing;
using System.Text;
using System.Timers;
using System.Windows.Forms;

namespace IMPP.Client.Business.WeatherManage
{
    public partial class FrmWeatherFit : CCSkinMain
    {
        /// <summary>
        /// Screen position applied in Load; the form's StartPosition is Manual, so this point
        /// decides where it appears.
        /// </summary>
        private Point Xy;
        private FrmWeather _frmweather;
        /// <summary>
        /// Text of the label on the default-city row; AddCity clears it when an added city is
        /// marked as the concern, and closing that row puts "当前位置" back.
        /// </summary>
        public string setPosition
        {
            set { skinLblposition.Text = value; }
            get { return skinLblposition.Text; }
        }
        /// <summary>
        /// Result of the last city query, written on the timer thread and read inside the Invoke
        /// callback.
        /// </summary>
        private CityInfo[] searchcity;
        private IMPP.Common.UserInfo _userInfo;
        private System.Timers.Timer inputTimer;
        /// <summary>
        /// Set when the Down key moves focus into the list, so the next Paint outlines row 0 once
        /// and then clears it.
        /// </summary>
        private bool _keyUpDown;

        public FrmWeatherFit(FrmWeather frmweather, Point xy)
        {
            Xy = xy;
            _frmweather = frmweather;
            _userInfo = IMPPManager.Instance.UserInfo;
            InitializeComponent();

            // Elapsed is hooked without a SynchronizingObject, so the handler runs off the UI
            // thread and must marshal every control access through Invoke.
            inputTimer = new System.Timers.Timer();
            inputTimer.Interval = 500;
            inputTimer.Elapsed += new ElapsedEventHandler(inputTimer_Elapsed);

            // The back color must be set before updateControlBackColor, which samples it; InItCity
            // runs last because it fills controls created by InitializeComponent.
            BackColor = IMPPManager.Instance.frmMain.BackColor;
            skinWTxtCity.BackColor = this.BackColor;
            skinWTxtCity.LostFocus += new EventHandler(skinAlphaTxt_LostFocus);

            updateControlBackColor();
            InItCity();
        }

        private void inputTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first makes each burst of typing produce a single query.
            inputTimer.Stop();
            string queryText = null;
            // Invoke is synchronous, so queryText is read from the box before QueryCity runs.
            base.Invoke(new Action(() =>
                {
                    skinLBCity.Visible = false;
                    skinLBCity.Items.Clear();
                    this.skinLBCity.DrawMode = DrawMode.OwnerDrawFixed;//最关键的属性。
                    queryText = skinWTxtCity.Text;
                }));
            searchcity = IMPP.Client.Business.WeatherManage.Classes.WeatherManageClass.GetInstance().QueryCity(queryText);
            // This is true on the timer thread, so the list is filled through the UI thread.
            if (base.InvokeRequired)
            {
                base.Invoke(new Action(() =>
                    {
                        // The text is checked again because the user may have cleared the box
                        // while the query ran.
                        if (string.IsNullOrEmpty(skinWTxtCity.Text) || searchcity == null || searchcity.Length == 0)
                        {
                            skinLBCity.Visible = false;
                            return;
                        }
                        for (int i = 0; i < searchcity.Length; i++)
                        {
                            SkinListBoxItem items = new SkinListBoxItem();
                            items.Text = searchcity[i].cityname;
                            skinLBCity.Items.Add(items);
                        }
                        // With ItemHeight 25 and 4 matches the list becomes 101 pixels tall.
                        skinLBCity.Height = skinLBCity.ItemHeight * searchcity.Length + 1;
                        skinLBCity.Visible = true;
                    }));
            }
        }

        private void InItCity()
        {
            skinLblCity.Text = Config.BaseConfig.WeatherDefaultCity();
            // The stored value is split on '*': part 0 is a comma list whose element 0 is skipped,
            // part 1 is the index of the concern city. For "X,B,C*2", B is added plainly and C as
            // the concern; names not found in attributeCityWether are dropped.
            string needs = _userInfo.GetExpansion(UserInfoExpansionType.CityWeather);

            if (WeatherManageClass.GetInstance().attributeCityWether == null || string.IsNullOrWhiteSpace(needs))
                return;

            string[] needslist = needs.Split('*');
            string[] citylist = needslist[0].Split(',');
            for (int i = 1; i < citylist.Length; i++)
            {
                CityWeather cw = GetWeatherByName(citylist[i]);
     

                if (cw != null)
                {
                    if (needslist[1] == i.ToString())
                        AddCity(cw.citycn, true);
                    else
                        AddCity(cw.citycn, false);
                }
                   
            }
            // Four children means the default panel plus three cities, so input is disabled and
            // the hint label stops reacting to clicks.
            if (skinFLPnlCity.Controls.Count >= 4)
            {
                 skinWTxtCity.Text = "";
                 skinLblWaterTxt.Text = "只允许添加三个城市";
                 skinLblWaterTxt.MouseUp -= new MouseEventHandler(skinLblWaterTxt_MouseUp);
                 skinWTxtCity.Enabled = false;
            }
        }

        /// <summary>
        /// Linear search by exact citycn match; returns null when no entry matches. The caller has
        /// already checked that the array is not null.
        /// </summary>
        private CityWeather GetWeatherByName(string name)
        {
            CityWeather[] cityweatherlist = WeatherManageClass.GetInstance().attributeCityWether;
            for (int i = 0; i < cityweatherlist.Length; i++)
            {
                if (cityweatherlist[i].citycn == name)
                    return cityweatherlist[i];
            }
            return null;
        }

        private void FrmWeatherFit_Load(object sender, System.EventArgs e)
        {
            Location = Xy;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string weathercity;
            weathercity = GetUCWeatherCity_City();
            // The string is empty only when the default-city label is empty and no rows were
            // added: "," loses its last character and becomes "".
            if (string.IsNullOrEmpty(weathercity))
            {
                Close();
                _frmweather.BaseShow();
                _frmweather.TimShow(true);
                return;
            }
            WeatherManageClass.GetInstance().SetWeather(weathercity);
            _frmweather.InIt(WeatherManageClass.GetInstance().attributeCityWether);
            Close();
            _frmweather.BaseShow();
            _frmweather.TimShow(true);
            skinWTxtCity.Text = "";
        }

        /// <summary>
        /// A blank box stops any pending query and hides the list; any other text starts the timer.
        /// </summary>
        private void skinWTxtCity_TextChanged(object sender, EventArgs e)
        {
            if (skinWTxtCity.Text.Trim().Length >= 1)
                inputTimer.Start();
            else if (string.IsNullOrEmpty(skinWTxtCity.Text.Trim()))
            {
                inputTimer.Stop();
                skinLBCity.Items.Clear();
                skinLBCity.Visible = false;
            }
        }

        private void skinLBCity_Click(object sender, System.EventArgs e)
        {
            // The limit is checked again after AddCity, because the new row may be the third one.
            if (skinFLPnlCity.Controls.Count >= 4)
            {
                skinWTxtCity.Text = "";
                skinLblWaterTxt.Text = "只允许添加三个城市";
                skinLblWaterTxt.MouseUp -= new MouseEventHandler(skinLblWaterTxt_MouseUp);
                skinWTxtCity.Enabled = false;
                
            }
            else
            {
                AddCity(this.skinLBCity.SelectedItem.ToString(), false);
                if (skinFLPnlCity.Controls.Count >= 4)
                {
                    skinWTxtCity.Text = "";
                    skinLblWaterTxt.Text = "只允许添加三个城市";
                    skinLblWaterTxt.MouseUp -= new MouseEventHandler(skinLblWaterTxt_MouseUp);
                    skinWTxtCity.Enabled = false;
                }

            }
            // Clearing the text raises TextChanged, which stops the timer and hides the list.
            skinWTxtCity.Text = "";
        }

        /// <summary>
        /// 组合城市字符串
        /// </summary>
        private string GetUCWeatherCity_City()
        {
            // Builds "default,city1,city2,...": for default "X" with rows B and C it yields
            // "X,B,C", and with no rows just "X".
            UCWeatherCity weatherCity = new UCWeatherCity(this);
            string[] cityList = new string[4];
            for (int i = 0; i < skinFLPnlCity.Controls.Count; i++)
            {
                // concern first takes the default panel's index and is overwritten by any later
                // row whose current_location is true.
                if (skinFLPnlCity.Controls[i].Name == "skinPnlDefaultCity")
                {
                    WeatherManageClass.GetInstance().concern = i.ToString();
                }
                if (skinFLPnlCity.Controls[i].Name == "UCWeatherCity")
                {
                    weatherCity = (UCWeatherCity)skinFLPnlCity.Controls[i];
                    // Rows are found by their Name and stored at their control index, so slot 0
                    // stays null and is skipped when joining.
                    cityList[i] = weatherCity.setLblCity;
                    if (weatherCity.current_location == true)
                    {
                        WeatherManageClass.GetInstance().concern = i.ToString();
                    }
                }
            }
            StringBuilder cityString = new StringBuilder();
            for (int i = 0; i < cityList.Length; i++)
            {
                if (cityList[i] != null)
                {
                    cityString.Append(cityList[i]);
                    cityString.Append(",");
                }
            }
            string returncity = skinLblCity.Text + "," + cityString.ToString();
            // Drops the trailing comma left by the join.
            return returncity.Remove(returncity.Length - 1, 1);
        }

        /// <summary>
        /// Builds the row before checking for duplicates; when the city matches the default city or
        /// an existing row, the list is hidden and the new row is thrown away.
        /// </summary>
        private void AddCity(string city, bool concern)
        {
            UCWeatherCity weatherCity = new UCWeatherCity(this);

            weatherCity.setLblCity = city;
            if (concern)
            {
                weatherCity.SetPosition();
                setPosition = "";
            }
            string[] cityList = new string[5];
            for (int i = 0; i < skinFLPnlCity.Controls.Count; i++)
            {
                // The loop runs at least once because the default panel is always a child, so this
                // default-city check is never skipped.
                if (city == skinLblCity.Text)
                {

                    skinLBCity.Visible = false;

                    return;
                }
                if (skinFLPnlCity.Controls[i].Name == "UCWeatherCity")
                {
                    UCWeatherCity wc = (UCWeatherCity)skinFLPnlCity.Controls[i];
                    cityList[i] = wc.setLblCity;

                }
                if (city == cityList[i])
                {
                    skinLBCity.Visible = false;
                    return;
                }

            }

            skinFLPnlCity.Controls.Add(weatherCity);
            skinLBCity.Visible = false;
            // Handlers are attached only after the row is in the panel, so a discarded duplicate
            // never gets subscribers.
            weatherCity.DefautButtonClicked += new UCWeatherCity.DefautButtonClickHandle(weatherCity_DefautButtonClicked);
            weatherCity.DefautButtonCloseClicked += new UCWeatherCity.DefautButtonCloseClickHandle(weatherCity_DefautButtonCloseClicked);
        }

        /// <summary>
        /// Calls SetCurrentLocation on every row whose city differs from the one whose button was
        /// pressed.
        /// </summary>
        private void weatherCity_DefautButtonClicked(string city)
        {
            UCWeatherCity wc = new UCWeatherCity(this);
            foreach (Control c in skinFLPnlCity.Controls)
            {
                if (c.Name == "UCWeatherCity")
                {
                    wc = (UCWeatherCity)c;
                    if (wc.setLblCity != city)
                        wc.SetCurrentLocation();
                }
            }
        }

        private void weatherCity_DefautButtonCloseClicked(bool concern)
        {
            if (concern)
            {
                skinLblposition.Text = "当前位置";
            }
            // Below four children a slot is free again, so the input box and the hint label's
            // click handler are restored.
            if (skinFLPnlCity.Controls.Count < 4)
            {
                skinWTxtCity.Text = "";
                skinLblWaterTxt.Text = "输入需要显示天气的城市";
                skinLblWaterTxt.MouseUp += new MouseEventHandler(skinLblWaterTxt_MouseUp);
                skinWTxtCity.Enabled = true;
            }

        }

        private void skinWTxtCity_KeyDown(object sender, KeyEventArgs e)
        {
            // Down moves focus into the open list and selects its first row; the flag makes Paint
            // draw that row's outline.
            if (skinLBCity.Visible && e.KeyCode == Keys.Down)
            {
                skinLBCity.Focus();
                this.skinLBCity.SelectedIndex = 0;
                _keyUpDown = true;
            }

        }

        private void skinLBCity_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter adds the selected city with the same limit checks as a mouse click.
            if (e.KeyCode == Keys.Enter)
            {
                if (skinFLPnlCity.Controls.Count >= 4)
                {
                    skinWTxtCity.Text = "";
                    skinLblWaterTxt.Text = "只允许添加三个城市";
                    skinLblWaterTxt.MouseUp -= new MouseEventHandler(skinLblWaterTxt_MouseUp);
                    skinWTxtCity.Enabled = false;

                }
                else
                {
                    AddCity(this.skinLBCity.SelectedItem.ToString(), false);
                    if (skinFLPnlCity.Controls.Count >= 4)
                    {
                        skinWTxtCity.Text = "";
                        skinLblWaterTxt.Text = "只允许添加三个城市";
                        skinLblWaterTxt.MouseUp -= new MouseEventHandler(skinLblWaterTxt_MouseUp);
                        skinWTxtCity.Enabled = false;
                    }

                }

            }

            // Runs for every key, so arrow moves also draw the outline on the newly selected row.
            int Index = this.skinLBCity.SelectedIndex;
            ListBoxItemsDraw((IMPP.UI.SkinControl.SkinListBox)(sender), Index);
        }

        /// <summary>
        /// The OK label swaps images to act as a button with hover, normal and pressed states.
        /// </summary>
        private void btnOK_MouseEnter(object sender, EventArgs e)
        {
            btnOK.Image = ResManager<Image>.Resource("weather_btn_hover");
        }
        private void btnOK_MouseLeave(object sender, EventArgs e)
        {
            btnOK.Image = ResManager<Image>.Resource("weather_btn_normal");
        }
        private void btnOK_MouseDown(object sender, MouseEventArgs e)
        {
            btnOK.Image = ResManager<Image>.Resource("weather_btn_down");
        }

        /// <summary>
        /// The hint label sits over the text box at the same spot; clicking it swaps in the box and
        /// focuses it.
        /// </summary>
        private void skinLblWaterTxt_MouseUp(object sender, MouseEventArgs e)
        {
            skinLblWaterTxt.Visible = false;
            skinWTxtCity.Visible = true;
            skinWTxtCity.Focus();
        }

        private void skinAlphaTxt_LostFocus(object sender, EventArgs e)
        {
            // The hint returns only when the box is left blank.
            if (string.IsNullOrWhiteSpace(skinWTxtCity.Text))
            {
                skinLblWaterTxt.Visible = true;
                skinWTxtCity.Visible = false;
            }
        }

        private void skinLBCity_MouseMove(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns -1 away from any item, which ListBoxItemsDraw ignores.
            int Index = ((IMPP.UI.SkinControl.SkinListBox)(sender)).IndexFromPoint(e.Location);
            ListBoxItemsDraw((IMPP.UI.SkinControl.SkinListBox)(sender), Index);
        }

        private void ListBoxItemsDraw(ListBox listbox, int Index)
        {
            if (Index < 0)
                return;
            // Sets the form's own Text to the hovered or selected item.
            this.Text = listbox.Items[Index].ToString();
            // Draws straight onto the list's surface, so the outline is not kept and the next
            // repaint of the list erases it.
            Graphics g = this.skinLBCity.CreateGraphics();
            Rectangle Bounds = this.skinLBCity.GetItemRectangle(Index);
            // Width and height are reduced by one so the right and bottom edges fall inside the
            // item rectangle.
            g.DrawRectangle(Pens.White, Bounds.Left, Bounds.Top, Bounds.Width - 1, Bounds.Height - 1);

        }

        private void FrmWeatherFit_Paint(object sender, PaintEventArgs e)
        {
            if (_keyUpDown)
            {
                ListBoxItemsDraw(skinLBCity, 0);
                _keyUpDown = false;
            }

        }

        private void updateControlBackColor()
        {
            // Paints the form color, then the stretched input-box image, on an offscreen bitmap
            // and samples its center, so the text box takes the color seen behind it; for a
            // 236x246 form the pixel read is (118, 123).
            Bitmap bitmapbg = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(bitmapbg);
            g.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);
            g.DrawImage(ResManager<Image>.Resource("weather_inputbox"), this.ClientRectangle);
            Color c = bitmapbg.GetPixel(this.Width / 2, this.Height / 2);

            byte red = c.R;
            byte green = c.G;
            byte blue = c.B;
            // Only R, G and B are copied, so the text box color is always opaque.
            skinWTxtCity.BackColor = Color.FromArgb(red, green, blue);
            g.Dispose();
            bitmapbg.Dispose();
        }

        private void FrmWeatherFit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the timer so a later Elapsed call does not Invoke on a form that is closing.
            inputTimer.Stop();
        }
    }
}
