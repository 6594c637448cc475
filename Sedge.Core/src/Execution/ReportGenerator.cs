using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Sedge.Core.Configuration;
using Sedge.Core.Configuration.Report;
using Sedge.Core.Execution.ReportElements;
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;

namespace Sedge.Core.Execution
{
  /// <summary>
  /// Builds the report of a suite: the template files, index.html, one HTML file a page and the
  /// zip of it all.
  /// </summary>
  public class ReportGenerator
  {
    /// <summary>
    /// Folder beside the program whose files every report gets.
    /// </summary>
    private const string TemplateFolder = "Template";
    private const string IndexFile = "index.html";

    private readonly Suite _suite;

    public ReportGenerator(Suite suite)
    {
      _suite = suite;
    }

    /// <summary>
    /// The groups of the suite, then those of the selected application.
    /// </summary>
    private List<Group> Groups
    {
      get
      {
        var groups = new List<Group>(_suite.Groups);
        if (_suite.SelectedApplication != null)
        {
          groups.AddRange(_suite.SelectedApplication.Groups);
        }
        return groups;
      }
    }

    /// <summary>
    /// Copying the template, the index, one step a page, the zip and the end.
    /// </summary>
    public int GetStepsCount()
    {
      return Groups.Sum(group => group.Pages.Count) + 4;
    }

    /// <summary>
    /// Reports each step through the worker as (step, text); a cancelled worker stops the run
    /// while the files are copied.
    /// </summary>
    public void Run(BackgroundWorker worker)
    {
      var step = 0;
      worker.ReportProgress(++step, Strings.CollectStepCopyTemplate);
      CopyTemplate();

      worker.ReportProgress(++step, Strings.CollectStepCreateIndexTemplate);
      var pages = CreateIndex();

      var pageElements = new List<List<IReportElement>>();
      foreach (var page in pages)
      {
        worker.ReportProgress(++step, Strings.CollectStepData);
        pageElements.Add(GetPageElements(page));
      }

      var cancelled = false;
      _suite.FilesRegistry.CopyFiles(file =>
      {
        worker.ReportProgress(step, file);
        cancelled = worker.CancellationPending;
        return !cancelled;
      });
      if (cancelled)
      {
        return;
      }

      for (var i = 0; i < pages.Count; i++)
      {
        WritePage(pages[i], pageElements[i]);
      }

      worker.ReportProgress(++step, Strings.CollectZipData);
      ZipFile.CreateFromDirectory(_suite.WorkingFolder, _suite.ZipFile);

      worker.ReportProgress(++step, Strings.CollectStepReady);
    }

    private void CopyTemplate()
    {
      var folder = Services.FileSystem.Path.Combine(Services.StartupFolder, TemplateFolder);
      if (!Services.FileSystem.Directory.Exists(folder))
      {
        return;
      }
      foreach (var file in Services.FileSystem.Directory.GetFiles(folder, "*", SearchOption.TopDirectoryOnly))
      {
        Services.FileSystem.File.Copy(file, Services.FileSystem.Path.Combine(_suite.HtmlFilesFolder, Services.FileSystem.Path.GetFileName(file)));
      }
    }

    /// <summary>
    /// Writes index.html with a link to each page of each group, naming each page's file, and
    /// gives the pages in order.
    /// </summary>
    private List<Page> CreateIndex()
    {
      var pages = new List<Page>();
      var html = new StringBuilder();
      html.AppendFormat("<h1>{0}</h1>", _suite.Caption);
      foreach (var group in Groups)
      {
        if (group.Pages.Count == 0)
        {
          ErrorHandler.Warning(Strings.WEmptyGroup, group.Name);
        }
        html.AppendFormat("<h2>{0}</h2><ul>", group.Caption);
        foreach (var page in group.Pages)
        {
          pages.Add(page);
          page.FileName = string.Format("page{0}.html", pages.Count);
          html.AppendFormat("<li><a href=\"{0}/{1}\">{2}</a></li>", App.Branding.ReportHtmlFiles, page.FileName, page.Caption);
        }
        html.Append("</ul>");
      }
      WriteHtml(Services.FileSystem.Path.Combine(_suite.WorkingFolder, IndexFile), _suite.Caption,
        App.Branding.ReportHtmlFiles + "/", html.ToString());
      return pages;
    }

    /// <summary>
    /// The elements of the page's sources, an element merged into one of its kind already there.
    /// </summary>
    private List<IReportElement> GetPageElements(Page page)
    {
      var elements = new List<IReportElement>();
      foreach (var source in page.Sources)
      {
        source.PrepareSource(_suite);
        foreach (var element in source.GetReportElements())
        {
          var same = elements.FirstOrDefault(e => e.CanMergeWith(element));
          if (same != null)
          {
            same.MergeWith(element);
          }
          else
          {
            elements.Add(element);
          }
        }
      }
      return elements;
    }

    private void WritePage(Page page, IEnumerable<IReportElement> elements)
    {
      var html = new StringBuilder();
      html.AppendFormat("<h1>{0}</h1>", page.Caption);
      foreach (var element in elements)
      {
        html.Append(element.GetHtml());
      }
      WriteHtml(Services.FileSystem.Path.Combine(_suite.HtmlFilesFolder, page.FileName), page.Caption, string.Empty, html.ToString());
    }

    private static void WriteHtml(string path, string title, string templatePath, string body)
    {
      File.WriteAllText(path, string.Format(
        "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{0}</title><link rel=\"stylesheet\" href=\"{1}report.css\"></head><body>{2}</body></html>",
        title, templatePath, body));
    }
  }
}
