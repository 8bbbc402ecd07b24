/*
 * Holds the current user's weather state in one lazily created shared instance: an array of
 * CityWeather loaded from the weather web service, and an index string naming which configured
 * city is followed. The stored setting has the form "cities*index", where cities is a
 * comma-separated list. StrCityManage splits that setting and refreshes the index, SetWeather
 * writes it back to the server and reloads the weather, and frmMainWeatherImageSet picks the icon
 * for the followed city. Pushed "weather" system commands overwrite the loaded array in place, and
 * both that path and SetWeather raise DefautWeatherChanged so views can redraw. A
 * ticket-validation failure in any service call increments a shared counter and requests a new
 * ticket.
 */
using com.vision.smack.commandCenter;
using System;
using System.Drawing;
using System.Windows.Forms;
using IMPP.UI.SkinControl;
using IMPP.Client.Business.ResourceManage;
using IMPP.Client.Business.SystemMessage;
using IMPP.Common;
using IMPP.Common.Soap;
using IMPP.Helper.Utils;
using IMPP.UI;
using Utilities.Lib.Base;
using NLog = Utilities.Lib.Base.NLog;

namespace IMPP.Client.Business.WeatherManage.Classes
{
    internal class WeatherManageClass
    {
        private static WeatherManageClass _instance;
        /// <summary>
        /// Null until GetWeather succeeds. Pushed weather updates only overwrite existing entries,
        /// so they are dropped while this is null.
        /// </summary>
        private CityWeather[] cityWether = null;
        public CityWeather[] attributeCityWether
        {
            get
            {
                return cityWether;
            }
            set
            {
                cityWether = value;
            }
        }
        /// <summary>
        /// Index, as a string, into the comma-separated city list of the stored setting. "0"
        /// selects the first city until StrCityManage reads a stored index.
        /// </summary>
        private string concernCity = "0";
        public string concern
        {
            get
            {
                return concernCity;
            }
            set
            {
                concernCity = value;
            }
        }

        public delegate void DefautWeatherChangedHandle();
        /// <summary>
        /// Raised after a pushed weather command is handled and after SetWeather finishes. Handlers
        /// run synchronously on the thread that raised it.
        /// </summary>
        public event DefautWeatherChangedHandle DefautWeatherChanged;

        private UserInfo _userInfo;
        public WeatherManageClass()
        {
            // Each instance subscribes once here, so the instance kept by GetInstance receives
            // pushed commands for as long as the processor raises them.
            SysCmdProcessor.GetInstance().SystemCommandArrived += WeatherManageClass_SystemCommandArrived;
        }

        private void WeatherManageClass_SystemCommandArrived(object sender, SystemCommandArgs e)
        {
            CommandMessage cm = e.Command;
            // Only commands titled "weather" are handled. The body holds one record per city
            // separated by '|', and each record's fields are separated by '*'.
            if (cm.Title == "weather")
            {
                string[] strWeatherMes = ResolveWeatherMessage(cm.MessageBody);
                // Records are applied by position onto entries that are already loaded, so before
                // a successful GetWeather there is nothing to update.
                if (cityWether == null)
                {
                    return;
                }
                // The Length - 1 bound means the last '|' segment is never applied, and records
                // beyond the loaded array are ignored. For example, a body "r0|r1|" splits into
                // three segments and updates entries 0 and 1.
                for (int i = 0; i < strWeatherMes.Length - 1 && i < cityWether.Length; i++)
                {
                    string[] arrWeather = strWeatherMes[i].Split('*');
                    // A record with fewer than ten fields is skipped but still uses up its index,
                    // so later records stay aligned with their array positions.
                    if (arrWeather.Length < 10)
                    {
                        continue;
                    }
                    // Field order in each record is: air, id, city name, creation time, future
                    // temperature, future weather, temperature, weather, week, wind. Fields after
                    // the tenth are ignored.
                    cityWether[i].air = arrWeather[0];
                    cityWether[i].id = arrWeather[1];
                    cityWether[i].citycn = arrWeather[2];
                    cityWether[i].createTime = arrWeather[3];
                    cityWether[i].future_Temperature = arrWeather[4];
                    cityWether[i].future_weather = arrWeather[5];
                    cityWether[i].temperature = arrWeather[6];
                    cityWether[i].weather = arrWeather[7];
                    cityWether[i].week = arrWeather[8];
                    cityWether[i].wind = arrWeather[9];
                }

                // Raised whenever a weather command arrives while data is loaded, even if every
                // record was skipped.
                if (DefautWeatherChanged != null)
                {
                    DefautWeatherChanged();
                }
            }

        }

