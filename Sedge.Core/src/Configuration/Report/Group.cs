using System.Collections.Generic;

namespace Sedge.Core.Configuration.Report
{
  /// <summary>
  /// Report group
  /// </summary>
  public class Group
  {
    /// <summary>
    /// Created once and exposed without a setter, so callers fill the list in place rather than
    /// replacing it.
    /// </summary>
    private readonly IList<Page> _pages = new List<Page>();

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// Gets or sets the caption.
    /// </summary>
    public string Caption { get; set; }
    /// <summary>
    /// Gets the lit of Pages
    /// </summary>
    public IList<Page> Pages
    {
      get { return _pages; }
    }
  }
}
