using System;
using System.ComponentModel;

namespace TracksLogsMenu
{
    /// <summary>
    /// Runs an ITrackStorageReader on a worker thread and raises Completed on the thread that
    /// started it.
    /// </summary>
    public class TrackStorageReaderContext
    {
        public event EventHandler<TrackStorageReadingCompletedEventArgs> Completed;

        public void ReadAsync(ITrackStorageReader reader)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => e.Result = reader.ReadFromStorage();
            // BackgroundWorker raises this on the starting thread only when that thread has a
            // synchronization context, so start it from the UI thread.
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // A read that throws gives an empty TrackData. The exception is dropped, and
                // Completed still fires.
                TrackData data = e.Error == null ? (TrackData)e.Result : new TrackData();
                if (Completed != null)
                {
                    Completed(this, new TrackStorageReadingCompletedEventArgs(data.Header, data.DataSet));
                }
                ((BackgroundWorker)sender).Dispose();
            };
            worker.RunWorkerAsync();
        }
    }
}
