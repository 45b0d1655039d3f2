/*
 * Holds RF zone records and converts them between three forms: a comma-separated text line
 * (ToString and FromString), hex-text fields, and a fixed-layout binary file handled by
 * RfZoneManager. The binary file starts with an Int32 record count. Each record that follows holds
 * an Int64 Id, two Int64 event registers, two UInt16 timeouts and a name of 32 characters padded
 * with NUL. ReadFromFile builds zones through the numeric constructor, which turns the Id into hex
 * text, and SaveToFile turns that hex text back into bytes, so the Id is kept as a hex string
 * while in memory. Numbers become hex through BitConverter, so their byte order follows the
 * machine.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GH1x00Configurator.Common.Extensions;

using Jalterex.Logging;
using Jalterex.Windows.Forms;

namespace Device
{
    public class RfZone
    {
        /// <summary>
        /// Builds a zone from an Id alone, as FromString does for a one-field line; the event
        /// registers stay 0 and both timeouts default to 1.
        /// </summary>
        public RfZone(string id)
        {
            Id = id;
            CrossInEventTimeout = 1;
            CrossOutEventTimeout = 1;
        }

        public RfZone(string id,
                      string crossInEvents, string crossOutEvents,
                      string crossInTimeout, string crossOutTimeout,
                      string name)
        {
            Id = id;
            // Each field is expected in the form GetHexString writes: two hex digits per byte, in
            // machine order. On a little-endian machine a timeout of 10 travels as "0a00".
            // BitConverter throws if a field yields fewer bytes than the target type needs, which
            // is 8 for the registers and 2 for the timeouts.
            CrossInEventRegister = BitConverter.ToInt64(crossInEvents.FromHexToByteArray(), 0);
            CrossOutEventRegister = BitConverter.ToInt64(crossOutEvents.FromHexToByteArray(), 0);
            CrossInEventTimeout = BitConverter.ToUInt16(crossInTimeout.FromHexToByteArray(), 0);
            CrossOutEventTimeout = BitConverter.ToUInt16(crossOutTimeout.FromHexToByteArray(), 0);
            Name = name;
        }

        public RfZone(long id, long crossInEvents, long crossOutEvents,
                      ushort crossInTimeout, ushort crossOutTimeout, string name)
        {
            // Keeps the Id as hex text; on a little-endian machine id 1 becomes
            // "0100000000000000", 16 digits for 8 bytes.
            Id = GetHexString(id);
            CrossInEventRegister = crossInEvents;
            CrossOutEventRegister = crossOutEvents;
            CrossInEventTimeout = crossInTimeout;
            CrossOutEventTimeout = crossOutTimeout;
            Name = name;
        }

        #region Attributes

        public string Id
        {
            get;
            set;
        }

        public long CrossInEventRegister { get; set; }

        public long CrossOutEventRegister { get; set; }

        public ushort CrossInEventTimeout { get; set; }

        public ushort CrossOutEventTimeout { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Visible is written by neither ToString nor SaveToFile, so it is lost in both round
        /// trips.
        /// </summary>
        public bool Visible { get; set; }

        public static RfZone FromString(string zoneString)
        {
            // A name that contains a comma adds fields, so the line no longer splits into 6 parts
            // and null is returned; any count other than 1 or 6 also gives null.
            String[] strArr = zoneString.Split(',');

            switch (strArr.Length)
            {
                case 1:
                    return new RfZone(strArr[0]);
                case 6:
                    return new RfZone(strArr[0], strArr[1],
                                      strArr[2], strArr[3],
                                      strArr[4], strArr[5]);

                default:
                    return null;
            }
        }

        #endregion

        #region Ovverides

        public override string ToString()
        {
            // With no name only the Id is written, so the registers and timeouts are dropped and
            // FromString brings them back as 0 and 1.
            if (String.IsNullOrEmpty(Name))
            {
                return String.Format("{0}", Id);
            }
            else
            {
                return String.Format("{0},{1},{2},{3},{4},{5}",
                                     Id,
                                     GetHexString(CrossInEventRegister),
                                     GetHexString(CrossOutEventRegister),
                                     GetHexString(CrossInEventTimeout),
                                     GetHexString(CrossOutEventTimeout),
                                     Name);
            }
        }

        #endregion

        /// <summary>
        /// Appends two lowercase hex digits per byte in the order given, e.g. bytes 0x0a,0x00 give
        /// "0a00"; an empty sequence gives an empty string.
        /// </summary>
        private static string GetHexString(IEnumerable<byte> bytes)
        {
            StringBuilder sb = new StringBuilder();

            foreach (byte b in bytes)
            {
                sb.AppendFormat("{0:x2}", b);
            }

            return sb.ToString();
        }

        private static string GetHexString(ushort value)
        {
            return GetHexString(BitConverter.GetBytes(value));
        }

        private static string GetHexString(long value)
        {
            return GetHexString(BitConverter.GetBytes(value));
        }
    }

    class RfZoneManager
    {
        /// <summary>
        /// Fixed width of the name field in each binary record, counted in characters rather than
        /// bytes.
        /// </summary>
        private const int MaxNameLength = 32;
        private static ILog _logger = LogManager.GetLogger(typeof(RfZoneManager));

        public RfZoneManager()
        {
            _logger = LogManager.GetLogger(this.GetType());
        }

        /// <summary>
        /// Returns an empty list when the file is missing. A read error, such as a file shorter
        /// than its count promises, is logged and shown to the user, and the zones read before the
        /// error are still returned.
        /// </summary>
        public static List<RfZone> ReadFromFile(string path)
        {
            List<RfZone> rfZones = new List<RfZone>();

            if (!File.Exists(path))
            {
                return rfZones;
            }

            using (var fs = File.Open(path, FileMode.Open, FileAccess.Read))
            using (var br = new BinaryReader(fs))
            {
                try
                {
                    int count = br.ReadInt32();

                    for (int i = 0; i < count; i++)
                    {
                        long id = br.ReadInt64();
                        long crossInEvents = br.ReadInt64();
                        long crossOutEvents = br.ReadInt64();
                        ushort crossInTimeout = br.ReadUInt16();
                        ushort crossOutTimeout = br.ReadUInt16();
                        // With the reader's default UTF-8 encoding an ASCII name takes 32 bytes,
                        // so such a record is 8+8+8+2+2+32 = 60 bytes; other characters take more
                        // bytes each.
                        string name = ReadString(MaxNameLength, br);

                        RfZone zone = new RfZone(id, crossInEvents, crossOutEvents,
                                                       crossInTimeout, crossOutTimeout,
                                                       name);

                        rfZones.Add(zone);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error("Unsuccessfully trying to read RF Zones", ex);
                    RtlAwareMessageBox.Show("Unsuccessfully trying to read RF Zones");
                }
            }

            return rfZones;
        }

        /// <summary>
        /// Reads exactly count characters, then removes every NUL, including any inside the text,
        /// so the padding added by WriteString disappears.
        /// </summary>
        private static string ReadString(int count, BinaryReader reader)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                sb.Append(reader.ReadChar());
            }

            return sb.Replace("\0", String.Empty).ToString();
        }

        public void SaveToFile(List<RfZone> rfZones, string path)
        {
            // A null list leaves the file untouched.
            if (rfZones == null)
            {
                _logger.DebugFormat("RF Zones not created");
                return;
            }
                    
            int count = rfZones.Count;
            _logger.DebugFormat("rfZones.Count= {0}", count);

            _logger.Debug("Writing to file ...");

            try
            {
                using (var fs = new FileStream(path, FileMode.OpenOrCreate))
                using (var bw = new BinaryWriter(fs))
                {
                    bw.Write(count);

                    foreach (RfZone zone in rfZones)
                    {
                        // The hex Id goes out as raw bytes, and ReadFromFile reads this slot back
                        // as 8 bytes, so the Id must hold 16 hex digits for the records that
                        // follow to line up.
                        bw.Write((zone.Id).FromHexToByteArray());
                        bw.Write((zone.CrossInEventRegister));
                        bw.Write((zone.CrossOutEventRegister));
                        bw.Write((zone.CrossInEventTimeout));
                        bw.Write((zone.CrossOutEventTimeout));
                        WriteString(zone.Name, MaxNameLength, bw);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Debug("Failed...");
                _logger.Debug(ex.Message);
                _logger.Error("Unsuccessfully trying to save RF Zones", ex);
                RtlAwareMessageBox.Show("Unsuccessfully trying to save RF Zones");
            }
        }

        /// <summary>
        /// Writes exactly length characters: a longer string is cut to length, and a shorter or
        /// null one is padded with NUL, e.g. "Home" becomes 4 letters followed by 28 NULs.
        /// </summary>
        private static void WriteString(string str, int length, BinaryWriter writer)
        {
            for (int i = 0; i < length; ++i)
            {
                if ((str != null) && (i < str.Length))
                {
                    writer.Write(str[i]);
                }
                else
                {
                    writer.Write('\0');
                }
            }
        }
    }
}
