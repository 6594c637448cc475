/*
 * Saves a free-text error description as a report table in the suite's temporary data, adding the
 * selected application's caption when one is selected.
 */
using Sedge.Core.Configuration;
using Sedge.Core.Execution;
using Sedge.Core.Execution.ReportElements;
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;

namespace Sedge.UI.ViewModel
{
    public class GeneralizedErrorViewModel
    {
        private readonly Suite _suite;
        private readonly Options _options;

        public GeneralizedErrorViewModel(Suite suite, Options options)
        {
            _suite = suite;
            _options = options;

            // When there is exactly one application, it is selected up front, so StoreData always
            // includes its row.
            if (_suite.Applications.Count == 1)
            {
                _suite.SelectApplication(_suite.Applications[0].Caption);
            }
        }

        public void StoreData(string[] description)
        {
            var details = new ReportTable(_suite);

            // With no selection, the table holds only the description row.
            if (_suite.SelectedApplication != null)
            {
                details.AddRow(
                    TemplateStrings.ReportApplication,
                    _suite.SelectedApplication.Caption);
            }

            details.AddRow(
                TemplateStrings.ReportDescription,
                HtmlHelper.ArrayToBreakedString(description));

            _suite.TempData[TempDataKeys.ReportDetailsKey] = details;
        }
    }
}
