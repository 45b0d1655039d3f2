using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// A page that edits one configuration message: it shows the message it is given and builds
    /// it back from what the user set.
    /// </summary>
    public interface IConfigControl : IConfigBase
    {
        void Initialize(ConfigMessage configMessage);

        ConfigMessage GetMessage();

        void ClearChanges();
    }
}
