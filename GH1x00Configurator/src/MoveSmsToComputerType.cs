/*
 * Three modes for moving SMS to the computer: none, ask, all.
 */
namespace GH1x00Configurator
{
    public enum MoveSmsToComputerType
    {
        None,
        Ask,
        All
    }
}
