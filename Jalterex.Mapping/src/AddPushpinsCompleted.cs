/*
 * Delegate for handlers told when an asynchronous pushpin-adding operation has completed.
 */
using System.ComponentModel;

namespace Jalterex.Mapping
{
    public delegate void AddPushpinsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
}
