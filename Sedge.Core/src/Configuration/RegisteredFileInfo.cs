namespace Sedge.Core.Configuration
{
  /// <summary>
  /// A file registered for the report: where it was, and where the report holds its copy.
  /// </summary>
  public class RegisteredFileInfo
  {
    public FileType FileType { get; private set; }

    public string OriginalPath { get; private set; }

    /// <summary>
    /// The copy's path relative to a report page; set when the file is copied.
    /// </summary>
    public string NewPath { get; set; }

    /// <summary>
    /// True once the file is copied into the report.
    /// </summary>
    public bool Valid { get; set; }

    public RegisteredFileInfo(FileType fileType, string path)
    {
      FileType = fileType;
      OriginalPath = path;
    }
  }
}
