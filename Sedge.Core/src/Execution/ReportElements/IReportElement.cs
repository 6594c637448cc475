/*
 * A report piece that renders HTML and may absorb another compatible element.
 */
namespace Sedge.Core.Execution.ReportElements
{
    public interface IReportElement
    {
        string Header { get; set; }

        string GetHtml();

        bool CanMergeWith(IReportElement element);

        void MergeWith(IReportElement element);
    }
}
