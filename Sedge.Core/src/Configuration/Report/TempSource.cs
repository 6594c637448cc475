using System.Collections.Generic;
using Sedge.Core.Execution.ReportElements;

namespace Sedge.Core.Configuration.Report
{
  /// <summary>
  /// Reports the element that a wizard step stored in the suite's TempData under this name.
  /// </summary>
  public class TempSource : ISource
  {
    private readonly string _name;
    private Suite _suite;

    public string Caption { get; set; }

    public TempSource(string name)
    {
      _name = name;
    }

    public void PrepareSource(Suite suite)
    {
      _suite = suite;
    }

    /// <summary>
    /// Empty when the step stored nothing under the name.
    /// </summary>
    public List<IReportElement> GetReportElements()
    {
      var result = new List<IReportElement>();
      object data;
      var element = _suite.TempData.TryGetValue(_name, out data) ? data as IReportElement : null;
      if (element != null)
      {
        element.Header = Caption;
        result.Add(element);
      }
      return result;
    }
  }
}
