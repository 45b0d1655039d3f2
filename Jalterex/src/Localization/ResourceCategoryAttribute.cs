using System;
using System.ComponentModel;

namespace Jalterex.Localization
{
    /// <summary>
    /// Category whose text is the resource named by the key, read from the resources of the
    /// given type.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ResourceCategoryAttribute : CategoryAttribute
    {
        private readonly Type resourceType;

        public ResourceCategoryAttribute(string category, Type type)
            : base(category)
        {
            resourceType = type;
        }

        protected override string GetLocalizedString(string value)
        {
            return ResourceLookup.GetString(resourceType, value);
        }
    }
}
