using System.Text;

namespace Sedge.Core.Configuration.Property
{
  /// <summary>
  /// This class implements a property resolver
  /// </summary>
  public static class PropertyResolver
  {
    /// <summary>
    /// The resolving mode
    /// </summary>
    private enum ResolvingMode
    {
      Normal,
      Wait,
      Search
    }

    /// <summary>
    /// Resolves the value.
    /// </summary>
    /// <param name="owner">This instance.</param>
    /// <param name="value">The value.</param>
    /// <returns>The value with its properties resolved</returns>
    public static string ResolveValue(ReportableObject owner, string value)
    {
      // A null owner or an empty input is returned unchanged.
      if (owner == null || string.IsNullOrEmpty(value))
      {
        return value;
      }

      // We suppose that most cases are not going to have a property so we wait for
      // the first $ char.
      var searchIndex = value.IndexOf("${");
      // Fast path: without "${" the input is returned as is, so a lone "$" stays.
      if (searchIndex < 0)
      {
        return value;
      }

      // Normal copies characters, Wait follows a '$', Search collects a key until '}'. Example:
      // "a${x}b" with x = "1" gives "a1b"; "$5" stays "$5".
      var mode = ResolvingMode.Normal;
      var actualValue = new StringBuilder(value.Length);
      var actualKey = new StringBuilder(value.Length);

      for (var i = 0; i < value.Length; i++)
      {
        var currentChar = value[i];

        switch (mode)
        {
          case ResolvingMode.Normal:
            {
              if (currentChar.Equals('$'))
              {
                mode = ResolvingMode.Wait;
              }
              else
              {
                actualValue.Append(currentChar);
              }
              break;
            }
          case ResolvingMode.Wait:
            {
              if (currentChar.Equals('{'))
              {
                mode = ResolvingMode.Search;
                actualKey = new StringBuilder(value.Length);
              }
              else
              {
                mode = ResolvingMode.Normal;
                actualValue.Append('$');
                actualValue.Append(currentChar);
              }
              break;
            }
          case ResolvingMode.Search:
            {
              if (currentChar.Equals('}'))
              {
                // A property that resolves to null or empty is removed rather than left as
                // ${name}.
                mode = ResolvingMode.Normal;

                var name = actualKey.ToString();
                var propertyValue = owner.GetPropertyValue(name);
                if (!string.IsNullOrEmpty(propertyValue))
                {
                  actualValue.Append(propertyValue);
                }
              }
              else
              {
                actualKey.Append(currentChar);
              }
              break;
            }
        }
      }

      // An unclosed "${name" at the end is dropped, and so is a final lone '$'.
      return actualValue.ToString();
    }
  }
}
