using System;
using System.Collections.Generic;
using System.ComponentModel;
using Sedge.Core.App;
using Sedge.Core.Configuration;
using Sedge.Core.FileSystemWrap;
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;

namespace Sedge.Core.Execution
{
  /// <summary>
  /// Runs the current Schedule
  /// </summary>
  public class ScheduleRunner
  {
    private readonly Suite _suite;
    private readonly List<IStepController> _stepControllers = new List<IStepController>();

    /// <summary>
    /// Initializes a new instance of the <see cref="ScheduleRunner"/> class.
    /// </summary>
    /// <param name="suite">The suite.</param>
    public ScheduleRunner(Suite suite)
    {
      _suite = suite;
    }

    /// <summary>
    /// Runs the Schedule for given suite.
    /// </summary>
    public void Run(bool silent)
    {
      // Folders are created before any controller is initialized, so controllers receive the suite
      // with its folder paths set.
      PrepareSchedule();

      // A silent run builds the report and shows no window.
      if (silent)
      {
        new ReportGenerator(_suite).Run(new BackgroundWorker { WorkerReportsProgress = true });
        return;
      }

      // Controllers are created and initialized in the order of Steps, and the master controller
      // receives them in that order.
      foreach (var step in _suite.Steps)
      {
        var controller = CreateStepController(step);
        // CreateUIController throws through ErrorHandler.Error when the type is missing, so
        // controller is never null here.
        controller.Initialize(_suite, step.Options);
        _stepControllers.Add(controller);
      }

      var masterController = CreateMasterController();
      masterController.Show(_suite, _stepControllers);
    }

    /// <summary>
    /// Prepares the schedule.
    /// </summary>
    private void PrepareSchedule()
    {
      _suite.WorkingFolder = GetReportFolder();
      _suite.ImagesFolder = GetSubFolder(_suite.WorkingFolder, Branding.ReportImages);
      _suite.FilesFolder = GetSubFolder(_suite.WorkingFolder, Branding.ReportFiles);
      _suite.UserFilesFolder = GetSubFolder(_suite.WorkingFolder, Branding.ReportUserFiles);
      _suite.HtmlFilesFolder = GetSubFolder(_suite.WorkingFolder, Branding.ReportHtmlFiles);
    }

    /// <summary>
    /// Creates the UI controller.
    /// </summary>
    /// <typeparam name="T">The controller type.</typeparam>
    /// <param name="assemblyName">Name of the assembly.</param>
    /// <param name="className">Name of the class.</param>
    /// <returns>The instance of the controller</returns>
    protected T CreateUIController<T>(string assemblyName, string className) where T : class
    {
      // An empty assembly name falls back to UISource; if that is empty too, ReturnFullPath turns
      // it into the current directory.
      if (string.IsNullOrEmpty(assemblyName))
      {
        assemblyName = _suite.UISource;
      }

      assemblyName = ReturnFullPath(assemblyName);

      var result = TypeActivator.Activate<T>(assemblyName, className);
      if (result == null)
      {
        ErrorHandler.Error(Strings.ETypeNotFound, className);
      }

      return result;
    }

    /// <summary>
    /// Creates the step controller.
    /// </summary>
    /// <param name="step">The step.</param>
    /// <returns>The instance of the controller</returns>
    private IStepController CreateStepController(Step step)
    {
      // A step named "Details" is looked up as class "DetailsController".
      return CreateUIController<IStepController>(step.Assembly, step.Name + "Controller");
    }

    /// <summary>
    /// Creates the master controller.
    /// </summary>
    /// <returns>The instance of the controller</returns>
    private IMasterController CreateMasterController()
    {
      // The master controller always comes from UISource.
      return CreateUIController<IMasterController>(string.Empty, "MasterController");
    }

    /// <summary>
    /// Returns the full path.
    /// </summary>
    /// <param name="path">The path.</param>
    /// <returns>the full path.</returns>
    private static string ReturnFullPath(string path)
    {
      if (string.IsNullOrEmpty(path))
      {
        path = ".";
      }

      return Services.FileSystem.Path.GetFullPath(path);
    }

    /// <summary>
    /// Gets the report folder.
    /// </summary>
    /// <returns>return the report folder.</returns>
    private static string GetReportFolder()
    {
      // Month and day are not zero-padded, so 23 January and 3 December 2012 both give
      // "Report2012123"; the suffix below keeps such folders apart.
      var folderName = Services.FileSystem.Path.Combine(Branding.AppName, string.Format("Report{0}{1}{2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day));
      var path = Services.FileSystem.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), folderName);

      // The first free suffix from _01 upwards is used: with _01 and _02 taken the result is _03.
      // D2 only pads, so past 99 the suffix has three digits.
      var newPath = path + "_01";
      int number = 1;
      while (Services.FileSystem.Directory.Exists(newPath))
      {
        newPath = string.Format("{0}_{1:D2}", path, number);
        number++;
      }

      // Created here so the subfolders can be made inside it.
      Services.FileSystem.Directory.CreateDirectory(newPath);
      return newPath;
    }

    /// <summary>
    /// Gets the sub folder.
    /// </summary>
    /// <param name="folder">The folder.</param>
    /// <param name="subfolder">The subfolder.</param>
    /// <returns>The sub folder path.</returns>
    private static string GetSubFolder(string folder, string subfolder)
    {
      var subfolderPath = Services.FileSystem.Path.Combine(folder, subfolder);

      if (!Services.FileSystem.Directory.Exists(subfolderPath))
      {
        Services.FileSystem.Directory.CreateDirectory(subfolderPath);
      }
      return subfolderPath;
    }
  }
}
