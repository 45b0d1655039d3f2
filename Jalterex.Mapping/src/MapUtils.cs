using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalterex.Logging;

namespace Jalterex.Mapping
{
    /// <summary>
    /// Summary description for MapUtils.
    /// </summary>
    public class MapUtils
    {
        #region Private Member Variables
        
        private const string SymbolsSubDirectory = "Symbols";
        public const string ActiveSymbolsSubDirectory = "Active";
        public const string PasiveSymbolsSubDirectory = "Pasive";
        private const string Prefix = "Jalterex.Mapping.";

        private static readonly ILog Log = LogManager.GetLogger(typeof(MapUtils));
        
        /// <summary>
        /// Symbols folder under the application's startup directory. It is computed once, when the
        /// class is first used.
        /// </summary>
        public static readonly string DefaultSymbolsDirectory = Path.Combine(Application.StartupPath, SymbolsSubDirectory);
        private static readonly Dictionary<Symbol, string> SymbolNameMap;
        private static readonly Dictionary<Symbol, string> SymbolNameSmallMap;

        #endregion

        #region Cosntructors

        static MapUtils()
        {
            // The enum value count is only the starting capacity; the table grows as the stop
            // entries are added.
            SymbolNameMap = new Dictionary<Symbol, string>(Enum.GetValues(typeof(Symbol)).Length);
            SymbolNameMap[Symbol.East] = "GREENE.ICO";
            SymbolNameMap[Symbol.North] = "GREENN.ICO";
            SymbolNameMap[Symbol.NorthEast] = "GREENNE.ICO";
            SymbolNameMap[Symbol.NorthWest] = "GREENNW.ICO";
            SymbolNameMap[Symbol.South] = "GREENS.ICO";
            SymbolNameMap[Symbol.SouthEast] = "GREENSE.ICO";
            SymbolNameMap[Symbol.SouthWest] = "GREENSW.ICO";
            SymbolNameMap[Symbol.West] = "GREENW.ICO";
            SymbolNameMap[Symbol.GreenDot] = "GREENDOT.ICO";
            SymbolNameMap[Symbol.RedDot] = "REDDOT.ICO";
            SymbolNameMap[Symbol.YellowDot] = "YELLOWDOT.ICO";
            // Default shares the green dot file rather than having one of its own.
            SymbolNameMap[Symbol.Default] = SymbolNameMap[Symbol.GreenDot];
            // Every integer from Stop001 through 1000999 gets an entry, whether or not the enum
            // names it. The name uses the full integer, because "000" only pads to three digits
            // and never cuts. A value of 1000005 gives STOP_1000005.png.
            for (Symbol symbol = Symbol.Stop001; (int)symbol <= 1000999; symbol++)
            {
                SymbolNameMap[symbol] = string.Format("STOP_{0:000}.png", (int)symbol);
            }

            SymbolNameSmallMap = new Dictionary<Symbol, string>(Enum.GetValues(typeof(Symbol)).Length);
            SymbolNameSmallMap[Symbol.East] = "GREENESMALL.ICO";
            SymbolNameSmallMap[Symbol.North] = "GREENNSMALL.ICO";
            SymbolNameSmallMap[Symbol.NorthEast] = "GREENNESMALL.ICO";
            SymbolNameSmallMap[Symbol.NorthWest] = "GREENNWSMALL.ICO";
            SymbolNameSmallMap[Symbol.South] = "GREENSSMALL.ICO";
            SymbolNameSmallMap[Symbol.SouthEast] = "GREENSESMALL.ICO";
            SymbolNameSmallMap[Symbol.SouthWest] = "GREENSWSMALL.ICO";
            SymbolNameSmallMap[Symbol.West] = "GREENWSMALL.ICO";
            SymbolNameSmallMap[Symbol.GreenDot] = "GREENDOTSMALL.ICO";
            SymbolNameSmallMap[Symbol.RedDot] = "REDDOTSMALL.ICO";
            SymbolNameSmallMap[Symbol.YellowDot] = "YELLOWDOTSMALL.ICO";
            SymbolNameSmallMap[Symbol.Default] = SymbolNameSmallMap[Symbol.GreenDot];
            // Stops have no small variant, so both tables hold the same file names for them.
            for (Symbol symbol = Symbol.Stop001; (int)symbol <= 1000999; symbol++)
            {
                SymbolNameSmallMap[symbol] = string.Format("STOP_{0:000}.png", (int)symbol);
            }

            // Need to Initialize iterator to eliminate possibility of accessing null resource.
            IconFactory.Instance.Initialize();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the shared table itself, not a copy. A change made through it is seen by every
        /// caller.
        /// </summary>
        public static Dictionary<Symbol, string> SymbolNames
        {
            get { return MapUtils.SymbolNameMap; }
        }

        public static Dictionary<Symbol, string> SymbolNamesSmall
        {
            get { return MapUtils.SymbolNameSmallMap; }
        }

        /// <summary>
        /// Search for Map dll in specified folder and create instances of mapping objects 
        /// that inherit from IMap.
        /// </summary>
        /// <param name="mappingDirectory">Absolute path to Dalrara directory.</param>
        /// <returns>Dictionay of IMap that were found in Dalrara directory..</returns>
        public static Dictionary<string, IInterMap> GetAvailableMaps(string mappingDirectory)
        {
            //5.3 backwards compatibility
            return GetAvailableMaps(mappingDirectory, new Dictionary<string, object>());
        }

        /// <summary>
        /// Search for Map dll in specified folder and create instances of mapping objects 
        /// that inherit from IMap.
        /// </summary>
        /// <param name="mappingDirectory">Absolute path to Dalrara directory.</param>
        /// <param name="parameters">Map parameters that it expects when it is initialized.</param>
        /// <returns>Dictionary of IMap that were found in Dalrara directory.</returns>
        public static Dictionary<string, IInterMap> GetAvailableMaps(string mappingDirectory, Dictionary<string, object> parameters)
        {
            // Scans the folder, settles conflicts between map assemblies, then creates every map
            // found. Maps that report Available are kept, keyed by their ID.
            Dictionary<string, IInterMap> theMaps = new Dictionary<string, IInterMap>();
            List<string[]> maps = MapUtils.ScanForMaps(mappingDirectory);
            maps = CheckForConflicts(maps);
            // Only a boolean true enables the second instance. A missing key or any other value
            // counts as false.
            bool twoMaps = (parameters.ContainsKey("TwoDalraraMaps") && ((parameters["TwoDalraraMaps"] is bool)) && ((bool)parameters["TwoDalraraMaps"])); 
            Dictionary<string, object> commonParams = new Dictionary<string, object>();
            if (parameters.ContainsKey("CommonParameters") && (parameters["CommonParameters"] != null))
            {
                // This cast runs outside the per-map try, so a CommonParameters value of another
                // type throws to the caller.
                commonParams = (Dictionary<string, object>) parameters["CommonParameters"];
            }
            foreach (string[] mapInfo in maps)
            {
                string assemblyName = GetNameFromAssemlbyName(mapInfo[0]);
                // Any failure while creating, initializing or adding a map drops only that map,
                // and the loop moves on.
                try
                {
                    IInterMap map = (IInterMap) System.Activator.CreateInstanceFrom(mapInfo[0], mapInfo[1]).Unwrap();
	                // Each map gets its own copy of the common parameters, so its specific entries
	                // never reach another map.
	                Dictionary<string, object> mapParams = new Dictionary<string, object>(commonParams);
                    //5.3 backwards compatibility
                    if (parameters.ContainsKey(map.ID))
                    {
                    	// A dictionary value is merged key by key. A key already in the common set
                    	// makes Add throw, and the map is dropped.
                    	Dictionary<string, object> mapSpecificParams = parameters[map.ID] as Dictionary<string, object>;
                        if (mapSpecificParams != null)
                        {
                        	foreach (string key in mapSpecificParams.Keys)
                        	{
                        		mapParams.Add(key, mapSpecificParams[key]);
                        	}
                        }
                        else
                        {
                        	// Any other value is passed on with the map's ID as its key.
                        	mapParams.Add(map.ID, parameters[map.ID]);
                        }
                        // Initialize runs only for maps with an entry under their ID. The rest go
                        // straight to the Available check.
                        map.Initialize(mapParams);
                    }
                    if (map.Available)
                    {
                        // A second map reporting an ID already added throws here and is dropped;
                        // the first one stays.
                        theMaps.Add(map.ID, map);
                        // The extra instance is not initialized and is stored under its own ID. A
                        // repeated ID makes Add throw, and only the first instance is kept.
                        if (twoMaps && map.Name.StartsWith("Dalrara"))
                        {
                            //workaound for Dalrara map control double rendering bug (when there are multiple map on screen)
                            map = (IInterMap)System.Activator.CreateInstanceFrom(mapInfo[0], mapInfo[1]).Unwrap();
                            if (map.Available)
                            {
                                theMaps.Add(map.ID, map);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (mapInfo[0] != null && Path.GetFileName(mapInfo[0]).Contains("Jalterex.Mapping")) 
                        Log.Error("While trying to load map: " + assemblyName, ex);
                }
            }
            return theMaps;
        }

        /// <summary>
        /// Converts the symbol pictures found in sourceDirectory into square bitmaps of pictureSize
        /// pixels in targetDirectory, named by nameFormat around the picture name with a .BMP
        /// extension. Returns the new file names by symbol; symbols without a picture are left out.
        /// </summary>
        public static Dictionary<Symbol, string> ConvertPictures(Dictionary<Symbol, string> symbolNames,
            string sourceDirectory, string targetDirectory, long pictureSize, string nameFormat)
        {
            Dictionary<Symbol, string> converted = new Dictionary<Symbol, string>();
            Directory.CreateDirectory(targetDirectory);
            foreach (KeyValuePair<Symbol, string> symbolName in symbolNames)
            {
                string source = Path.Combine(sourceDirectory, symbolName.Value);
                if (!File.Exists(source))
                    continue;
                string name = string.Format(nameFormat, Path.ChangeExtension(symbolName.Value, ".BMP"));
                using (System.Drawing.Image picture = LoadPicture(source))
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(picture, (int)pictureSize, (int)pictureSize))
                {
                    bitmap.Save(Path.Combine(targetDirectory, name), System.Drawing.Imaging.ImageFormat.Bmp);
                }
                converted[symbolName.Key] = name;
            }
            return converted;
        }

        private static System.Drawing.Image LoadPicture(string file)
        {
            if (string.Equals(Path.GetExtension(file), ".ICO", StringComparison.OrdinalIgnoreCase))
            {
                using (System.Drawing.Icon icon = new System.Drawing.Icon(file))
                {
                    return icon.ToBitmap();
                }
            }
            return System.Drawing.Image.FromFile(file);
        }

        /// <summary>
        /// Scans for all maps that are in the map directory, returns "[mapAssemblyPath, mapClassName]" list 
        /// </summary>
        /// <param name="mappingDirectory">Directory to scan for map assemblies</param>
        private static List<string[]> ScanForMaps(string mappingDirectory)
        {
            // Generate list
            Stopwatch sw = Stopwatch.StartNew();
            List<string[]> maps = new List<string[]>();
            try
            {
                // Only files named Jalterex.Mapping*.dll are considered. A missing or unreadable
                // folder ends in the outer catch, and an empty list comes back.
                string[] mapFiles = Directory.GetFiles(mappingDirectory, "Jalterex.Mapping*.dll");
                foreach (string file in mapFiles)
                {
                    // A file that fails to load or reflect is skipped with a warning. GetTypes
                    // throws if any type in the file can't load, so the whole file is skipped.
                    try
                    {
                        Stopwatch swMap = Stopwatch.StartNew();
                        Assembly asm = Assembly.LoadFrom(file);
                        // Kept: concrete classes or structs that implement an interface named
                        // IInterMap (matched by name, ignoring case) and have the public
                        // parameterless constructor that CreateInstanceFrom needs.
                        string[][] assemblyMaps =
                            (asm.GetTypes())
                            .Where(x => !x.IsAbstract && (x.IsClass || x.IsValueType))
                            .Where(x => x.GetInterface(typeof(IInterMap).Name, true) != null)
                            .Where(x => x.GetConstructor(Type.EmptyTypes) != null)
                            .Select(x => new[] { file, x.FullName })
                            .ToArray();
                        maps.AddRange(assemblyMaps);
                        swMap.Stop();
                        Log.DebugFormat("Found {0} maps in file {1} ({2})", assemblyMaps.Count(), file, swMap.Elapsed);
                    }
                    catch (Exception ex)
                    {
                        Log.WarnFormat("Error scanning file {0} for maps: {1}", file, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("Error scanning for maps: {0}", ex);
            }
            sw.Stop();
            Log.DebugFormat("ScanForMaps(...) Elapsed: {0}, Maps found: {1}", sw.Elapsed, maps.Count);
            return maps;
        }

        private static List<string[]> CheckForConflicts(IEnumerable<string[]> maps)
        {
            Dictionary<string, string[]> mapList = new Dictionary<string, string[]>();
            bool hasMapX = false;
            bool hasMapXtreme = false;
            foreach (string[] mapInfo in maps)
            {
                string assemblyName = GetNameFromAssemlbyName(mapInfo[0]);
                if (assemblyName == "MapX")
                {
                    hasMapX = true;
                }
                if (assemblyName == "MapXtreme")
                {
                    hasMapXtreme = true;
                } 
                // Entries are keyed by assembly name, so when one assembly holds several map
                // classes only the last one scanned survives.
                mapList[assemblyName] = mapInfo;
            }
            // With both MapX and MapXtreme present, the user picks one. Without OK both stay; if
            // both flags are set, both go.
            if (hasMapX && hasMapXtreme)
            {
                ChooseMapInfoMap dlg = new ChooseMapInfoMap();
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    if (dlg.MapXSelected)
                    {
                        mapList.Remove("MapXtreme");
                    }
                    if (dlg.MapXtremeSelected)
                    {
                        mapList.Remove("MapX");
                    }
                }
            }
            // Map mapping exist only for compatibility, thus do not allow to invoke it in AVL Viewer (PSKM-11473, PSKM-12195, PSKM-13279).
            mapList.Remove("Mapping");
            // The order follows the dictionary, not the scan.
            return new List<string[]>(mapList.Values);
        }

        /// <summary>
        /// Strips the folder, the extension and the prefix length, so Jalterex.Mapping.Dalrara.dll
        /// gives Dalrara. Names no longer than the prefix give null. Only the length is checked, not
        /// the prefix text.
        /// </summary>
        private static string GetNameFromAssemlbyName(string fullName)
        {
            var name = Path.GetFileNameWithoutExtension(fullName);
            if (name == null || name.Length <= Prefix.Length)
                return null;
            return name.Substring(Prefix.Length);
        }
        #endregion
    }
}
