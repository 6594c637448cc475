/*
 * Holds the English default labels for the generated report pages. They cover report details,
 * contacts, tracking info, the file list and process tables, and the system and drive section.
 * They are plain public fields rather than constants, so each instance's text can be changed by
 * assignment. These labels have no trailing colon.
 */
namespace Sedge.Core.Globalization
{
  /// <summary>
  /// Translation class for externalize all strings in Templates.
  /// </summary>
  public class TemplateTranslation
  {
    public string ReportApplication = @"Application";
    public string ReportSeverity = @"Severity";
    /// <summary>
    /// Holds four severity names in a single comma-separated string, from most to least urgent.
    /// </summary>
    public string ReportSeverityLevels = @"Urgent,High,Medium,Low";
    public string ReportType = @"Report type";
    /// <summary>
    /// Holds the two report types in a single comma-separated string, in the same format as the
    /// severity levels.
    /// </summary>
    public string ReportTypes = @"Error report,Suggestion";
    public string ReportDescription = @"Description";

    /// <summary>
    /// These are contact labels as they appear in the report. The wizard's versions of these labels
    /// end in ": " instead.
    /// </summary>
    public string ContactsFirstName = @"First name";
    public string ContactsLastName = @"Last name";
    public string ContactsCompany = @"Company name";
    public string ContactsEmail = @"E-mail address";
    public string ContactsPhone = @"Phone";

    public string TrackingInfoFeature = @"Feature";
    public string TrackingInfoStory = @"Story";
    public string TrackingInfoContact = @"Contact";
    public string TrackingInfoIteration = @"Iteration";
    public string TrackingInfoDate = @"Date";
    public string TrackingInfoNotes = @"Notes";

    /// <summary>
    /// These are the column headers of the attached-file table.
    /// </summary>
    public string FileListNamesCol = @"File Name";
    public string FileListOriginCol = @"Original Path";
    public string FileListSizeCol = @"Size";
    public string FileListVersionCol = @"Version";

    /// <summary>
    /// These are the column headers of the process table.
    /// </summary>
    public string ProcessesProcessCol = @"Process";
    public string ProcessesMemoryCol = @"Memory";
    public string ProcessesThreadsCol = @"Threads";
    public string ProcessesUptimeCol = @"Uptime";
    public string ProcessesVersionCol = @"Version";
    public string ProcessesDescriptionCol = @"Description";

    /// <summary>
    /// These are labels for the operating system, memory and processor values.
    /// </summary>
    public string SystemCaption = @"System";
    public string SystemVersion = @"Version";
    public string SystemArchitecture = @"Architecture";
    public string SystemBuild = @"Build";
    public string SystemOSLanguage = @"OS Language";
    public string SystemServicePack = @"Service Pack";
    public string SystemTotalVM = @"Total Virtual Memory";
    public string SystemFreeVM = @"Free Virtual Memory";
    public string SystemFreePhysicalMemory = @"Free Physical Memory";
    public string SystemProcessor = @"Processor";
    public string SystemProcessorCores = @"Number of Cores";
    public string SystemProcessorLoad = @"Processor Load Percentage";
    /// <summary>
    /// These are labels for each drive's row.
    /// </summary>
    public string SystemDriveName = @"Name";
    public string SystemDriveFileSystem = @"File System";
    public string SystemDriveSize = @"Size";
    public string SystemDriveFreeSpace = @"Free Space";
  }
}
