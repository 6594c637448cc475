using System.Collections.Generic;
using System.Text;
using Sedge.Core.Configuration;

namespace Sedge.Core.Execution.ReportElements
{
  /// <summary>
  /// List of images
  /// </summary>
  public class ReportImageList : ReportElementBase
  {
    private readonly List<string> _images;
    /// <summary>
    /// Initializes a new instance of the <see cref="ReportImageList"/> class.
    /// </summary>
    /// <param name="suite">Suite instance.</param>
    /// <param name="images">List of images.</param>
    public ReportImageList(Suite suite, List<string> images) : base(suite)
    {
      // The given list is kept, not copied, so MergeWith also grows the caller's list.
      _images = images;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="ReportImageList"/> class.
    /// </summary>
    /// <param name="suite">Suite instance.</param>
    /// <param name="path">Path.</param>
    public ReportImageList(Suite suite, string path)
      : this(suite, new List<string> { path })
    {
    }

    /// <summary>
    /// Merges with a new <see cref="IReportElement">Report Element</see>.
    /// </summary>
    /// <param name="element">The element.</param>
    public override void MergeWith(IReportElement element)
    {
      // Elements of any other type are ignored.
      var data = element as ReportImageList;
      if (data != null)
      {
        // Duplicates are kept; merging the same list twice shows its images twice.
        _images.AddRange(data._images);
      }
    }

    /// <summary>
    /// Gets the data as HTML.
    /// </summary>
    /// <returns>A string containing HTML with the Report Element information.</returns>
    public override string GetHtml()
    {
      StringBuilder builder = new StringBuilder(GetHeaderAsHtml());

      builder.Append("<ul class=\"image-list\">");
      foreach (var image in _images)
      {
        // The path goes verbatim into both href and src, so a relative path resolves against the
        // HTML page's folder.
        builder.AppendFormat("<li><a href=\"{0}\"><img src=\"{0}\"></a></li>", image);
      }
      builder.Append("</ul>");

      return builder.ToString();
    }
  }
}
