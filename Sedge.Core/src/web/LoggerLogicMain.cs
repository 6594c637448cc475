/*
 * Each call goes through the base class's Invoke, which sends the arguments as a wrapped
 * document/literal SOAP body and returns the reply's values. The caller picks chunk size, order
 * and hash. The two event-args types carry an async call's error, cancellation flag and user
 * state.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Sedge.Core.web
{
  /// <summary>
  /// SOAP client of the logger service; its address is the LoggerLogicMain setting.
  /// </summary>
  [WebServiceBinding(Name = "LoggerLogicMainSoap", Namespace = ServiceNamespace)]
  public class LoggerLogicMain : SoapHttpClientProtocol
  {
    /// <summary>
    /// The binding, the SOAPAction and the request and response namespaces all use this one value,
    /// so they must all match the service.
    /// </summary>
    private const string ServiceNamespace = "http://schemas.contoso.example/SPFAWS.xsd";

    public LoggerLogicMain()
    {
      Url = Properties.Settings.Default.Sedge_Core_net_discountasp_web126_talvivik_LoggerLogicMain;
    }

    /// <summary>
    /// Sends one chunk of a zip file with its MD5 hash; chunk index 0 is the last one.
    /// </summary>
    [SoapDocumentMethod(ServiceNamespace + "/UploadZipFileInChunks", RequestNamespace = ServiceNamespace,
      ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public FileUploadStatus UploadZipFileInChunks([XmlElement(DataType = "base64Binary")] byte[] chunk, string fileName,
      int chunkIndex, [XmlElement(DataType = "base64Binary")] byte[] hash)
    {
      // The arguments are serialized in the order of the method's parameters. results[0] holds the
      // returned value.
      var results = Invoke("UploadZipFileInChunks", new object[] { chunk, fileName, chunkIndex, hash });
      return (FileUploadStatus)results[0];
    }
  }

  public class DeleteZipFileCompletedEventArgs : AsyncCompletedEventArgs
  {
    public DeleteZipFileCompletedEventArgs(Exception error, bool cancelled, object userState)
      : base(error, cancelled, userState)
    {
    }
  }

  public class GetFileHashCompletedEventArgs : AsyncCompletedEventArgs
  {
    public GetFileHashCompletedEventArgs(Exception error, bool cancelled, object userState)
      : base(error, cancelled, userState)
    {
    }
  }
}
