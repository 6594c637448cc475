/*
 * Exercises the report elements on their own, against a Suite whose Files and UserFiles folders
 * sit in a fresh temp folder. File lists register their files with the suite's FilesRegistry.
 * CopyFiles then copies the files and asks a callback whether to go on. GetHtml afterwards links
 * each entry to its copy, or shows only its name. xUnit makes a new instance for each test, so
 * each test gets its own folder.
 */
using System.Collections.Generic;
using System.IO;
using Sedge.Core.Configuration;
using Sedge.Core.Execution.ReportElements;
using Xunit;

namespace Sedge.Tests
{
  public class ReportElementTests
  {
    private readonly string _folder = SedgeProgram.NewFolder();
    private readonly Suite _suite = new Suite();

    /// <summary>
    /// Both folders must exist before CopyFiles runs, since the copies land in them; the pages link
    /// to them as ..\Files and ..\UserFiles.
    /// </summary>
    public ReportElementTests()
    {
      _suite.FilesFolder = Directory.CreateDirectory(Path.Combine(_folder, "Files")).FullName;
      _suite.UserFilesFolder = Directory.CreateDirectory(Path.Combine(_folder, "UserFiles")).FullName;
    }

    private string MakeFile(string name, string text)
    {
      var path = Path.Combine(_folder, name);
      // Creating the parent folder lets two files share one name, as a/log.txt and b/log.txt do.
      Directory.CreateDirectory(Path.GetDirectoryName(path));
      File.WriteAllText(path, text);
      return path;
    }

    [Fact]
    public void CopiesRegisteredFilesWithNewNamesWhereANameIsTaken()
    {
      var list = new ReportFileList(_suite, false) { Header = "Logs" };
      // The two log.txt files collide in Files, so the second is copied as log001.txt. The missing
      // path gets no copy and is listed by name only, with no link.
      list.AddFiles(new[] { MakeFile("a/log.txt", "a"), MakeFile("b/log.txt", "b"), Path.Combine(_folder, "missing.txt") }, FileType.File);
      list.AddFile(MakeFile("user.txt", "u"), FileType.UserFile);

      // A callback that always returns true lets every registered file be copied.
      _suite.FilesRegistry.CopyFiles(file => true);

      Assert.Equal("b", File.ReadAllText(Path.Combine(_folder, "Files", "log001.txt")));
      Assert.Equal("u", File.ReadAllText(Path.Combine(_folder, "UserFiles", "user.txt")));
      var html = list.GetHtml();
      Assert.StartsWith("<h2>Logs</h2><table class=\"report-table\"><tr><th>File Name</th><th>Original Path</th></tr>", html);
      Assert.Contains("<a href=\"..\\Files\\log001.txt\">log.txt</a></td><td>" + Path.Combine(_folder, "b/log.txt"), html);
      Assert.Contains("<td>missing.txt</td>", html);
      Assert.Contains("<a href=\"..\\UserFiles\\user.txt\">user.txt</a>", html);
    }

    [Fact]
    public void StopsCopyingWhenTheReportSaysSo()
    {
      var list = new ReportFileList(_suite, false);
      list.AddFiles(new[] { MakeFile("one.txt", "1"), MakeFile("two.txt", "2") }, FileType.File);
      var reported = new List<string>();

      // Returning false after the first file stops the whole copy: one file is reported, Files
      // stays empty and no entry gets a link.
      _suite.FilesRegistry.CopyFiles(file => { reported.Add(file); return false; });

      Assert.Single(reported);
      Assert.Empty(Directory.GetFiles(_suite.FilesFolder));
      Assert.DoesNotContain("<a href", list.GetHtml());
    }

    [Fact]
    public void GivesTheHtmlOfTablesImagesAndFileInfo()
    {
      var table = new ReportTable(_suite) { Header = "T" };
      table.SetHeader(new[] { "A", "B" });
      table.AddRow("1", "2");
      var images = new ReportImageList(_suite, @"..\Images\shot.png");
      // The true flag adds Size and Version columns; size.txt holds five characters, so its size
      // cell reads 5.
      var info = new ReportFileList(_suite, true);
      info.AddFile(MakeFile("size.txt", "12345"), FileType.File);

      Assert.Equal("<h2>T</h2><table class=\"report-table\"><tr><th>A</th><th>B</th></tr><tr><td>1</td><td>2</td></tr></table>", table.GetHtml());
      Assert.Equal("<ul class=\"image-list\"><li><a href=\"..\\Images\\shot.png\"><img src=\"..\\Images\\shot.png\"></a></li></ul>", images.GetHtml());
      Assert.Contains("<th>Size</th><th>Version</th>", info.GetHtml());
      Assert.Contains("<td>5</td>", info.GetHtml());
    }

    [Fact]
    public void MergesElementsOfOneTypeWithOneHeader()
    {
      var table = new ReportTable(_suite) { Header = "T" };
      table.AddRow("1", "2");
      var same = new ReportTable(_suite) { Header = "T" };
      same.AddRow("3", "4");

      // Merging needs both the same element type and the same header; the merged table keeps its
      // own rows first and then appends the other table's rows.
      Assert.True(table.CanMergeWith(same));
      Assert.False(table.CanMergeWith(new ReportTable(_suite) { Header = "U" }));
      Assert.False(table.CanMergeWith(new ReportImageList(_suite, "x.png") { Header = "T" }));
      table.MergeWith(same);
      Assert.EndsWith("<tr><td>1</td><td>2</td></tr><tr><td>3</td><td>4</td></tr></table>", table.GetHtml());
    }
  }
}
