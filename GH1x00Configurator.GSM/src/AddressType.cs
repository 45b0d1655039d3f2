/*
 * Address number types, valued 0 to 7 in declaration order.
 */
namespace GH1x00Configurator.GSM
{
    public enum AddressType
    {
        Unknown,
        International,
        National,
        Network_specific,
        Subscriber,
        Alphanumeric,
        Abbreviated,
        Reserved
    }
}
