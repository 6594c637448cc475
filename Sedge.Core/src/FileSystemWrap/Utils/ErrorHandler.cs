using System;
using Sedge.Core.Exceptions;

namespace Sedge.Core.FileSystemWrap.Utils
{
  /// <summary>
  /// Reports warnings and errors.
  /// </summary>
  public static class ErrorHandler
  {
    /// <summary>
    /// Gets or sets a value indicating whether warnings are printed.
    /// </summary>
    public static bool Verbose { get; set; }

    /// <summary>
    /// Prints a warning when in verbose mode.
    /// </summary>
    /// <param name="message">The message.</param>
    public static void Warning(string message)
    {
      // Verbose is a static bool and starts false, so warnings are dropped until it is set.
      if (Verbose)
      {
        Print(message);
      }
    }

    /// <summary>
    /// Prints a formatted warning when in verbose mode.
    /// </summary>
    /// <param name="message">The message format.</param>
    /// <param name="parameter">The parameter.</param>
    public static void Warning(string message, string parameter)
    {
      // The message is a format string; a brace other than {0} makes string.Format throw.
      Warning(string.Format(message, parameter));
    }

    /// <summary>
    /// Prints an error and throws an exception.
    /// </summary>
    /// <param name="message">The message.</param>
    public static void Error(string message)
    {
      // Errors print regardless of Verbose and always throw SedgeExceptionBase, so code after a
      // call to Error never runs.
      Print(message);
      throw new SedgeExceptionBase(message);
    }

    /// <summary>
    /// Prints a formatted error and throws an exception.
    /// </summary>
    /// <param name="message">The message format.</param>
    /// <param name="parameter">The parameter.</param>
    public static void Error(string message, string parameter)
    {
      Error(string.Format(message, parameter));
    }

    /// <summary>
    /// Prints the specified message.
    /// </summary>
    /// <param name="message">The message.</param>
    private static void Print(string message)
    {
      Console.WriteLine(message);
    }
  }
}
