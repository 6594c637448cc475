// Stand-in for the logger upload web service (LoggerService.asmx) that Sedge.Core's
// web/LoggerLogicMain.cs calls over SOAP 1.1 (document/literal, wrapped, namespace
// http://schemas.contoso.example/SPFAWS.xsd).
//
// It listens on http://127.0.0.1:<port>/ (any path) and answers UploadZipFileInChunks(chunk,
// fileName, chunkIndex, hash) with a FileUploadStatus:
//   - HashesDoNotMatch when the MD5 of chunk differs from hash (the chunk is not written);
//   - otherwise the chunk is written to <uploads>/<fileName>: the first chunk of an upload (no
//     upload of that name in progress) starts the file anew, later ones are appended. The client
//     counts chunkIndex down, so index 0 is the last chunk: it completes the upload and answers
//     Uploaded; other indexes answer Continue;
//   - Error when the request cannot be read or the file cannot be written.
// One line is printed per request.
//
// Usage: mono LoggerService.exe [port] [uploads folder]     (defaults: 8734 ./uploads)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

static class Program
{
  const string Ns = "http://schemas.contoso.example/SPFAWS.xsd";

  // File names of the uploads that have started and not yet received chunk 0.
  static readonly HashSet<string> InProgress = new HashSet<string>();

  static void Main(string[] args)
  {
    var port = args.Length > 0 ? int.Parse(args[0]) : 8734;
    var folder = Path.GetFullPath(args.Length > 1 ? args[1] : "uploads");
    Directory.CreateDirectory(folder);

    var listener = new HttpListener();
    listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
    listener.Start();
    Console.WriteLine("Listening on http://127.0.0.1:" + port + "/, uploads go to " + folder);

    while (true)
    {
      var context = listener.GetContext();
      string line;
      var status = Handle(context.Request, folder, out line);
      Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + line + " -> " + status);

      var response = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
        + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
        + "<UploadZipFileInChunksResponse xmlns=\"" + Ns + "\">"
        + "<UploadZipFileInChunksResult>" + status + "</UploadZipFileInChunksResult>"
        + "</UploadZipFileInChunksResponse></soap:Body></soap:Envelope>";
      var bytes = Encoding.UTF8.GetBytes(response);
      context.Response.ContentType = "text/xml; charset=utf-8";
      context.Response.ContentLength64 = bytes.Length;
      context.Response.OutputStream.Write(bytes, 0, bytes.Length);
      context.Response.Close();
    }
  }

  // Handles one UploadZipFileInChunks request and gives the FileUploadStatus to answer.
  static string Handle(HttpListenerRequest request, string folder, out string line)
  {
    line = "(unreadable request)";
    string fileName = null;
    try
    {
      var document = new XmlDocument();
      document.Load(request.InputStream);
      var call = (XmlElement)document.GetElementsByTagName("UploadZipFileInChunks", Ns)[0];
      if (call == null)
      {
        return "Error";
      }
      var chunk = Convert.FromBase64String(call["chunk", Ns].InnerText);
      fileName = Path.GetFileName(call["fileName", Ns].InnerText);
      var chunkIndex = XmlConvert.ToInt32(call["chunkIndex", Ns].InnerText);
      var hash = Convert.FromBase64String(call["hash", Ns].InnerText);
      line = "UploadZipFileInChunks fileName=" + fileName + " chunkIndex=" + chunkIndex + " bytes=" + chunk.Length;

      byte[] actual;
      using (var md5 = MD5.Create())
      {
        actual = md5.ComputeHash(chunk);
      }
      if (Convert.ToBase64String(actual) != Convert.ToBase64String(hash))
      {
        return "HashesDoNotMatch";
      }

      var path = Path.Combine(folder, fileName);
      var mode = InProgress.Contains(fileName) ? FileMode.Append : FileMode.Create;
      using (var file = new FileStream(path, mode, FileAccess.Write))
      {
        file.Write(chunk, 0, chunk.Length);
      }
      if (chunkIndex == 0)
      {
        InProgress.Remove(fileName);
        return "Uploaded";
      }
      InProgress.Add(fileName);
      return "Continue";
    }
    catch (Exception e)
    {
      line += " (" + e.GetType().Name + ": " + e.Message + ")";
      if (fileName != null)
      {
        InProgress.Remove(fileName);
      }
      return "Error";
    }
  }
}
