using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Properties;

namespace GH1x00Configurator.GUI
{
    /// <summary>
    /// Edits the serial port settings stored under SettingsKey (GpsSerialPortOptions or
    /// GsmModemSerialPortOptions). Save puts the edited values into Configuration and, when
    /// SaveSettings is set, stores them.
    /// </summary>
    public class SerialPortOptionsUserControl : UserControl, IPersistComponentSettings
    {
        private readonly ComboBox portNameComboBox = new ComboBox();
        private readonly ComboBox baudRateComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox dataBitsComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox parityComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox stopBitsComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox handshakeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown timeoutNumericUpDown = new NumericUpDown { Minimum = 100, Maximum = 60000, Increment = 100 };
        private string _settingsKey;
        private bool _handshakeEnabled = true;
        private bool _flowControlEnabled = true;

        public SerialPortOptionsUserControl()
        {
            portNameComboBox.Items.AddRange(SerialPort.GetPortNames());
            foreach (int baudRate in new[] { 4800, 9600, 19200, 38400, 57600, 115200, 230400, 460800 })
                baudRateComboBox.Items.Add(baudRate);
            foreach (int dataBits in new[] { 5, 6, 7, 8 })
                dataBitsComboBox.Items.Add(dataBits);
            Bind(parityComboBox, new Dictionary<Enum, string>
            {
                { Parity.None, Resources.ParityNone }, { Parity.Odd, Resources.ParityOdd }, { Parity.Even, Resources.ParityEven },
                { Parity.Mark, Resources.ParityMark }, { Parity.Space, Resources.ParitySpace }
            });
            Bind(stopBitsComboBox, new Dictionary<Enum, string>
            {
                { StopBits.None, Resources.StopBitsNone }, { StopBits.One, Resources.StopBitsOne },
                { StopBits.OnePointFive, Resources.StopBitsOnePointFive }, { StopBits.Two, Resources.StopBitsTwo }
            });
            Bind(handshakeComboBox, new Dictionary<Enum, string>
            {
                { Handshake.None, Resources.HandshakeNone }, { Handshake.RequestToSend, Resources.HandshakeRequestToSend },
                { Handshake.RequestToSendXOnXOff, Resources.HandshakeRequestToSendXOnXOff }, { Handshake.XOnXOff, Resources.HandshakeXOnXOff }
            });

            AddRow(0, "Port:", portNameComboBox);
            AddRow(1, "Baud rate:", baudRateComboBox);
            AddRow(2, "Data bits:", dataBitsComboBox);
            AddRow(3, "Parity:", parityComboBox);
            AddRow(4, "Stop bits:", stopBitsComboBox);
            AddRow(5, "Handshake:", handshakeComboBox);
            AddRow(6, "Timeout (ms):", timeoutNumericUpDown);
            Size = new Size(320, 7 * 30 + 10);
        }

        public SerialPortConfig Configuration { get; private set; }

        public bool SaveSettings { get; set; }

        /// <summary>
        /// Setting the key loads the settings stored under it.
        /// </summary>
        public string SettingsKey
        {
            get { return _settingsKey; }
            set
            {
                _settingsKey = value;
                Configuration = SerialPortConfig.GetSerialPortConfig(value);
                ShowConfiguration();
            }
        }

        public bool BaudRateEnabled
        {
            get { return baudRateComboBox.Enabled; }
            set { baudRateComboBox.Enabled = value; }
        }

        public bool DataBitsEnabled
        {
            get { return dataBitsComboBox.Enabled; }
            set { dataBitsComboBox.Enabled = value; }
        }

        public bool ParityEnabled
        {
            get { return parityComboBox.Enabled; }
            set { parityComboBox.Enabled = value; }
        }

        public bool StopBitsEnabled
        {
            get { return stopBitsComboBox.Enabled; }
            set { stopBitsComboBox.Enabled = value; }
        }

        public bool TimeoutEnabled
        {
            get { return timeoutNumericUpDown.Enabled; }
            set { timeoutNumericUpDown.Enabled = value; }
        }

        /// <summary>
        /// The handshake is the port's flow control: it can be edited only while both this and
        /// FlowControlEnabled are set.
        /// </summary>
        public bool HandshakeEnabled
        {
            get { return _handshakeEnabled; }
            set { _handshakeEnabled = value; handshakeComboBox.Enabled = _handshakeEnabled && _flowControlEnabled; }
        }

        public bool FlowControlEnabled
        {
            get { return _flowControlEnabled; }
            set { _flowControlEnabled = value; handshakeComboBox.Enabled = _handshakeEnabled && _flowControlEnabled; }
        }

        public void Save()
        {
            SaveComponentSettings();
        }

        public void LoadComponentSettings()
        {
            if (Configuration == null) return;
            Configuration.Reload();
            ShowConfiguration();
        }

        public void SaveComponentSettings()
        {
            if (Configuration == null) return;
            Configuration.PortName = portNameComboBox.Text;
            Configuration.BaudRate = (int)baudRateComboBox.SelectedItem;
            Configuration.DataBits = (int)dataBitsComboBox.SelectedItem;
            Configuration.Parity = (Parity)SelectedValue(parityComboBox);
            Configuration.StopBits = (StopBits)SelectedValue(stopBitsComboBox);
            Configuration.Handshake = (Handshake)SelectedValue(handshakeComboBox);
            Configuration.Timeout = (int)timeoutNumericUpDown.Value;
            if (SaveSettings)
                Configuration.Save();
        }

        public void ResetComponentSettings()
        {
            if (Configuration == null) return;
            Configuration.Reset();
            ShowConfiguration();
        }

        private void ShowConfiguration()
        {
            if (Configuration == null) return;
            if (!portNameComboBox.Items.Contains(Configuration.PortName))
                portNameComboBox.Items.Add(Configuration.PortName);
            portNameComboBox.SelectedItem = Configuration.PortName;
            if (!baudRateComboBox.Items.Contains(Configuration.BaudRate))
                baudRateComboBox.Items.Add(Configuration.BaudRate);
            baudRateComboBox.SelectedItem = Configuration.BaudRate;
            dataBitsComboBox.SelectedItem = Configuration.DataBits;
            Select(parityComboBox, Configuration.Parity);
            Select(stopBitsComboBox, Configuration.StopBits);
            Select(handshakeComboBox, Configuration.Handshake);
            timeoutNumericUpDown.Value = Math.Max(timeoutNumericUpDown.Minimum, Math.Min(timeoutNumericUpDown.Maximum, Configuration.Timeout));
        }

        private static void Bind(ComboBox comboBox, Dictionary<Enum, string> names)
        {
            comboBox.DisplayMember = "Value";
            foreach (KeyValuePair<Enum, string> name in names)
                comboBox.Items.Add(name);
        }

        private static void Select(ComboBox comboBox, Enum value)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
                if (((KeyValuePair<Enum, string>)comboBox.Items[i]).Key.Equals(value))
                    comboBox.SelectedIndex = i;
        }

        private static Enum SelectedValue(ComboBox comboBox)
        {
            return ((KeyValuePair<Enum, string>)comboBox.SelectedItem).Key;
        }

        private void AddRow(int row, string text, Control control)
        {
            Controls.Add(new Label { Text = text, Location = new Point(8, 11 + row * 30), Size = new Size(100, 20) });
            control.Location = new Point(112, 8 + row * 30);
            control.Size = new Size(190, 22);
            Controls.Add(control);
        }
    }
}
