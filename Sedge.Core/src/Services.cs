using Sedge.Core.FileSystemWrap;
using Sedge.Core.FileSystemWrap.Utils;

namespace Sedge.Core
{
  /// <summary>
  /// The services that the program sets at start and every part of the core reads.
  /// </summary>
  public static class Services
  {
    public static ICommunications Communications { get; set; }

    /// <summary>
    /// Folder of the program, where the UI assembly and the report template lie.
    /// </summary>
    public static string StartupFolder { get; set; }

    public static IViewManager ViewManager { get; set; }

    public static IFileSystem FileSystem { get; set; }
  }

  /// <summary>
  /// Communication between the application and the user.
  /// </summary>
  public interface ICommunications
  {
    void InformUser(string message, string caption);

    void Error(string message);

    bool Question(string message, string caption);
  }
}
