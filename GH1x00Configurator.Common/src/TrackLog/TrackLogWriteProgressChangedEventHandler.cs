/*
 * Write completion and progress delegates; completion uses AsyncCompletedEventArgs, and progress
 * omits a sender.
 */
using System.ComponentModel;
namespace GH1x00Configurator.Common.TrackLog
{
    public delegate void TrackLogWriteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void TrackLogWriteProgressChangedEventHandler(ProgressChangedEventArgs e);
}
