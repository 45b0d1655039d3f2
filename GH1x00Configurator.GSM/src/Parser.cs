using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace GH1x00Configurator.GSM
{
    /// <summary>
    /// This class is used for providing methods to parse data.
    /// </summary>
    internal static class Parser
    {
        /// <summary>
        /// Parses an IntList in the form of '1,2,3' or '1-10' to List&lt;int&gt;
        /// </summary>
        /// <param name="str">The string to parse from</param>
        /// <returns>Returns a generic List&lt;int&gt; parsed from the string</returns>
        internal static List<int> ParseIntList(string str)
        {
            List<int> lst = new List<int>();
            // Any hyphen picks range mode, so a leading minus sign is never read as a negative
            // number.
            if (str.Contains("-"))
            {
                var vals = str.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                // Any other count of parts, such as "-5" or "1-2-3", returns an empty list instead
                // of throwing.
                if (vals.Length == 2)
                {
                    int start = int.Parse(vals[0], CultureInfo.InvariantCulture);
                    int end = int.Parse(vals[1], CultureInfo.InvariantCulture);
                    // Both bounds are inclusive, so "3-5" gives 3, 4, 5, and a start above the end
                    // gives an empty list.
                    for (int i = start; i <= end; i++)
                    {
                        lst.Add(i);
                    }
                }
            }
            else
            {
                // Empty entries are dropped, so "1,,2," gives 1 and 2; duplicates and the given
                // order are kept.
                var vals = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in vals)
                {
                    lst.Add(int.Parse(item, CultureInfo.InvariantCulture));
                }
            }
            return lst;
        }
    }
}
