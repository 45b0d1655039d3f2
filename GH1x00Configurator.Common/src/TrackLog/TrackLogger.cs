/*
 * Finds the XML track logs in a folder that belong to one device, and maps log names back to file
 * paths. Both search methods list the top level of the folder only, open each XML file read-only,
 * and let TrackLogResolver read just its header with local time. A file counts only if that header
 * exists and its DeviceId equals the requested id, ignoring case. A log's name is its file name
 * without the extension, which GetLogsFilePathByName turns back into a path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;

using Jalterex.Logging;
using GH1x00Configurator.Common.TrackLog.Data;

namespace GH1x00Configurator.Common.TrackLog
{
    public static class TrackLogger
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		#region Public Methods

        /// <summary>
        /// Gets tracklogs that has the same IMEI as devceId and converts them to TrackLogDescription logs.
        /// </summary>
        /// <param name="deviceId"> Search criterion</param>
        /// <param name="dir">Tracklogs directory</param>
        /// <returns> Filtered TrackLogDescription logs.</returns>
        public static ICollection<TrackLogDescription> GetTrackLogsByDevice(string deviceId, string dir)
        {
            IList<TrackLogDescription> tlList = new List<TrackLogDescription>();

            DirectoryInfo trackLogsDir = new DirectoryInfo(dir);

            // A missing directory is not an error: the caller simply gets an empty read-only
            // collection.
            if (trackLogsDir.Exists)
            {
                foreach (FileInfo file in trackLogsDir.GetFiles("*.xml"))
                {
                    string filePath = file.FullName;
                    using (Stream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        // A null header means the file could not be resolved as a track log, so it
                        // is skipped rather than treated as a failure.
                        TrackLogHeader header = TrackLogResolver.GetHeader(fs, DateTimeKind.Local);
                        if ((header != null) && header.DeviceId.Equals(deviceId, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // log name is the file name without extension
                            TrackLogDescription trackLog = new TrackLogDescription(
                                Path.GetFileNameWithoutExtension(file.Name),
                                file.FullName,
                                header.Created,
                                header.DateFrom,
                                header.DateTo,
                                header.Locations);

                            tlList.Add(trackLog);
                        }
                    }
                }
            }

            // The list is wrapped so callers can read the result but cannot add or remove entries.
            return new ReadOnlyCollection<TrackLogDescription>(tlList);
        }

        /// <summary>
        /// Same scan and match rule as GetTrackLogsByDevice, but returns only the log names,
        /// without reading dates or locations into descriptions.
        /// </summary>
        public static ICollection<string> GetTrackLogNames(string deviceId, string dir)
        {
            IList<string> tlList = new List<string>();

            DirectoryInfo trackLogsDir = new DirectoryInfo(dir);

            if (trackLogsDir.Exists)
            {
                foreach (FileInfo file in trackLogsDir.GetFiles("*.xml"))
                {
                    // The names are taken from the XML files whose header matches the device.
                    using (Stream fs = new FileStream(file.FullName, FileMode.Open, FileAccess.Read))
                    {
                        TrackLogHeader header = TrackLogResolver.GetHeader(fs, DateTimeKind.Local);
                        if ((header != null) && header.DeviceId.Equals(deviceId, StringComparison.InvariantCultureIgnoreCase))
                        {
                            tlList.Add(Path.GetFileNameWithoutExtension(file.Name));
                        }
                    }
                }
            }

            return new ReadOnlyCollection<string>(tlList);
        }

        public static string GetLogsFilePathByName(string name, string logsDir)
        {
            // Reverses the naming rule: name "trip1" in folder "logs" gives "logs\trip1.xml" on
            // Windows. The file is not checked for existence.
            string fileName = Path.Combine(logsDir, name + ".xml");
            return fileName;
        }
		#endregion
    }
}
