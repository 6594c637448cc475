/*
 * Walks the default suite and small written suites through the Wizard class, which runs the
 * program's ScheduleRunner window, then reads the pages and folders it built. Every wizard runs on
 * one shared thread, one after another. So each test ends with FinishAndDelete, which closes the
 * window and frees that thread for the next test's wizard.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Sedge.Core;
using Sedge.Core.Execution;
using Xunit;

namespace Sedge.Tests
{
  public class WizardTests
  {
    private readonly string _folder = SedgeProgram.NewFolder();
    /// <summary>
    /// Going by these tests, the suite's steps run welcome, screenshot, description, contact,
    /// files, feature and collect.
    /// </summary>
    private static readonly string DefaultSuite = Path.Combine(SedgeProgram.Folder, "configuration.sedge");

    [Fact]
    public void WalksTheDefaultSuiteAndItsStepsReachTheReport()
    {
      var attached = Path.Combine(_folder, "attached.txt");
      File.WriteAllText(attached, "attached");
      var later = Path.Combine(_folder, "later.txt");
      File.WriteAllText(later, "later");
      var wizard = new Wizard(DefaultSuite);

      Assert.Equal("Welcome to Sedge reporting tool", wizard.Text("labelCaption"));
      Assert.Equal("Error reporting", wizard.Text("labelHeader"));
      Assert.False(wizard.Enabled("buttonBack"));
      wizard.Next();
      Assert.Equal("You can add a screenshot to your report", wizard.Text("labelCaption"));
      wizard.Click("buttonBack");
      Assert.Equal("Welcome to Sedge reporting tool", wizard.Text("labelCaption"));
      wizard.Next();
      // Take stores a screenshot in TempData and Remove drops it, so it is the second Take that
      // reaches the report.
      wizard.Click("buttonTake");
      Assert.NotNull(wizard.Get<PictureBox>("pictureScreenshot").Image);
      wizard.Click("buttonRemove");
      Assert.False(wizard.Suite.TempData.ContainsKey(TempDataKeys.ScreenshotKey));
      wizard.Click("buttonTake");
      wizard.Next();
      wizard.Set("textDescription", "It broke\r\nTwice");
      wizard.Next();
      wizard.Set("textFirstName", "Ada");
      wizard.Set("textEmail", "ada@contoso.example");
      wizard.Next();
      // Files go straight into the list. Going back twice and forward again must keep attached.txt
      // only once, and later.txt is added on the second visit.
      wizard.Do("listFiles", list => ((ListBox)list).Items.Add(attached));
      wizard.Next();
      wizard.Click("buttonBack");
      wizard.Click("buttonBack");
      wizard.Next();
      wizard.Do("listFiles", list => ((ListBox)list).Items.Add(later));
      wizard.Next();
      wizard.Set("textFeature", "Upload");
      wizard.Next();
      wizard.WaitForReport();

      // Once the report is built, Back is disabled and Next reads Finish.
      Assert.False(wizard.Enabled("buttonBack"));
      Assert.Equal("&Finish", wizard.Text("buttonNext"));
      // Each line break of the description becomes <br/>, with one after the last line too.
      Assert.Contains("<tr><td>Description</td><td>It broke<br/>Twice<br/></td></tr>", wizard.Page(1));
      Assert.Contains("<img src=\"..\\Images\\Screenshot.png\">", wizard.Page(1));
      Assert.True(File.Exists(Path.Combine(wizard.Suite.ImagesFolder, "Screenshot.png")));
      Assert.Contains("<tr><td>First name</td><td>Ada</td></tr>", wizard.Page(2));
      Assert.Contains("<tr><td>E-mail address</td><td>ada@contoso.example</td></tr>", wizard.Page(2));
      Assert.Contains("<tr><td>Feature</td><td>Upload</td></tr>", wizard.Page(2));
      Assert.Contains("<a href=\"..\\UserFiles\\attached.txt\">attached.txt</a>", wizard.Page(3));
      Assert.Equal("attached", File.ReadAllText(Path.Combine(wizard.Suite.UserFilesFolder, "attached.txt")));
      Assert.Single(Regex.Matches(wizard.Page(3), "attached.txt</a>"));
      Assert.Contains("<a href=\"..\\UserFiles\\later.txt\">later.txt</a>", wizard.Page(3));
      Assert.Equal(new[] { "attached.txt", "later.txt" }, Directory.GetFiles(wizard.Suite.UserFilesFolder).Select(Path.GetFileName).OrderBy(name => name));
      Assert.True(File.Exists(wizard.Suite.ZipFile));

      // Cancel asks through Question. Answer is false by default, so the wizard stays open and
      // FinishAndDelete can still close it.
      wizard.Click("buttonCancel");
      Assert.Equal("Are you sure you want to quit?", wizard.Messages[0]);
      wizard.FinishAndDelete();
      // Deleting removes both the working folder and the zip.
      Assert.False(Directory.Exists(wizard.Suite.WorkingFolder));
      Assert.False(File.Exists(wizard.Suite.ZipFile));
    }

    [Fact]
    public void StepsThatStoreNothingLeaveTheirPlaceEmpty()
    {
      var wizard = new Wizard(DefaultSuite);

      // Six Next clicks with no input go from welcome to collect.
      wizard.Next(6);
      wizard.WaitForReport();

      Assert.DoesNotContain("<img", wizard.Page(1));
      // An empty first name still gets a row; an empty screenshot and empty files give no image
      // and no table.
      Assert.Contains("<tr><td>First name</td><td></td></tr>", wizard.Page(2));
      Assert.DoesNotContain("<table", wizard.Page(3));
      Assert.Empty(wizard.Messages);
      wizard.FinishAndDelete();
    }

    [Fact]
    public void TellsTheUserWhenTheReportCannotBeBuilt()
    {
      var suite = Path.Combine(_folder, "kept.sedge");
      File.WriteAllText(suite, "<Suite name=\"Kept\" caption=\"Kept\"><Schedule><Step name=\"Welcome\" /><Step name=\"Collect\" /></Schedule></Suite>");
      var wizard = new Wizard(suite);
      // A file already at the zip path makes the build fail. The message names that file, and the
      // wizard stays off Report ready with Next enabled.
      File.WriteAllText(wizard.Suite.ZipFile, "the zip of an earlier report");

      wizard.Next();
      Wizard.WaitFor(() => wizard.Messages.Count == 1);

      Assert.Contains(Path.GetFileName(wizard.Suite.ZipFile), wizard.Messages[0]);
      Assert.NotEqual("Report ready", wizard.Text("labelHeader"));
      Assert.True(wizard.Enabled("buttonNext"));
      wizard.FinishAndDelete();
    }

    [Fact]
    public void ErrorDetailsStoresTheApplicationSeverityTypeAndDescription()
    {
      var suite = Path.Combine(_folder, "details.sedge");
      File.WriteAllText(suite, "<Suite name=\"Details\" caption=\"Details\"><Schedule>" +
        "<Step name=\"Welcome\"><Option name=\"Header\" value=\"Hello\" /></Step>" +
        "<Step name=\"ErrorDetails\"><Option name=\"Example\" value=\"example.html\" /></Step><Step name=\"Collect\" /></Schedule>" +
        "<Report><Group name=\"g\" caption=\"G\"><Page name=\"p\" caption=\"P\"><Temp name=\"reportdetails\" /></Page></Group></Report>" +
        "<Application name=\"one\" caption=\"One\" /><Application name=\"two\" caption=\"Two\" /></Suite>");
      var wizard = new Wizard(suite);

      // The Header option replaces the welcome step's header.
      Assert.Equal("Hello", wizard.Text("labelHeader"));
      wizard.Next();
      Assert.True(wizard.Get<LinkLabel>("linkExample").Visible);
      // Index 1 of the application box is Two, index 0 of severity is Urgent and index 1 of type
      // is Suggestion, as the page shows; the chosen application also becomes SelectedApplication.
      wizard.Do("comboApp", combo => ((ComboBox)combo).SelectedIndex = 1);
      wizard.Do("comboSeverity", combo => ((ComboBox)combo).SelectedIndex = 0);
      wizard.Do("comboType", combo => ((ComboBox)combo).SelectedIndex = 1);
      wizard.Set("textDescription", "Steps");
      wizard.Next();
      wizard.WaitForReport();

      Assert.Contains("<tr><td>Application</td><td>Two</td></tr><tr><td>Severity</td><td>Urgent</td></tr>" +
        "<tr><td>Report type</td><td>Suggestion</td></tr><tr><td>Description</td><td>Steps<br/></td></tr>", wizard.Page(1));
      Assert.Equal("Two", wizard.Suite.SelectedApplication.Caption);
      wizard.FinishAndDelete();
    }
  }
}
