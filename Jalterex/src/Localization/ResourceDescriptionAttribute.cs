using System;
using System.ComponentModel;

namespace Jalterex.Localization
{
    /// <summary>
    /// Description whose text is the resource named by the key, read from the resources of the
    /// given type on first use. Derived attributes may rework DescriptionValue after that.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ResourceDescriptionAttribute : DescriptionAttribute
    {
        private readonly Type resourceType;
        private bool loaded;

        public ResourceDescriptionAttribute(string description, Type type)
            : base(description)
        {
            resourceType = type;
        }

        public override string Description
        {
            get
            {
                if (!loaded)
                {
                    loaded = true;
                    DescriptionValue = ResourceLookup.GetString(resourceType, DescriptionValue);
                }
                return DescriptionValue;
            }
        }
    }
}
