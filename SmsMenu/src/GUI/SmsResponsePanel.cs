/*
 * Shows one device SMS reply as a stack of labelled rows and lets the user open its position on a
 * map. Assigning SmsResponse stores the reply and, when it is not null, runs setSmsResponse, which
 * fills each row and hides those whose data the reply lacks, judged by flags in
 * SmsResponseDataType or by empty strings. Clicking the latitude or longitude link runs showOnMap
 * on the stored reply, which builds a Pushpin and raises MapLinckClicked for the host to place it.
 * A host can read PreferredHeight after an assignment to size the panel to its content.
 */
namespace SMSMenu.GUI
{
    #region

    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using Jalterex.Gps;
    using Jalterex.Mapping;

    using GH1x00Configurator.DataStorage;

    #endregion

    /// <summary>
    /// User controll to represent data sent by device via SMS.
    /// </summary>
    /// <seealso cref="T:System.Windows.Forms.UserControl" />
    public partial class SmsResponsePanel : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SmsResponsePanel" /> class.
        /// </summary>
        public SmsResponsePanel()
        {
            // InitializeComponent must run before the assignment below, because the SmsResponse
            // setter writes into the child controls it creates.
            this.InitializeComponent();
            // Assigning through the property rather than the field runs setSmsResponse, so a new
            // panel starts out showing a default SmsResponse.
            this.SmsResponse = new SmsResponse();
        }

        #endregion

        #region Delegates & Events

        /// <summary>
        /// Event: _mapLinckClicked, raised when 'Latitude' or 'Longitude' link labels are clicked
        /// </summary>
        private event EventHandler<ShowPinOnMapEventArgs> _mapLinckClicked;

