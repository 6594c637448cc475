// An example host: a program that opens Sedge's wizard with a log of its own attached, and attaches
// one more file while the wizard runs. Sedge's files (its default suite, template and UI) lie
// beside the host, where ResourcesLocation points.
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Host
{
  static class Program
  {
    static void Main()
    {
      var log = Path.Combine(Path.GetTempPath(), "host.log");
      File.WriteAllText(log, "Host started " + DateTime.Now);

      var sedge = new Sedge.Core.Sedge { ResourcesLocation = Application.StartupPath };
      sedge.NewSedge(new[] { log });

      // The wizard runs on a thread of its own; the host goes on and adds a file later.
      Thread.Sleep(5000);
      var later = Path.Combine(Path.GetTempPath(), "host-later.log");
      File.WriteAllText(later, "Host went on " + DateTime.Now);
      sedge.AddFile(later);
    }
  }
}
