using System;

namespace Sedge.Core.Exceptions
{
  /// <summary>
  /// Error raised by the core, shown to the user by the program.
  /// </summary>
  public class SedgeExceptionBase : Exception
  {
    public SedgeExceptionBase(string message)
      : base(message)
    {
    }
  }
}
