using System.Data;

namespace GH1x00Configurator.DataStorage
{
    /// <summary>
    /// 	<para>Provides capability to save, modify and delete profiles</para>
    /// </summary>
    public interface IProfileStorage
    {
        /// <summary>
        /// 	<para>Save profile to database</para>
        /// </summary>
        /// <returns>
        /// 	<para>Returns profileId if profile was successfully saved to database otherwise throw 
        /// <see cref = "DataStorageException" /></para>
        /// </returns>
        int SaveProfile(string imei, string version, string deviceName, string phone, string emergencyBriefs,
                        string internalName, string name, string lastName);

        /// <summary>
        /// 	<para>Reads profiles from database</para>
        /// </summary>
        /// <returns>
        /// 	<para>Returns list of profiles if operation is successful otherwise throws 
        /// <see cref = "DataStorageException" /></para>
        /// </returns>
        DataTable ReadProfileList();

        /// <summary>
        /// 	<para>Reads one profile from database.</para>
        /// </summary>
        /// <returns>
        /// 	<para>Returns <see cref = "DataTable" /> if operation is successful 
        /// otherwise throws <see cref = "DataStorageException" />.</para>
        /// </returns>
        DataTable ReadProfile(int profileId);

        /// <summary>
        /// 	<para>Deletes profile.</para>
        /// </summary>
        /// <returns>
        /// 	<para>Returns true if profile was deleted otherwise returns false or throws 
        /// <see cref = "DataStorageException" /></para>
        /// </returns>
        bool DeleteProfile(int profileId);

        /// <summary>
        /// 	<para>Modifies profile.</para>
        /// </summary>
        bool ChangeProfile(int profileId, string imei, string version, string deviceName, string phone,
                           string emergencyBriefs, string name, string lastName);

        /// <summary>
        /// 	<para>Finds ProfileId if it's already exists in db.</para>
        /// </summary>
        int FindProfileIdByImei(string imei);
    }
}
