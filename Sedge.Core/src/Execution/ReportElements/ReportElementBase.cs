using Sedge.Core.Configuration;

namespace Sedge.Core.Execution.ReportElements
{
  /// <summary>
  /// Base of the report elements: the suite they belong to and their header.
  /// </summary>
  public abstract class ReportElementBase : IReportElement
  {
    protected readonly Suite Suite;

    public string Header { get; set; }

    protected ReportElementBase(Suite suite)
    {
      Suite = suite;
    }

    /// <summary>
    /// The header as an HTML heading; empty when there is no header.
    /// </summary>
    public string GetHeaderAsHtml()
    {
      return string.IsNullOrEmpty(Header) ? string.Empty : string.Format("<h2>{0}</h2>", Header);
    }

    /// <summary>
    /// Elements of one type with one header merge.
    /// </summary>
    public virtual bool CanMergeWith(IReportElement element)
    {
      return element != null && element.GetType() == GetType() && element.Header == Header;
    }

    public abstract void MergeWith(IReportElement element);

    public abstract string GetHtml();
  }
}
