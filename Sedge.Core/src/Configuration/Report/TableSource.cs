/*
 * Turns a suite's options into one report table. PrepareSource must run first to store the suite,
 * since GetReportElements resolves option keys against it and builds the table with it.
 */
using System.Collections.Generic;
using Sedge.Core.Configuration.Property;
using Sedge.Core.Execution.ReportElements;

namespace Sedge.Core.Configuration.Report
{
    internal class TableSource : IDataSource
    {
        private Suite _suite;
        public Options Options { get; set; }
        public string Caption { get; set; }

        public void PrepareSource(Suite suite)
        {
            _suite = suite;
        }

        public List<IReportElement> GetReportElements()
        {
            // Without options no element is returned, not even an empty table.
            if (Options == null)
                return new List<IReportElement>();

            var table = new ReportTable(_suite) { Header = Caption };

            // Only keys get property resolution; values go into rows unchanged, in the
            // dictionary's enumeration order.
            foreach (var option in Options.OptionsDictionary)
                table.AddRow(PropertyResolver.ResolveValue(_suite, option.Key), option.Value);

            return new List<IReportElement> { table };
        }
    }
}
