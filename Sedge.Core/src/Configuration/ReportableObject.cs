using System.Collections.Generic;
using Sedge.Core.Configuration.Report;

namespace Sedge.Core.Configuration
{
  /// <summary>
  /// An object of the suite file (the suite or an application) with its properties and report
  /// groups.
  /// </summary>
  public class ReportableObject
  {
    public string Name { get; set; }

    public string Caption { get; set; }

    /// <summary>
    /// The object whose properties are looked up when this one lacks a name.
    /// </summary>
    public ReportableObject Parent { get; set; }

    public IDictionary<string, string> Properties { get; private set; }

    public List<Group> Groups { get; private set; }

    public ReportableObject()
    {
      Properties = new Dictionary<string, string>();
      Groups = new List<Group>();
    }

    /// <summary>
    /// Gives the value of the named property, from this object or else from its parents; null when
    /// none holds it.
    /// </summary>
    public string GetPropertyValue(string name)
    {
      string value;
      if (Properties.TryGetValue(name, out value))
      {
        return value;
      }
      return Parent != null ? Parent.GetPropertyValue(name) : null;
    }
  }
}
