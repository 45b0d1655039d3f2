/*
 * Completion and progress delegates for track log filtering; the progress one takes no sender.
 */
using System.ComponentModel;

namespace GH1x00Configurator.Common.TrackLog.Data
{
    public delegate void TrackLogFilterCompletedEventHandler(object sender, TrackLogFilteringCompletedEventArgs e);

    public delegate void TrackLogFilterProgressChangedEventHandler(ProgressChangedEventArgs e);
}
