using System;
using System.Windows.Forms;

using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.GUI.Help;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// Base of the wizard pages: a title over a panel the page fills in InitializePage, which
    /// runs from the constructor.
    /// </summary>
    public class WizardPage : UserControl, IWizardPage
    {
        private bool _isVisible = true;
        private Form _owner;

        public WizardPage()
        {
            InitializeComponent();
            InitializePage();
        }

        public WizardPage(Form owner)
        {
            _owner = owner;
            InitializeComponent();
            InitializePage();
        }

        public event EventHandler PageVisibilityChanged;

        public Form Owner
        {
            get { return _owner; }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    if (PageVisibilityChanged != null)
                        PageVisibilityChanged(this, EventArgs.Empty);
                }
            }
        }

        public Control Control
        {
            get { return this; }
        }

        protected virtual void InitializePage()
        {
        }

        public virtual void SetConfigMessages(ConfigMessages configMessages)
        {
        }

        /// <summary>
        /// A page is valid when every control on it passes its Validating check.
        /// </summary>
        public virtual bool ValidatePage()
        {
            TypedNumbers.Take(this);
            return ValidateChildren();
        }

        /// <summary>
        /// Mono's binding sets Cancel from its own pull when a bound box validates, which undoes a
        /// check joined before the binding: the check is joined again, after the bindings.
        /// </summary>
        protected static void CheckAfterBindings(System.ComponentModel.CancelEventHandler check, params Control[] boxes)
        {
            foreach (Control box in boxes)
            {
                box.Validating -= check;
                box.Validating += check;
            }
        }

        protected Panel basePanel;
        protected Label titleLabel;
        protected LocalizedHelpProvider localizedHelpProvider;

        private void InitializeComponent()
        {
            this.basePanel = new System.Windows.Forms.Panel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.localizedHelpProvider = new LocalizedHelpProvider();
            this.SuspendLayout();
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.Name = "titleLabel";
            this.basePanel.Dock = DockStyle.Fill;
            this.basePanel.Name = "basePanel";
            this.Controls.Add(this.basePanel);
            this.Controls.Add(this.titleLabel);
            this.Name = "WizardPage";
            this.Size = new System.Drawing.Size(490, 372);
            this.ResumeLayout(false);
        }
    }
}
