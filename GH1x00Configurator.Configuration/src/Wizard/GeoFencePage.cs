/*
 * Ties ten geofence zones, each a check box and text box pair, to the GeoFenceConfig messages the
 * page is given. SetConfigMessages binds the message numbered n to the zone n+1 controls.
 * Parameter 0 is bound to the check box through ZoneBinding_Format and ZoneBinding_Parse, which
 * translate between the strings "1"/"0" and bool. Parameter 1 is bound to the text box. The
 * per-zone CheckedChanged handlers keep each text box read-only while its check box is cleared,
 * and SetConfigMessages sets that same state once when it binds, so the two stay in step from the
 * start.
 */
using System;
using System.Windows.Forms;

using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    public partial class GeoFencePage : WizardPage
    {
        /// <summary>
        /// Neither constructor creates controls; they only forward to the base constructors, and
        /// the zone controls come into being in InitializePage.
        /// </summary>
        public GeoFencePage() : base()
        {
        }

        public GeoFencePage(Form owner) : base(owner)
        {
        }

        /// <summary>
        /// InitializeComponent runs after base.InitializePage. It adds groupBox1 to basePanel and
        /// calls localizedHelpProvider, neither of which it creates itself.
        /// </summary>
        protected override void InitializePage()
        {
            base.InitializePage();
            this.InitializeComponent();
        }

        /// <summary>
        /// Replaces the zone bindings with ones that point at the given messages. If the
        /// GeoFenceConfig lookup is null or its count is not exactly ten, nothing is rebound and
        /// any earlier bindings stay. The same applies to a single zone whose message is missing or
        /// does not carry exactly nine parameters. Only parameters 0 and 1 of the nine are shown on
        /// this page.
        /// </summary>
        public override void SetConfigMessages(ConfigMessages configMessages)
        {
            // The base call comes first, so the base class sees the full message set before the
            // zone bindings are made.
            base.SetConfigMessages(configMessages);

            ConfigMessages geofenceMessages = configMessages.FindByType(ConfigMessageType.GeoFenceConfig);
            if (geofenceMessages != null && geofenceMessages.Count == 10)
            {
                // Message numbers are zero-based while zone controls are one-based: number 0 feeds
                // zone 1, and so on up to number 9 feeding zone 10.
                ConfigMessage currentMessage = geofenceMessages.FindFirstByTypeAndNumber(ConfigMessageType.GeoFenceConfig, 0);
                if (currentMessage != null && currentMessage.Parameters.Count == 9)
                {
                    // Binds Checked to the parameter's Value property. Format turns "1"/"0" into
                    // true/false on the way to the control, and Parse turns the bool back into
                    // "1"/"0" on the way to the parameter.
                    Binding checkBinding = new Binding("Checked", currentMessage.Parameters[0], "Value");
                    checkBinding.Format += new ConvertEventHandler(ZoneBinding_Format);
                    checkBinding.Parse += new ConvertEventHandler(ZoneBinding_Parse);
                    // Clearing before adding lets the page be rebound on a later call. WinForms
                    // rejects a second binding to the same control property, so adding without the
                    // clear would throw.
                    zone1CheckBox.DataBindings.Clear();
                    zone1CheckBox.DataBindings.Add(checkBinding);
                    // Syncs the read-only state once at bind time. After that,
                    // zone1CheckBox_CheckedChanged keeps it updated whenever Checked changes.
                    zone1TextBox.ReadOnly = !zone1CheckBox.Checked;

                    zone1TextBox.DataBindings.Clear();
                    // No Format or Parse handlers are attached here, so the text box shows and
                    // writes back the parameter's Value through the binding's default conversion.
                    zone1TextBox.DataBindings.Add("Text", currentMessage.Parameters[1], "Value");
                }

                // The remaining nine blocks repeat the zone 1 steps, each for the next message
                // number and the next pair of zone controls.
                currentMessage = geofenceMessages.FindFirstByTypeAndNumber(ConfigMessageType.GeoFenceConfig, 1);
                if (currentMessage != null && currentMessage.Parameters.Count == 9)
                {
                    Binding checkBinding = new Binding("Checked", currentMessage.Parameters[0], "Value");
                    checkBinding.Format += new ConvertEventHandler(ZoneBinding_Format);
                    checkBinding.Parse += new ConvertEventHandler(ZoneBinding_Parse);
                    zone2CheckBox.DataBindings.Clear();
                    zone2CheckBox.DataBindings.Add(checkBinding);
                    zone2TextBox.ReadOnly = !zone2CheckBox.Checked;

                    zone2TextBox.DataBindings.Clear();
                    zone2TextBox.DataBindings.Add("Text", currentMessage.Parameters[1], "Value");
                }

                currentMessage = geofenceMessages.FindFirstByTypeAndNumber(ConfigMessageType.GeoFenceConfig, 2);
                if (currentMessage != null && currentMessage.Parameters.Count == 9)
                {
                    Binding checkBinding = new Binding("Checked", currentMessage.Parameters[0], "Value");
                    checkBinding.Format += new ConvertEventHandler(ZoneBinding_Format);
                    checkBinding.Parse += new ConvertEventHandler(ZoneBinding_Parse);
                    zone3CheckBox.DataBindings.Clear();
                    zone3CheckBox.DataBindings.Add(checkBinding);
                    zone3TextBox.ReadOnly = !zone3CheckBox.Checked;

                    zone3TextBox.DataBindings.Clear();
                    zone3TextBox.DataBindings.Add("Text", currentMessage.Parameters[1], "Value");
                }

                currentMessage = geofenceMessages.FindFirstByTypeAndNumber(ConfigMessageType.GeoFenceConfig, 3);
                if (currentMessage != null && currentMessage.Parameters.Count == 9)
                {
                    Binding checkBinding = new Binding("Checked", currentMessage.Parameters[0], "Value");
                    checkBinding.Format += new ConvertEventHandler(ZoneBinding_Format);
                    checkBinding.Parse += new ConvertEventHandler(ZoneBinding_Parse);
                    zone4CheckBox.DataBindings.Clear();
                    zone4CheckBox.DataBindings.Add(checkBinding);
                    zone4TextBox.ReadOnly = !zone4CheckBox.Checked;

                    zone4TextBox.DataBindings.Clear();
                    zone4TextBox.DataBindings.Add("Text", currentMessage.Parameters[1], "Value");
                }

                currentMessage = geofenceMessages.FindFirstByTypeAndNumber(ConfigMessageType.GeoFenceConfig, 4);
                if (currentMessage != null && currentMessage.Parameters.Count == 9)
                {
                    Binding checkBinding = new Binding("Checked", currentMessage.Parameters[0], "Value");
                    checkBinding.Format += new ConvertEventHandler(ZoneBinding_Format);
                    checkBinding.Parse += new ConvertEventHandler(ZoneBinding_Parse);
                    zone5CheckBox.DataBindings.Clear();
                    zone5CheckBox.DataBindings.Add(checkBinding);
                    zone5TextBox.ReadOnly = !zone5CheckBox.Checked;

                    zone5TextBox.DataBindings.Clear();
                    zone5TextBox.DataBindings.Add("Text", currentMessage.Parameters[1], "Value");
                }

                currentMessage = geofenceMessages.FindFirstByTypeAndNumber(ConfigMessageType.GeoFenceConfig, 5);
                if (currentMessage != null && currentMessage.Parameters.Count == 9)
                {
                    Binding checkBinding = new Binding("Checked", currentMessage.Parameters[0], "Value");
                    checkBinding.Format += new ConvertEventHandler(ZoneBinding_Format);
                    checkBinding.Parse += new ConvertEventHandler(ZoneBinding_Parse);
                    zone6CheckBox.DataBindings.Clear();
                    zone6CheckBox.DataBindings.Add(checkBinding);
                    zone6TextBox.ReadOnly = !zone6CheckBox.Checked;

                    zone6TextBox.DataBindings.Clear();
                    zone6TextBox.DataBindings.Add("Text", currentMessage.Parameters[1], "Value");
                }

                currentMessage = geofenceMessages.FindFirstByTypeAndNumber(ConfigMessageType.GeoFenceConfig, 6);
                if (currentMessage != null && currentMessage.Parameters.Count == 9)
                {
                    Binding checkBinding = new Binding("Checked", currentMessage.Parameters[0], "Value");
                    checkBinding.Format += new ConvertEventHandler(ZoneBinding_Format);
                    checkBinding.Parse += new ConvertEventHandler(ZoneBinding_Parse);
                    zone7CheckBox.DataBindings.Clear();
                    zone7CheckBox.DataBindings.Add(checkBinding);
                    zone7TextBox.ReadOnly = !zone7CheckBox.Checked;

                    zone7TextBox.DataBindings.Clear();
                    zone7TextBox.DataBindings.Add("Text", currentMessage.Parameters[1], "Value");
                }

                currentMessage = geofenceMessages.FindFirstByTypeAndNumber(ConfigMessageType.GeoFenceConfig, 7);
                if (currentMessage != null && currentMessage.Parameters.Count == 9)
                {
                    Binding checkBinding = new Binding("Checked", currentMessage.Parameters[0], "Value");
                    checkBinding.Format += new ConvertEventHandler(ZoneBinding_Format);
                    checkBinding.Parse += new ConvertEventHandler(ZoneBinding_Parse);
                    zone8CheckBox.DataBindings.Clear();
                    zone8CheckBox.DataBindings.Add(checkBinding);
                    zone8TextBox.ReadOnly = !zone8CheckBox.Checked;

                    zone8TextBox.DataBindings.Clear();
                    zone8TextBox.DataBindings.Add("Text", currentMessage.Parameters[1], "Value");
                }

                currentMessage = geofenceMessages.FindFirstByTypeAndNumber(ConfigMessageType.GeoFenceConfig, 8);
                if (currentMessage != null && currentMessage.Parameters.Count == 9)
                {
                    Binding checkBinding = new Binding("Checked", currentMessage.Parameters[0], "Value");
                    checkBinding.Format += new ConvertEventHandler(ZoneBinding_Format);
                    checkBinding.Parse += new ConvertEventHandler(ZoneBinding_Parse);
                    zone9CheckBox.DataBindings.Clear();
                    zone9CheckBox.DataBindings.Add(checkBinding);
                    zone9TextBox.ReadOnly = !zone9CheckBox.Checked;

                    zone9TextBox.DataBindings.Clear();
                    zone9TextBox.DataBindings.Add("Text", currentMessage.Parameters[1], "Value");
                }
                
                currentMessage = geofenceMessages.FindFirstByTypeAndNumber(ConfigMessageType.GeoFenceConfig, 9);
                if (currentMessage != null && currentMessage.Parameters.Count == 9)
                {
                    Binding checkBinding = new Binding("Checked", currentMessage.Parameters[0], "Value");
                    checkBinding.Format += new ConvertEventHandler(ZoneBinding_Format);
                    checkBinding.Parse += new ConvertEventHandler(ZoneBinding_Parse);
                    zone10CheckBox.DataBindings.Clear();
                    zone10CheckBox.DataBindings.Add(checkBinding);
                    zone10TextBox.ReadOnly = !zone10CheckBox.Checked;

                    zone10TextBox.DataBindings.Clear();
                    zone10TextBox.DataBindings.Add("Text", currentMessage.Parameters[1], "Value");
                }
            }
        }

        /// <summary>
        /// Runs when a bound value travels from the parameter to a check box. It only acts when the
        /// target type is bool. For example, a Value of "1" becomes true and the box is ticked,
        /// while "0" becomes false. Any other string is left unchanged for the binding's own
        /// conversion.
        /// </summary>
        private void ZoneBinding_Format(object sender, ConvertEventArgs e)
        {
            if (e.DesiredType == typeof(bool))
            {
                // The value is compared by its ToString() text, so a stored value whose text is
                // "1" counts the same as the string "1".
                if (e.Value.ToString() == "1")
                {
                    e.Value = true;
                }
                else if (e.Value.ToString() == "0")
                {
                    e.Value = false;
                }
            }
        }

        /// <summary>
        /// Runs when a check box change travels back to the parameter, and only when the target
        /// type is string. Ticking the box stores "1" and clearing it stores "0". That is the exact
        /// pair ZoneBinding_Format reads, so a value written here round-trips to the same Checked
        /// state.
        /// </summary>
        private void ZoneBinding_Parse(object sender, ConvertEventArgs e)
        {
            if (e.DesiredType == typeof(string))
            {
                // The cast holds because the only binding using this handler reads Checked, which
                // is always a bool.
                if ((bool)e.Value)
                {
                    e.Value = "1";
                }
                else
                {
                    e.Value = "0";
                }
            }
        }

        /// <summary>
        /// Each zone has its own handler of this shape. A cleared check box makes its text box
        /// read-only but keeps the text, and ticking it again makes the text editable.
        /// CheckedChanged is also raised when the binding itself changes Checked, so bound updates
        /// keep the text box in step too.
        /// </summary>
        private void zone1CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            zone1TextBox.ReadOnly = !zone1CheckBox.Checked;
        }

        private void zone2CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            zone2TextBox.ReadOnly = !zone2CheckBox.Checked;
        }

        private void zone3CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            zone3TextBox.ReadOnly = !zone3CheckBox.Checked;
        }

        private void zone4CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            zone4TextBox.ReadOnly = !zone4CheckBox.Checked;
        }

        private void zone5CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            zone5TextBox.ReadOnly = !zone5CheckBox.Checked;
        }

        private void zone6CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            zone6TextBox.ReadOnly = !zone6CheckBox.Checked;
        }

        private void zone7CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            zone7TextBox.ReadOnly = !zone7CheckBox.Checked;
        }

        private void zone8CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            zone8TextBox.ReadOnly = !zone8CheckBox.Checked;
        }

        private void zone9CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            zone9TextBox.ReadOnly = !zone9CheckBox.Checked;
        }

        /// <summary>
        /// Zone 10's handler follows the same rule as the other nine and is the last pair wired in
        /// InitializeComponent.
        /// </summary>
        private void zone10CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            zone10TextBox.ReadOnly = !zone10CheckBox.Checked;
        }
    }
}
