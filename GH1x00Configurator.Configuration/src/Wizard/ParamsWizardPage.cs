using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// A wizard page that edits the parameters of one message of the configuration; on Next the
    /// edited values are written into that message.
    /// </summary>
    public class ParamsWizardPage : WizardPage
    {
        private IConfigControl _group;
        private ConfigMessage _message;
        private ConfigMessageType _type;

        public ParamsWizardPage()
        {
        }

        public ParamsWizardPage(Form owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Sets the title, the message the page edits and the names of its parameters; called from
        /// the subclass's InitializePage.
        /// </summary>
        protected void SetupPage(string title, ConfigMessageType type, string code, params string[] parameterNames)
        {
            SetupPage(title, type, new ParamsGroupUserControl(type, code, title, parameterNames));
        }

        /// <summary>
        /// Sets the title, the message the page edits and the editor that shows it.
        /// </summary>
        protected void SetupPage(string title, ConfigMessageType type, UserControl editor)
        {
            _type = type;
            titleLabel.Text = title;
            _group = (IConfigControl)editor;
            editor.Dock = DockStyle.Fill;
            basePanel.Controls.Add(editor);
        }

        public override void SetConfigMessages(ConfigMessages configMessages)
        {
            base.SetConfigMessages(configMessages);

            _message = configMessages.FindFirstByType(_type);
            _group.Initialize(_message);
        }

        public override bool ValidatePage()
        {
            if (_message != null)
            {
                ConfigMessage edited = _group.GetMessage();
                for (int i = 0; i < _message.Parameters.Count && i < edited.Parameters.Count; i++)
                {
                    _message.Parameters[i].Value = edited.Parameters[i].Value;
                }
            }
            return base.ValidatePage();
        }
    }
}
