/*
 * Renders an HTML table from an optional header row and any number of rows, placed after the base
 * element's header HTML. Merging with another table appends that table's rows to this one. Rows
 * are stored as passed and are enumerated only when GetHtml runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sedge.Core.Configuration;

namespace Sedge.Core.Execution.ReportElements
{
    public class ReportTable : ReportElementBase
    {
        private IEnumerable<string> _headers;

        private readonly List<IEnumerable<string>> _rows = new List<IEnumerable<string>>();

        public ReportTable(Suite suite)
            : base(suite)
        {
        }

        public override void MergeWith(IReportElement element)
        {
            // An element that is not a ReportTable is ignored; only the other table's rows are
            // copied, not its headers.
            var table = element as ReportTable;

            if (table != null)
                foreach (var row in table._rows)
                    AddRow(row);
        }

        public void SetHeader(IEnumerable<string> headerRow)
        {
            _headers = headerRow;
        }

        public void AddRow(IEnumerable<String> row)
        {
            _rows.Add(row);
        }

        public void AddRow(string col1, string col2)
        {
            _rows.Add(new[] { col1, col2 });
        }

        public override string GetHtml()
        {
            var sb = new StringBuilder(GetHeaderAsHtml());
            sb.Append("<table class=\"report-table\">");

            // Without a prior SetHeader call no th row is written, and rows need not match the
            // header's column count.
            if (_headers != null)
            {
                sb.Append("<tr>");
                foreach (var header in _headers)
                    sb.AppendFormat("<th>{0}</th>", header);
                sb.Append("</tr>");
            }

            foreach (var row in _rows)
            {
                sb.Append("<tr>");
                foreach (var col in row)
                    sb.AppendFormat("<td>{0}</td>", col);
                sb.Append("</tr>");
            }

            sb.Append("</table>");
            return sb.ToString();
        }
    }
}
