namespace GH1x00Configurator.DataStorage
{
	using System.Data;

	/// <summary>
	/// Provides way for obtaining data from data storage.
	/// </summary>
	public interface IContactsStorage
	{
		/// <summary>
		/// The function adds a new device
		/// </summary>
		/// <returns>
		/// outputs new ContactId.
		/// </returns>
		/// <param name='imei'>
		/// Device IMEI.
		/// </param>
		/// <param name='deviceName'>
		/// Device name.
		/// </param>
		/// <param name='phone'>
		/// Phone.
		/// </param>
		/// <param name='emergencyBriefs'>
		/// Emergency briefs, embedded description of sms emergency marks.
		/// </param>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='lastName'>
		/// Last name.
		/// </param>
		int SaveContact(
			string imei, 
			string deviceName, 
			string phone, 
			string emergencyBriefs, 
			string name, 
			string lastName);
		
		
		/// <summary>
		/// The function reads the list of all contacts.
		/// </summary>
		/// <returns>
		/// outputs contact information.
		/// </returns>
		DataTable ReadContactList();

		/// <summary>
		/// Reads the contact.
		/// </summary>
		/// <returns>
		/// The contact.
		/// </returns>
		/// <param name='ContactId'>
		/// Contact identifier.
		/// </param>
		DataTable ReadContact(
			int ContactId);

		/// <summary>
		/// The function deletes contact object from storage.
		/// </summary>
		/// <param name='ContactId'>
		/// Contact identifier.
		/// </param>
		bool DeleteContact(
			int ContactId);
		
		/// <summary>
		/// The function changes values of a specific contact.
		/// </summary>
		bool ChangeContact(
			int ContactId, 
			string imei, 
			string deviceName, 
			string phone, 
			string emergencyBriefs, 
			string name,
			string lastName);  
        
		/// <summary>
		/// Finds the contact identifier by its corresponding IMEI.
		/// </summary>
		/// <param name='imei'>
		/// Device IMEI.
		/// </param>
		int FindContactIdByImei(
			string imei);

		/// <summary>
		/// Funciton Finds contact by ContactId.
		/// </summary>
		/// <returns>
		/// The contact by contact identifier.
		/// </returns>
		/// <param name='ContactId'>
		/// Contact identifier.
		/// </param>
		int FindContactByContactId(
			string ContactId);
	}
}
