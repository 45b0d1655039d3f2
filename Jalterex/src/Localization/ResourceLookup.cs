using System;
using System.Resources;

namespace Jalterex.Localization
{
    /// <summary>
    /// Reads the texts of the Resource* attributes from the resources named after the type given
    /// to the attribute (the .resx beside that type's source file).
    /// </summary>
    internal static class ResourceLookup
    {
        public static string GetString(Type resourceType, string key)
        {
            return new ResourceManager(resourceType).GetString(key);
        }
    }
}
