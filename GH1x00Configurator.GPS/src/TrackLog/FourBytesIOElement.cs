namespace GH1x00Configurator.GPS.Protocol.TrackLog
{
    public class FourBytesIOElement : IOElementBase
    {
        /// <summary>
        /// Adds nothing to its base; parsing is done entirely by IOElementBase.
        /// </summary>
        public FourBytesIOElement(string input) : base(input)
        {
        }
    }
}
