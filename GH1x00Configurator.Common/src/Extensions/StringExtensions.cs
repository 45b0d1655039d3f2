/*
 * Converts a hex string to bytes, two characters per byte.
 */
using System;

namespace GH1x00Configurator.Common.Extensions
{
    public static class StringExtensions
    {
        public static Byte[] FromHexToByteArray(this String hex)
        {
            int numChars = hex.Length;
            byte[] bytes = new byte[numChars/2];
            for (var i = 0; i < numChars; i += 2)
            {
                // Each pair is parsed in base 16, so "0aFF" gives {0x0A, 0xFF}.
                bytes[i/2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return bytes;
        }
    }
}
