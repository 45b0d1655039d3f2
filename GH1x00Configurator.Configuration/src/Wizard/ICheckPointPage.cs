using System.Collections.Generic;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// A wizard page that brings follow-up pages; the wizard puts them into its sequence.
    /// </summary>
    public interface ICheckPointPage
    {
        IList<IWizardPage> Pages { get; }
    }
}
