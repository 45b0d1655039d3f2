using System;

namespace Jalterex.Mapping
{
    /// <summary>
    /// A pushpin balloon the map has shown.
    /// </summary>
    public class PopupBalloonShownEventArgs : EventArgs
    {
        public PopupBalloonShownEventArgs(string popupId, double longitude, double latitude, string html)
        {
            PopupId = popupId;
            Longitude = longitude;
            Latitude = latitude;
            Html = html;
        }

        public string PopupId { get; private set; }
        public double Longitude { get; private set; }
        public double Latitude { get; private set; }
        public string Html { get; private set; }
    }
}
