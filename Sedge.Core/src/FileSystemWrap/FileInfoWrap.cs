/*
 * Exposes a FileInfo's size and file version through IFileInfoWrap.
 */
namespace Sedge.Core.FileSystemWrap
{
    using System.Diagnostics;
    using System.IO;

    internal class FileInfoWrap : IFileInfoWrap
    {
        private readonly FileInfo _fileInfo;
        public FileInfoWrap(FileInfo fileInfo)
        {
            _fileInfo = fileInfo;
        }

        public long FileSize
        {
            // FileInfo.Length throws if the file is missing, and nothing here catches it.
            get { return _fileInfo.Length; }
        }

        public string FileVersion
        {
            get
            {
                // Any failure yields an empty string, while a file with no version resource can
                // return null.
                try
                {
                    var version = FileVersionInfo.GetVersionInfo(_fileInfo.FullName);
                    return version.FileVersion;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }
    }
}
