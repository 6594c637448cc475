using System.Collections.Generic;
using System.Text;
using Sedge.Core.Configuration;
using Sedge.Core.Globalization.Locale;

namespace Sedge.Core.Execution.ReportElements
{
  /// <summary>
  /// List of files, registered in the suite's FilesRegistry so that the report copies them.
  /// </summary>
  public class ReportFileList : ReportElementBase
  {
    private readonly bool _extendedMode;
    private readonly List<int> _fileIds = new List<int>();

    /// <summary>
    /// In extended mode the list also shows each file's size and version.
    /// </summary>
    public ReportFileList(Suite suite, bool extendedMode)
      : base(suite)
    {
      _extendedMode = extendedMode;
    }

    public void AddFile(string path, FileType fileType)
    {
      _fileIds.Add(Suite.FilesRegistry.Register(path, fileType));
    }

    public void AddFiles(IEnumerable<string> paths, FileType fileType)
    {
      foreach (var path in paths)
      {
        AddFile(path, fileType);
      }
    }

    public override void MergeWith(IReportElement element)
    {
      var list = element as ReportFileList;
      if (list != null)
      {
        _fileIds.AddRange(list._fileIds);
      }
    }

    /// <summary>
    /// A copied file's name links to its copy; the size and version of a file that is not there
    /// stay empty.
    /// </summary>
    public override string GetHtml()
    {
      var sb = new StringBuilder(GetHeaderAsHtml());
      sb.Append("<table class=\"report-table\"><tr>");
      sb.AppendFormat("<th>{0}</th><th>{1}</th>", TemplateStrings.FileListNamesCol, TemplateStrings.FileListOriginCol);
      if (_extendedMode)
      {
        sb.AppendFormat("<th>{0}</th><th>{1}</th>", TemplateStrings.FileListSizeCol, TemplateStrings.FileListVersionCol);
      }
      sb.Append("</tr>");

      foreach (var id in _fileIds)
      {
        var file = Suite.FilesRegistry.GetFile(id);
        var name = Services.FileSystem.Path.GetFileName(file.OriginalPath);
        sb.Append("<tr><td>");
        sb.AppendFormat(file.Valid ? "<a href=\"{1}\">{0}</a>" : "{0}", name, file.NewPath);
        sb.AppendFormat("</td><td>{0}</td>", file.OriginalPath);
        if (_extendedMode)
        {
          var exists = Services.FileSystem.File.Exists(file.OriginalPath);
          var info = exists ? Services.FileSystem.File.GetFileInfo(file.OriginalPath) : null;
          sb.AppendFormat("<td>{0}</td><td>{1}</td>", exists ? info.FileSize.ToString() : string.Empty, exists ? info.FileVersion : string.Empty);
        }
        sb.Append("</tr>");
      }

      sb.Append("</table>");
      return sb.ToString();
    }
  }
}
