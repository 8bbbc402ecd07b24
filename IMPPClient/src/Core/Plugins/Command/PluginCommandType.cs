/*
 * Holds the string codes that identify plugin command types as constants, so code comparing
 * command types can refer to one shared literal. Several field names differ from their values, for
 * example NEWPLUGIN holds APP_SHELF, so match on the value.
 */
namespace IMPP.Client.Core.Plugins.Command
{
    public class PluginCommandType
    {
        public const string UPGRADE = "APP_UPGRADE";
        public const string ENABLED = "APP_ENABLED";
        public const string DISABLED = "APP_DISABLED";
        public const string UNINSTALL = "APP_UNINSTALL";
        public const string CANCELAUTHORIZATION = "APP_CANCELAUTHORIZATION";
        public const string AUTHORIZATION = "APP_AUTHORIZATION";
        public const string PARAMETERCHANGE = "APP_PARAMETERCHANGE";

        public const string ACCOUNT_SIGN_IN = "ACCOUNT_BALANCE";
        public const string NEWPLUGIN = "APP_SHELF";
        public const string APP_UPDATE_ENABLE = "APP_UPDATE_ENABLE";
        public const string CUSTOMER_TRANSFER = "CUSTOMER_TRANSFER";


    }
}
