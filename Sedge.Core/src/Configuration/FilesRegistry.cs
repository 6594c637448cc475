/*
 * Collects file paths tagged with a type, then copies each existing one into the suite folder for
 * that type and records a relative path for the report. Register hands out IDs that are list
 * positions, which GetFile later uses for lookup. NewPath and Valid are only set by CopyFiles. A
 * caller-supplied delegate sees each original path first and can stop the copy run by returning
 * false.
 */
using System;
using System.Collections.Generic;
using Sedge.Core.FileSystemWrap;

namespace Sedge.Core.Configuration
{
    public enum FileType
    {
        File,
        UserFile,
        Image
    }

    public class FilesRegistry
    {
        private readonly Suite _suite;

        public int Count
        {
            get { return _registeredFiles.Count; }
        }

        private readonly List<RegisteredFileInfo> _registeredFiles = new List<RegisteredFileInfo>();

        public FilesRegistry(Suite suite)
        {
            _suite = suite;
        }

        /// <summary>
        /// Register file path with file type flag
        /// </summary>
        /// <returns>ID for registered path</returns>
        public int Register(string path, FileType fileType)
        {
            var file = new RegisteredFileInfo(fileType, path);
            _registeredFiles.Add(file);
            // IDs are dense from zero and are never reused, since entries are only appended;
            // registering the same path twice yields two IDs.
            return _registeredFiles.Count - 1;
        }

        public RegisteredFileInfo GetFile(int pathID)
        {
            // An ID outside the registered range, including a negative one, yields null instead of
            // throwing.
            if (pathID < 0 || pathID >= _registeredFiles.Count)
                return null;
            return _registeredFiles[pathID];
        }

        public delegate bool OneFileReportDelegate(string file);

        /// <summary>
        /// Copies all registered files and updates paths.
        /// </summary>
        public void CopyFiles(OneFileReportDelegate reportDelegate)
        {
            foreach (var file in _registeredFiles)
            {
                // Returning false stops the loop, so this file and all later ones stay uncopied
                // and unchanged.
                if (!(reportDelegate.Invoke(file.OriginalPath)))
                    return;

                // A missing source is skipped quietly, and its entry keeps whatever NewPath and
                // Valid it already had.
                if (!Services.FileSystem.File.Exists(file.OriginalPath))
                    continue;

                string relFolder;
                var folder = GetDestPath(file.FileType, out relFolder);

                //try new name
                var nameNoExt = Services.FileSystem.Path.GetFileNameWithoutExtension(file.OriginalPath);
                var ext = Services.FileSystem.Path.GetExtension(file.OriginalPath);
                var counter = 1;
                var destFile = Services.FileSystem.Path.Combine(folder, Services.FileSystem.Path.GetFileName(file.OriginalPath));
                // On a name collision a three-digit counter goes before the extension: if
                // report.txt exists, report001.txt is tried, then report002.txt, and so on.
                while (Services.FileSystem.File.Exists(destFile))
                {
                    destFile = Services.FileSystem.Path.Combine(folder, String.Format("{0}{1:D3}{2}", nameNoExt, counter, ext));
                    counter++;
                }

                Services.FileSystem.File.Copy(file.OriginalPath, destFile);

                // The stored path goes one level up into the type's subfolder, e.g.
                // ..\<relFolder>\report001.txt, written with literal backslashes.
                file.NewPath = String.Format("..\\{0}\\{1}", relFolder, Services.FileSystem.Path.GetFileName(destFile));
                file.Valid = true;
            }
        }

        private string GetDestPath(FileType fileType, out string relFolder)
        {
            string folder;
            switch (fileType)
            {
                case FileType.File:
                    folder = _suite.FilesFolder;
                    relFolder = App.Branding.ReportFiles;
                    break;

                case FileType.UserFile:
                    folder = _suite.UserFilesFolder;
                    relFolder = App.Branding.ReportUserFiles;
                    break;

                case FileType.Image:
                    folder = _suite.ImagesFolder;
                    relFolder = App.Branding.ReportImages;
                    break;

                // Any other enum value falls back to the plain file folder.
                default:
                    folder = _suite.FilesFolder;
                    relFolder = App.Branding.ReportFiles;
                    break;
            }

            return folder;
        }
    }
}