        /// <summary>
        /// Event: MapLinckClicked
        /// </summary>
        public event EventHandler<ShowPinOnMapEventArgs> MapLinckClicked
        {
            // The public event only forwards subscriptions to the private _mapLinckClicked, which
            // showOnMap invokes directly; outside code can subscribe or unsubscribe but cannot
            // raise it.
            add
            {
                this._mapLinckClicked += value;
            }
            remove
            {
                this._mapLinckClicked -= value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the SMS response.
        /// </summary>
        /// <value>The SMS response.</value>
        public ISmsResponse SmsResponse
        {
            get
            {
                return this.smsResponse;
            }
            set
            {
                // The field is stored even when value is null, but the controls are then left as
                // they were, so the display can still show an earlier reply while the getter
                // returns null.
                this.smsResponse = value;

                if (value != null)
                {
                    this.setSmsResponse(value);
                }
            }
        }

        /// <summary>
        /// Gets the preferred height.
        /// </summary>
        /// <value>The height of the preferred.</value>
        public int PreferredHeight
        {
            get
            {
                // A proposed height of 0 leaves the height unconstrained while fixing the width,
                // so the flow panel reports how tall it must be to fit its rows at its current
                // width.
                return this.flowLayoutPanel.GetPreferredSize(new Size(this.flowLayoutPanel.Width, 0)).Height;
            }
        }

        /// <summary>
        /// SMS response
        /// </summary>
        private ISmsResponse smsResponse;

        #endregion
       

        /// <summary>
        /// Fills the controls from the SMS response and hides the fields it does not contain.
        /// </summary>
        /// <param name="smsResponse">The <see cref="ISmsResponse" /> instance containing the event data.</param>
        private void setSmsResponse(ISmsResponse smsResponse)
        {
            // Time's row is never hidden here; every other row below is shown or hidden on each
            // call, and a hidden row keeps whatever text it held before.
            this.timeTextBox.Text = smsResponse.Time;
            // IMEI and ID are compared with string.Empty rather than tested with IsNullOrEmpty, so
            // a null value counts as present and shows its row.
            if (smsResponse.Imei != string.Empty)
            {
                this.imeiTextBox.Text = smsResponse.Imei;
                this.imeiTableLayoutPanel.Visible = true;
            }
            else
            {
                this.imeiTableLayoutPanel.Visible = false;
            }

            if (smsResponse.ID != string.Empty)
            {
                this.idTextBox.Text = smsResponse.ID;
                this.idTableLayoutPanel.Visible = true;
            }
            else
            {
                this.idTableLayoutPanel.Visible = false;
            }

            // SmsResponseDataType is tested as a bit set: masking with one flag and comparing to
            // that flag is true when the flag is set, whatever else is set, so a reply carrying
            // Location and Cell shows both the position rows and the cell row.
            if ((smsResponse.SmsResponseDataType & SmsResponseDataType.Location) == SmsResponseDataType.Location)
            {
                // Latitude, longitude and satellites share the single Location flag, so these
                // three rows appear or disappear together.
                this.latitudeLinkLabel.Text = smsResponse.Latitude.ToString(CultureInfo.CurrentCulture);
                this.latitudeTableLayoutPanel.Visible = true;
                this.longitudeLinkLabel.Text = smsResponse.Longitude.ToString(CultureInfo.CurrentCulture);
                this.longitudeTableLayoutPanel.Visible = true;
                this.satellitesTextBox.Text = smsResponse.Satellites.ToString(CultureInfo.CurrentCulture);
                this.satellitesTableLayoutPanel.Visible = true;
            }
            else
            {
                this.latitudeTableLayoutPanel.Visible = false;
                this.longitudeTableLayoutPanel.Visible = false;
                this.satellitesTableLayoutPanel.Visible = false;
            }

            if ((smsResponse.SmsResponseDataType & SmsResponseDataType.Operator) == SmsResponseDataType.Operator)
            {
                this.operatorTextBox.Text = smsResponse.Operator.ToString(CultureInfo.CurrentCulture);
                this.operatorTableLayoutPanel.Visible = true;
            }
            else
            {
                this.operatorTableLayoutPanel.Visible = false;
            }

            if ((smsResponse.SmsResponseDataType & SmsResponseDataType.SignalLevel) == SmsResponseDataType.SignalLevel)
            {
                // ProgressBar.Value throws ArgumentOutOfRangeException when the level lies outside
                // the bar's Minimum and Maximum, so SignalLevel must fit that range; BatLevel
                // below follows the same rule.
                this.signalProgressBar.Value = smsResponse.SignalLevel;
                this.signalTableLayoutPanel.Visible = true;
            }
            else
            {
                this.signalTableLayoutPanel.Visible = false;
            }

            if ((smsResponse.SmsResponseDataType & SmsResponseDataType.Cell) == SmsResponseDataType.Cell)
            {
                this.cellTextBox.Text = smsResponse.Cell;
                this.cellTableLayoutPanel.Visible = true;
            }
            else
            {
                this.cellTableLayoutPanel.Visible = false;
            }

            if ((smsResponse.SmsResponseDataType & SmsResponseDataType.Version) == SmsResponseDataType.Version)
            {
                this.versionTextBox.Text = smsResponse.Version;
                this.versionTableLayoutPanel.Visible = true;
            }
            else
            {
                this.versionTableLayoutPanel.Visible = false;
            }

            if ((smsResponse.SmsResponseDataType & SmsResponseDataType.Profile) == SmsResponseDataType.Profile)
            {
                this.profileTextBox.Text = smsResponse.ActiveProfile.ToString(CultureInfo.CurrentCulture);
                this.profileTableLayoutPanel.Visible = true;
            }
            else
            {
                this.profileTableLayoutPanel.Visible = false;
            }

            if ((smsResponse.SmsResponseDataType & SmsResponseDataType.BatteryLevel) == SmsResponseDataType.BatteryLevel)
            {
                this.batteryProgressBar.Value = smsResponse.BatLevel;
                this.batteryTableLayoutPanel.Visible = true;
            }
            else
            {
                this.batteryTableLayoutPanel.Visible = false;
            }

            if ((smsResponse.SmsResponseDataType & SmsResponseDataType.Geofence) == SmsResponseDataType.Geofence)
            {
                this.geofenceTextBox.Text = smsResponse.Geofence;
                this.geofenceTableLayoutPanel.Visible = true;
            }
            else
            {
                this.geofenceTableLayoutPanel.Visible = false;
            }

            if ((smsResponse.SmsResponseDataType & SmsResponseDataType.Live) == SmsResponseDataType.Live)
            {
                this.liveTextBox.Text = smsResponse.Live.ToString(CultureInfo.CurrentCulture);
                this.liveTableLayoutPanel.Visible = true;
            }
            else
            {
                this.liveTableLayoutPanel.Visible = false;
            } 

            if ((smsResponse.SmsResponseDataType & SmsResponseDataType.Cause) == SmsResponseDataType.Cause)
            {
                // Cause codes 0 to 7 map to resource texts, for example 4 gives CauseGeofence; any
                // other code, such as 9 or -1, shows NotAvailable instead of the raw number.
                switch  (smsResponse.Cause)
                {
                    case 0:
                        this.causeTextBox.Text = Properties.Resources.CauseNone;
                        break;
                    case 1:
                        this.causeTextBox.Text = Properties.Resources.CauseButton;
                        break;
                    case 2:
                        this.causeTextBox.Text = Properties.Resources.CauseSMS;
                        break;
                    case 3:
                        this.causeTextBox.Text = Properties.Resources.CauseAOC;
                        break;
                    case 4:
                        this.causeTextBox.Text = Properties.Resources.CauseGeofence;
                        break;
                    case 5:
                        this.causeTextBox.Text = Properties.Resources.CauseManDown;
                        break;
                    case 6:
                        this.causeTextBox.Text = Properties.Resources.CauseParking;
                        break;
                    case 7:
                        this.causeTextBox.Text = Properties.Resources.CauseRestoreAfterReset;
                        break;
                    default:
                        this.causeTextBox.Text = Properties.Resources.NotAvailable;
                        break;
                }
                this.causeTableLayoutPanel.Visible = true;                
            }
            else
            {
                this.causeTableLayoutPanel.Visible = false;
            }
            
            // From here on, presence is judged by IsNullOrEmpty on string fields rather than by
            // flags, so these rows depend only on whether the device sent a value.
            if (!string.IsNullOrEmpty(smsResponse.Alt))
            {
                // The value is appended as given, without parsing, so an Alt of "120" is shown as
                // "120 m.".
                this.altTextBox.Text = string.Format("{0} m.", smsResponse.Alt);
                this.altTableLayoutPanel.Visible = true;
            }
            else
            {
                this.altTableLayoutPanel.Visible = false;
            }
           
            if (!string.IsNullOrEmpty(smsResponse.Angle))
            {
                // An Angle of "45" is shown as "45%"; the text is used unparsed.
                this.angleTextBox.Text = string.Format("{0}%", smsResponse.Angle);
                this.angleTableLayoutPanel.Visible = true;
            }
            else
            {
                this.angleTableLayoutPanel.Visible = false;
            }
    
            if (!string.IsNullOrEmpty(smsResponse.Speed))
            {
                // The unit comes from the KmPerHour resource, so a Speed of "60" becomes "60", a
                // space, and that resource text.
                this.speedTextBox.Text = string.Format("{0} {1}", smsResponse.Speed, Properties.Resources.KmPerHour);
                this.speedTableLayoutPanel.Visible = true;
            }
            else
            {
                this.speedTableLayoutPanel.Visible = false;
            }
       
            if (!string.IsNullOrEmpty(smsResponse.ExtPower))
            {
                int usbSattus = 0;               
                // TryParse leaves usbSattus at 0 when the text is not an integer, so "1" reports
                // the cable connected while "0", "-1" or "abc" all report it not connected.
                Int32.TryParse(smsResponse.ExtPower, out usbSattus);

                if (usbSattus > 0)
                {
                    this.usbTextBox.Text = Properties.Resources.USBCableConnected;
                }
                else
                {
                    this.usbTextBox.Text = Properties.Resources.USBCableNotConnected;
                }
                                 
                this.usbTableLayoutPanel.Visible = true;
            }
            else
            {
                this.usbTableLayoutPanel.Visible = false;
            }
        }

        /// <summary>
        /// Raises the map link event with a pushpin for the response location.
        /// </summary>
        /// <param name="smsLocation">The SMS response holding the location.</param>
        /// <returns><c>true</c> if the response contains a location; otherwise <c>false</c>.</returns>
        private bool showOnMap(ISmsResponse smsLocation)
        {
            // Returns false without raising the event when the reply lacks the Location flag;
            // otherwise it raises the event with a new pin and returns true.
            if ((smsLocation.SmsResponseDataType & SmsResponseDataType.Location) == SmsResponseDataType.Location)
            {
                // Show on map
                if ((smsLocation.SmsResponseDataType & SmsResponseDataType.Location) == SmsResponseDataType.Location)
                {
                    var gpsLocation = (IGpsLocation)new GpsLocation(smsLocation.Latitude, smsLocation.Longitude);
                    var pushpin = new Pushpin(gpsLocation, string.Empty, string.Empty);

                    // Details holds three lines joined by newline characters: the time, the
                    // satellite count ("n/a" when it is 0) and the cell, each passed through its
                    // own resource format string.
                    pushpin.Details = string.Format(
                        CultureInfo.CurrentCulture,
                        "{0}\n{1}\n{2}",
                        string.Format(
                        CultureInfo.CurrentCulture, Properties.Resources.MapPushpinDetailsTimeFormat, smsLocation.Time),
                        string.Format(
                        CultureInfo.CurrentCulture,
                        Properties.Resources.MapPushpinDetailsSatellitesFormat,
                        smsLocation.Satellites == 0 ? "n/a" : smsLocation.Satellites.ToString()),
                        string.Format(CultureInfo.CurrentCulture, Properties.Resources.MapPushpinDetailsCellFormat, smsLocation.Cell));

                    // Alarm replies get a blue dot and every other response type a red one; the
                    // pin's title is the device ID.
                    pushpin.Symbol = smsLocation.SmsResponseType == SmsResponseType.Alarm ? Symbol.BlueDot : Symbol.RedDot;
                    pushpin.Size = SymbolSize.Normal;
                    pushpin.BalloonState = BalloonState.Balloon;
                    pushpin.Title = smsLocation.ID;
                    pushpin.SymbolState = SymbolState.Active;

                    // The pin is handed to subscribers in ShowPinOnMapEventArgs; this control does
                    // not draw a map itself.
                    this._mapLinckClicked(this, new ShowPinOnMapEventArgs(pushpin));
                }

                return true;
            }

            return false;
        }

        private void longitudeLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both link labels act alike: they show a pin for the stored reply, and the true or
            // false result of showOnMap is discarded.
            this.showOnMap(this.smsResponse);
        }

        private void latitudeLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.showOnMap(this.smsResponse);
        }

        private void signalTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
