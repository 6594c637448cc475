// Stand-in for WMI's System.Management on a machine without WMI (Linux, run under Mono, whose own
// System.Management throws NotImplementedException). It has only the members Sedge.Core calls:
// ManagementObjectSearcher(string).Get(), ManagementObjectCollection.GetEnumerator(), its
// ManagementObjectEnumerator (Current, MoveNext, Dispose), ManagementBaseObject[string] and
// ManagementObject. It answers "SELECT * FROM <class>" for three classes with this machine's own
// values, read when Get() is called:
//   Win32_OperatingSystem: Caption (PRETTY_NAME of /etc/os-release), OSArchitecture ("64-bit" or
//     "32-bit"), Version and BuildNumber (kernel release and build, as `uname -r` and `uname -v`),
//     OSLanguage (LCID of the installed UI culture), ServicePackMajorVersion and
//     ServicePackMinorVersion (0: Linux has none), TotalVirtualMemorySize (MemTotal + SwapTotal),
//     FreeVirtualMemory (MemAvailable + SwapFree), FreePhysicalMemory (MemAvailable), in kilobytes
//     from /proc/meminfo.
//   Win32_Processor, one object per physical package in /proc/cpuinfo: Name ("model name"),
//     NumberOfCores ("cpu cores"), LoadPercentage (busy share of the package's CPUs in /proc/stat
//     over one second).
//   Win32_LogicalDisk, one object per ready drive of DriveInfo.GetDrives() with a real file system:
//     Name (mount point), FileSystem (type in /proc/mounts), Size and FreeSpace (bytes; free space
//     is what a program may still write, as df's "Avail").
// Values have WMI's types (string, uint, ushort, ulong); a value that cannot be read is null, as
// WMI gives null for a property without a value. Loaded instead of Mono's copy by putting the
// folder of this dll on MONO_PATH.

using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;

[assembly: AssemblyVersion("4.0.0.0")]
[assembly: AssemblyFileVersion("4.0.0.0")]
[assembly: AssemblyTitle("System.Management")]
[assembly: AssemblyDescription("Stand-in for WMI's System.Management on a machine without WMI")]

namespace System.Management
{
  public class ManagementObjectSearcher
  {
    private readonly string _query;

    public ManagementObjectSearcher(string queryString)
    {
      _query = queryString;
    }

    public ManagementObjectCollection Get()
    {
      var match = Regex.Match(_query ?? "", @"^\s*SELECT\s+\*\s+FROM\s+(\w+)\s*$", RegexOptions.IgnoreCase);
      var className = match.Success ? match.Groups[1].Value.ToLowerInvariant() : null;
      switch (className)
      {
        case "win32_operatingsystem":
          return new ManagementObjectCollection(new[] {Machine.OperatingSystem()});
        case "win32_processor":
          return new ManagementObjectCollection(Machine.Processors());
        case "win32_logicaldisk":
          return new ManagementObjectCollection(Machine.LogicalDisks());
        default:
          throw new NotSupportedException("This stand-in for WMI does not answer the query: " + _query);
      }
    }
  }

  public class ManagementObjectCollection
  {
    private readonly List<ManagementBaseObject> _objects;

    internal ManagementObjectCollection(IEnumerable<Dictionary<string, object>> objects)
    {
      _objects = objects.Select(o => (ManagementBaseObject) new ManagementObject(o)).ToList();
    }

    public ManagementObjectEnumerator GetEnumerator()
    {
      return new ManagementObjectEnumerator(_objects);
    }

    public class ManagementObjectEnumerator : IDisposable
    {
      private readonly List<ManagementBaseObject> _objects;
      private int _index = -1;

      internal ManagementObjectEnumerator(List<ManagementBaseObject> objects)
      {
        _objects = objects;
      }

      public ManagementBaseObject Current
      {
        get
        {
          if (_index < 0 || _index >= _objects.Count)
            throw new InvalidOperationException();
          return _objects[_index];
        }
      }

