/*
 * Base for command-line commands; Name defaults to the class name cut at its last "Command", so
 * ExportCommand gives Export.
 */
using System;

namespace Sedge.Core.App.CommandLineParsing
{
    public abstract class Command
    {
        public abstract void Execute();

        public virtual string Name
        {
            get
            {
                var name = GetType().Name;

                return (name.Contains("Command")) ? name.Remove(name.LastIndexOf("Command", StringComparison.Ordinal)) : name;
            }
        }
    }
}
