/*
 * Holds application-wide naming values as public static strings: the application name, default UI
 * assembly, configuration extension, property prefix and report output folder names.
 */
namespace Sedge.Core.App
{
    public static class Branding
    {
        public static string AppName = "Sedge";
        public static string DefaultUIAssembly = "Sedge.UI.dll";
        public static string ConfigExt = "sedge";
        public static string PropertyPrefix = "sedge.";
        public static string ReportImages = "Images";
        public static string ReportFiles = "Files";
        public static string ReportUserFiles = "UserFiles";
        public static string ReportHtmlFiles = "report.html.files";
    }
}