        /// <summary>
        /// 获取实例保证唯一性
        /// </summary>
        public static WeatherManageClass GetInstance()
        {
            // Created on the first call; every later call returns the same instance together with
            // its command subscription.
            if (_instance == null)
            {
                _instance = new WeatherManageClass();
            }
            return _instance;
        }

        #region 字符处理函数
        /// <summary>
        /// 字符处理函数
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public string StrCityManage(string Str)
        {
            // Null, empty or whitespace input is returned as it is, and concernCity is left
            // unchanged.
            if (string.IsNullOrWhiteSpace(Str))
            {
                return Str;
            }
            // Example: "A,B*1" returns "A,B" and sets concernCity to "1". Input with no '*'
            // returns an empty string and keeps the previous index.
            string[] strSplit = Str.Split('*');
            string config = "";
            if (string.IsNullOrEmpty(strSplit[0]))
            {
                config = "";
            }

            if (strSplit.Length > 1)
            {
                config = strSplit[0];
                concernCity = strSplit[1];
            }

            return config;

        }
        #endregion

        #region 获取天气
        public void GetWeather(string city)
        {
            try
            {
                // Replaces the whole array, so entries updated by pushed commands are discarded.
                // If the call fails, the previous array stays.
                this.cityWether = ServiceManager.WeatherWService.queryWeather(city);
            }
            catch (Exception ex)
            {
                NLog.Loger.Error(ex);
                // Only a ticket-validation failure is handled further; any other error is only
                // logged.
                if (ex.Message.Contains("票据验证失败"))
                {
                    // The counter is shared across calls and is not reset here. Once it exceeds
                    // CASRequestCount, a message box tells the user that authentication failed and
                    // asks them to log in again or contact an administrator. The failed query is
                    // not repeated.
                    Tickets.StCount++;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                    }
                    catch
                    {
                        // The same threshold check runs if requesting the new ticket throws, so
                        // the message can appear either way.
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                    }
                }
            }
        }
        #endregion

