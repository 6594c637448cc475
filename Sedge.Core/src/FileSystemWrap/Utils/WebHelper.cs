using System.Diagnostics;

namespace Sedge.Core.FileSystemWrap.Utils
{
  /// <summary>
  /// Helper for web operations.
  /// </summary>
  public class WebHelper
  {
    /// <summary>
    /// Shows the HTML page using configured browser.
    /// </summary>
    /// <param name="page">The URI of the HTML page to be shown.</param>
    public static void ShowHtml(string page)
    {
      // The shell opens the page with its associated program, normally the default browser.
      var process = new Process {StartInfo = {FileName = page}};
      process.Start();
    }
  }
}
