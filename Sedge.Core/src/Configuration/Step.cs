namespace Sedge.Core.Configuration
{
  /// <summary>
  /// A step of the wizard's schedule: its controller's name, the assembly that holds it and its
  /// options.
  /// </summary>
  public class Step
  {
    public string Name { get; private set; }

    public string Assembly { get; private set; }

    public Options Options { get; private set; }

    public Step(string name, string assembly, Options options)
    {
      Name = name;
      Assembly = assembly;
      Options = options;
    }
  }

  /// <summary>
  /// A source that Files and Logs can use; the suite keeps the list.
  /// </summary>
  public class Source
  {
  }

  /// <summary>
  /// A skin for UI customization; the suite keeps the list.
  /// </summary>
  public class Skin
  {
  }
}
