using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.Client.Business.WeatherManage.Classes;
using IMPP.Common;
using IMPP.UI;
using IMPP.UI.SkinControl;

namespace IMPP.Client.Business.WeatherManage
{
    /// <summary>
    /// 主窗口天气图标旁的天气浮窗：当前位置城市的天气和预报，可切换城市、打开天气设置
    /// </summary>
    public class FrmWeather : CCSkinMain
    {
        /// <summary>
        /// 打开中的天气设置窗口，关闭后为空或已释放
        /// </summary>
        public FrmWeatherFit frm;

        /// <summary>
        /// 鼠标已离开主窗口的天气图标
        /// </summary>
        public bool IsFMove { get; set; }

        /// <summary>
        /// 浮窗位置
        /// </summary>
        public Point LoactionPoint { get; set; }

        private readonly Timer _hideTimer = new Timer();

        private CityWeather[] _cityWeathers;

        private readonly SkinLabel lblCity = new SkinLabel();
        private readonly SkinLabel lblSet = new SkinLabel();
        private readonly SkinPictureBox picWeather = new SkinPictureBox();
        private readonly SkinLabel lblTemperature = new SkinLabel();
        private readonly SkinLabel lblWeather = new SkinLabel();
        private readonly SkinLabel lblWind = new SkinLabel();
        private readonly SkinLabel lblAir = new SkinLabel();
        private readonly SkinLabel lblDate = new SkinLabel();
        private readonly SkinLabel lblFuture = new SkinLabel();

        public FrmWeather(Point location)
        {
            LoactionPoint = location;
            StartPosition = FormStartPosition.Manual;
            Location = location;
            ClientSize = new Size(240, 250);
            ShowInTaskbar = false;
            TopMost = true;
            ShowDrawIcon = false;
            ShowIcon = false;
            ControlBox = false;
            CanResize = false;
            Mobile = MobileStyle.None;
            Text = "";
            if (IMPPManager.Instance.frmMain != null)
            {
                BackColor = IMPPManager.Instance.frmMain.BackColor;
            }

            AddLabel(lblCity, new Point(10, 8), new Size(150, 22), 10.5F);
            lblCity.Cursor = Cursors.Hand;
            lblCity.Click += lblCity_Click;
            AddLabel(lblSet, new Point(190, 8), new Size(40, 22), 9F);
            lblSet.Text = "设置";
            lblSet.Cursor = Cursors.Hand;
            lblSet.Click += lblSet_Click;

            picWeather.Location = new Point(12, 40);
            picWeather.Size = new Size(48, 48);
            picWeather.BackColor = Color.Transparent;
            picWeather.BackgroundImageLayout = ImageLayout.Zoom;
            Controls.Add(picWeather);

            AddLabel(lblTemperature, new Point(70, 38), new Size(160, 26), 14F);
            AddLabel(lblWeather, new Point(70, 66), new Size(160, 20), 9F);
            AddLabel(lblWind, new Point(12, 96), new Size(218, 20), 9F);
            AddLabel(lblAir, new Point(12, 118), new Size(218, 20), 9F);
            AddLabel(lblDate, new Point(12, 140), new Size(218, 20), 9F);
            AddLabel(lblFuture, new Point(12, 166), new Size(218, 78), 9F);

            _hideTimer.Interval = 500;
            _hideTimer.Tick += _hideTimer_Tick;
            MouseEnter += (s, e) => _hideTimer.Stop();
            MouseLeave += (s, e) => TimShow(true);

            InIt(WeatherManageClass.GetInstance().attributeCityWether);
        }

        private void AddLabel(SkinLabel label, Point location, Size size, float fontSize)
        {
            label.AutoSize = false;
            label.BackColor = Color.Transparent;
            label.ForeColor = Color.White;
            label.Font = new Font("微软雅黑", fontSize);
            label.Location = location;
            label.Size = size;
            label.MouseEnter += (s, e) => _hideTimer.Stop();
            Controls.Add(label);
        }

