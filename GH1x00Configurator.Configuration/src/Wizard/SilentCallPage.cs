/*
 * The wizard page that shows the silent-call switch and five phone numbers, bound directly to
 * parameters of the configuration messages. Controls are built in InitializePage rather than in
 * the constructors, so SetConfigMessages expects InitializePage to have run first. Each number box
 * is checked before focus leaves it, and accepted edits are written back into the bound parameter
 * values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    public partial class SilentCallPage : WizardPage
    {
        #region constructors

        public SilentCallPage()
        {
        }

        public SilentCallPage(Form owner)
            : base(owner)
        {
        }

        #endregion

        #region overrides

        protected override void InitializePage()
        {
            base.InitializePage();
            InitializeComponent();

            // The combo lists the items of Util.OnOffBindingSource, showing Name and using Id as
            // SelectedValue.
            silentCallComboBox.DisplayMember = "Name";
            silentCallComboBox.ValueMember = "Id";
            silentCallComboBox.DataSource = Util.OnOffBindingSource;
        }

        public override void SetConfigMessages(ConfigMessages configMessages)
        {
            base.SetConfigMessages(configMessages);

            ConfigMessage silentCallMessage = configMessages.FindFirstByType(ConfigMessageType.SilentCall);
            // Binding is skipped unless the message has exactly one parameter; in that case any
            // earlier binding stays.
            if (silentCallMessage != null && silentCallMessage.Parameters.Count == 1)
            {
                // Adding a second binding for the same property throws, so earlier bindings are
                // cleared before each rebind.
                silentCallComboBox.DataBindings.Clear();
                silentCallComboBox.DataBindings.Add("SelectedValue", silentCallMessage.Parameters[0], "Value");
            }

            ConfigMessage numbersMessage = configMessages.FindFirstByType(ConfigMessageType.CIA);
            // Only a message with exactly six parameters is bound: parameters 1 to 5 go to the
            // five boxes, and parameter 0 is left unbound.
            if (numbersMessage != null && numbersMessage.Parameters.Count == 6)
            {
                num1TextBox.DataBindings.Clear();
                num1TextBox.DataBindings.Add("Text", numbersMessage.Parameters[1], "Value");
                num2TextBox.DataBindings.Clear();
                num2TextBox.DataBindings.Add("Text", numbersMessage.Parameters[2], "Value");
                num3TextBox.DataBindings.Clear();
                num3TextBox.DataBindings.Add("Text", numbersMessage.Parameters[3], "Value");
                num4TextBox.DataBindings.Clear();
                num4TextBox.DataBindings.Add("Text", numbersMessage.Parameters[4], "Value");
                num5TextBox.DataBindings.Clear();
                num5TextBox.DataBindings.Add("Text", numbersMessage.Parameters[5], "Value");
            }
        }

        #endregion

        #region event handlers

        private void numTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (!PhoneNumberValidator.IsValid(sender as TextBox, true))
            {
                phoneErrorProvider.SetIconAlignment((Control)sender, ErrorIconAlignment.MiddleRight);
                phoneErrorProvider.SetError((Control)sender, "Invalid phone number");
                // Cancelling keeps focus in the box until the number passes.
                e.Cancel = true;
            }
        }

        private void numTextBox_Validated(object sender, EventArgs e)
        {
            // This runs only after validation succeeds, and it clears the icon set by a failed
            // check.
            phoneErrorProvider.SetError((Control)sender, string.Empty);
        }

        #endregion
    }
}
