using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace GH1x00Configurator.Common.GUI.Help
{
    /// <summary>
    /// Drop-in replacements for the Windows Forms Help.ShowHelp overloads that pick a per-culture
    /// help file.
    /// </summary>
    public static class LocalizedHelp
    {
        /// <summary>
        /// Replaces <see cref="System.Windows.Forms.Help.ShowHelp(Control, string)"/>
        /// method. Will try to find the specified help file in
        /// current culture's help directory. If the file does
        /// not exist, will use the default help file.
        /// Uses an <see cref="EmbeddedCulture"/>-aware algorithm.
        /// </summary>
        /// <param name="parent">parent control.</param>
        /// <param name="helpFile">Help file name.</param>
        public static void ShowHelp(Control parent, string helpFile)
        {
            // All four overloads resolve the path the same way and differ only in the lookup
            // arguments passed through to the framework.
            string helpPath = GetLocalHelpFilePath(helpFile);
            System.Windows.Forms.Help.ShowHelp(parent, helpPath);
        }

        /// <summary>
        /// Replaces <see cref="System.Windows.Forms.Help.ShowHelp(Control, string, HelpNavigator)"/>
        /// method. Will try to find the specified help file in
        /// current culture's help directory. If the file does
        /// not exist, will use the default help file.
        /// Uses an <see cref="EmbeddedCulture"/>-aware algorithm.
        /// </summary>
        /// <param name="parent">parent control.</param>
        /// <param name="helpFile">Help file name.</param>
        /// <param name="navigator">Help-lookup navigator type.</param>
        public static void ShowHelp(Control parent, string helpFile, HelpNavigator navigator)
        {
            string helpPath = GetLocalHelpFilePath(helpFile);
            System.Windows.Forms.Help.ShowHelp(parent, helpPath, navigator);
        }
        
        /// <summary>
        /// Replaces <see cref="System.Windows.Forms.Help.ShowHelp(Control, string, string)"/>
        /// method. Will try to find the specified help file in
        /// current culture's help directory. If the file does
        /// not exist, will use the default help file.
        /// Uses an <see cref="EmbeddedCulture"/>-aware algorithm.
        /// </summary>
        /// <param name="parent">parent control.</param>
        /// <param name="helpFile">Help file name.</param>
        /// <param name="keyword">Help-lookup keyword.</param>
        public static void ShowHelp(Control parent, string helpFile, string keyword)
        {
            string helpPath = GetLocalHelpFilePath(helpFile);
            System.Windows.Forms.Help.ShowHelp(parent, helpPath, keyword);
        }

        /// <summary>
        /// Replaces <see cref="System.Windows.Forms.Help.ShowHelp(Control, string, HelpNavigator, object)"/>
        /// method. Will try to find the specified help file in
        /// current culture's help directory. If the file does
        /// not exist, will use the default help file.
        /// Uses an <see cref="EmbeddedCulture"/>-aware algorithm.
        /// </summary>
        /// <param name="parent">parent control.</param>
        /// <param name="helpFile">Help file name.</param>
        /// <param name="navigator">Help-lookup navigator type.</param>
        /// <param name="parameter">Help-lookup parameters.</param>
        public static void ShowHelp(Control parent, string helpFile, HelpNavigator navigator, Object parameter)
        {
            string helpPath = GetLocalHelpFilePath(helpFile);
            System.Windows.Forms.Help.ShowHelp(parent, helpPath, navigator, parameter);
        }

        /// <summary>
        /// Constructs full local help file path using
        /// current UI culture.
        /// </summary>
        /// <param name="helpFile">help file name.</param>
        /// <returns>full local help file path.</returns>
        private static string GetLocalHelpFilePath(string helpFile)
        {
            string result;
            // The embedded culture's help lives directly in the help directory, so no culture
            // subdirectory is probed for it.
            if (CultureInfo.CurrentUICulture.Equals(EmbeddedCulture.EmbeddedCultureInfo))
            {
                result = Path.Combine(Constants.HelpDirectory, helpFile);
            }
            else
            {
                // The culture subdirectory uses the full culture name, for example "de-DE", so a
                // "de" folder is never probed as a fallback.
                string cultureHelpFilePath = Path.Combine(Constants.HelpDirectory, CultureInfo.CurrentUICulture.Name);
                result = Path.Combine(cultureHelpFilePath, helpFile);
                // When the translated file is missing, the default help file is used; its
                // existence is not checked, so a missing default still reaches Help.ShowHelp
                // unchanged.
                if (!File.Exists(result))
                {
                    result = Path.Combine(Constants.HelpDirectory, helpFile);
                }
            }
            // The path is resolved again on every call, so a change of CurrentUICulture takes
            // effect at the next help request.
            return result;
        }
    }
}
