namespace GH1x00Configurator.DataStorage
{
	/// <summary>
	/// Error type.
	/// </summary>
	public enum ErrorType
	{
		/// <summary>
		/// General error.
		/// </summary>
		GeneralError,
		
		/// <summary>
		/// Storage initialize error.
		/// </summary>
		StorageInitializeError,
		
		/// <summary>
		/// Storage corrupted.
		/// </summary>
		StorageCorrupted,
		
		/// <summary>
		/// Storage general error.
		/// </summary>
		StorageGeneralError,
	}
}
