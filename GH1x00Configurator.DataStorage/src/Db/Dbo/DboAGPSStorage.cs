using System;
using System.Data;
using System.Data.SqlServerCe;

namespace GH1x00Configurator.DataStorage.Db.Dbo
{
	/// <summary>
	/// Класс DboAGPSStorage представляет собой объект взаимодействия 
	/// функций хранения данных с объектами доступа к данным
	/// </summary>
	internal sealed class DboAGPSStorage : IAGPSStorage
	{
		#region IAGPSStorage Members

		/// <summary>
		/// Посылает запрос на сохранение AGPS в БД
		/// </summary>
		/// <param name="imei">IMEI устройства</param>
		/// <param name="lastUpdate">Время обновления AGPS</param>
		/// <returns>Код добавленной записи   
		/// или -1 - если запись не добавлена</returns>
		/// <exception cref="DataStorageException"></exception>
		public int SaveAGPSUpdate(string imei, DateTime lastUpdate)
		{
			try
			{
				// Returns -1 when no row was inserted, and the new record's id otherwise.
				return new DboAGPS().Insert(imei, lastUpdate);
			}
			catch (Exception ex)
			{
				// Database errors map to StorageGeneralError and anything else to GeneralError;
				// the original exception is kept as the inner one either way.
				if (ex is SqlCeException)
					throw new DataStorageException(ErrorType.StorageGeneralError, "Save AGPS update", ex);

				throw new DataStorageException(ErrorType.GeneralError, "Save AGPS update", ex);
			}
		}

		/// <summary>
		/// Читает список всех обновлений AGPS из БД
		/// </summary>
		/// <returns>список всех обновлений AGPS, считанных из БД</returns>
		/// <exception cref="DataStorageException"></exception>
		public DataTable ReadAGPSUpdatetList()
		{
			if (DbLayer.Logger.IsDebugEnabled)
				DbLayer.Logger.Debug("DboAGPSStorage.ReadAGPSUpdatetList()");
			try
			{
				// Returns every AGPS row; an empty table when there are none.
				return new DboAGPS().ReadList();
			}
			catch (Exception ex)
			{
				if (ex is SqlCeException)
					throw new DataStorageException(ErrorType.StorageGeneralError, "Read AGPS update", ex);

				throw new DataStorageException(ErrorType.GeneralError, "Read AGPS update", ex);
			}
		}

		/// <summary>
		/// Читает данные об AGPS из БД
		/// </summary>
		/// <param name="AGPSId">код AGPSId, по которому необходимо произвести чтение информации из БД</param>
		/// <returns>информация об AGPS, считанная из БД</returns>
		/// <exception cref="DataStorageException"></exception>
		public DataTable ReadAGPSItem(int AGPSId)
		{
			if (DbLayer.Logger.IsDebugEnabled)
				DbLayer.Logger.DebugFormat("DboAGPSStorage.ReadAGPSItem(). Parameters: AGPSId={0}", AGPSId);
			try
			{
				return new DboAGPS().ReadItem(AGPSId);
			}
			catch (Exception ex)
			{
				if (ex is SqlCeException)
					throw new DataStorageException(ErrorType.StorageGeneralError, "Read AGPS item", ex);

				throw new DataStorageException(ErrorType.GeneralError, "Read AGPS item", ex);
			}
		}

		/// <summary>
		/// Удаляет информацию об AGPS из БД
		/// </summary>
		/// <param name="AGPSId">код AGPS, 
		/// который необходимо удалить из БД</param>
		/// <returns>true - в случае успешного удаления из БД</returns>
		/// <exception cref="DataStorageException"></exception>
		public bool DeleteAGPSItem(int AGPSId)
		{
			if (DbLayer.Logger.IsDebugEnabled)
				DbLayer.Logger.DebugFormat("DboAGPSStorage.DeleteAGPSItem(). Parameters: AGPSId={0}", AGPSId);
			try
			{
				// Returns false, not an error, when no record has this id.
				return new DboAGPS().Delete(AGPSId);
			}
			catch (Exception ex)
			{
				if (ex is SqlCeException)
					throw new DataStorageException(ErrorType.StorageGeneralError, "Delete AGPS item", ex);

				throw new DataStorageException(ErrorType.GeneralError, "Delete AGPS item", ex);
			}
		}

		/// <summary>
		/// Изменяет информацию об AGPS в БД
		/// </summary>
		/// <param name="AGPSId">код AGPS, 
		/// который необходимо изменить в БД</param>
		/// <param name="imei">IMEI устройства</param>
		/// <param name="lastUpdate">Время обновления AGPS</param>
		/// <returns>true - в случае успешного изменения в БД</returns>
		/// <exception cref="DataStorageException"></exception>
		public bool ChangeAGPSItem(int AGPSId, string imei, DateTime lastUpdate)
		{
			if (DbLayer.Logger.IsDebugEnabled)
				DbLayer.Logger.DebugFormat("DboAGPSStorage.ChangeContact(). Parameters: AGPSId={0}, IMEI={1}, LastUpdate={2}", AGPSId, imei, lastUpdate);
			try
			{
				// A null imei updates only the time and keeps the stored IMEI.
				return new DboAGPS().Update(AGPSId, imei, lastUpdate);
			}
			catch (Exception ex)
			{
				if (ex is SqlCeException)
					throw new DataStorageException(ErrorType.StorageGeneralError, "Change AGPS item", ex);

				throw new DataStorageException(ErrorType.GeneralError, "Change AGPS item", ex);
			}
		}

		/// <summary>
		/// Посылает запрос на поиск AGPSId по IMEI
		/// </summary>
		/// <param name="imei">IMEI устройства, по которому необходимо провести поиск</param>
		/// <returns>код AGPSId, считанный из БД</returns>
		/// <exception cref="DataStorageException"></exception>
		public int FindAGPSUpdateIdByImei(string imei)
		{
			try
			{
				// Returns 0 when no record has this IMEI, not -1 as SaveAGPSUpdate uses for
				// failure.
				return new DboAGPS().FindAGPSUpdateIdByImei(imei);
			}
			catch (Exception ex)
			{
				if (ex is SqlCeException)
					throw new DataStorageException(ErrorType.StorageGeneralError, "Find AGPSId by IMEI", ex);

				throw new DataStorageException(ErrorType.GeneralError, "Find AGPSId by IMEI", ex);
			}
		}

		#endregion
	}
}
