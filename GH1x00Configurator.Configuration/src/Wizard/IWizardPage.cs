using System;
using System.Windows.Forms;

using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// One step of the configuration wizard. Hidden pages are skipped by Next and Back.
    /// </summary>
    public interface IWizardPage
    {
        bool IsVisible { get; set; }

        event EventHandler PageVisibilityChanged;

        Control Control { get; }

        void SetConfigMessages(ConfigMessages configMessages);

        bool ValidatePage();
    }
}
