using System;

namespace GH1x00Configurator.Common.GUI.Conn
{
    /// <summary>
    /// Outcome of a connection attempt: whether a device answered, and on which port.
    /// </summary>
    public class ConnectionStateEventArgs : EventArgs
    {
        public ConnectionStateEventArgs()
        {
        }

        public ConnectionStateEventArgs(bool estabilished, string portName)
        {
            Estabilished = estabilished;
            PortName = portName;
        }

        public bool Estabilished { get; private set; }

        public string PortName { get; private set; }
    }
}
