/*
 * String codes matched against a record's isLimit field; PluginAuth checks Extended and Overrun.
 */
namespace IMPP.Client.Core.Plugins.Deployer
{
    public class LimitFlag
    {
        public const string Normal = "0"; //正常
        public const string Extended = "1";//需要延期
        public const string Overrun = "2";//超额
        public const string Error = "3";//异常
        public const string NoLicense = "4";
    }
}
