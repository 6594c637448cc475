/*
 * Creates an instance of a type found by name inside an assembly file, or inside the running
 * assembly when no file is given. It returns null when no suitable type is found.
 */
using System;
using System.Reflection;

namespace Sedge.Core.FileSystemWrap.Utils
{
    public static class TypeActivator
    {
        public static T Activate<T>(string assemblyFile, string name) where T : class
        {
            T result = default(T);

            try
            {

                var assembly = String.IsNullOrEmpty(assemblyFile)
                    ? Assembly.GetExecutingAssembly()
                    : Assembly.LoadFile(assemblyFile);

                Type type = null;
                foreach (var candidate in assembly.GetTypes())
                {
                    // Matching is by substring, so "Foo" also matches "FooBar"; the first hit in
                    // GetTypes order wins, even if it does not implement T.
                    if (candidate.Name.Contains(name))
                    {
                        type = candidate;
                        break;
                    }
                }

                if (type != null && typeof(T).IsAssignableFrom(type)) // check if type implements T
                    result = Activator.CreateInstance(type) as T;
            }
            catch (Exception ex)
            {
                // Any failure, such as a load error, is only logged as a warning, and null is
                // returned.
                ErrorHandler.Warning(ex.Message);
            }

            return result;
        }
    }
}
