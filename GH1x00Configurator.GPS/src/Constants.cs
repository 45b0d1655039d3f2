namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Framing of the requests sent to the device: "#CMD:ARG\r".
    /// </summary>
    internal static class Constants
    {
        public const string RequestStart = "#";
        public const string LineEndingChar = "\r";
        public const string CommandSeperator = ":";
    }
}
