/*
 * Gives the texts written into the generated HTML report as static properties. Each property reads
 * the member of the same name from one shared TemplateTranslation on every call, with no caching.
 * Strings reads Translation instead, so texts of the same name in the two classes come from
 * different objects and can differ.
 */
namespace Sedge.Core.Globalization.Locale
{
  /// <summary>
  /// The report's texts, read from one TemplateTranslation.
  /// </summary>
  public static class TemplateStrings
  {
    /// <summary>
    /// Built by the type initializer when a property is first read; a failing constructor makes
    /// every later read throw a TypeInitializationException.
    /// </summary>
    private static readonly TemplateTranslation Texts = new TemplateTranslation();

    public static string ReportApplication { get { return Texts.ReportApplication; } }
    public static string ReportSeverity { get { return Texts.ReportSeverity; } }
    /// <summary>
    /// DetailsSeverityLevels in Strings comes from a different translation object, so the wizard
    /// and the report only agree on severity levels if both sources hold the same values.
    /// </summary>
    public static string ReportSeverityLevels { get { return Texts.ReportSeverityLevels; } }
    public static string ReportType { get { return Texts.ReportType; } }
    public static string ReportTypes { get { return Texts.ReportTypes; } }
    public static string ReportDescription { get { return Texts.ReportDescription; } }
    public static string ContactsFirstName { get { return Texts.ContactsFirstName; } }
    public static string ContactsLastName { get { return Texts.ContactsLastName; } }
    public static string ContactsCompany { get { return Texts.ContactsCompany; } }
    public static string ContactsEmail { get { return Texts.ContactsEmail; } }
    public static string ContactsPhone { get { return Texts.ContactsPhone; } }
    public static string TrackingInfoFeature { get { return Texts.TrackingInfoFeature; } }
    public static string TrackingInfoStory { get { return Texts.TrackingInfoStory; } }
    public static string TrackingInfoContact { get { return Texts.TrackingInfoContact; } }
    public static string TrackingInfoIteration { get { return Texts.TrackingInfoIteration; } }
    /// <summary>
    /// TrackingInfoDate has no counterpart of that name in Strings.
    /// </summary>
    public static string TrackingInfoDate { get { return Texts.TrackingInfoDate; } }
    public static string TrackingInfoNotes { get { return Texts.TrackingInfoNotes; } }
    /// <summary>
    /// ReportFileList writes these two as the first header cells of every file table, inserted as
    /// they stand with no HTML escaping, so any markup in the translation reaches the page.
    /// </summary>
    public static string FileListNamesCol { get { return Texts.FileListNamesCol; } }
    public static string FileListOriginCol { get { return Texts.FileListOriginCol; } }
    /// <summary>
    /// These size and version headers appear only when a ReportFileList is in extended mode. In
    /// that mode each row also gets the file's size and version, or empty cells when the file is
    /// missing.
    /// </summary>
    public static string FileListSizeCol { get { return Texts.FileListSizeCol; } }
    public static string FileListVersionCol { get { return Texts.FileListVersionCol; } }
    public static string ProcessesProcessCol { get { return Texts.ProcessesProcessCol; } }
    public static string ProcessesMemoryCol { get { return Texts.ProcessesMemoryCol; } }
    public static string ProcessesThreadsCol { get { return Texts.ProcessesThreadsCol; } }
    public static string ProcessesUptimeCol { get { return Texts.ProcessesUptimeCol; } }
    public static string ProcessesVersionCol { get { return Texts.ProcessesVersionCol; } }
    public static string ProcessesDescriptionCol { get { return Texts.ProcessesDescriptionCol; } }
    public static string SystemCaption { get { return Texts.SystemCaption; } }
    public static string SystemVersion { get { return Texts.SystemVersion; } }
    public static string SystemArchitecture { get { return Texts.SystemArchitecture; } }
    public static string SystemBuild { get { return Texts.SystemBuild; } }
    public static string SystemOSLanguage { get { return Texts.SystemOSLanguage; } }
    public static string SystemServicePack { get { return Texts.SystemServicePack; } }
    public static string SystemTotalVM { get { return Texts.SystemTotalVM; } }
    public static string SystemFreeVM { get { return Texts.SystemFreeVM; } }
    public static string SystemFreePhysicalMemory { get { return Texts.SystemFreePhysicalMemory; } }
    public static string SystemProcessor { get { return Texts.SystemProcessor; } }
    public static string SystemProcessorCores { get { return Texts.SystemProcessorCores; } }
    public static string SystemProcessorLoad { get { return Texts.SystemProcessorLoad; } }
    public static string SystemDriveName { get { return Texts.SystemDriveName; } }
    public static string SystemDriveFileSystem { get { return Texts.SystemDriveFileSystem; } }
    public static string SystemDriveSize { get { return Texts.SystemDriveSize; } }
    public static string SystemDriveFreeSpace { get { return Texts.SystemDriveFreeSpace; } }
  }
}
