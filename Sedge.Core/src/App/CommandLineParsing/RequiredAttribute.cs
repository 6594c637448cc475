/*
 * Marks a property; once per property and inherited by overrides.
 */
using System;
namespace Sedge.Core.App.CommandLineParsing
{
  [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
  public sealed class RequiredAttribute : Attribute
  {
  }
}
