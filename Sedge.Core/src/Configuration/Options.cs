using System.Collections.Generic;

namespace Sedge.Core.Configuration
{
  /// <summary>
  /// The Option children of a suite element, by name.
  /// </summary>
  public class Options
  {
    public IDictionary<string, string> OptionsDictionary { get; private set; }

    public Options(IDictionary<string, string> options)
    {
      OptionsDictionary = options;
    }

    /// <summary>
    /// Gives the value under the first of the two names that is present, else an empty string.
    /// </summary>
    public string GetGeneralOption(string name, string altName)
    {
      string value;
      if (OptionsDictionary.TryGetValue(name, out value) || OptionsDictionary.TryGetValue(altName, out value))
      {
        return value;
      }
      return string.Empty;
    }

    public string Caption()
    {
      return GetGeneralOption("Caption", "caption");
    }

    public string Notes()
    {
      return GetGeneralOption("Notes", "notes");
    }

    public string Example()
    {
      return GetGeneralOption("Example", "example");
    }

    public string Header()
    {
      return GetGeneralOption("Header", "header");
    }

    public string Text()
    {
      return GetGeneralOption("Text", "text");
    }
  }
}
