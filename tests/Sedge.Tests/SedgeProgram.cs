using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Sedge.Core;
using Sedge.Core.FileSystemWrap;
using Sedge.Core.web;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Sedge.Tests
{
  /// <summary>
  /// Runs Sedge.exe the way the README's start command does, with HOME in a folder of the test's
  /// own, and makes folders for the tests.
  /// </summary>
  public static class SedgeProgram
  {
    public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
    public static readonly string Folder = Path.Combine(Root, "Sedge", "bin", "Debug", "net48");
    public static readonly string Stubs = Path.Combine(Root, "stubs", "bin");

    static SedgeProgram()
    {
      Services.FileSystem = new FileSystem();
      Services.StartupFolder = Folder;
      // The logger service's setting points at the stand-in that the tests start on this machine.
      var settings = (SettingsBase)typeof(LoggerLogicMain).Assembly.GetType("Sedge.Core.Properties.Settings").GetProperty("Default").GetValue(null);
      settings["Sedge_Core_net_discountasp_web126_talvivik_LoggerLogicMain"] = "http://127.0.0.1:18734/LoggerService.asmx";
    }

    private static string FindRoot(string folder)
    {
      return File.Exists(Path.Combine(folder, "Sedge", "Sedge.csproj")) ? folder : FindRoot(Path.GetDirectoryName(folder.TrimEnd('/')));
    }

    public static string NewFolder()
    {
      var folder = Path.Combine(Path.GetTempPath(), "sedge-tests", Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(folder);
      return folder;
    }

    public static Process Start(string exe, string home, params string[] args)
    {
      var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args))
      {
        UseShellExecute = false,
        RedirectStandardOutput = true,
        WorkingDirectory = home
      };
      info.EnvironmentVariables["HOME"] = home;
      info.EnvironmentVariables["MONO_IOMAP"] = "all";
      info.EnvironmentVariables["MONO_PATH"] = Stubs;
      info.EnvironmentVariables["LD_LIBRARY_PATH"] = Stubs;
      return Process.Start(info);
    }

    /// <summary>
    /// Runs Sedge.exe to its end and gives what it printed.
    /// </summary>
    public static string Run(string home, params string[] args)
    {
      using (var process = Start(Path.Combine(Folder, "Sedge.exe"), home, args))
      {
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output;
      }
    }

    /// <summary>
    /// Gives the first line that the program prints, then ends it: an error leaves a message box
    /// open.
    /// </summary>
    public static string FirstLine(string exe, string home, params string[] args)
    {
      using (var process = Start(exe, home, args))
      {
        var line = process.StandardOutput.ReadLine();
        process.Kill();
        return line;
      }
    }
  }
}
