/*
 * Int-backed message direction: None is 0, Sent 1, Received 2.
 */
namespace SMSMenu
{
    public enum MessageType : int
    {
        None,
        Sent,
        Received,
    }
}
