/*
 * Tests whether a character is a hexadecimal digit, in either case.
 */
namespace GH1x00Configurator.Common.Extensions
{
    public static class CharExtensions
    {
        public static bool IsHexChar(this char c)
        {
            return "0123456789abcdefABCDEF".IndexOf(c) >= 0;
        }
    }
}
