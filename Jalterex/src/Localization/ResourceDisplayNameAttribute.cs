using System;
using System.ComponentModel;

namespace Jalterex.Localization
{
    /// <summary>
    /// Display name whose text is the resource named by the key, read from the resources of the
    /// given type on first use.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public class ResourceDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly Type resourceType;
        private bool loaded;

        public ResourceDisplayNameAttribute(string displayName, Type type)
            : base(displayName)
        {
            resourceType = type;
        }

        public override string DisplayName
        {
            get
            {
                if (!loaded)
                {
                    loaded = true;
                    DisplayNameValue = ResourceLookup.GetString(resourceType, DisplayNameValue);
                }
                return DisplayNameValue;
            }
        }
    }
}
