using System.Collections.Generic;
using System.Linq;
using Sedge.Core.App;
using Sedge.Core.Configuration.Transport;
using Sedge.Core.FileSystemWrap;
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;

namespace Sedge.Core.Configuration
{
  /// <summary>
  /// Suite of Sedge 
  /// </summary>
  public class Suite : ReportableObject
  {
    /// <summary>
    /// Gets or sets the work folder.
    /// </summary>
    /// <value>
    /// The work folder.
    /// </value>
    public string WorkingFolder { get; set; }

    /// <summary>
    /// Gets or sets the images folder.
    /// </summary>
    /// <value>
    /// The image folder.
    /// </value>
    public string ImagesFolder { get; set; }

    /// <summary>
    /// Gets or sets the files folder.
    /// </summary>
    /// <value>
    /// The files folder.
    /// </value>
    public string FilesFolder { get; set; }

    /// <summary>
    /// Gets or sets the user stuff folder.
    /// </summary>
    /// <value>
    /// The stuff folder.
    /// </value>
    public string UserFilesFolder { get; set; }

    /// <summary>
    /// Gets or sets the HTML web files folder.
    /// </summary>
    /// <value>
    /// The HTML files folder.
    /// </value>
    public string HtmlFilesFolder { get; set; }

    /// <summary>
    /// Gets or sets the UI source (assembly) name.
    /// </summary>
    /// <value>
    /// The UI source.
    /// </value>
    public string UISource { get; set; }

    /// <summary>
    /// Gets the list of steps for current Suite. 
    /// </summary>
    public List<Step> Steps { get; private set; }

    /// <summary>
    /// Gets the list of Reports for current Suite. 
    /// </summary>
    public List<Report.Report> Reports { get; private set; }

    /// <summary>
    /// Gets the list of sources that can be used by Files and Logs
    /// </summary>
    public List<Source> Sources { get; private set; }

    /// <summary>
    /// Gets the list of skins (associated to a styleCls entry
    /// that can be used for UI customization. 
    /// </summary>
    public List<Skin> Skins { get; private set; }

    /// <summary>
    /// Gets the list of applications for current Suite. 
    /// </summary>
    public List<ReportableObject> Applications { get; private set; }

    /// <summary>
    /// Gets the list of temporal data for current Suite. 
    /// </summary>
    public Dictionary<string, object> TempData { get; private set; }

    /// <summary>
    /// Gets the source path.
    /// </summary>
    public string SourcePath { get; private set; }

    /// <summary>
    /// Gets or sets the folder where the suite file was found.
    /// </summary>
    public string RootFolder { get; set; }

    /// <summary>
    /// Gets the folder searched for partial suite files: the Setup option SearchPath, else empty.
    /// </summary>
    public string SearchPath
    {
      get { return Options.GetGeneralOption("SearchPath", "searchpath"); }
    }

    /// <summary>
    /// Gets or sets the options of the Setup element.
    /// </summary>
    public Options Options { get; set; }

    /// <summary>
    /// Gets or sets the transport that sends the report; null when the suite names none.
    /// </summary>
    public ITransport Transport { get; set; }

    /// <summary>
    /// Gets or sets the application that the report is about.
    /// </summary>
    public ReportableObject SelectedApplication { get; set; }

    /// <summary>
    /// Gets the zip file of the report, beside its working folder.
    /// </summary>
    public string ZipFile
    {
      get { return WorkingFolder + ".zip"; }
    }

    /// <summary>
    /// Gets the registry of the files that the report copies.
    /// </summary>
    public FilesRegistry FilesRegistry { get; private set; }

    /// <summary>
    /// Selects the application with the given caption; none when no application has it.
    /// </summary>
    public void SelectApplication(string caption)
    {
      SelectedApplication = Applications.FirstOrDefault(app => app.Caption == caption);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Suite"/> class.
    /// </summary>
    public Suite()
    {
      // Every collection is created here and has a private setter, so callers can rely on it being
      // non-null and add to it in place. The folder properties stay null until
      // ScheduleRunner.PrepareSchedule assigns them.
      Steps = new List<Step>();
      Reports = new List<Report.Report>();
      Sources = new List<Source>();
      Skins = new List<Skin>();
      Applications = new List<ReportableObject>();
      // TempData passes values between steps under keys from TempDataKeys; values are stored as
      // object and cast by the reader.
      TempData = new Dictionary<string, object>();
      Options = new Options(new Dictionary<string, string>());
      FilesRegistry = new FilesRegistry(this);
    }

    /// <summary>
    /// Sets the path.
    /// </summary>
    /// <param name="path">source pth.</param>
    public void SetPath(string path)
    {
      // Keeps only the directory: "C:\Suites\configuration.sedge" gives "C:\Suites".
      SourcePath = Services.FileSystem.Path.GetDirectoryName(path);
    }
  }
}
