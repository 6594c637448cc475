using System.Linq;

namespace Sedge.Core.Configuration.Property
{
    /// <summary>
    /// Resolves a property from source to a value
    /// </summary>
    public class PropertyHandler : IPropertyHandler
    {
        private readonly string _value;

        public PropertyHandler(ReportableObject owner, string rawValue)
        {
            // The value is resolved once, here; GetValue always returns this cached result, so
            // later changes to the owner aren't reflected.
            _value = PropertyResolver.ResolveValue(owner, rawValue);
        }

        /// <summary>
        /// Return the value of the property
        /// </summary>
        /// <returns></returns>
        public string GetValue()
        {
            return _value;
        }
    }
}
