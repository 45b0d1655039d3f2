namespace GH1x00Configurator.GPS.Protocol.Messages
{
    /// <summary>
    /// Marks a message parsed from a device answer.
    /// </summary>
    public interface IResponseMessage
    {
    }
}
