/*
 * Int-backed message direction: None is 0, Received 1, Sent 2.
 */
namespace SMSMenu
{
    public enum SmsMessageType : int
    {
        None,
        Received,
        Sent,
    }
}
