namespace Sedge.Core.Configuration.Report
{
  /// <summary>
  /// A report of the suite; the suite keeps the list.
  /// </summary>
  public class Report
  {
  }
}
