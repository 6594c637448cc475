/*
 * Backs an error-details step. It feeds the form with localized severity levels, report types and
 * application captions. StoreData turns the chosen values into a report table, saves it in the
 * suite's temporary data under the report-details key, and then selects the chosen application.
 * Choices arrive as indexes, and StoreData maps them onto template string lists rather than the
 * display lists.
 */
using System;
using System.Collections.Generic;
using Sedge.Core.Configuration;
using Sedge.Core.Execution;
using Sedge.Core.Execution.ReportElements;
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;

namespace Sedge.UI.ViewModel
{
    public class ErrorDetailsViewModel
    {
        private readonly Suite _suite;
        private readonly Options _options;

        public  ErrorDetailsViewModel(Suite suite, Options options)
        {
            _suite = suite;
            _options = options;
        }

        public string[] GetSeverityLevels()
        {
            return Strings.DetailsSeverityLevels.Split(',');
        }

        public string[] GetReportTypes()
        {
            return Strings.DetailsReportTypes.Split(',');
        }

        public List<string> GetApplications(out string application)
        {
            // The out value is the selected application's caption, or empty when nothing is
            // selected; the returned list keeps the order of the suite's applications.
            application = _suite.SelectedApplication != null ? _suite.SelectedApplication.Caption : string.Empty;

            var ret = new List<string>();

            foreach (ReportableObject app in _suite.Applications)
            {
                ret.Add(app.Caption);
            }

            return ret;
        }

        public bool CanShowExample()
        {
            return !string.IsNullOrEmpty(_options.Example());
        }

        public void ShowExample()
        {
            WebHelper.ShowHtml(_options.Example());
        }

        public void StoreData(string app, int severity, int type, string[] description)
        {
            var details = new ReportTable(_suite);
            details.AddRow(TemplateStrings.ReportApplication, app);

            string sSeverity = string.Empty;

            // A negative or too-large index gives an empty value rather than an error: in a
            // three-entry list, index 1 picks the second entry and index 5 gives an empty string.
            if (severity >= 0)
            {
                var severityLevels = TemplateStrings.ReportSeverityLevels.Split(',');

                if (severity < severityLevels.Length)
                {
                    sSeverity = severityLevels[severity];
                }
            }

            details.AddRow(TemplateStrings.ReportSeverity, sSeverity);

            string sType = string.Empty;

            if (type >= 0)
            {
                var types = TemplateStrings.ReportTypes.Split(',');

                if (type < types.Length)
                {
                    sType = types[type];
                }
            }

            details.AddRow(TemplateStrings.ReportType, sType);
            details.AddRow(TemplateStrings.ReportDescription, HtmlHelper.ArrayToBreakedString(description));
            // This replaces any details stored earlier under the key, so only the last submission
            // is kept.
            _suite.TempData[TempDataKeys.ReportDetailsKey] = details;
            _suite.SelectApplication(app);
        }
    }
}
