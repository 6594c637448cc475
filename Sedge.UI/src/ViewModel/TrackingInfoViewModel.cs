/*
 * Builds a table of the tracking fields, the current date and the notes. It then places that table
 * in the suite's temporary data under the tracking key for the report.
 */
using System;
using Sedge.Core.Configuration;
using Sedge.Core.Execution;
using Sedge.Core.Execution.ReportElements;
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;

namespace Sedge.UI.ViewModel
{
    /// <summary>
    /// Stores the issue tracking information, with the current date, as the report's tracking
    /// table.
    /// </summary>
    public class TrackingInfoViewModel
    {
        private readonly Suite _suite;

        public TrackingInfoViewModel(Suite suite)
        {
            _suite = suite;
        }

        public void StoreData(string feature, string story, string iteration, string contact, string[] notes)
        {
            var trackingInfo = new ReportTable(_suite);
            trackingInfo.AddRow(TemplateStrings.TrackingInfoFeature, feature);
            trackingInfo.AddRow(TemplateStrings.TrackingInfoStory, story);
            trackingInfo.AddRow(TemplateStrings.TrackingInfoIteration, iteration);
            trackingInfo.AddRow(TemplateStrings.TrackingInfoContact, contact);
            // The date is fixed as a string when StoreData runs, in the current culture's short
            // date format, so later report building does not change it.
            trackingInfo.AddRow(TemplateStrings.TrackingInfoDate, DateTime.Now.ToShortDateString());
            // HtmlHelper joins the notes array into one string, so all notes share the single
            // Notes row.
            trackingInfo.AddRow(TemplateStrings.TrackingInfoNotes, HtmlHelper.ArrayToBreakedString(notes));
            _suite.TempData[TempDataKeys.TrackingInfo] = trackingInfo;
        }
    }
}
