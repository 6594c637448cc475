namespace Sedge.Core.FileSystemWrap
{
  /// <summary>
  /// Sedge File System class wrap.
  /// </summary>
  public class FileSystem : IFileSystem
  {
    /// <summary>
    /// Gets or sets the path files system.
    /// </summary>
    /// <value>
    /// The path.
    /// </value>
    public IPathWrap Path { get; set; }

    /// <summary>
    /// Gets or sets the file wrap implementation.
    /// </summary>
    /// <value>
    /// The file.
    /// </value>
    public IFileWrap File { get; set; }

    /// <summary>
    /// Gets or sets the directory wrap implementation.
    /// </summary>
    /// <value>
    /// The directory.
    /// </value>
    public IDirectoryWrap Directory { get; set; }

    /// <summary>
    /// Gets or sets an instance of IXmlFileSerializer
    /// </summary>
    /// <value>
    /// The XML file serializer.
    /// </value>
    public IXmlFileSerializer XmlFileSerializer { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="FileSystem"/> class.
    /// </summary>
    public FileSystem()
    {
      // Real implementations by default; the public setters let each wrapper be replaced on its
      // own.
      Path = new PathWrap();
      File = new FileWrap();
      Directory = new DirectoryWrap();
      XmlFileSerializer = new XmlFileSerializer();
    }
  }
}
