using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Sedge.Core;
using Sedge.Core.App;
using Sedge.Core.Configuration;
using Sedge.Core.Execution;
using Sedge.Core.FileSystemWrap.Utils;
using Xunit;

namespace Sedge.Tests
{
  /// <summary>
  /// Runs the wizard of a suite as ScheduleRunner shows it, on a thread of its own, and works its
  /// window as a user does.
  /// </summary>
  public class Wizard : ICommunications
  {
    public readonly Suite Suite;
    public readonly List<string> Messages = new List<string>();
    public bool Answer;
    private readonly ManualResetEvent _closed = new ManualResetEvent(false);

    /// <summary>
    /// Every wizard runs on one thread: Mono sends the workers' progress to the first thread that
    /// showed a window.
    /// </summary>
    private static readonly BlockingCollection<Action> Jobs = new BlockingCollection<Action>();

    static Wizard()
    {
      var thread = new Thread(() =>
      {
        foreach (var job in Jobs.GetConsumingEnumerable())
        {
          job();
        }
      }) { IsBackground = true };
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
    }
    private readonly Form _form;

    public Wizard(string suiteFile)
    {
      Suite = SuiteFinder.GetSuite(new SuiteFinderOptions { SuiteFile = suiteFile });
      Suite.UISource = Path.Combine(SedgeProgram.Folder, Branding.DefaultUIAssembly);
      Services.ViewManager = new ViewManager();
      Services.Communications = this;
      Jobs.Add(() =>
      {
        new ScheduleRunner(Suite).Run(false);
        _closed.Set();
      });
      WaitFor(() => Application.OpenForms.Count > 0);
      _form = Application.OpenForms[0];
      WaitFor(() => Get<Label>("labelCaption").Text != "caption");
    }

    public static void WaitFor(Func<bool> condition)
    {
      for (var i = 0; i < 240 && !condition(); i++)
      {
        Thread.Sleep(500);
      }
      Assert.True(condition());
    }

    /// <summary>
    /// Reads or works a control of the window, on the window's thread.
    /// </summary>
    public T Do<T>(string name, Func<Control, T> action)
    {
      return (T)_form.Invoke(new Func<T>(() => action(_form.Controls.Find(name, true)[0])));
    }

    public T Get<T>(string name) where T : Control
    {
      return Do(name, control => (T)control);
    }

    public string Text(string name)
    {
      return Do(name, control => control.Text);
    }

    public void Set(string name, string text)
    {
      Do(name, control => control.Text = text);
    }

    public void Click(string name)
    {
      Do(name, control => { ((Button)control).PerformClick(); return true; });
    }

    public bool Enabled(string name)
    {
      return Do(name, control => control.Enabled);
    }

    public void Next(int times = 1)
    {
      for (var i = 0; i < times; i++)
      {
        Click("buttonNext");
      }
    }

    /// <summary>
    /// Waits on the Collect step until the report is built.
    /// </summary>
    public void WaitForReport()
    {
      WaitFor(() => Text("labelHeader") == "Report ready");
    }

    public string Page(int number)
    {
      return File.ReadAllText(Path.Combine(Suite.HtmlFilesFolder, "page" + number + ".html"));
    }

    /// <summary>
    /// Finish, asking to delete the report, and waits for the window to close.
    /// </summary>
    public void FinishAndDelete()
    {
      Do("checkDelete", control => ((CheckBox)control).Checked = true);
      Click("buttonNext");
      Assert.True(_closed.WaitOne(30000));
    }

    public void InformUser(string message, string caption)
    {
      Messages.Add(message);
    }

    public void Error(string message)
    {
      Messages.Add(message);
    }

    public bool Question(string message, string caption)
    {
      Messages.Add(message);
      return Answer;
    }
  }
}
