namespace Sedge.Core.Configuration.Report
{
    /// <summary>
    /// Source with information about updated, added and deleted files.
    /// </summary>
    public class InfoSource : FileSourceBase
    {
        /// <summary>
        /// Always passes true for the base's second argument, so only the path and recursion vary
        /// per instance.
        /// </summary>
        public InfoSource(string path, bool recursive)
            : base(path, true, recursive)
        {
        }
    }
}
