using System;

namespace Jalterex.Mapping
{
    /// <summary>
    /// The mouse went down on an "add to my location" pushpin.
    /// </summary>
    public class AddPushpinToMyLocationEventArgs : EventArgs
    {
    }
}
