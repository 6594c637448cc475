namespace Sedge.Core.Configuration.Report
{
  /// <summary>
  /// Represents a FileSource group
  /// </summary>
  public class FileSource : FileSourceBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FileSource"/> class.
    /// </summary>
    /// <param name="path">The path.</param>
    /// <param name="recursive">built it recursively.</param>
    public FileSource(string path, bool recursive)
      : base(path, false, recursive)
    {
    }
  }
}
