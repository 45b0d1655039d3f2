/*
 * Shows one shared dialog where the user types a latitude and a longitude, checks each box when
 * the user leaves it, and on Show drops a red-dot pushpin at that point through MapsManager. The
 * static instance is created once, and a user close only hides it, so both Show overloads clear
 * old text and error icons before each display and then focus the longitude box. Validation
 * rewrites commas to dots and parses with the invariant culture, as the Show button handler does.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalterex.Mapping;
using System.Globalization;
using Jalterex.Gps;

using GH1x00Configurator.Common.Mapping;
using GH1x00Configurator.Common.TrackLog;
using GH1x00Configurator.Common.Config;


namespace TracksLogsMenu
{
    public partial class ShowLocation : Form
    {
         
      
        /// <summary>
        /// The single shared dialog, created when the class is first used; Default returns this
        /// same object.
        /// </summary>
        public static ShowLocation instance = new ShowLocation();
        public ShowLocation()
        {
            InitializeComponent();
        }
        public static ShowLocation Default
        {
            get
            {
                return instance;
            }
        }

  
        public double Longitude
        {
            get
            {
                // Parses with the current culture and NumberStyles.Float, unlike validation and
                // the Show button, which use the invariant culture; text that does not parse makes
                // double.Parse throw FormatException.
                return double.Parse(this.longitudeTextBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture);
            }
            set
            {
                this.longitudeTextBox.Text = value.ToString(CultureInfo.CurrentCulture);
            }
        }

        public double Latitude
        {
            get
            {
                return double.Parse(this.latitudeTextBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture);
            }
            set
            {
                this.latitudeTextBox.Text = value.ToString(CultureInfo.CurrentCulture);
            }
        }

       

        /// <summary>
        /// Hides Form.Show with new, so clearing and focusing only happen when the call is made
        /// through a ShowLocation-typed reference.
        /// </summary>
        public new void Show(IWin32Window owner)
        {
            this.clear();
            base.Show(owner);
            this.longitudeTextBox.Focus();
        }

        public new void Show()
        {
            this.clear();
            base.Show();
            this.longitudeTextBox.Focus();
        }

        /// <summary>
        /// SetError with an empty string removes the error icon, so a reopened dialog shows no
        /// marks from the last use.
        /// </summary>
        private void clear()
        {
            this.longitudeTextBox.Clear();
            this.latitudeTextBox.Clear();
            this.errorProvider.SetError(longitudeTextBox, String.Empty);
            this.errorProvider.SetError(latitudeTextBox, String.Empty);
        }

        /// <summary>
        /// Builds the pushpin from the raw text, then parses the trimmed text again and replaces
        /// its location; latitude goes first, so latitude "54.68" and longitude "25.28" give
        /// GpsLocation(54.68, 25.28). An empty or non-numeric box throws, the exception is caught
        /// and ignored, and no pushpin is added.
        /// </summary>
        private void showButton_Click(object sender, EventArgs e)
        {
            try
            {
                GpsLocation location = new GpsLocation(Convert.ToDouble(this.latitudeTextBox.Text, NumberFormatInfo.InvariantInfo),
                    Convert.ToDouble(this.longitudeTextBox.Text, NumberFormatInfo.InvariantInfo));
                Pushpin pushpin = new Pushpin(location, Properties.Resources.Title, Properties.Resources.UsersPushpin, Symbol.RedDot);

                double latitude = Convert.ToDouble(latitudeTextBox.Text.Trim(), NumberFormatInfo.InvariantInfo);
                double longitude = Convert.ToDouble(longitudeTextBox.Text.Trim(), NumberFormatInfo.InvariantInfo);
                pushpin.Location = new GpsLocation(latitude, longitude);
                MapsManager.Default.AddPushpin(pushpin, true);
                    

            }
            catch (Exception)
            {
               
            }
            
        }

        /// <summary>
        /// Never sets e.Cancel, so focus can leave a box that has an error; the icon only marks it.
        /// Example: "25,3" in the longitude box becomes "25.3", parses to 25.3, lies within
        /// -180..180 and clears the error; "95" in the latitude box is outside -90..90 and gets the
        /// invalid-coordinate message.
        /// </summary>
        private void coordinateTextBox_Validating(object sender, CancelEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                if (!String.IsNullOrEmpty(textBox.Text))
                {
                    textBox.Text = textBox.Text.Replace(',', '.');
                    double value;
                    if (double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    {
                        if ((textBox == longitudeTextBox && -180 <= value && value <= 180)
                            || (textBox == latitudeTextBox && -90 <= value && value <= 90))
                        {
                            errorProvider.SetError(textBox, String.Empty);
                        }
                        else
                        {
                            errorProvider.SetError(textBox, Properties.Resources.EnteredNumberIsNotAValidCoordinate);
                        }
                    }
                    else
                    {
                        errorProvider.SetError(textBox, Properties.Resources.EnteredValueIsNotAValidNumber);
                    }
                }
                else
                {
                    errorProvider.SetError(textBox, Properties.Resources.NoNumberEntered);
                }
            }
        }
        /// <summary>
        /// The designer sets CausesValidation to false on this button, so clicking it skips the
        /// Validating checks; Hide keeps the shared instance alive.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// A user close (title-bar button or Alt+F4) becomes a hide so the shared instance
        /// survives; any other close reason, such as application exit, goes ahead.
        /// </summary>
        private void ShowLocation_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
                e.Cancel = true;
            }
        }
    }
}
