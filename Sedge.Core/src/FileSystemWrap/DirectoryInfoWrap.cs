using System.IO;

namespace Sedge.Core.FileSystemWrap
{
  /// <summary>
  /// Provides instance methods for the creation, copying, deletion, moving, and opening of directories, and aids in the creation of System.IO.DirectoryInfo objects.
  /// </summary>
  internal class DirectoryInfoWrap : IDirectoryInfoWrap
  {
    private readonly DirectoryInfo _directoryInfo;

    /// <summary>
    /// Initializes a new instance of the <see cref="DirectoryInfoWrap"/> class.
    /// </summary>
    /// <param name="directoryInfo">The directory info.</param>
    public DirectoryInfoWrap(DirectoryInfo directoryInfo)
    {
      // Every property reads the wrapped DirectoryInfo directly.
      _directoryInfo = directoryInfo;
    }

    #region IDirectoryInfoWrap Members

    /// <summary>
    /// Gets a string representing the directory's full path.
    /// </summary>
    public string FullName
    {
      get { return _directoryInfo.FullName; }
    }

    /// <summary>
    /// Gets the name of this System.IO.DirectoryInfo instance.
    /// </summary>
    public string Name
    {
      get { return _directoryInfo.Name; }
    }

    /// <summary>
    /// Gets the parent directory of a specified subdirectory.
    /// </summary>
    public IDirectoryInfoWrap Parent
    {
      // Each call makes a new wrapper. At a root such as "C:\" DirectoryInfo.Parent is null, and
      // so is the result.
      get { return _directoryInfo.Parent == null ? null : new DirectoryInfoWrap(_directoryInfo.Parent); }
    }

    #endregion
  }
}
