using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Contains helper methods for validating text box contents that is supposed to contain
    /// a valid phone number.
    /// </summary>
    public sealed class PhoneNumberValidator
    {
        /// <summary>
        /// Accepts an optional leading plus followed by one or more digits or whitespace
        /// characters, for example "+370 600 12345"; dashes, brackets and letters fail.
        /// </summary>
        private static readonly Regex PhoneNumberRegex = new Regex(@"^\+?(\d|\s)+$",
            RegexOptions.CultureInvariant | RegexOptions.Compiled);

        private PhoneNumberValidator()
        {
        }

        /// <summary>
        /// Validates text box contents that is supposed to contain
        /// a valid phone number.
        /// </summary>
        /// <param name="tbox">Text box to validate</param>
        /// <param name="canBeEmptyOrNull">If <b>true</b> then no error is returned if 
        /// <paramref name="tbox"/> is empty or <b>null</b></param>
        /// <returns>
        /// <b>true</b> if contents of <paramref name="tbox"/> is a valid phone number (or
        /// empty/<b>null</b> if <paramref name="canBeEmptyOrNull"/> is <b>true</b>);
        /// <b>false</b> otherwise.</returns>
        public static bool IsValid(TextBox tbox, bool canBeEmptyOrNull)
        {
            // Trimming first lets a box holding only whitespace count as empty and be governed by
            // canBeEmptyOrNull.
            string phone = tbox.Text.Trim();
            if (String.IsNullOrEmpty(phone))
            {
                return canBeEmptyOrNull;
            }
            if (PhoneNumberRegex.IsMatch(phone))
            {
                return true;
            }
            return false;
        }
    }
}
