/*
 * Handler signature receiving the sender and the ConfigMessages of a current configuration.
 */
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Common.Plugins
{
    public delegate void RecivedCurrConfigEventHandler(object sender, ConfigMessages configMessages);
}
