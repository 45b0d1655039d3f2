using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// A wizard page with a root check box over a panel of option check boxes; each option
    /// shows or hides one follow-up page.
    /// </summary>
    public class CheckPointPage : WizardPage, ICheckPointPage
    {
        protected CheckBox rootCheckBox;
        protected Label descriptionLabel;
        protected Panel itemsPanel;
        protected Label helpLabel;
        protected GroupBox groupBox1;
        protected GroupBox groupBox2;
        protected ControlsEx.HelpIcon helpIcon1;

        public CheckPointPage()
        {
        }

        public CheckPointPage(Form owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Builds the root check box and the option panel before the subclass adds its options.
        /// </summary>
        protected override void InitializePage()
        {
            base.InitializePage();

            // These controls are created here, not in the constructors, so a subclass that calls
            // base.InitializePage first finds them ready to configure.
            rootCheckBox = new CheckBox();
            descriptionLabel = new Label();
            itemsPanel = new Panel();
            helpLabel = new Label();
            groupBox1 = new GroupBox();
            groupBox2 = new GroupBox();
            helpIcon1 = new ControlsEx.HelpIcon();
            rootCheckBox.Name = "rootCheckBox";
            rootCheckBox.Dock = DockStyle.Top;
            // Forwards to the virtual hook, so subclasses react to the root check box by
            // overriding it instead of subscribing.
            rootCheckBox.CheckedChanged += delegate { OnRootCheckBoxCheckedChanged(); };
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Dock = DockStyle.Top;
            itemsPanel.Name = "itemsPanel";
            itemsPanel.Dock = DockStyle.Fill;
            helpLabel.Name = "helpLabel";
            helpLabel.Dock = DockStyle.Bottom;
            groupBox1.Name = "groupBox1";
            groupBox2.Name = "groupBox2";
            groupBox2.Dock = DockStyle.Fill;
            helpIcon1.Name = "helpIcon1";
            helpIcon1.AssociatedControl = rootCheckBox;
            helpIcon1.AssociatedHelpProvider = localizedHelpProvider;
            groupBox2.Controls.Add(itemsPanel);
            groupBox2.Controls.Add(helpIcon1);
            // Docked controls are laid out from the last one added. Adding rootCheckBox last puts
            // it at the top with descriptionLabel under it. helpLabel goes to the bottom and
            // groupBox2 fills the rest.
            basePanel.Controls.Add(groupBox2);
            basePanel.Controls.Add(helpLabel);
            basePanel.Controls.Add(descriptionLabel);
            basePanel.Controls.Add(rootCheckBox);
        }

        /// <summary>
        /// Each read builds a new list from AddPages, so changing the returned list does not change
        /// the page.
        /// </summary>
        public IList<IWizardPage> Pages
        {
            get
            {
                List<IWizardPage> pages = new List<IWizardPage>();
                AddPages(pages);
                return pages;
            }
        }

        /// <summary>
        /// Override to append follow-up pages in the order the wizard shows them. The base adds
        /// none.
        /// </summary>
        protected virtual void AddPages(IList<IWizardPage> pages)
        {
        }

        protected virtual void OnRootCheckBoxCheckedChanged()
        {
        }
    }
}
