using System.Collections.Generic;
using System.IO;

namespace Jalterex.Mapping
{
    /// <summary>
    /// Finds the symbol image files of pushpins under the Symbols folder: Active and Pasive sets
    /// in their subfolders, small sets under the small file names.
    /// </summary>
    public sealed class IconFactory
    {
        private static readonly IconFactory _instance = new IconFactory();

        private readonly Dictionary<SymbolSet, Dictionary<Symbol, string>> _paths =
            new Dictionary<SymbolSet, Dictionary<Symbol, string>>();

        private IconFactory()
        {
        }

        public static IconFactory Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Builds the table of every set, so a lookup never meets a missing set.
        /// </summary>
        public void Initialize()
        {
            lock (_paths)
            {
                _paths.Clear();
                _paths[SymbolSet.Default] = FindFiles(MapUtils.SymbolNames, MapUtils.DefaultSymbolsDirectory);
                _paths[SymbolSet.DefaultSmall] = FindFiles(MapUtils.SymbolNamesSmall, MapUtils.DefaultSymbolsDirectory);
                _paths[SymbolSet.Active] = FindFiles(MapUtils.SymbolNames, Path.Combine(MapUtils.DefaultSymbolsDirectory, MapUtils.ActiveSymbolsSubDirectory));
                _paths[SymbolSet.ActiveSmall] = FindFiles(MapUtils.SymbolNamesSmall, Path.Combine(MapUtils.DefaultSymbolsDirectory, MapUtils.ActiveSymbolsSubDirectory));
                _paths[SymbolSet.Pasive] = FindFiles(MapUtils.SymbolNames, Path.Combine(MapUtils.DefaultSymbolsDirectory, MapUtils.PasiveSymbolsSubDirectory));
                _paths[SymbolSet.PasiveSmall] = FindFiles(MapUtils.SymbolNamesSmall, Path.Combine(MapUtils.DefaultSymbolsDirectory, MapUtils.PasiveSymbolsSubDirectory));
            }
        }

        /// <summary>
        /// Path of the image file of symbol in set, or null when there is no such file.
        /// </summary>
        public string GetIconPath(Symbol symbol, SymbolSet set)
        {
            lock (_paths)
            {
                string path;
                return _paths[set].TryGetValue(symbol, out path) ? path : null;
            }
        }

        private static Dictionary<Symbol, string> FindFiles(Dictionary<Symbol, string> names, string directory)
        {
            Dictionary<Symbol, string> found = new Dictionary<Symbol, string>();
            if (!Directory.Exists(directory))
                return found;
            foreach (KeyValuePair<Symbol, string> name in names)
            {
                string path = Path.Combine(directory, name.Value);
                if (File.Exists(path))
                    found[name.Key] = path;
            }
            return found;
        }
    }
}
