namespace GH1x00Configurator.GPS
{
    /// <summary>
    /// Thrown when a device answer lacks a section the configuration needs.
    /// </summary>
    public class NotSupportedException : System.NotSupportedException
    {
        public NotSupportedException()
        {
        }

        public NotSupportedException(string message)
            : base(message)
        {
        }
    }
}
