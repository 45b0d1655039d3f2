using System;

namespace GH1x00Configurator.Common.Mapping
{
    /// <summary>
    /// Carries the selection of an object on the map to an ObjectSelectedHandler.
    /// </summary>
    public class ObjectSelectedEventArgs : EventArgs
    {
    }
}
