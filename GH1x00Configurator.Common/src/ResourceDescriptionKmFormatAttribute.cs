/*
 * Resource description whose text gets the current distance units inserted at its {0} placeholder.
 */
using System;
using Jalterex.Localization;

namespace GH1x00Configurator.Common
{
    [AttributeUsage(
        AttributeTargets.All,
        AllowMultiple = false,
        Inherited = true)]
    public sealed class ResourceDescriptionKmFormatAttribute : ResourceDescriptionAttribute
    {
        private bool formated = false;

        public ResourceDescriptionKmFormatAttribute(string description, Type type) : base(description, type) {
        }

        public override string Description {
            get {
                // Formats on the first read only and stores the result, so a later change of units
                // isn't reflected; for example, 'Range ({0})' with units 'km' becomes 'Range
                // (km)'.
                if (!formated) {
                    formated = true;
                    base.DescriptionValue = string.Format(
                        base.Description,
                        AppConfig.CurrentDisplayUnitsConverter.DistanceUnits
                    );
                }
                return base.Description;
            }
        }
    }
}
