namespace GH1x00Configurator.DataStorage
{
    using System;
    using System.Data;

	/// <summary>
	/// Provides way for obtaining data from data storage.
	/// </summary>
	public interface IAGPSStorage
	{
		/// <summary>
		/// The function adds a new AGPS item to storage
		/// </summary>
		/// <param name="imei">
		/// Device IMEI.
		/// </param>
		/// <param name="lastUpdate">
		/// Last update.
		/// </param>
		/// <returns>
		/// outputs new AGPS ID.
		/// </returns>
		int SaveAGPSUpdate(
            string imei,
			System.DateTime lastUpdate);
		
		/// <summary>
		/// The function reads AGPS update List from storage.
		/// </summary>
		/// <returns>
		/// outputs all AGPS update information from storage.
		/// </returns>
		DataTable ReadAGPSUpdatetList();

		/// <summary>
		/// Reads the AGPS item info from storage.
		/// </summary>
		/// <returns>
		/// The AGPS item.
		/// </returns>
		/// <param name='AGPSId'>
		/// AGPS identifier.
		/// </param>
		DataTable ReadAGPSItem(
			int AGPSId);

		/// <summary>
		/// Deletes the AGPS id object from storage.
		/// </summary>
		/// <returns>
		/// TRUE on success, otherwise FALSE.
		/// </returns>
		/// <param name='AGPSId'>
		/// AGPS identifier.
		/// </param>
		bool DeleteAGPSItem(
			int AGPSId);
		
		/// <summary>
		/// Changes the AGPS item.
		/// </summary>
		/// <returns>
		/// TRUE on success, otherwise FALSE.
		/// </returns>
		/// <param name='AGPSId'>
		/// AGPS id.
		/// </param>
		/// <param name='imei'>
		/// Device IMEI.
		/// </param>
		/// <param name='lastUpdate'>
		/// Last update.
		/// </param>
		bool ChangeAGPSItem(
			int AGPSId, 
            string imei,
			System.DateTime lastUpdate);

		/// <summary>
		/// Finds the AGPS update identifier by its corresponding IMEI.
		/// </summary>
		/// <returns>
		/// The AGPS update identifier.
		/// </returns>
		/// <param name='imei'>
		/// Device IMEI.
		/// </param>
		int FindAGPSUpdateIdByImei(
			string imei); 	
	}
}
