/*
 * Holds the three PIN strings that the PIN dialog collects: the old PIN, the new PIN and its
 * confirmation. The properties read and write the fields with no checks, and this class does not
 * compare the new PIN with the confirmed one.
 */
namespace GH1x00Configurator.Configuration
{
    public class PinProtectionData
    {
        private string oldPin;
        private string newPin;
        private string confirmedPin;

        public PinProtectionData (string oldPin, string newPin, string confirmedPin)
        {
            this.oldPin = oldPin;
            this.newPin = newPin;
            this.confirmedPin = confirmedPin;
        }

        /// <summary>
        /// Starts all three values as empty strings rather than null.
        /// </summary>
        public PinProtectionData()
            : this (string.Empty, string.Empty, string.Empty)
        {

        }

        public string OldPin
        {
            get{return oldPin;}
            set{oldPin = value;}
        }

        public string NewPin
        {
            get { return newPin; }
            set { newPin = value; }
        }

        public string ConfirmedPin
        {
            get {return confirmedPin;}
            set { confirmedPin = value; }
        }
    }
}
