using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace Sedge.Core.App.CommandLineParsing
{
  /// <summary>
  /// Sets the properties of an object from "/name:value" or "-name:value" arguments.
  /// </summary>
  public static class CommandLineParser
  {
    static CommandLineParser()
    {
      TypeDescriptor.AddAttributes(typeof(FileInfo), new TypeConverterAttribute(typeof(FileInfoConverter)));
    }

    /// <summary>
    /// Names match properties in any case. A bare "/name" sets a bool property to true; other
    /// values go through the property type's TypeConverter. An unknown name, a value that does not
    /// convert or a [Required] property left unset throws.
    /// </summary>
    public static void ParseArguments(object target, IEnumerable<string> arguments)
    {
      var properties = TypeDescriptor.GetProperties(target);
      var set = new List<PropertyDescriptor>();
      foreach (var argument in arguments)
      {
        if (argument.Length < 2 || (argument[0] != '/' && argument[0] != '-'))
        {
          throw new ArgumentException("Invalid argument: " + argument);
        }
        var separator = argument.IndexOf(':');
        var name = separator < 0 ? argument.Substring(1) : argument.Substring(1, separator - 1);
        var property = properties.Find(name, true);
        if (property == null)
        {
          throw new ArgumentException("Unknown argument: " + name);
        }
        if (separator < 0 && property.PropertyType != typeof(bool))
        {
          throw new ArgumentException("Missing value: " + name);
        }

        property.SetValue(target, separator < 0 ? true : property.Converter.ConvertFromInvariantString(argument.Substring(separator + 1)));
        set.Add(property);
      }

      var missing = properties.Cast<PropertyDescriptor>()
        .FirstOrDefault(p => p.Attributes[typeof(RequiredAttribute)] != null && !set.Contains(p));
      if (missing != null)
      {
        throw new ArgumentException("Missing argument: " + missing.Name);
      }
    }
  }
}
