/*
 * Adds user-chosen file paths to a file list kept in the suite's temporary data, creating that
 * list on first use. It also exposes notes from Options for display.
 */
using Sedge.Core.Configuration;
using Sedge.Core.Execution;
using Sedge.Core.Execution.ReportElements;

namespace Sedge.UI.ViewModel
{
    public class AddFilesViewModel
    {
        private readonly Suite _suite;
        private readonly Options _options;

        public string Notes { get { return _options.Notes(); } }

        public AddFilesViewModel(Suite suite, Options options)
        {
            _suite = suite;
            _options = options;
        }

        public void StoreData(string[] items)
        {
            // A null or empty array leaves the temporary data untouched, and null or empty entries
            // are skipped, so ["a", "", "b"] adds two files.
            if (items != null && items.Length > 0)
            {
                foreach (string item in items)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        ReportFileList files = null;

                        if (_suite.TempData.ContainsKey(TempDataKeys.UserFilesKey) &&
                            _suite.TempData[TempDataKeys.UserFilesKey] != null)
                        {
                            try
                            {
                                // If this key holds a value of another type, the cast fails and
                                // the value is replaced by a new list instead of raising an error.
                                files = (ReportFileList) _suite.TempData[TempDataKeys.UserFilesKey];
                            }
                            catch
                            {
                                files = null;
                            }
                        }

                        if (files == null)
                        {
                            files = new ReportFileList(_suite, false);
                        }

                        files.AddFile(item, Core.Configuration.FileType.UserFile);
                        // The list is written back after every item, so it exists in temporary
                        // data even when it was just created.
                        _suite.TempData[TempDataKeys.UserFilesKey] = files;
                    }
                }
            }
        }
    }
}
