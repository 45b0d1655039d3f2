/*
 * Marker attribute that carries no data and may be placed only on properties.
 */
using System;

namespace GH1x00Configurator.Common
{
    [AttributeUsage(AttributeTargets.Property)]
    public class MapConfigPropertyAttribute : Attribute
    {
        public MapConfigPropertyAttribute()
        {

        }
    }
}
