/*
 * Resource description whose text gets the current speed units inserted at its {0} placeholder.
 */
using System;
using Jalterex.Localization;

namespace GH1x00Configurator.Common
{
    [AttributeUsage(
    AttributeTargets.All,
    AllowMultiple = false,
    Inherited = true)]
    public sealed class ResourceDescriptionKmphFormatAttribute : ResourceDescriptionAttribute
    {
        private bool formated = false;

        public ResourceDescriptionKmphFormatAttribute(string description, Type type) : base(description, type)
        {
        }

        public override string Description
        {
            get
            {
                // The flag makes formatting happen once: the first read stores the formatted text
                // and later reads return it even if the units change; 'Max ({0})' with 'km/h'
                // gives 'Max (km/h)'.
                if (!formated)
                {
                    formated = true;
                    base.DescriptionValue = string.Format(base.Description, AppConfig.CurrentDisplayUnitsConverter.SpeedUnits);
                }
                return base.Description;
            }
        }
    }
}
