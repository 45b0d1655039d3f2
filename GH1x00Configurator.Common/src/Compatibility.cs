/*
 * Reports the version of the assembly holding this code and decides whether a firmware version
 * matches it. The static constructor reads the version once, and IsCompatibleWith compares through
 * the AppVersion property.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using GH1x00Configurator.Common.Properties;
using GH1x00Configurator.Common.DB;

namespace GH1x00Configurator.Common
{
    public static class Compatibility
    {
        private static Version _appVersion = null;
        private static Dictionary<Version, List<Version>> _compatibilityTable = null;

        static Compatibility()
        {
            _appVersion = Assembly.GetExecutingAssembly().GetName().Version;
            _compatibilityTable = new Dictionary<Version, List<Version>>();
        }

        public static Version AppVersion
        {
            get
            {
                if (_appVersion == null) 
                    _appVersion = Assembly.GetExecutingAssembly().GetName().Version;
                
                return _appVersion;
            }
        }

        public static bool IsCompatibleWith(Version firmwareVersion)
        {
            // Only minor numbers count: app 2.3 with firmware 1.3 is compatible, 2.3 with 2.4 is
            // not. A null firmwareVersion throws.
            return AppVersion.Minor == firmwareVersion.Minor;
        }
    }
}
