namespace Sedge.Core.Execution
{
  /// <summary>
  /// Temp data keys
  /// </summary>
  public static class TempDataKeys
  {

    /// <summary>
    /// The screenshot temp data key
    /// </summary>
    public static string ScreenshotKey = "screenshot";

    /// <summary>
    /// The report details key
    /// </summary>
    public static string ReportDetailsKey = "reportdetails";

    /// <summary>
    /// The contact key
    /// </summary>
    public static string ContactsKey = "contacts";

    /// <summary>
    /// The user files key
    /// </summary>
    public static string UserFilesKey = "userfiles";

    /// <summary>
    /// The tracking info
    /// </summary>
    public static string TrackingInfo = "trackinginfo";
  }
}
