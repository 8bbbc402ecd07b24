namespace IMPP.Common {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// 天气服务
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="IWeatherWServiceHttpBinding", Namespace="http://www.123.com/")]
    public class IWeatherWService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public IMPP.Common.Soap.RequestSOAPHeader Authentication;
        
        /// <remarks/>
        public IMPP.Common.Soap.Auth Auth;
        
        internal Action<System.Net.WebResponse> HandTokenAction;
        
        /// <remarks/>
        public IWeatherWService() {
            this.Url = WinCommand.GetPluginUrl(this.GetType().Name, "plugin-weather");
        }
        
        protected override System.Xml.XmlWriter GetWriterForMessage(System.Web.Services.Protocols.SoapClientMessage message, int bufferSize) {
            if (Auth != null) {
                message.Headers.Add(Auth);
            }
            return base.GetWriterForMessage(message, bufferSize);
        }
        
        protected override System.Net.WebResponse GetWebResponse(System.Net.WebRequest request) {
            System.Net.WebResponse response = base.GetWebResponse(request);
            if (HandTokenAction != null) {
                HandTokenAction(response);
            }
            return response;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.weather.systemmanage.elverex.com")]
        public CityWeather[] queryWeather([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string city) {
            object[] results = this.Invoke("queryWeather", new object[] {
                        city});
            return ((CityWeather[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.123.com/", ResponseNamespace="http://www.123.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("Authentication")]
        [return: System.Xml.Serialization.XmlArrayAttribute("out", IsNullable=true)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://entity.weather.systemmanage.elverex.com")]
        public CityInfo[] queryCityByParam([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string param) {
            object[] results = this.Invoke("queryCityByParam", new object[] {
                        param});
            return ((CityInfo[])(results[0]));
        }
    }
    
    /// <summary>
    /// 城市天气
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://entity.weather.systemmanage.elverex.com")]
    public partial class CityWeather {
        
        private string airField;
        
        private string citycnField;
        
        private string createTimeField;
        
        private string future_TemperatureField;
        
        private string future_weatherField;
        
        private string idField;
        
        private string temperatureField;
        
        private string weatherField;
        
        private string weekField;
        
        private string windField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string air {
            get {
                return this.airField;
            }
            set {
                this.airField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string citycn {
            get {
                return this.citycnField;
            }
            set {
                this.citycnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string createTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string future_Temperature {
            get {
                return this.future_TemperatureField;
            }
            set {
                this.future_TemperatureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string future_weather {
            get {
                return this.future_weatherField;
            }
            set {
                this.future_weatherField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string temperature {
            get {
                return this.temperatureField;
            }
            set {
                this.temperatureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string weather {
            get {
                return this.weatherField;
            }
            set {
                this.weatherField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string week {
            get {
                return this.weekField;
            }
            set {
                this.weekField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string wind {
            get {
                return this.windField;
            }
            set {
                this.windField = value;
            }
        }
    }
    
    /// <summary>
    /// 城市
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://entity.weather.systemmanage.elverex.com")]
    public partial class CityInfo {
        
        private string citynameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string cityname {
            get {
                return this.citynameField;
            }
            set {
                this.citynameField = value;
            }
        }
    }
}
