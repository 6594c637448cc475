using System.Threading;
using Sedge.Core.App;
using Sedge.Core.Configuration;
using Sedge.Core.Execution;

namespace Sedge.Core
{
  /// <summary>
  /// This class manage the inicialization and creation of new Error Reporting tool (Named Sedge).
  /// </summary>
  public class Sedge
  {
    private string _resourcesLocation = System.Windows.Forms.Application.StartupPath;
    /// <summary>
    /// Represents the files to be loaded
    /// </summary>
    private string[] _fileNames;

    /// <summary>
    /// Represents the loaded suite.
    /// </summary>
    private Suite _suite;

    /// <summary>
    /// Creates a new sedge.
    /// </summary>
    /// <param name="fileNames">Files to be loaded by Sedge.</param>
    public void NewSedge(string[] fileNames = null)
    {
      // The reporter gets its own thread so the calling application's thread is not blocked while
      // the wizard is open.
      var newThread = new Thread(RunErrorReporter);
      // Windows Forms needs a single-threaded apartment, and the apartment state can only be set
      // before Start.
      newThread.SetApartmentState(ApartmentState.STA);
      // Stored before Start so the new thread sees the list.
      _fileNames = fileNames;
      newThread.Start();
    }

    /// <summary>
    /// Runs the error reporter.
    /// </summary>
    private void RunErrorReporter()
    {
      Services.Communications = new Communications();
      Services.StartupFolder = ResourcesLocation;
      var bootstrapper = new Bootstrapper();
      // The out argument writes straight into _suite, so AddFile sees the suite as soon as
      // Bootstrapper has found it, while the wizard is still running.
      bootstrapper.Run(_fileNames, out _suite, _resourcesLocation);
    }

    /// <summary>
    /// Ignored until the suite has been found, or when the name is null. A stored value of another
    /// type is replaced by a new list.
    /// </summary>
    public void AddFile(string fileName)
    {
      if (_suite == null || fileName == null)
      {
        return;
      }

      Execution.ReportElements.ReportFileList list = null;
      if (_suite.TempData.ContainsKey(TempDataKeys.UserFilesKey) && _suite.TempData[TempDataKeys.UserFilesKey] != null)
      {
        try
        {
          list = (Execution.ReportElements.ReportFileList)_suite.TempData[TempDataKeys.UserFilesKey];
        }
        catch
        {
          list = null;
        }
      }

      if (list == null)
      {
        list = new Execution.ReportElements.ReportFileList(_suite, false);
      }

      list.AddFile(fileName, FileType.UserFile);
      _suite.TempData[TempDataKeys.UserFilesKey] = list;
    }

    /// <summary>
    /// Folder where the resources and the default suite are looked up
    /// </summary>
    public string ResourcesLocation
    {
      get { return _resourcesLocation; }
      set { _resourcesLocation = value; }
    }


  }
}
