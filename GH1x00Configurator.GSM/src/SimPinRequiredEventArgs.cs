using System;

namespace GH1x00Configurator.GSM
{
    /// <summary>
    /// Raised when the SIM asks for a code. Handlers fill Pin (and NewPin for a PUK request).
    /// </summary>
    public class SimPinRequiredEventArgs : EventArgs
    {
        private string pinCode;
        private string pin;
        private string newPin;

        public SimPinRequiredEventArgs(string pinCode)
        {
            this.pinCode = pinCode;
        }

        /// <summary>
        /// The code the SIM asks for, as +CPIN reports it, for example "SIM PIN" or "SIM PUK".
        /// </summary>
        public string PinCode
        {
            get { return pinCode; }
        }

        /// <summary>
        /// The PIN, or the PUK when PinCode is a PUK request.
        /// </summary>
        public string Pin
        {
            get { return pin; }
            set { pin = value; }
        }

        /// <summary>
        /// The new PIN set together with the PUK.
        /// </summary>
        public string NewPin
        {
            get { return newPin; }
            set { newPin = value; }
        }
    }
}
