/*
 * Carries the values of one SMS response, together with the SmsMessage it belongs to, behind the
 * ISmsResponse contract. Every value is a plain field behind a get/set property with no checks or
 * conversion, so whatever fills it decides the format and units. Subclasses can use most fields
 * directly and can override ShowOnMap, which does nothing in this class.
 */
using System;
using GH1x00Configurator.GSM;

namespace SMSMenu
{
    public class SmsResponse : ISmsResponse
    {
        protected string id;
        protected string imei;
        protected SmsMessage message;
        protected string time;
        protected double latitude;
        protected double longitude;
        protected int satellites;
        protected string cell;
        protected bool gpsDataAvailable;
        protected string batStatus;
        protected int batLevel;
        protected string version;
        protected int signalLevel;
        protected int activeProfile;
        protected SmsResponseDataType smsResponseDataType;
        protected int operatorNumber;
        protected string geofence;
        /// <summary>
        /// Private, unlike the neighbouring fields, so a derived class reaches it only through
        /// Live.
        /// </summary>
        private int live;
        protected int cause;

        /// <summary>
        /// These four are kept as text with no number parsing, unlike the double coordinates.
        /// </summary>
        protected string alt;
        protected string angle;
        protected string speed;
        protected string extPower;

        public string Time
        {
            get { return time; }
            set { time = value; }
        }


		public string Alt
		{
			get { return alt; }
			set { alt = value; }
		}

		public string Angle
		{
			get { return angle; }
			set { angle = value; }
		}

		public string Speed
		{
			get { return speed; }
			set { speed = value; }
		}

		public string ExtPower
		{
			get { return extPower; }
			set { extPower = value; }
		}

		public int Cause
		{
			get { return cause; }
			set { cause = value; }
		}

        /// <summary>
        /// Also private, so subclasses set the response type through the SmsResponseType property.
        /// </summary>
        private SmsResponseType smsResponseType;

        public SmsMessage Message
        {
            get { return message; }
            set { message = value; }
        }

        public string Imei
        {
            get { return imei; }
            set { imei = value; }
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Cell
        {
            get { return cell; }
            set { cell = value; }
        }

        public int Satellites
        {
            get { return satellites;}
            set { satellites = value;}
        }

        /// <summary>
        /// No range check; any double set here is returned unchanged.
        /// </summary>
        public double Longitude
        {
            get { return longitude;}
            set { longitude = value;}
        }

        public double Latitude
        {
            get { return latitude;}
            set { latitude = value;}
        }

        public int BatLevel
        {
            set { batLevel = value; }
            get { return batLevel; }
        }

        public string BatStatus
        {
            set { batStatus = value; }
            get { return batStatus; }
        }

        public string Version
        {
            set { version = value; }
            get { return version; }
        }

        public int SignalLevel
        {
            set { signalLevel = value; }
            get { return signalLevel; }
        }

        public int ActiveProfile
        {
            set { activeProfile = value; }
            get { return activeProfile; }
        }

        public SmsResponseDataType SmsResponseDataType
        {
            set { smsResponseDataType = value; }
            get { return smsResponseDataType; }
        }

        public int Operator
        {
            set { operatorNumber = value; }
            get { return operatorNumber; }
        }

        public string Geofence
        {
            set { geofence = value; }
            get { return geofence; }
        }

        public int Live
        {
            set { live = value; }
            get { return live; }
        }

        public SmsResponseType SmsResponseType
        {
            get { return smsResponseType; }
            set { smsResponseType = value; }
        }

        /// <summary>
        /// Empty here, so calling it on a plain SmsResponse has no effect; a subclass must override
        /// it to show anything.
        /// </summary>
        public virtual void ShowOnMap()
        {
        }
    }
}
