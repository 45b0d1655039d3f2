/*
 * Declares a callback that receives one caller-supplied state object and returns nothing.
 */
namespace GH1x00Configurator.Common.Events
{
    public delegate void EventHandlingDelegate(object userState);
}
