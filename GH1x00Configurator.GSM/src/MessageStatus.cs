/*
 * Message statuses. None is -1, so REC_UNREAD is 0 and ALL is 4.
 */
namespace GH1x00Configurator.GSM
{
    public enum MessageStatus
    {
        None = -1,
        REC_UNREAD,
        REC_READ,
        STO_UNSENT,
        STO_SENT,
        ALL
    }
}
