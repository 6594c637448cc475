using System;

namespace Sedge.Core.App
{
  /// <summary>
  /// Which suite file to load, the folder it was found in and the application to select.
  /// </summary>
  public class SuiteFinderOptions
  {
    public string SuiteFile { get; set; }

    public string RootFolder { get; set; }

    public string AppName { get; set; }

    /// <summary>
    /// The suite is /suite, else the DefaultSuite setting, else the first suite file in the search
    /// folder; the application is /app, else the DefaultApp setting.
    /// </summary>
    public static SuiteFinderOptions Compose(CommandLineParams clParameters, AppConfiguration appConfig)
    {
      var options = new SuiteFinderOptions
      {
        SuiteFile = clParameters.Suite,
        RootFolder = appConfig.DefaultFolder,
        AppName = String.IsNullOrEmpty(clParameters.App) ? appConfig.DefaultApplication : clParameters.App
      };
      if (String.IsNullOrEmpty(options.SuiteFile))
      {
        options.SuiteFile = appConfig.DefaultSuite;
      }
      if (String.IsNullOrEmpty(options.SuiteFile))
      {
        var files = SuiteFinder.SearchForSuite(options.RootFolder, false);
        options.SuiteFile = files.Length > 0 ? files[0] : null;
      }
      return options;
    }
  }
}