      public bool MoveNext()
      {
        if (_index < _objects.Count)
          _index++;
        return _index < _objects.Count;
      }

      public void Dispose()
      {
      }
    }
  }

  public class ManagementBaseObject
  {
    private readonly Dictionary<string, object> _properties;

    internal ManagementBaseObject(Dictionary<string, object> properties)
    {
      _properties = new Dictionary<string, object>(properties, StringComparer.OrdinalIgnoreCase);
    }

    public object this[string propertyName]
    {
      get
      {
        object value;
        if (propertyName == null || !_properties.TryGetValue(propertyName, out value))
          throw new ArgumentException("Not found: " + propertyName, "propertyName");
        return value;
      }
    }
  }

  public class ManagementObject : ManagementBaseObject
  {
    internal ManagementObject(Dictionary<string, object> properties) : base(properties)
    {
    }
  }

  /// <summary>Reads this machine's values for the three WMI classes.</summary>
  internal static class Machine
  {
    public static Dictionary<string, object> OperatingSystem()
    {
      var osRelease = ReadPairs("/etc/os-release", '=');
      var memory = ReadPairs("/proc/meminfo", ':');
      var memTotal = Kilobytes(memory, "MemTotal");
      var swapTotal = Kilobytes(memory, "SwapTotal");
      var swapFree = Kilobytes(memory, "SwapFree");
      var available = Kilobytes(memory, "MemAvailable") ?? Kilobytes(memory, "MemFree");
      var language = CultureInfo.InstalledUICulture;
      return new Dictionary<string, object>
      {
        {"Caption", Value(osRelease, "PRETTY_NAME")},
        {"OSArchitecture", Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit"},
        {"Version", ReadLine("/proc/sys/kernel/osrelease")},
        {"BuildNumber", ReadLine("/proc/sys/kernel/version")},
        {"OSLanguage", language == null ? (object) null : (uint) language.LCID},
        {"ServicePackMajorVersion", (ushort) 0},
        {"ServicePackMinorVersion", (ushort) 0},
        {"TotalVirtualMemorySize", memTotal + swapTotal},
        {"FreeVirtualMemory", available + swapFree},
        {"FreePhysicalMemory", available},
      };
    }

    public static List<Dictionary<string, object>> Processors()
    {
      // /proc/cpuinfo has one block per logical CPU; blocks with the same "physical id" are one
      // processor package, as WMI has one Win32_Processor per socket.
      var blocks = ReadText("/proc/cpuinfo").Split(new[] {"\n\n"}, StringSplitOptions.RemoveEmptyEntries)
        .Select(block => ParsePairs(block.Split('\n'), ':'))
        .Where(block => block.ContainsKey("processor"))
        .ToList();
      var packages = blocks.GroupBy(block => Value(block, "physical id") ?? "0").ToList();

      var before = ReadCpuTimes();
      Thread.Sleep(1000);
      var after = ReadCpuTimes();

      var result = new List<Dictionary<string, object>>();
      foreach (var package in packages)
      {
        var first = package.First();
        var name = Value(first, "model name") ?? Value(first, "cpu model") ?? Value(first, "Processor");
        uint cores;
        if (!uint.TryParse(Value(first, "cpu cores"), out cores))
          cores = (uint) package.Select(block => Value(block, "core id") ?? Value(block, "processor")).Distinct().Count();

        ulong busy = 0, total = 0;
        foreach (var cpu in package.Select(block => "cpu" + Value(block, "processor")))
        {
          ulong[] b, a;
          if (!before.TryGetValue(cpu, out b) || !after.TryGetValue(cpu, out a) || a[0] < b[0] || a[1] < b[1])
            continue;
          total += a[0] - b[0];
          busy += (a[0] - a[1]) - (b[0] - b[1]);
        }
        var load = total == 0 ? (ushort) 0 : (ushort) Math.Round(100.0 * busy / total);

        result.Add(new Dictionary<string, object>
        {
          {"Name", name},
          {"NumberOfCores", cores},
          {"LoadPercentage", load},
        });
      }
      return result;
    }

    public static List<Dictionary<string, object>> LogicalDisks()
    {
      // The file system type as the kernel names it (e.g. "ext4"); DriveInfo only says "ext".
      var types = new Dictionary<string, string>();
      foreach (var line in ReadText("/proc/mounts").Split('\n'))
      {
        var fields = line.Split(' ');
        if (fields.Length > 2)
          types[fields[1].Replace("\\040", " ")] = fields[2];
      }

      var result = new List<Dictionary<string, object>>();
      foreach (var drive in DriveInfo.GetDrives())
      {
        try
        {
          if (!drive.IsReady || drive.TotalSize <= 0 || !(drive.DriveType == DriveType.Fixed ||
              drive.DriveType == DriveType.Removable || drive.DriveType == DriveType.Network ||
              drive.DriveType == DriveType.CDRom))
            continue;
          string type;
          result.Add(new Dictionary<string, object>
          {
            {"Name", drive.Name},
            {"FileSystem", types.TryGetValue(drive.Name, out type) ? type : drive.DriveFormat},
            {"Size", (ulong) drive.TotalSize},
            {"FreeSpace", (ulong) drive.AvailableFreeSpace},
          });
        }
        catch (IOException)
        {
        } // A drive that goes away while it is read is left out.
        catch (UnauthorizedAccessException)
        {
        }
      }
      return result;
    }

    /// <summary>For each "cpuN" line of /proc/stat: total time and idle time (idle + iowait), in ticks.</summary>
    private static Dictionary<string, ulong[]> ReadCpuTimes()
    {
      var result = new Dictionary<string, ulong[]>();
      foreach (var line in ReadText("/proc/stat").Split('\n'))
      {
        var fields = line.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
        if (fields.Length < 5 || !fields[0].StartsWith("cpu") || fields[0] == "cpu")
          continue;
        // user nice system idle iowait irq softirq steal; guest time is already counted in user.
        var ticks = fields.Skip(1).Take(8).Select(ulong.Parse).ToList();
        ulong total = 0;
        foreach (var t in ticks)
          total += t;
        result[fields[0]] = new[] {total, ticks[3] + ticks[4]};
      }
      return result;
    }

    private static ulong? Kilobytes(Dictionary<string, string> memory, string key)
    {
      ulong value;
      var text = Value(memory, key);
      return text != null && ulong.TryParse(text.Replace("kB", "").Trim(), out value) ? value : (ulong?) null;
    }

    private static Dictionary<string, string> ReadPairs(string path, char separator)
    {
      return ParsePairs(ReadText(path).Split('\n'), separator);
    }

    /// <summary>"key: value" or KEY="value" lines; the first of a repeated key wins.</summary>
    private static Dictionary<string, string> ParsePairs(IEnumerable<string> lines, char separator)
    {
      var result = new Dictionary<string, string>();
      foreach (var line in lines)
      {
        var at = line.IndexOf(separator);
        if (at <= 0)
          continue;
        var key = line.Substring(0, at).Trim();
        if (!result.ContainsKey(key))
          result[key] = line.Substring(at + 1).Trim().Trim('"');
      }
      return result;
    }

    private static string Value(Dictionary<string, string> pairs, string key)
    {
      string value;
      return pairs.TryGetValue(key, out value) && value.Length > 0 ? value : null;
    }

    private static string ReadLine(string path)
    {
      var text = ReadText(path).Trim();
      return text.Length > 0 ? text : null;
    }

    /// <summary>The file's text, or "" if it cannot be read (its values are then null).</summary>
    private static string ReadText(string path)
    {
      try
      {
        return File.ReadAllText(path);
      }
      catch (IOException)
      {
        return "";
      }
      catch (UnauthorizedAccessException)
      {
        return "";
      }
    }
  }
}