        #region 保存天气到数据库
        /// <summary>
        /// 保存天气到数据库
        /// </summary>
        /// <param name="city"></param>
        public void SetWeather(string city)
        {
            try
            {
                // The saved value keeps the current followed index. For example, city "A,B" with
                // concernCity "0" is saved as "A,B*0".
                string cityConfig = city + "*" + concernCity;
                _userInfo = IMPPManager.Instance.UserInfo;
                // Server calls run first (the setting, then a timestamp under CityWeatherTime),
                // and only then the local UserInfo copy, so a failure in either server call leaves
                // the local copy unchanged.
                ServiceManager.webService.updateExpansionAttr(_userInfo.Id.ToString(), cityConfig, UserInfoExpansionType.CityWeather.ToString());
                ServiceManager.webService.updateExpansionAttr(_userInfo.Id.ToString(), UtilsDateTime.GetOpenfireDateTime().ToString(), UserInfoExpansionType.CityWeatherTime.ToString());
                _userInfo.GetExpansion(UserInfoExpansionType.CityWeather);
                _userInfo.SetExpansion(UserInfoExpansionType.CityWeather, cityConfig);
                // GetWeather catches its own exceptions, so the event below is raised even when
                // loading the weather fails.
                GetWeather(city);
                if (DefautWeatherChanged != null)
                {
                    DefautWeatherChanged();
                }
            }
            catch (Exception ex)
            {
                // Same ticket handling as GetWeather, but other errors end here without a log
                // entry.
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                    }
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                    }
                }
            }
        }
        #endregion

        #region 手动获取城市
        public CityInfo[] QueryCity(string city)
        {
            CityInfo[] ss = null;
            try
            {
                // The search term is lower-cased before the query.
                ss = ServiceManager.WeatherWService.queryCityByParam(city.ToLower());
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("票据验证失败"))
                {
                    Tickets.StCount++;
                    try
                    {
                        GetTicket.GetSt(Tickets.TokenUrl);
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                    }
                    catch
                    {
                        if (Tickets.StCount > ServiceTicket.CASRequestCount())
                            MessageBoxEx.Show("请求认证失败，请重新登录或联系管理员！", "信息提示");
                    }
                }
            }
            // Null whenever the query throws, including when city is null (ToLower throws inside
            // the try), so callers must check the result.
            return ss;
        }
        #endregion

        #region 天气picture图片

        public SkinPictureBox frmMainWeatherImageSet(string configProperty, SkinPictureBox skinPicBoxWeather)
        {
            UserInfo info = IMPPManager.Instance.UserInfo;
            // StrCityManage also refreshes concernCity from the stored setting as a side effect,
            // and the match below depends on that.
            string config = GetInstance().StrCityManage(info.GetExpansion(UserInfoExpansionType.CityWeather));
            string[] weatherSetting = new string[5];
            // Without a stored list, only slot 0 holds configProperty and the other four slots
            // stay null, so it can match only while concern is "0".
            if (string.IsNullOrWhiteSpace(config))
            {
                weatherSetting[0] = configProperty;
            }
            else if (!string.IsNullOrWhiteSpace(config))
            {
                weatherSetting = config.Split(',');
            }
            // Without loaded weather, the picture box is returned untouched.
            if (GetInstance().attributeCityWether == null)
            {
                return skinPicBoxWeather;
            }
            CityWeather[] citeWeather = GetInstance().attributeCityWether;

            for (int i = 0; i < citeWeather.Length; i++)
            {
                for (int j = 0; j < weatherSetting.Length; j++)
                {
                    // Only the city at the followed index is drawn. With list "A,B" and concern
                    // "1", an entry named B sets the image and A is ignored.
                    if ((citeWeather[i].citycn) == (weatherSetting[j]) && GetInstance().concern == j.ToString())
                    {
                        // Weather text not listed below leaves the previous background image in
                        // place.
                        switch (citeWeather[i].weather)
                        {
                            case "晴":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_clear_daytime");
                                break;
                            case "多云":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_cloudy_daytime");
                                break;
                            case "阴":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_cloudyday");
                                break;

                            case "小雨":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_light_rain");
                                break;

                            case "中雨":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_moderaterain");
                                break;

                            case "大雨":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_halewater");
                                break;

                            case "暴雨":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_hardrain");
                                break;

                            case "阵雨":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_shower");
                                break;

                            case "雷阵雨":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_thundershower");
                                break;

                            case "雷阵雨伴有冰雹":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_hail");
                                break;

                            case "雾":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_fog");
                                break;

                            case "霾":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_haze");
                                break;

                            case "雨夹雪":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_sleet");
                                break;

                            case "小雪":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_light_snow");
                                break;

                            case "中雪":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_snowcloud");
                                break;

                            case "大雪":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_greatsnow");
                                break;

                            case "暴雪":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_blizzard");
                                break;

                            case "冻雨":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_icerain");
                                break;

                            case "浮尘":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_flyash");
                                break;

                            case "扬沙":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_bwealowingsand");
                                break;

                            case "沙尘暴":
                                skinPicBoxWeather.BackgroundImage = ResManager<Image>.Resource("weather_sandstorm");
                                break;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            // Returns the same box it was given, possibly with a new background image.
            return skinPicBoxWeather;
        }
        #endregion

        private string[] ResolveWeatherMessage(string strWeather)  // 解析天气
        {
            // Returns only the '|' segments; the command handler splits each one on '*' later.
            string[] wea = strWeather.Split('|');
            for (int i = 0; i < wea.Length; i++)
            {
                wea[i].Split('*');
            }
            return wea;
        }
    }
}
