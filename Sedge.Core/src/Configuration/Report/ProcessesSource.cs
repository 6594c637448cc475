/*
 * Reports the running processes as a six-column table, one row per process whose data can all be
 * read. PrepareSource stores the suite the table is created with, so it must run before
 * GetReportElements.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Sedge.Core.Execution.ReportElements;
using Sedge.Core.Globalization.Locale;

namespace Sedge.Core.Configuration.Report {
	public class ProcessesSource : IDataSource {
		#region IDataSource members

		public string Caption { get; set; }
		public Options Options { get; set; }
		private Suite _suite;

		public void PrepareSource(Suite suite) {
			_suite = suite;
		}

		public List<IReportElement> GetReportElements() {
			var table = new ReportTable(_suite) { Header = Caption };

			table.SetHeader(new[] {
				TemplateStrings.ProcessesProcessCol,
				TemplateStrings.ProcessesMemoryCol,
				TemplateStrings.ProcessesThreadsCol,
				TemplateStrings.ProcessesUptimeCol,
				TemplateStrings.ProcessesVersionCol,
				TemplateStrings.ProcessesDescriptionCol
			});

			Process[] processes = Process.GetProcesses();
			foreach (Process p in processes) {
				// sometimes Win Services are inaccessible and raise exceptions, so we try to prevent this
				List<string> row;
				try {
					string processName = p.ProcessName + (p.Responding ? String.Empty : "(not responding)");
					string version = String.Empty;
					string fileDesc = String.Empty;
					if (p.MainModule != null) {
						version = p.MainModule.FileVersionInfo.FileVersion;
						fileDesc = p.MainModule.FileVersionInfo.FileDescription;
					}

					// Memory is private bytes divided by 1024 as a double, so 1536 bytes shows as
					// "1.5 K"; version and description stay empty when there is no main module.
					row = new List<string> {
						processName,
						String.Format("{0} K", p.PrivateMemorySize64 / 1024.0),
						Convert.ToString(p.Threads.Count),
						CalculateUptime(p.StartTime),
						version,
						fileDesc
					};
				} catch (Exception) {
					// unable to resolve all the requested data
					row = null;
				}
				// A process whose data could not all be read adds no row at all, rather than a
				// partly filled one.
				if (row != null) {
					table.AddRow(row);
				}
			}

			return new List<IReportElement> { table };
		}

		private static string CalculateUptime(DateTime startTime) {
			var uptime = DateTime.Now.Subtract(startTime);
			// Hours are total hours and do not wrap at a day, so a process started 26 h 5 min 3 s
			// ago gives "26:05:03".
			return String.Format("{0:D2}:{1:D2}:{2:D2}", (int)uptime.TotalHours, uptime.Minutes % 60, uptime.Seconds % 60);
		}
		#endregion
	}
}
