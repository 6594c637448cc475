/*
 * Clicks the wizard's Send button on built reports and checks where the zip ends up. SmallSuite
 * writes a suite with one Collect step and one table, plus optional Transport markup. SendAndWait
 * waits for the report, clicks Send and waits for the upload label to read Done. With no Transport
 * the zip goes to the logger service on port 18734, the address that SedgeProgram sets for the
 * logger.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Sedge.Tests
{
  public class SendTests
  {
    private readonly string _folder = SedgeProgram.NewFolder();

    private string SmallSuite(string transport)
    {
      var file = Path.Combine(_folder, "small.sedge");
      File.WriteAllText(file, "<Suite name=\"Small\" caption=\"Small\"><Schedule><Step name=\"Collect\" /></Schedule><Report><Group name=\"g\" caption=\"G\">" +
        "<Page name=\"p\" caption=\"P\"><Table caption=\"T\"><Option name=\"k\" value=\"v\" /></Table></Page></Group></Report>" + transport + "</Suite>");
      return file;
    }

    private static void SendAndWait(Wizard wizard)
    {
      wizard.WaitForReport();
      wizard.Click("buttonSend");
      Wizard.WaitFor(() => wizard.Text("labelUploadState") == "Done.");
    }

    [Fact]
    public void UploadsTheZipToTheLoggerServiceWhenTheSuiteNamesNoTransport()
    {
      var uploads = Path.Combine(_folder, "uploads");
      var attached = Path.Combine(_folder, "attached.bin");
      // Random bytes barely compress, so the large suite's zip exceeds twice 102400 bytes while
      // the small one stays below 102400. Both zips must arrive byte for byte.
      var bytes = new byte[250000];
      new Random(1).NextBytes(bytes);
      File.WriteAllBytes(attached, bytes);
      // The service is given its port and the folder for uploads. Reading its first line blocks
      // until it has printed, so no send happens before it has started.
      using (var service = SedgeProgram.Start(Path.Combine(SedgeProgram.Stubs, "LoggerService.exe"), _folder, "18734", uploads))
      {
        service.StandardOutput.ReadLine();
        try
        {
          var large = new Wizard(Path.Combine(SedgeProgram.Folder, "configuration.sedge"));
          // Four Next clicks reach the files step of the default suite, where the file is added;
          // two more clicks reach Collect.
          large.Next(4);
          large.Do("listFiles", list => ((ListBox)list).Items.Add(attached));
          large.Next(2);
          SendAndWait(large);
          Assert.True(new FileInfo(large.Suite.ZipFile).Length > 2 * 102400);
          Assert.Equal(File.ReadAllBytes(large.Suite.ZipFile), File.ReadAllBytes(Path.Combine(uploads, Path.GetFileName(large.Suite.ZipFile))));
          large.FinishAndDelete();

          var small = new Wizard(SmallSuite(string.Empty));
          SendAndWait(small);
          Assert.True(new FileInfo(small.Suite.ZipFile).Length < 102400);
          Assert.Equal(File.ReadAllBytes(small.Suite.ZipFile), File.ReadAllBytes(Path.Combine(uploads, Path.GetFileName(small.Suite.ZipFile))));
          small.FinishAndDelete();
        }
        finally
        {
          // Killing the service in finally keeps a failed assertion from leaving it on the port
          // for later tests.
          service.Kill();
        }
      }
    }

    [Fact]
    public void HandsTheZipToTheEmailTransport()
    {
      var outbox = Path.Combine(_folder, "outbox");
      // The email transport writes each message under MAPI_OUTBOX, in a message-N folder holding
      // message.txt and a copy of the zip.
      Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
      var wizard = new Wizard(SmallSuite("<Transport name=\"Email\"><Option name=\"To\" value=\"support@contoso.example\" />" +
        "<Option name=\"Subject\" value=\"Error report\" /><Option name=\"Body\" value=\"The report is attached.\" /></Transport>"));

      wizard.WaitForReport();
      wizard.Click("buttonSend");

      var zipName = Path.GetFileName(wizard.Suite.ZipFile);
      Assert.Equal(new[] { "To: support@contoso.example", "Subject: Error report", "", "The report is attached.", "", "Attachment: " + wizard.Suite.ZipFile + " (copied as " + zipName + ")" },
        File.ReadAllLines(Path.Combine(outbox, "message-1", "message.txt")));
      Assert.Equal(File.ReadAllBytes(wizard.Suite.ZipFile), File.ReadAllBytes(Path.Combine(outbox, "message-1", zipName)));
      wizard.FinishAndDelete();

      var withoutRecipient = new Wizard(SmallSuite("<Transport name=\"Email\"><Option name=\"Subject\" value=\"Error report\" /></Transport>"));
      withoutRecipient.WaitForReport();
      // Without a To option the transport cannot send, so Send stays disabled.
      Assert.False(withoutRecipient.Enabled("buttonSend"));
      withoutRecipient.FinishAndDelete();
    }

    [Fact]
    public void TellsTheUserAndGoesOnWhenTheLoggerServiceIsNotThere()
    {
      var wizard = new Wizard(SmallSuite(string.Empty));

      wizard.WaitForReport();
      wizard.Click("buttonSend");
      // With no service on the port the send yields one message and the label never reads Done.
      // Next stays enabled, so the user can still finish.
      Wizard.WaitFor(() => wizard.Messages.Count == 1);

      Assert.NotEqual("Done.", wizard.Text("labelUploadState"));
      Assert.True(wizard.Enabled("buttonNext"));
      wizard.FinishAndDelete();
    }
  }
}
