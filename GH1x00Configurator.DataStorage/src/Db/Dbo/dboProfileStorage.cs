/*
 * Stores, reads, changes and deletes device profiles by handing each call to a new DboProfile
 * object and returning its result unchanged. Each public method except FindProfileIdByImei first
 * writes its arguments to the debug log. Any exception from the database layer is rethrown as a
 * DataStorageException that keeps the original as its inner exception. The class has no fields and
 * each call makes its own DboProfile, so the methods can be called in any order.
 */
using System;
using System.Data.SqlServerCe;

namespace GH1x00Configurator.DataStorage.Db.Dbo
{
    /// <summary>
    /// Because the class is internal, code outside this assembly can reach it only through
    /// IProfileStorage.
    /// </summary>
    internal sealed class DboProfileStorage : IProfileStorage
    {
        public DboProfileStorage()
        {
        }

        public int SaveProfile(string imei, string version, string deviceName, string phone, string emergencyBriefs,
                               string internalName, string name, string lastName)
        {
            // The IsDebugEnabled guard skips building the eight-argument message when debug
            // logging is off.
            if (DbLayer.Logger.IsDebugEnabled)
            {
                DbLayer.Logger.DebugFormat(
                    "DboProfileStorage.SaveProfile(). Parameters: imei={0}, version={1}, deviceName={2}, phone={3}, emergencyBriefs={4}, internalName={5}, name={6}, lastName={7}",
                    imei, version, deviceName, phone, emergencyBriefs, internalName, name, lastName);
            }

            try
            {
                // The DboProfile is created inside the try, so a failure while constructing it is
                // wrapped the same way as a failure during Insert.
                return new DboProfile().Insert(imei, version, deviceName, phone, emergencyBriefs, internalName, name,
                                               lastName);
            }
            catch (Exception exception)
            {
                // A SqlCeException is reported as StorageGeneralError and any other exception as
                // GeneralError; both carry the same operation text, so callers tell them apart
                // only by ErrorType.
                if (exception is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Save profile", exception);
                }

                throw new DataStorageException(ErrorType.GeneralError, "Save profile", exception);
            }
        }

        public System.Data.DataTable ReadProfileList()
        {
            if (DbLayer.Logger.IsDebugEnabled)
            {
                DbLayer.Logger.Debug("DboProfileStorage.ReadProfileList()");
            }

            try
            {
                // The DataTable from ReadList is passed back as is, with no filtering or copying
                // here.
                return new DboProfile().ReadList();
            }
            catch (Exception exception)
            {
                if (exception is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Read profiles", exception);
                }

                throw new DataStorageException(ErrorType.GeneralError, "Read profiles", exception);
            }
        }

        public System.Data.DataTable ReadProfile(int profileId)
        {
            if (DbLayer.Logger.IsDebugEnabled)
            {
                DbLayer.Logger.DebugFormat("DboProfileStorage.ReadProfile(). Parameters: profileId={0}", profileId);
            }

            try
            {
                // profileId is forwarded without any range check, so what an unknown or negative
                // id returns is decided by ReadItem.
                return new DboProfile().ReadItem(profileId);
            }
            catch (Exception exception)
            {
                if (exception is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Read profile", exception);
                }

                throw new DataStorageException(ErrorType.GeneralError, "Read profile", exception);
            }
        }

        public bool DeleteProfile(int profileId)
        {
            if (DbLayer.Logger.IsDebugEnabled)
            {
                DbLayer.Logger.DebugFormat("DboProfileStorage.DeleteProfile(). Parameters: profileId={0}", profileId);
            }

            try
            {
                // A false result from Delete reaches the caller unchanged; only exceptions are
                // converted.
                return new DboProfile().Delete(profileId);
            }
            catch (Exception exception)
            {
                if (exception is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Delete profile", exception);
                }

                throw new DataStorageException(ErrorType.GeneralError, "Delete profile", exception);
            }
        }

        /// <summary>
        /// Unlike SaveProfile, this method takes no internalName, so that value cannot be changed
        /// through this path.
        /// </summary>
        public bool ChangeProfile(int profileId, string imei, string version, string deviceName, string phone,
                                  string emergencyBriefs, string name, string lastName)
        {
            if (DbLayer.Logger.IsDebugEnabled)
            {
                DbLayer.Logger.DebugFormat(
                    "DboProfileStorage.ChangeProfile(). Parameters: profileId={0}, imei={1}, version={2}, deviceName={3}, phone={4}, emergencyBriefs={5}, name={6}, lastName={7}",
                    profileId, imei, version, deviceName, phone, emergencyBriefs, name, lastName);
            }

            // Returns false without touching the database only when imei, version, deviceName,
            // phone, emergencyBriefs, name and lastName are all null.
            if (imei == null && version == null && deviceName == null && phone == null && emergencyBriefs == null &&
                name == null && lastName == null)
            {
                return false;
            }

            // The guard passes as soon as any one value is non-null. For example, ChangeProfile(5,
            // null, null, null, null, null, null, "Smith") reaches Update with six null values and
            // lastName set to "Smith".
            try
            {
                return new DboProfile().Update(profileId, imei, version, deviceName, phone, emergencyBriefs, name,
                                               lastName);
            }
            catch (Exception exception)
            {
                if (exception is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Change profile", exception);
                }

                throw new DataStorageException(ErrorType.GeneralError, "Change profile", exception);
            }
        }

        /// <summary>
        /// This method writes no debug entry, but it wraps failures in the same way as the others,
        /// using the text "Find ProfileId by IMEI".
        /// </summary>
        public int FindProfileIdByImei(string imei)
        {
            try
            {
                return new DboProfile().FindProfileIdByImei(imei);
            }
            catch (Exception exception)
            {
                if (exception is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Find ProfileId by IMEI", exception);
                }

                throw new DataStorageException(ErrorType.GeneralError, "Find ProfileId by IMEI", exception);
            }
        }
    }
}
