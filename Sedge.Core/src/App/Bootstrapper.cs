/*
 * Starts a reporting session. Run installs the view manager and file system services, reads the
 * command-line switches and the application settings, and combines them into search options for
 * SuiteFinder. If a suite is found, each given file is added to the suite's user-file list in
 * TempData, the UI assembly path is set, and ScheduleRunner takes over. If no suite is found, the
 * run ends in ErrorHandler.Error. Because Error prints and then throws, bad switches or a missing
 * suite abort Run with an exception instead of returning.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Sedge.Core.App.CommandLineParsing;
using Sedge.Core.Configuration;
using Sedge.Core.Exceptions;
using Sedge.Core.Execution;
using Sedge.Core.Execution.ReportElements;
using Sedge.Core.FileSystemWrap;
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;

namespace Sedge.Core.App
{
  /// <summary>
  /// Bootstrap of application.
  /// </summary>
  public class Bootstrapper
  {
    /// <summary>
    /// Runs the specified command line arguments string array.
    /// </summary>
    /// <remarks>
    /// EnableVSHost must be disabled for this to work.
    /// </remarks>
    [STAThread]
    public void Run(string[] fileNames, out Suite suite, string defaultFolder = null)
    {
      Services.ViewManager = new ViewManager();
      Services.FileSystem = new FileSystem();

      // Element 0 is the executable path. It is skipped for parsing, but its directory is the
      // fallback folder for ParseAppConfig.
      var args = Environment.GetCommandLineArgs();
      var clParameters = ParseCommandLine(args.Skip(1));
      // This is set from the switches before the configuration is read, so warnings from that
      // point on follow it. CommandLineParams starts with Verbose set to true.
      ErrorHandler.Verbose = clParameters.Verbose;
      var appConfig = ParseAppConfig(Services.FileSystem.Path.GetDirectoryName(args[0]));
      // A non-null folder from the caller replaces the configured folder, and the suite becomes
      // "configuration.sedge" inside it. For example, "C:\App" gives "C:\App\configuration.sedge".
      if (defaultFolder != null)
      {
        appConfig.DefaultFolder = defaultFolder;
        appConfig.DefaultSuite = Services.FileSystem.Path.Combine(defaultFolder, "configuration.sedge");
      }
      var options = SuiteFinderOptions.Compose(clParameters, appConfig);
      suite = SuiteFinder.GetSuite(options);

      if (suite != null)
      {
        if (fileNames != null && fileNames.Length > 0)
        {
          // The list is fetched from TempData again for each file, so the second and later files
          // are added to the list the first one created.
          foreach (var item in fileNames)
          {
            ReportFileList list = null;
            // A stored value that is not a ReportFileList makes the cast throw. That value is then
            // replaced by a new empty list.
            if (suite.TempData.ContainsKey(TempDataKeys.UserFilesKey) && suite.TempData[TempDataKeys.UserFilesKey] != null)
            {
              try
              {
                list = (ReportFileList)suite.TempData[TempDataKeys.UserFilesKey];
              }
              catch
              {
                list = null;
              }
            }

            if (list == null)
            {
              list = new ReportFileList(suite, false);
            }

            list.AddFile(item, FileType.UserFile);
            // Writing the list back is what stores a newly created list; for an existing list it
            // stores the same one again.
            suite.TempData[TempDataKeys.UserFilesKey] = list;
          }
        }
        suite.UISource = Services.FileSystem.Path.Combine(Services.StartupFolder, Branding.DefaultUIAssembly);
        var runner = new ScheduleRunner(suite);
        // When Silent is true, ScheduleRunner builds the report without showing any window.
        runner.Run(clParameters.Silent);
      }
      else
      {
        ErrorHandler.Error(Strings.ESuiteNotFound, appConfig.DefaultFolder);
      }
    }

    /// <summary>
    /// Parses the command line.
    /// </summary>
    /// <param name="arguments">The args.</param>
    private static CommandLineParams ParseCommandLine(IEnumerable<string> arguments)
    {
      // Defaults from the constructor stay in place for any switch that is not given.
      var clp = new CommandLineParams();
      try
      {
        CommandLineParser.ParseArguments(clp, arguments);
      }
      catch
      {
        ErrorHandler.Error(Strings.EInvalidParameter);
      }
      return clp;
    }

    /// <summary>
    /// Parses the config file.
    /// </summary>
    private static AppConfiguration ParseAppConfig(string defFolder)
    {
      var config = new AppConfiguration();
      try
      {
        config.DefaultSuite = ConfigurationManager.AppSettings["DefaultSuite"];
        config.DefaultApplication = ConfigurationManager.AppSettings["DefaultApp"];
        // A key missing from the settings gives null, not an empty string, so DefaultSuite and
        // DefaultApplication can be null here.
        config.DefaultFolder = ConfigurationManager.AppSettings["SearchFolder"];
      }
      catch (Exception)
      {
        // DefaultFolder keeps whatever was read before the failure. The check below still replaces
        // it when it is null or empty.
        config.DefaultSuite = string.Empty;
        config.DefaultApplication = string.Empty;
      }

      if (string.IsNullOrEmpty(config.DefaultFolder))
      {
        config.DefaultFolder = defFolder;
      }

      return config;
    }
  }
}
