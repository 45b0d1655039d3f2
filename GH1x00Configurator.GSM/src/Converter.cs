using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace GH1x00Configurator.GSM
{
    /// <summary>
    /// Conversions between text and the GSM 7-bit default alphabet (3GPP TS 23.038), septet
    /// packing and semi-octets of the PDU mode.
    /// </summary>
    public static class Converter
    {
        private const int ESCAPE = 0x1B;

        /// <summary>
        /// The default alphabet; a character's index is its septet.
        /// </summary>
        internal const string DefaultAlphabet =
            "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001BÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?" +
            "¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";

        /// <summary>
        /// The extension table: characters written as the escape septet followed by this septet.
        /// </summary>
        private static readonly Dictionary<char, int> extension = new Dictionary<char, int>
        {
            { '\f', 0x0A }, { '^', 0x14 }, { '{', 0x28 }, { '}', 0x29 }, { '\\', 0x2F },
            { '[', 0x3C }, { '~', 0x3D }, { ']', 0x3E }, { '|', 0x40 }, { '€', 0x65 }
        };

        /// <summary>
        /// Converts text to septets of the default alphabet. A character of the extension table
        /// takes two septets; a character the alphabet lacks becomes '?'. septetsCount is the
        /// number of septets, which is what a message's length is measured in.
        /// </summary>
        public static List<int> SeptetsFromString(this string text, out int septetsCount)
        {
            List<int> septets = new List<int>(text.Length);
            foreach (char c in text)
            {
                int septet = DefaultAlphabet.IndexOf(c);
                if (septet >= 0 && septet != ESCAPE)
                {
                    septets.Add(septet);
                }
                else if (extension.TryGetValue(c, out septet))
                {
                    septets.Add(ESCAPE);
                    septets.Add(septet);
                }
                else
                {
                    septets.Add(DefaultAlphabet.IndexOf('?'));
                }
            }
            septetsCount = septets.Count;
            return septets;
        }

        /// <summary>
        /// Packs septets into octets, the first septet in the low bits of the first octet, and
        /// returns them as hex. Eight septets fill seven octets.
        /// </summary>
        public static string OctetsFromSeptets(this List<int> septets)
        {
            StringBuilder octets = new StringBuilder();
            int buffer = 0;
            int bits = 0;
            foreach (int septet in septets)
            {
                buffer |= (septet & 0x7F) << bits;
                bits += 7;
                while (bits >= 8)
                {
                    octets.Append((buffer & 0xFF).ToString("X2", CultureInfo.InvariantCulture));
                    buffer >>= 8;
                    bits -= 8;
                }
            }
            if (bits > 0)
            {
                octets.Append((buffer & 0xFF).ToString("X2", CultureInfo.InvariantCulture));
            }
            return octets.ToString();
        }

        /// <summary>
        /// Swaps each pair of digits, padding an odd count with 'F': "37060000000" gives
        /// "7360000000F0".
        /// </summary>
        public static string ToSemiOctets(this string digits)
        {
            if (digits.Length % 2 == 1)
            {
                digits += "F";
            }
            StringBuilder semiOctets = new StringBuilder(digits.Length);
            for (int i = 0; i < digits.Length; i += 2)
            {
                semiOctets.Append(digits[i + 1]);
                semiOctets.Append(digits[i]);
            }
            return semiOctets.ToString();
        }

        /// <summary>
        /// Writes control characters as names, so modem traffic can be logged on one line:
        /// "AT\r\r\nOK\r\n" gives "AT&lt;CR&gt;&lt;CR&gt;&lt;LF&gt;OK&lt;CR&gt;&lt;LF&gt;".
        /// </summary>
        public static string ReplaceWithVisibleChars(this string text)
        {
            StringBuilder visible = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                switch (c)
                {
                    case '\r': visible.Append("<CR>"); break;
                    case '\n': visible.Append("<LF>"); break;
                    case '\x1A': visible.Append("<CTRL+Z>"); break;
                    case '\x1B': visible.Append("<ESC>"); break;
                    default:
                        if (char.IsControl(c))
                        {
                            visible.AppendFormat(CultureInfo.InvariantCulture, "<0x{0:X2}>", (int)c);
                        }
                        else
                        {
                            visible.Append(c);
                        }
                        break;
                }
            }
            return visible.ToString();
        }

        /// <summary>
        /// Unpacks septetsCount septets from octets, starting skipBits bits into the first
        /// octet, and converts them to text (the reverse of SeptetsFromString and
        /// OctetsFromSeptets).
        /// </summary>
        internal static string StringFromOctets(byte[] octets, int offset, int skipBits, int septetsCount)
        {
            StringBuilder text = new StringBuilder(septetsCount);
            bool escaped = false;
            for (int i = 0; i < septetsCount; i++)
            {
                int bitPosition = skipBits + i * 7;
                int index = offset + bitPosition / 8;
                int shift = bitPosition % 8;
                if (index >= octets.Length)
                {
                    break;
                }
                int value = octets[index] >> shift;
                if (shift > 1 && index + 1 < octets.Length)
                {
                    value |= octets[index + 1] << (8 - shift);
                }
                int septet = value & 0x7F;
                if (escaped)
                {
                    escaped = false;
                    char c = DefaultAlphabet[septet];
                    foreach (KeyValuePair<char, int> pair in extension)
                    {
                        if (pair.Value == septet)
                        {
                            c = pair.Key;
                        }
                    }
                    text.Append(c);
                }
                else if (septet == ESCAPE)
                {
                    escaped = true;
                }
                else
                {
                    text.Append(DefaultAlphabet[septet]);
                }
            }
            return text.ToString();
        }
    }
}
