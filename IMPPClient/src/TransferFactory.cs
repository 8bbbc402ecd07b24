using IMPP.Client.Framework.Config;
using IMPP.Interface;

namespace IMPP.Client
{
    /// <summary>
    /// 文件传输协议工厂
    /// </summary>
    public static class TransferFactory
    {
        /// <summary>
        /// 服务器属性 Transfer_Type 配置的传输协议（HTTP、FTP），未配置时为 HTTP
        /// </summary>
        public static string ProtocolType
        {
            get
            {
                ConfigServerPropertyModel property = ConfigPropertyManager.GetLocalServerProperty(ServerPropertyName.Transfer_Type);
                if (property == null || string.IsNullOrWhiteSpace(property.PropertyValue))
                {
                    return ServerType.HTTP.ToString();
                }
                return property.PropertyValue.Trim().ToUpper();
            }
        }

        /// <summary>
        /// 创建文件传输协议对象（客户端的文件服务器走 HTTP 文件流）
        /// </summary>
        public static ITransportProtocol CreateProtocol()
        {
            return new TransferHTTP();
        }
    }
}
