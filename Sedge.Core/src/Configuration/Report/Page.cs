/*
 * Describes one report page by name, caption, file name and sources.
 */
namespace Sedge.Core.Configuration.Report
{
    using System.Collections.Generic;

    public class Page
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Read-only property; callers change the returned list in place, since the field always
        /// holds the list created with the page.
        /// </summary>
        public IList<ISource> Sources
        {
            get { return _sources; }
        }

        private readonly IList<ISource> _sources = new List<ISource>();
    }
}
