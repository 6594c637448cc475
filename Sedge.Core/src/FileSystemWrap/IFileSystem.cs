/*
 * Puts the core's file-system calls behind interfaces, the same calls the report code makes
 * through Services.FileSystem, so that each part can be replaced. IFileSystem bundles one path,
 * file, directory and XML serializer object, and each has its own setter. PathWrap, FileWrap and
 * DirectoryWrap pass every call straight to the matching static method of System.IO and add no
 * checks of their own. Every exception and edge case of those methods therefore reaches the caller
 * unchanged.
 */
using System;
using System.IO;

namespace Sedge.Core.FileSystemWrap
{
  public interface IFileSystem
  {
    IPathWrap Path { get; set; }
    IFileWrap File { get; set; }
    IDirectoryWrap Directory { get; set; }
    IXmlFileSerializer XmlFileSerializer { get; set; }
  }

  public interface IPathWrap
  {
    string Combine(string path1, string path2);
    string GetDirectoryName(string path);
    string GetFileName(string path);
    string GetFileNameWithoutExtension(string path);
    string GetExtension(string path);
    string GetFullPath(string path);
  }

  public interface IFileWrap
  {
    bool Exists(string path);
    void Copy(string sourceFileName, string destFileName);
    void Delete(string path);
    IFileInfoWrap GetFileInfo(string path);
  }

  public interface IDirectoryWrap
  {
    bool Exists(string path);
    void CreateDirectory(string path);
    void Delete(string path, bool recursive);
    string[] GetFiles(string path, string searchPattern, SearchOption searchOption);
  }

  public interface IXmlFileSerializer
  {
    object Load(string path, Type type);
    bool Save<T>(string path, T obj);
  }

  public interface IFileInfoWrap
  {
    long FileSize { get; }
    string FileVersion { get; }
  }

  public interface IDirectoryInfoWrap
  {
    string FullName { get; }
    string Name { get; }
    IDirectoryInfoWrap Parent { get; }
  }

  internal class PathWrap : IPathWrap
  {
    public string Combine(string path1, string path2) { return Path.Combine(path1, path2); }
    public string GetDirectoryName(string path) { return Path.GetDirectoryName(path); }
    public string GetFileName(string path) { return Path.GetFileName(path); }
    public string GetFileNameWithoutExtension(string path) { return Path.GetFileNameWithoutExtension(path); }
    public string GetExtension(string path) { return Path.GetExtension(path); }
    public string GetFullPath(string path) { return Path.GetFullPath(path); }
  }

  internal class FileWrap : IFileWrap
  {
    public bool Exists(string path) { return File.Exists(path); }
    /// <summary>
    /// The overwrite flag is not passed, so copying onto a file that already exists throws an
    /// IOException.
    /// </summary>
    public void Copy(string sourceFileName, string destFileName) { File.Copy(sourceFileName, destFileName); }
    public void Delete(string path) { File.Delete(path); }
    /// <summary>
    /// Creating a FileInfo does not touch the disk, which is why ReportFileList checks Exists
    /// before it reads size and version from the result.
    /// </summary>
    public IFileInfoWrap GetFileInfo(string path) { return new FileInfoWrap(new FileInfo(path)); }
  }

  internal class DirectoryWrap : IDirectoryWrap
  {
    public bool Exists(string path) { return Directory.Exists(path); }
    public void CreateDirectory(string path) { Directory.CreateDirectory(path); }
    /// <summary>
    /// With recursive true the folder is removed with all its contents; with false a folder that is
    /// not empty throws an IOException.
    /// </summary>
    public void Delete(string path, bool recursive) { Directory.Delete(path, recursive); }
    public string[] GetFiles(string path, string searchPattern, SearchOption searchOption) { return Directory.GetFiles(path, searchPattern, searchOption); }
  }
}
