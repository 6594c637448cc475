/*
 * Produces a property value by loading a named type from an assembly and asking it for a string,
 * given the stored options.
 */
using Sedge.Core.FileSystemWrap.Utils;

namespace Sedge.Core.Configuration.Property
{
    public interface ICustomProperty
    {
        string GetValue(Options options);
    }

    public interface IPropertyHandler
    {
        string GetValue();
    }

    public class CustomPropertyHandler : IPropertyHandler
    {
        private readonly string _assembly;

        private readonly string _className;

        private readonly Options _options;

        public CustomPropertyHandler(ReportableObject owner, string assembly, string className, Options options)
        {
            // Both names are resolved against the owner once, here in the constructor, not on each
            // GetValue call.
            _assembly = PropertyResolver.ResolveValue(owner, assembly);
            _className = PropertyResolver.ResolveValue(owner, className);
            _options = options;
        }

        public string GetValue()
        {
            var value = string.Empty;
            // A fresh instance is created on every call; if activation yields null, the result
            // stays empty.
            var customProperty = TypeActivator.Activate<ICustomProperty>(_assembly, _className);
            if (customProperty != null)
                value = customProperty.GetValue(_options);

            return value;
        }
    }
}
