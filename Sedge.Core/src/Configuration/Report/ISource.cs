/*
 * Contracts for report sources: each is prepared against a suite and then yields report elements;
 * data sources also carry options.
 */
using System.Collections.Generic;
using Sedge.Core.Execution.ReportElements;

namespace Sedge.Core.Configuration.Report
{
    public interface IDataSource : ISource
    {
        Options Options { get; set; }
    }

    public interface ISource
    {
        string Caption { get; set; }

        void PrepareSource(Suite suite);

        List<IReportElement> GetReportElements();
    }
}
