/*
 * Collects the files for a file report source and wraps them in a single ReportFileList.
 * PrepareSource must run before GetReportElements, which copies Caption into the list header at
 * that moment.
 */
using System;
using System.Collections.Generic;
using Sedge.Core.Execution.ReportElements;
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;

namespace Sedge.Core.Configuration.Report {
	public class FileSourceBase : ISource {
		private readonly string _path;
		private readonly bool _extendedMode;
		private readonly bool _recursive;

		private ReportFileList _reportFileList;

		#region ISource members

		public string Caption { get; set; }

		public FileSourceBase(string path, bool extendedMode, bool recursive) {
			_path = path;
			_extendedMode = extendedMode;
			_recursive = recursive;
		}

		public void PrepareSource(Suite suite) {
			_reportFileList = new ReportFileList(suite, _extendedMode);

			var files = new List<String>();
			if (_path.Contains("*")) {
				// wildcard mode
				string folder = Services.FileSystem.Path.GetDirectoryName(_path);
				string filename = Services.FileSystem.Path.GetFileName(_path);
				try {
					string[] wildFiles = Services.FileSystem.Directory.GetFiles(folder, filename, _recursive ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly);
					files.AddRange(wildFiles);
				} catch {
					//ignore errors
				}
			} else {
				// single-file mode
				files.Add(_path);
			}

			_reportFileList.AddFiles(files, FileType.File);
		}

		public List<IReportElement> GetReportElements() {
			_reportFileList.Header = Caption;
			return new List<IReportElement> { _reportFileList };
		}

		#endregion
	}
}
