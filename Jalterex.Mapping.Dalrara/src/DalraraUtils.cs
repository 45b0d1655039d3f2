/*
 * Finds the map program's installation directory through a COM object created by ProgID, and lists
 * the titles of the map files found there. Both results are computed on first use and cached in
 * static fields for the life of the process. Failures while creating the COM object surface as
 * ApplicationException.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using Jalterex.Mapping.Dalrara.Properties;

namespace Jalterex.Mapping.Dalrara
{
	public static class DalraraUtils
	{
		private static readonly ILog log = LogManager.GetLogger(Assembly.GetEntryAssembly(), MethodBase.GetCurrentMethod().DeclaringType);

        private static string[] mapNames;
        private static string dalraraDirectory;
        public static string DalraraDirectory
        {
            get
            {
                // The value is cached only once it is non-empty, so an empty ProgramDirectory is
                // queried again on each access.
                if (string.IsNullOrEmpty(dalraraDirectory))
                {
                    try
                    {
                        EvriDex.IDalraraMap mapBase = (EvriDex.IDalraraMap)Activator.CreateInstance(Type.GetTypeFromProgID("DalraraAx.Map"));
                        log.Debug("Dalrara dir: " + mapBase.ProgramDirectory);
                        dalraraDirectory = mapBase.ProgramDirectory;
                    }
                    catch (Exception ex)
                    {
                        // Wraps any activation failure in an ApplicationException and keeps the
                        // original as the inner exception. This includes an unregistered ProgID,
                        // for which GetTypeFromProgID yields null.
                        throw new ApplicationException(Resources.MapInitializationExceptionMessage, ex);
                    }
                }
                return dalraraDirectory;
            }
        }

        public static string[] GetDalraraMapsNames()
        {
            if (mapNames == null)
            {
                log.Debug("Scaning dalrara maps.");
                string line;
                string marker = "Title=";
                // The array starts with file paths and is rewritten in place with titles; a file
                // with no marker line keeps its full path.
                mapNames = Directory.GetFiles(DalraraDirectory, "*.mln");
                for (int i = 0; i < mapNames.Length; i++)
                {
                    using (StreamReader reader = new StreamReader(mapNames[i], Encoding.Default, true))
                    {
                        // Every line is scanned, so when several lines contain the marker the last
                        // one wins.
                        while ((line = reader.ReadLine()) != null)
                        {
                            if (line.Contains(marker))
                            {
                                // Drops the marker's length from the start of the line; for
                                // example, "Title=Harbour" becomes "Harbour".
                                line = line.Substring(marker.Length);
                                mapNames[i] = line;
                                log.Info("Dalrara map found: " + line);
                            }
                        }
                    }
                }
            }
            return mapNames;
        }
    }
}
