/*
 * Holds the English default text used in code: message templates, errors, warnings, dialog
 * messages, and the wizard's captions, buttons and field labels. Each entry is a public field, so
 * an instance can be given other text by assignment. Entries containing {0} are composite format
 * strings for one argument, as used by ErrorHandler's two-argument overloads. In such an entry a
 * literal brace would have to be doubled, or string.Format throws.
 */
namespace Sedge.Core.Globalization
{
  /// <summary>
  /// Translation class for externalize all strings hard-coded in code
  /// </summary>
  public class Translation
  {
    /// <summary>
    /// Each template wraps a whole message in its single placeholder.
    /// </summary>
    public string WarningTemplate = @"Warning: {0}";
    public string ErrorTemplate = @"Error: {0}";

    /// <summary>
    /// Entries starting with E are error texts, and the placeholder takes a folder, file, type or
    /// similar value.
    /// </summary>
    public string ESuiteNotFound = @"Suite not found in {0}";
    public string EIncorrectFormat = @"Incorrect configuration file format {0}";
    public string EFileNotFound = @"File not found: {0}";
    public string ETypeNotFound = @"Type not found: {0}";
    public string EInvalidType = @"Invalid type: {0}";
    /// <summary>
    /// This entry has no placeholder, so it is passed to the one-argument overload.
    /// </summary>
    public string EInvalidParameter = @"Invalid command line parameter(s)";

    /// <summary>
    /// Entries starting with W are warning texts, and each takes the offending tag, name or
    /// attribute.
    /// </summary>
    public string WInvalidSourceTag = @"Invalid Source tag {0}";
    public string WInvalidPropertyTag = @"Invalid Property tag {0}";
    public string WDuplicatedAppName = @"Duplicated application name {0}";

    public string WInvalidGroupTag = @"Invalid Group tag {0}";
    public string WEmptyGroup = @"Empty group {0}";
    public string WMissedAttribute = @"Missed attribute {0}";
    public string WEmptySchedule = @"Empty schedule";

    public string WFolderNotFound = @"Folder not found: {0}";

    /// <summary>
    /// These are texts for message boxes about saving, deleting or sending.
    /// </summary>
    public string MsgError = @"Error";
    public string MsgErrorFileSave = @"File could not be saved {0}";
    public string MsgErrorFileDelete = @"File could not be deleted {0}";
    public string MsgErrorFilesDelete = @"One or more files are locked and cannot be deleted";
    public string MsgMAPISendError = @"MAPI send error: {0}";

    public string MFormCaption = @"Sedge Error Reporting Tool";
    public string MFormCancel = @"Are you sure you want to quit?";
    /// <summary>
    /// In Windows Forms button text, "&amp;" marks the next letter as the Alt access key, for
    /// example Alt+B for Back. A literal ampersand must be written as "&amp;&amp;".
    /// </summary>
    public string ButtonBack = @"< &Back";
    public string ButtonNext = @"&Next >";
    public string ButtonCancel = @"&Cancel";
    public string ButtonFinish = @"&Finish";
    public string ButtonTake = @"&Take screenshot";
    public string ButtonRemove = @"&Remove";
    public string ButtonEdit = @"&Edit screenshot";
    public string WelcomeViewCaption = @"Welcome to Sedge reporting tool";
    public string WelcomeHeader = @"Error reporting";
    public string WelcomeText = @"Please follow the instructions to create an error report. Press Next button to begin.";
    public string ScreenshotViewCaption = @"You can add a screenshot to your report";

    public string DetailsCaption = @"Please provide a description of the issue";
    public string DetailsApp = @"Application: ";
    public string DetailsSeverity = @"Severity: ";
    /// <summary>
    /// This holds the same comma-separated lists as the report templates, so the wizard choices and
    /// the report labels keep matching only if both are edited together.
    /// </summary>
    public string DetailsSeverityLevels = @"Urgent,High,Medium,Low";
    public string DetailsReportType = @"Report type: ";
    public string DetailsReportTypes = @"Error report,Suggestion";
    public string DetailsDescription = @"Step-by-step description: ";
    public string DetailsExample = @"Example description";

    public string ContactsCaption = @"Please provide your contact information";
    public string ContactsFirstName = @"First name: ";
    public string ContactsLastName = @"Last name: ";
    public string ContactsCompany = @"Company name: ";
    public string ContactsEmail = @"E-mail address: ";
    public string ContactsPhone = @"Phone: ";
    /// <summary>
    /// These labels end in ": " so they can sit in front of input fields.
    /// </summary>
    public string ContactsFile = @"Attached file: ";
    public string ContactsBrowse = @"Browse...";
    public string AddFilesCaption = @"You can add files to your report";

    public string TrackingInfoCaption = @"Issue tracking";
    /// <summary>
    /// The tracking labels end in ":" with no trailing space, unlike the contact labels.
    /// </summary>
    public string TrackingInfoFeature = @"Feature:";
    public string TrackingInfoStory = @"Story:";
    /// <summary>
    /// These lines use regular strings, and since they contain no backslashes they equal their
    /// verbatim form.
    /// </summary>
    public string TrackingInfoContact = "Contact:";
    public string TrackingInfoIteration = "Iteration:";
    public string TrackingInfoNotes = "Notes:";

    public string CollectCaption = @"Final step";
    public string CollectHeaderGenerating = @"Generating report...";
    public string CollectHeaderDone = @"Report ready";
    public string CollectViewReport = @"View report...";
    public string CollectSendReport = @"Send...";
    public string CollectDeleteReport = @"Delete report on exit";

    /// <summary>
    /// These are the captions for the stages of report generation, shown during the final step.
    /// </summary>
    public string CollectStepCopyTemplate = @"Copying template files";
    public string CollectStepCreateIndexTemplate = @"Creating report index file";
    public string CollectStepData = @"Receive information";
    public string CollectZipData = @"Zip report files";
    public string CollectStepReady = @"Ready";
  }
}
