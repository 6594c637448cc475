using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;

namespace Sedge.Core.App.CommandLineParsing
{
  /// <summary>
  /// Converts a string to <see cref="FileInfo"/>.
  /// </summary>
  public class FileInfoConverter : TypeConverter
  {
    /// <summary>
    /// Converts the given object to the type of this converter, using the specified context and culture information.
    /// </summary>
    /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
    /// <param name="culture">The <see cref="T:System.Globalization.CultureInfo"></see> to use as the current culture.</param>
    /// <param name="value">The <see cref="T:System.Object"></see> to convert.</param>
    /// <returns>
    /// An <see cref="T:System.Object"></see> that represents the converted value.
    /// </returns>
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      // Null and non-string values return null rather than raising a conversion error.
      if (value is string && value != null)
      {
        // An empty string makes the FileInfo constructor throw ArgumentException; a path to a file
        // that does not exist is accepted.
        return new FileInfo((string)value);
      }

      return null;
    }

    /// <summary>
    /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
    /// </summary>
    /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
    /// <param name="sourceType">A <see cref="T:System.Type"></see> that represents the type you wish to convert from.</param>
    /// <returns>
    /// true if this converter can perform the conversion; otherwise, false.
    /// </returns>
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      // Only strings are accepted, so text such as a command-line argument can become a FileInfo.
      return sourceType == typeof(string);
    }
  }
}
