/*
 * Gives the program's user-facing texts as static properties. Each property reads the member of
 * the same name from one shared Translation object on every call, and nothing is cached or
 * formatted here. The Translation is created when any property is first read, so callers need no
 * setup. Callers that format a text supply its arguments themselves.
 */
namespace Sedge.Core.Globalization.Locale
{
  /// <summary>
  /// The program's texts, read from one Translation.
  /// </summary>
  public static class Strings
  {
    /// <summary>
    /// Created once by the type initializer; if its constructor throws, every later read of any
    /// property in this class throws a TypeInitializationException.
    /// </summary>
    private static readonly Translation Texts = new Translation();

    public static string ESuiteNotFound { get { return Texts.ESuiteNotFound; } }
    public static string EIncorrectFormat { get { return Texts.EIncorrectFormat; } }
    public static string ETypeNotFound { get { return Texts.ETypeNotFound; } }
    public static string EInvalidParameter { get { return Texts.EInvalidParameter; } }
    public static string WInvalidSourceTag { get { return Texts.WInvalidSourceTag; } }
    public static string WInvalidPropertyTag { get { return Texts.WInvalidPropertyTag; } }
    public static string WDuplicatedAppName { get { return Texts.WDuplicatedAppName; } }
    public static string WInvalidGroupTag { get { return Texts.WInvalidGroupTag; } }
    /// <summary>
    /// When a group has no pages, ReportGenerator passes this to ErrorHandler.Warning with the
    /// group's name, and it still writes that group's heading into the index.
    /// </summary>
    public static string WEmptyGroup { get { return Texts.WEmptyGroup; } }
    public static string WMissedAttribute { get { return Texts.WMissedAttribute; } }
    public static string WEmptySchedule { get { return Texts.WEmptySchedule; } }
    public static string WFolderNotFound { get { return Texts.WFolderNotFound; } }
    public static string MsgError { get { return Texts.MsgError; } }
    public static string MsgErrorFileSave { get { return Texts.MsgErrorFileSave; } }
    public static string MsgErrorFilesDelete { get { return Texts.MsgErrorFilesDelete; } }
    /// <summary>
    /// SendMailPopup formats this with the MAPI error code as argument {0}; a translation that uses
    /// a higher placeholder such as {1} makes string.Format throw a FormatException.
    /// </summary>
    public static string MsgMAPISendError { get { return Texts.MsgMAPISendError; } }
    public static string MFormCaption { get { return Texts.MFormCaption; } }
    public static string MFormCancel { get { return Texts.MFormCancel; } }
    public static string ButtonBack { get { return Texts.ButtonBack; } }
    public static string ButtonNext { get { return Texts.ButtonNext; } }
    public static string ButtonCancel { get { return Texts.ButtonCancel; } }
    public static string ButtonFinish { get { return Texts.ButtonFinish; } }
    public static string ButtonTake { get { return Texts.ButtonTake; } }
    public static string ButtonRemove { get { return Texts.ButtonRemove; } }
    public static string WelcomeViewCaption { get { return Texts.WelcomeViewCaption; } }
    public static string WelcomeHeader { get { return Texts.WelcomeHeader; } }
    public static string WelcomeText { get { return Texts.WelcomeText; } }
    public static string ScreenshotViewCaption { get { return Texts.ScreenshotViewCaption; } }
    public static string DetailsCaption { get { return Texts.DetailsCaption; } }
    public static string DetailsApp { get { return Texts.DetailsApp; } }
    public static string DetailsSeverity { get { return Texts.DetailsSeverity; } }
    public static string DetailsSeverityLevels { get { return Texts.DetailsSeverityLevels; } }
    public static string DetailsReportType { get { return Texts.DetailsReportType; } }
    public static string DetailsReportTypes { get { return Texts.DetailsReportTypes; } }
    public static string DetailsDescription { get { return Texts.DetailsDescription; } }
    public static string DetailsExample { get { return Texts.DetailsExample; } }
    public static string ContactsCaption { get { return Texts.ContactsCaption; } }
    /// <summary>
    /// Several names here also exist in TemplateStrings, such as ContactsFirstName. These read
    /// Translation and not TemplateTranslation, so changing a wizard text does not change the
    /// report text of the same name.
    /// </summary>
    public static string ContactsFirstName { get { return Texts.ContactsFirstName; } }
    public static string ContactsLastName { get { return Texts.ContactsLastName; } }
    public static string ContactsCompany { get { return Texts.ContactsCompany; } }
    public static string ContactsEmail { get { return Texts.ContactsEmail; } }
    public static string ContactsPhone { get { return Texts.ContactsPhone; } }
    public static string ContactsFile { get { return Texts.ContactsFile; } }
    public static string ContactsBrowse { get { return Texts.ContactsBrowse; } }
    public static string AddFilesCaption { get { return Texts.AddFilesCaption; } }
    public static string TrackingInfoCaption { get { return Texts.TrackingInfoCaption; } }
    public static string TrackingInfoFeature { get { return Texts.TrackingInfoFeature; } }
    public static string TrackingInfoStory { get { return Texts.TrackingInfoStory; } }
    public static string TrackingInfoContact { get { return Texts.TrackingInfoContact; } }
    public static string TrackingInfoIteration { get { return Texts.TrackingInfoIteration; } }
    public static string TrackingInfoNotes { get { return Texts.TrackingInfoNotes; } }
    public static string CollectCaption { get { return Texts.CollectCaption; } }
    public static string CollectHeaderGenerating { get { return Texts.CollectHeaderGenerating; } }
    public static string CollectHeaderDone { get { return Texts.CollectHeaderDone; } }
    public static string CollectViewReport { get { return Texts.CollectViewReport; } }
    public static string CollectSendReport { get { return Texts.CollectSendReport; } }
    public static string CollectDeleteReport { get { return Texts.CollectDeleteReport; } }
    /// <summary>
    /// These five texts are the progress messages of ReportGenerator.Run, in this order: template
    /// copy as step 1, index as step 2, CollectStepData once per page, then the zip and the ready
    /// message. With three pages the steps run from 1 to 7, which matches GetStepsCount's page
    /// count plus 4. During the file copy, Run reports the file path instead, without advancing the
    /// step.
    /// </summary>
    public static string CollectStepCopyTemplate { get { return Texts.CollectStepCopyTemplate; } }
    public static string CollectStepCreateIndexTemplate { get { return Texts.CollectStepCreateIndexTemplate; } }
    public static string CollectStepData { get { return Texts.CollectStepData; } }
    public static string CollectZipData { get { return Texts.CollectZipData; } }
    public static string CollectStepReady { get { return Texts.CollectStepReady; } }
  }
}