        /// <summary>
        /// 用查到的天气刷新浮窗，显示当前位置的城市
        /// </summary>
        public void InIt(CityWeather[] cityWeathers)
        {
            _cityWeathers = cityWeathers;
            CityWeather current = CurrentCityWeather();
            if (current == null)
            {
                lblCity.Text = Config.BaseConfig == null ? "" : Config.BaseConfig.WeatherDefaultCity();
                lblWeather.Text = "暂无天气信息";
                return;
            }
            lblCity.Text = current.citycn + " ▼";
            lblTemperature.Text = current.temperature;
            lblWeather.Text = current.weather;
            lblWind.Text = "风力：" + current.wind;
            lblAir.Text = "空气质量：" + current.air;
            lblDate.Text = current.week + " " + current.createTime;

            // the coming days: weather and temperature lists, one item per day, separated by ','
            string[] weathers = (current.future_weather ?? "").Split(',');
            string[] temperatures = (current.future_Temperature ?? "").Split(',');
            System.Text.StringBuilder future = new System.Text.StringBuilder();
            for (int i = 0; i < weathers.Length && i < 3; i++)
            {
                if (string.IsNullOrWhiteSpace(weathers[i]))
                {
                    continue;
                }
                future.AppendLine(weathers[i] + "  " + (i < temperatures.Length ? temperatures[i] : ""));
            }
            lblFuture.Text = future.ToString();

            string defaultCity = Config.BaseConfig == null ? current.citycn : Config.BaseConfig.WeatherDefaultCity();
            WeatherManageClass.GetInstance().frmMainWeatherImageSet(defaultCity, picWeather);
        }

        /// <summary>
        /// 已保存城市列表中当前位置的城市天气；没有保存过时为第一个
        /// </summary>
        private CityWeather CurrentCityWeather()
        {
            if (_cityWeathers == null || _cityWeathers.Length == 0)
            {
                return null;
            }
            string[] cities = SavedCities();
            int concern;
            if (cities != null && int.TryParse(WeatherManageClass.GetInstance().concern, out concern) && concern >= 0 && concern < cities.Length)
            {
                foreach (CityWeather cw in _cityWeathers)
                {
                    if (cw.citycn == cities[concern])
                    {
                        return cw;
                    }
                }
            }
            return _cityWeathers[0];
        }

        /// <summary>
        /// 用户保存的城市列表（“城市,城市*当前位置”中的城市部分）
        /// </summary>
        private static string[] SavedCities()
        {
            UserInfo userInfo = IMPPManager.Instance.UserInfo;
            string config = userInfo == null ? null : WeatherManageClass.GetInstance().StrCityManage(userInfo.GetExpansion(UserInfoExpansionType.CityWeather));
            return string.IsNullOrWhiteSpace(config) ? null : config.Split(',');
        }

        /// <summary>
        /// 开始（true）或停止（false）延时隐藏
        /// </summary>
        public void TimShow(bool start)
        {
            if (start)
            {
                _hideTimer.Start();
            }
            else
            {
                _hideTimer.Stop();
            }
        }

        /// <summary>
        /// 天气设置关闭后重新显示浮窗
        /// </summary>
        public void BaseShow()
        {
            if (IsDisposed)
            {
                return;
            }
            Location = LoactionPoint;
            Show();
            InIt(WeatherManageClass.GetInstance().attributeCityWether);
        }

        private void _hideTimer_Tick(object sender, EventArgs e)
        {
            // kept while the pointer is on the pop-up, or the settings window is open
            if (Bounds.Contains(Cursor.Position) || (frm != null && !frm.IsDisposed))
            {
                return;
            }
            _hideTimer.Stop();
            Hide();
        }

        private void lblSet_Click(object sender, EventArgs e)
        {
            if (frm == null || frm.IsDisposed)
            {
                frm = new FrmWeatherFit(this, LoactionPoint);
            }
            _hideTimer.Stop();
            Hide();
            frm.Show();
            frm.Activate();
        }

        private void lblCity_Click(object sender, EventArgs e)
        {
            if (_cityWeathers == null || _cityWeathers.Length == 0)
            {
                return;
            }
            _hideTimer.Stop();
            Rectangle anchor = RectangleToScreen(lblCity.Bounds);
            FrmWeatherSelect select = FrmWeatherSelect.OpenWindow(anchor, _cityWeathers);
            select.DefautButtonClicked -= FrmWeatherSelect_DefautButtonClicked;
            select.DefautButtonClicked += FrmWeatherSelect_DefautButtonClicked;
        }

        /// <summary>
        /// 选中的城市成为当前位置，连同城市列表保存到服务器
        /// </summary>
        private void FrmWeatherSelect_DefautButtonClicked(object tag)
        {
            string city = tag as string;
            string[] cities = SavedCities();
            if (string.IsNullOrEmpty(city))
            {
                return;
            }
            if (cities == null)
            {
                cities = new[] { city };
            }
            int index = Array.IndexOf(cities, city);
            if (index < 0)
            {
                return;
            }
            WeatherManageClass.GetInstance().concern = index.ToString();
            WeatherManageClass.GetInstance().SetWeather(string.Join(",", cities));
            InIt(WeatherManageClass.GetInstance().attributeCityWether);
            TimShow(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _hideTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
