namespace GH1x00Configurator.GPS
{
    /// <summary>
    /// Track logs the device keeps; the value is the number of the log file (log.00N).
    /// </summary>
    public enum LogType
    {
        EventPoints = 0,
        PeriodicalPoints = 1,
        AlarmPoints = 2,
        AllPoints = 3
    }
}
