/*
 * Signature for EnableOperationChanged handlers, which receive the sender and the new enabled
 * state.
 */
namespace GH1x00Configurator.Mapping.GUI
{
    public delegate void EnabledChangedHandler(object sender, EnabledChangedEventArgs e);
}
