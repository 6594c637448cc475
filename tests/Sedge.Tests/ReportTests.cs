/*
 * Runs Sedge.exe with /silent on a suite written into a fresh HOME folder. It then reads back the
 * report the program leaves under HOME/Sedge, in a folder matching Report*_01, and the zip beside
 * that folder. RunSilent wraps the given markup in Suite and Report elements and returns what the
 * program printed. Page reads the numbered page files, which follow the pages' order in the suite
 * across all groups.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace Sedge.Tests
{
  public class ReportTests
  {
    private readonly string _home = SedgeProgram.NewFolder();

    private string RunSilent(string report)
    {
      var file = Path.Combine(_home, "report.sedge");
      File.WriteAllText(file, "<Suite name=\"Report\" caption=\"Silent report\"><Report>" + report + "</Report></Suite>");
      return SedgeProgram.Run(_home, "/suite:" + file, "/silent");
    }

    private string ReportFolder
    {
      // Single throws when there is no report folder or more than one, so each test may run the
      // program only once.
      get { return Directory.GetDirectories(Path.Combine(_home, "Sedge"), "Report*_01").Single(); }
    }

    private string Page(int number)
    {
      return File.ReadAllText(Path.Combine(ReportFolder, "report.html.files", "page" + number + ".html"));
    }

    [Fact]
    public void SilentRunBuildsTheReportOfASuite()
    {
      File.WriteAllText(Path.Combine(_home, "app.log"), "log line");
      // The copied assembly gives the Info element a real file; the page must show that file's
      // length and version 0.0.0.0.
      File.Copy(Path.Combine(SedgeProgram.Folder, "Sedge.Core.dll"), Path.Combine(_home, "Sedge.Core.dll"));
      // The PRETTY_NAME= prefix is 12 characters long. The value's quotes are trimmed so the
      // System row can be matched exactly.
      var osName = File.ReadAllLines("/etc/os-release").First(l => l.StartsWith("PRETTY_NAME=")).Substring(12).Trim('"');

      RunSilent("<Group name=\"files\" caption=\"Files\"><Page name=\"logs\" caption=\"Logs\">" +
        "<File path=\"${sedge.this.folder}/*.log\" caption=\"Logs\" /><Info path=\"${sedge.this.folder}/Sedge.Core.dll\" caption=\"Assemblies\" /></Page></Group>" +
        "<Group name=\"data\" caption=\"Data\"><Page name=\"table\" caption=\"Table\"><Table caption=\"Options\"><Option name=\"Product\" value=\"Sedge\" /></Table></Page>" +
        "<Page name=\"processes\" caption=\"Processes\"><Data name=\"Processes\" caption=\"Processes\" /></Page>" +
        "<Page name=\"system\" caption=\"System\"><Data name=\"System\" caption=\"System\" /></Page></Group>");

      var index = File.ReadAllText(Path.Combine(ReportFolder, "index.html"));
      // Four pages across two groups (logs, table, processes, system) are numbered 1 to 4 in the
      // order they are written.
      for (var page = 1; page <= 4; page++)
      {
        Assert.Contains("href=\"report.html.files/page" + page + ".html\"", index);
      }
      Assert.Contains("<a href=\"..\\Files\\app.log\">app.log</a>", Page(1));
      Assert.Equal("log line", File.ReadAllText(Path.Combine(ReportFolder, "Files", "app.log")));
      Assert.Contains("<td>" + new FileInfo(Path.Combine(_home, "Sedge.Core.dll")).Length + "</td><td>0.0.0.0</td>", Page(1));
      Assert.Contains("<tr><td>Product</td><td>Sedge</td></tr>", Page(2));
      // The process list includes the mono process that runs the program.
      Assert.Contains("<td>mono", Page(3));
      Assert.Contains("<tr><td>System</td><td>" + osName + "</td></tr>", Page(4));
      Assert.Contains("<td>Number of Cores</td>", Page(4));
      Assert.Contains("<td>File System</td>", Page(4));
      // The zip is named after the report folder plus .zip and keeps the folder's layout, with
      // forward slashes in its entry names.
      using (var zip = ZipFile.OpenRead(ReportFolder + ".zip"))
      {
        var entries = zip.Entries.Select(e => e.FullName).ToList();
        Assert.Contains("index.html", entries);
        Assert.Contains("report.html.files/page4.html", entries);
        Assert.Contains("Files/app.log", entries);
      }
    }

    [Fact]
    public void WarnsOfAMissingPathAndAnEmptyGroupAndBuildsTheRest()
    {
      // The empty group and the File with no path produce warnings. Data names no known source and
      // adds nothing. Only the Table reaches page 1, and the zip is still made.
      var output = RunSilent("<Group name=\"Empty\" caption=\"Empty\" /><Group name=\"g\" caption=\"G\"><Page name=\"p\" caption=\"P\">" +
        "<File caption=\"No path\" /><Data name=\"Nothing\" /><Table caption=\"Options\"><Option name=\"k\" value=\"v\" /></Table></Page></Group>");

      Assert.Contains("Missed attribute path", output);
      Assert.Contains("Empty group Empty", output);
      Assert.EndsWith("<h1>P</h1><h2>Options</h2><table class=\"report-table\"><tr><td>k</td><td>v</td></tr></table></body></html>", Page(1));
      Assert.True(File.Exists(ReportFolder + ".zip"));
    }
  }
}
