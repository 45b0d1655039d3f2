namespace TracksLogsMenu
{
    /// <summary>
    /// Reads a track from the log storage.
    /// </summary>
    public interface ITrackStorageReader
    {
        TrackData ReadFromStorage();
    }
}
