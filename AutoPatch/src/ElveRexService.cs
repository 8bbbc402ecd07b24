using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace AutoPatch
{
  /// <summary>
  /// AutoPatch's own proxy of the ElveRexService SOAP service (the client's full one is 002
  /// IMPP.Common.ElveRexService), with the one operation the updater calls: the version check.
  /// The endpoint comes from AutoPatch.exe.config (AutoPatchSection/conn).
  /// </summary>
  [DebuggerStepThrough()]
  [DesignerCategory("code")]
  [WebServiceBinding(Name = "ElveRexServiceHttpBinding", Namespace = "http://www.123.com/")]
  public class ElveRexService : SoapHttpClientProtocol
  {
    public ElveRexService(string url)
    {
      this.Url = url;
    }

    [SoapDocumentMethod("", RequestNamespace = "http://www.123.com/", ResponseNamespace = "http://www.123.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlArray("out", IsNullable = true)]
    [return: XmlArrayItem(Namespace = "http://entity.programManage.systemmanage.elverex.com")]
    public UpgradeProgram[] checkVersionByAuthorize([XmlElement(IsNullable = true)] string appID, [XmlElement(IsNullable = true)] string currentVersion, [XmlElement(IsNullable = true)] string cn, [XmlElement(IsNullable = true)] string dept)
    {
      object[] results = this.Invoke("checkVersionByAuthorize", new object[] {
                  appID,
                  currentVersion,
                  cn,
                  dept});
      return ((UpgradeProgram[])(results[0]));
    }
  }

  /// <summary>
  /// 升级程序信息 (the service's UpgradeProgram, as AutoPatch reads it)
  /// </summary>
  [System.SerializableAttribute()]
  [DesignerCategory("code")]
  [XmlType(Namespace = "http://entity.programManage.systemmanage.elverex.com")]
  public class UpgradeProgram
  {
    [XmlElement(IsNullable = true)]
    public string version { get; set; }

    [XmlElement(IsNullable = true)]
    public string patch { get; set; }

    [XmlElement(IsNullable = true)]
    public string status { get; set; }

    [XmlElement(IsNullable = true)]
    public string fileName { get; set; }

    [XmlElement(IsNullable = true)]
    public string description { get; set; }
  }
}
