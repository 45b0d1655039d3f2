/*
 * Delimiters for id:value pairs separated by semicolons, as in "a:1;b:2".
 */
namespace GH1x00Configurator.Common.TrackLog
{
    public static class Constants
    {
        public const char ID_VALUE_DELIMITER = ':';
        public const char PAIR_DELIMITER = ';';
    }
}
