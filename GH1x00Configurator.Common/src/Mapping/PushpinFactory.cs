/*
 * Creates a map pushpin from one message row. The location comes from the Y, X and Altitude
 * columns, and the symbol, symbol state and details text come from MapUtils. The title comes from
 * the optional Number column, and the size from the configured symbol size.
 */
using System;
using System.Data;
using Jalterex.Mapping;
using Jalterex.Gps;
using Jalterex.Globalization;

namespace GH1x00Configurator.Common.Mapping
{
    public static class PushpinFactory
    {
        private const int unknownSpeed = 255;

        /// <summary>
        /// Creates a <see cref="Pushpin"/> from the specified <see cref="DataRow"/>.
        /// </summary>
        /// <param name="messageRow">Data for the pushpin.</param>
        /// <returns>The created pushpin.</returns>
        public static Pushpin PushpinFromMessageRow(DataRow messageRow)
        {
            Pushpin pushpin = new Pushpin();

            // Y and X must be boxed doubles and Altitude a boxed int; a DBNull or any other type
            // makes the cast throw.
            IGpsLocation loc = new GpsLocation((double)messageRow["Y"],
                                               (double)messageRow["X"],
                                               (int)messageRow["Altitude"]);

            pushpin.Location = loc;
            pushpin.Symbol = MapUtils.GetSymbol(messageRow);
            pushpin.SymbolState = MapUtils.GetSymbolState(messageRow);
            if (messageRow.Table.Columns.Contains("Number"))
            {
                pushpin.Title = messageRow["Number"].ToString();
            }
            pushpin.Size = AppConfig.Default.MapSymbolSize;
            pushpin.Details = MapUtils.GetObjectPushpinDetails(messageRow);

            return pushpin;
        }
    }
}
