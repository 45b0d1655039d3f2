/*
 * Declares two bool-returning callback signatures over a serial port and caller state, plus a
 * byte-sized connection-kind enum.
 */
using System;
using System.IO.Ports;

namespace GH1x00Configurator.Common.GUI.Connection
{
    public delegate bool IsSerialPortConnectedCallBack(SerialPort serialPort, Object userState);
    public delegate bool TestSerialPortCallBack(SerialPort serialPort, Object userState);

    /// <summary>
    /// Both members have fixed explicit values stored in a single byte.
    /// </summary>
    public enum ConnectionType : byte { ConnectTracker = 0, ConnectModem = 1 };
}
