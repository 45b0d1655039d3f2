/*
 * Builds view objects over the configuration messages held by the ConfigManager singleton. Each
 * property reads the current message set on every access and wraps matching messages in new view
 * objects. It returns null when there is no message set or no match.
 */
using System.Collections.Generic;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.DB;

namespace GH1x00Configurator.Common.MessageMapping
{
    public static class MessageViewFactory
    {
        /// <summary>
        /// A new list on every call, with one GeoMessageView per geofence message in the order
        /// FindByType returns; null when FindByType returns null, and an empty list when it returns
        /// an empty set.
        /// </summary>
        public static IList<GeoMessageView> GeofenceViewList
        {
            get
            {
                ConfigMessages conf = ConfigManager.Instance.ConfigMessages;
                if (conf != null)
                {
                    ConfigMessages geoFences = conf.FindByType(ConfigMessageType.GeoFence);

                    if (geoFences != null)
                    {
                        IList<GeoMessageView> result = new List<GeoMessageView>();

                        for (int i = 0; i < geoFences.Count; i++)
                        {
                             result.Add(new GeoMessageView(geoFences[i]));
                        }

                        return result;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Wraps only the first GPS message; any further GPS messages are not included.
        /// </summary>
        public static GpsMessageView GpsView
        {
            get
            {
                ConfigMessages conf = ConfigManager.Instance.ConfigMessages;
                if (conf != null)
                {
                    ConfigMessage gps = conf.FindFirstByType(ConfigMessageType.GPS);

                    if (gps != null)
                    {
                        return new GpsMessageView(gps);
                    }
                }
                return null;
            }
        }
    }
}
