using Microsoft.Win32;
using Sedge.Core.FileSystemWrap.Utils;
using System;
namespace Sedge.Core.Configuration.Property
{
  /// <summary>
  /// Registry property handler
  /// </summary>
  public class RegPropertyHandler : IPropertyHandler
  {
    /// <summary>
    /// Registry key
    /// </summary>
    private readonly string _key;
    /// <summary>
    /// Registry value
    /// </summary>
    private readonly string _value;

    /// <summary>
    /// Initializes a new instance of the <see cref="RegPropertyHandler"/> class.
    /// </summary>
    /// <param name="owner">This instance.</param>
    /// <param name="key">The registry key.</param>
    /// <param name="value">The registry value.</param>
    public RegPropertyHandler(ReportableObject owner, string key, string value)
    {
      // Key and value name may hold ${name} placeholders; they are resolved once here, so later
      // property changes are not seen.
      _key = PropertyResolver.ResolveValue(owner, key);
      _value = PropertyResolver.ResolveValue(owner, value);
    }

    /// <summary>
    /// Gets the value of the specified registry key and registry value.
    /// </summary>
    /// <returns>Empty string if the registry key is missing or the value could not be read as a string</returns>
    public string GetValue()
    {
      string result = string.Empty;
      try
      {
        // A value of another type, such as a DWORD, makes the cast throw; the warning is printed
        // only in verbose mode and the empty string is returned. A missing key gives null.
        result = (string)Registry.GetValue(_key, _value, string.Empty) ?? string.Empty;
      }
      catch (Exception ex)
      {
        ErrorHandler.Warning(ex.Message);
      }
      return result;
    }
  }
}
