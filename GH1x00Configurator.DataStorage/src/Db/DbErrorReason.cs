namespace GH1x00Configurator.DataStorage.Db
{
    /// <summary>
    /// The db error reason.
    /// </summary>
    internal enum DbErrorReason
    {
        /// <summary>
        /// The unknown.
        /// </summary>
        Unknown, 
        
        /// <summary>
        /// The create db error.
        /// </summary>
        CreateDbError, 
        
        /// <summary>
        /// The db corrupted.
        /// </summary>
        DbCorrupted
    }
}
