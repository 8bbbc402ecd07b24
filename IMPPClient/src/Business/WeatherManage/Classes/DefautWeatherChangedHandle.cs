/*
 * Parameterless callback for a change of the default weather.
 */
namespace IMPP.Client.Business.WeatherManage.Classes
{
    public delegate void DefautWeatherChangedHandle();
}
