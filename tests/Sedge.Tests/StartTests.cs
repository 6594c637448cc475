/*
 * Starts Sedge.exe, or an example host program, as a separate mono process and checks how it finds
 * its suite and treats its options. CopyProgram puts the three program files in a fresh folder,
 * with found.sedge beside them when a suite is given. That leaves the program's own folder as the
 * only source of a suite.
 */
using System.IO;
using Xunit;

namespace Sedge.Tests
{
  public class StartTests
  {
    /// <summary>
    /// A copy of the program in a folder of its own, with the given suite file beside it.
    /// </summary>
    private static string CopyProgram(string folder, string suite)
    {
      foreach (var file in new[] { "Sedge.exe", "Sedge.exe.config", "Sedge.Core.dll" })
      {
        File.Copy(Path.Combine(SedgeProgram.Folder, file), Path.Combine(folder, file));
      }
      if (suite != null)
      {
        File.WriteAllText(Path.Combine(folder, "found.sedge"), suite);
      }
      return Path.Combine(folder, "Sedge.exe");
    }

    [Fact]
    public void FindsTheSuiteInItsOwnFolder()
    {
      var folder = SedgeProgram.NewFolder();
      var exe = CopyProgram(folder, "<Suite name=\"Found\" caption=\"Found suite\"><Report><Group name=\"g\" caption=\"G\">" +
        "<Page name=\"p\" caption=\"P\"><Table caption=\"T\"><Option name=\"k\" value=\"v\" /></Table></Page></Group></Report></Suite>");

      // With /silent the program builds the report and exits, so waiting for the exit is enough
      // before reading HOME/Sedge.
      using (var process = SedgeProgram.Start(exe, folder, "/silent"))
      {
        process.WaitForExit();
      }

      var report = Directory.GetDirectories(Path.Combine(folder, "Sedge"), "Report*_01")[0];
      Assert.Contains("Found suite", File.ReadAllText(Path.Combine(report, "index.html")));
    }

    [Fact]
    public void SaysWhereItLookedWhenNoSuiteIsThere()
    {
      var folder = SedgeProgram.NewFolder();
      var exe = CopyProgram(folder, null);

      // The first printed line names the folder that was searched, which is the copy's own folder.
      Assert.Equal("Suite not found in " + folder, SedgeProgram.FirstLine(exe, folder));
    }

    [Fact]
    public void RefusesAnUnknownOption()
    {
      var folder = SedgeProgram.NewFolder();

      // An unknown option gives this fixed line on its own.
      Assert.Equal("Invalid command line parameter(s)",
        SedgeProgram.FirstLine(Path.Combine(SedgeProgram.Folder, "Sedge.exe"), folder, "/nosuch:1"));
    }

    [Fact]
    public void AHostProgramOpensSedgeWithItsFiles()
    {
      var folder = SedgeProgram.NewFolder();

      // The host example hands over its host.log as a user file; the file must be copied into the
      // report's UserFiles folder and linked from page 3.
      using (var process = SedgeProgram.Start(Path.Combine(SedgeProgram.Root, "examples", "Host", "bin", "Debug", "net48", "Host.exe"), folder, "/silent"))
      {
        process.WaitForExit();
      }

      var report = Directory.GetDirectories(Path.Combine(folder, "Sedge"), "Report*_01")[0];
      Assert.StartsWith("Host started", File.ReadAllText(Path.Combine(report, "UserFiles", "host.log")));
      Assert.Contains("<a href=\"..\\UserFiles\\host.log\">host.log</a>", File.ReadAllText(Path.Combine(report, "report.html.files", "page3.html")));
    }
  }
}
