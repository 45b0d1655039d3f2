/*
 * Passes the record text unchanged to IOElementBase, which does all the parsing.
 */
namespace GH1x00Configurator.GPS.Protocol.TrackLog
{
    public class OneByteIOElement : IOElementBase
    {
        public OneByteIOElement(string input)
            : base(input)
        {
        }
    }
}
