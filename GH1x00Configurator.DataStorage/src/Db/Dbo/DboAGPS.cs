using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Text;

namespace GH1x00Configurator.DataStorage.Db.Dbo
{
	/// <summary>
	/// Класс DboAGPS содержит методы для обращения к таблице AGPS базы данных
	/// </summary>
	internal sealed class DboAGPS : DboCrudObject
	{
		#region Constructors declarations

		/// <summary>
		/// Конструктор класса
		/// </summary>
		public DboAGPS()
			: base("AGPS")
		{
		}

		#endregion

		/// <summary>
		/// Добавляет данные о выполненном обновлении AGPS в таблицу AGPS
		/// </summary>
		/// <returns>Возвращает код добавленной записи, 
		/// если запись не добавлена, возвращает -1</returns>
		public int Insert(string imei, DateTime lastUpdate)
		{
			try
			{
				int agpsid = -1;
				using (ConnectionProxy conn = GetConnectionProxy())
				{
					conn.Open();

					using (TransactionProxy tp = GetTransactionProxy((SqlCeConnection)conn))
					{
						using (SqlCeCommand cmd = ((SqlCeConnection)conn).CreateCommand())
						{
							cmd.Transaction = (SqlCeTransaction)tp;
							cmd.CommandText = "INSERT INTO AGPS(IMEI, LastUpdate) VALUES(@IMEI, @LastUpdate)";
							cmd.Parameters.Add("@IMEI", SqlDbType.NVarChar, 50, "IMEI").Value = imei;
							cmd.Parameters.Add("@LastUpdate", SqlDbType.DateTime, 0, "LastUpdate").Value = lastUpdate;
							// The identity query runs on the same connection and transaction as
							// the insert, so SELECT @@IDENTITY returns the key this insert
							// created.
							using (SqlCeCommand cmdIdentity = ((SqlCeConnection)conn).CreateCommand())
							{
								cmdIdentity.CommandText = "SELECT @@IDENTITY";
								cmdIdentity.Transaction = (SqlCeTransaction)tp;
								// Commits only when a row was written; otherwise rolls back and
								// the method returns -1.
								if (cmd.ExecuteNonQuery() > 0)
								{
									agpsid = Convert.ToInt32(cmdIdentity.ExecuteScalar(), CultureInfo.InvariantCulture);
									tp.Commit();
								}
								else
								{
									tp.Rollback();
								}
							}
						}
					}

					conn.Close();
				}

				return agpsid;
			}
			catch (SqlCeException ex)
			{
				DbLayer.Logger.Error("DboAGPS.Insert()", ex);
				throw;
			}
		}

		/// <summary>
		/// Читает список данных AGPS из БД
		/// </summary>
		/// <returns>список AGPS, считанных из БД</returns>
		public DataTable ReadList()
		{
			try
			{
				DataTable table = new DataTable("AGPS");
				table.Locale = CultureInfo.InvariantCulture;
				using (ConnectionProxy conn = GetConnectionProxy())
				{
					conn.Open();

					// Unlike the other methods this read sets no transaction, so it is not joined
					// to an outer one.
					using (SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM AGPS", (SqlCeConnection)conn))
					{
						da.Fill(table);
					}

					conn.Close();
				}
				return table;
			}
			catch (SqlCeException ex)
			{
				DbLayer.Logger.Error("DboAGPS.ReadList()", ex);
				throw;
			}
		}

		/// <summary>
		/// Читает данные AGPS из БД
		/// </summary>
		/// <param name="AGPSId">код AGPSId обновления AGPS,
		/// по которому необходимо произвести чтение информации из БД</param>
		/// <returns>данные о указанном AGPS, считанные из БД</returns>
		public DataTable ReadItem(int AGPSId)
		{
			try
			{
				DataTable table = new DataTable("AGPSitem");
				table.Locale = CultureInfo.InvariantCulture;
				using (ConnectionProxy conn = GetConnectionProxy())
				{
					conn.Open();

					using (SqlCeCommand cmd = ((SqlCeConnection)conn).CreateCommand())
					{
						// Returns an empty table, not an error, when no row has this id.
						cmd.CommandText = "SELECT * FROM AGPS WHERE AGPSId = @AGPSId";
						cmd.Parameters.Add("@AGPSId", SqlDbType.Int, 4, "AGPSId").Value = AGPSId;

						using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
						{
							da.Fill(table);
						}
					}
					conn.Close();
				}
				return table;
			}
			catch (SqlCeException ex)
			{
				DbLayer.Logger.Error("DboAGPS.ReadItem()", ex);
				throw;
			}
		}

		/// <summary>
		/// Удаляет информацию об AGPS из таблицы AGPS
		/// </summary>
		/// <returns>Возвращает true в случае успешного удаления записи. 
		/// Если запись не удалена - false</returns>
		public bool Delete(int AGPSId)
		{
			try
			{
				bool success = false;

				using (ConnectionProxy conn = GetConnectionProxy())
				{
					conn.Open();

					using (SqlCeCommand cmd = ((SqlCeConnection)conn).CreateCommand())
					{
						if (IsInOuterTransaction)
							cmd.Transaction = GetDatabaseTransaction();

						cmd.CommandText = "DELETE FROM AGPS WHERE AGPSId = @AGPSId";
						cmd.Parameters.Add("@AGPSId", SqlDbType.Int, 4, "AGPSId").Value = AGPSId;
						// True only if at least one row was deleted; an id that does not exist
						// gives false, not an exception.
						if (cmd.ExecuteNonQuery() > 0)
						{
							success = true;
						}
					}

					conn.Close();
				}

				return success;
			}
			catch (SqlCeException ex)
			{
				DbLayer.Logger.Error("DboAGPS.Delete()", ex);
				throw;
			}
		}

		/// <summary>
		/// Изменяет информацию об AGPS
		/// </summary>
		/// <returns>Возвращает true в случае успешного изменения записи. 
		/// Если запись не изменена - false</returns>
		public bool Update(int AGPSId, string imei, DateTime lastUpdate)
		{
			try
			{
				bool success = false;

				using (ConnectionProxy conn = GetConnectionProxy())
				{
					conn.Open();

					using (SqlCeCommand cmd = ((SqlCeConnection)conn).CreateCommand())
					{
						if (IsInOuterTransaction)
							cmd.Transaction = GetDatabaseTransaction();

						StringBuilder sqlText = new StringBuilder();
						// A null imei leaves the IMEI column unchanged; only LastUpdate is always
						// written.
						if (imei != null)
							sqlText.Append("IMEI = @IMEI");
						// LastUpdate always follows, so the separator is needed whenever the IMEI
						// part was added. For example, with an imei: "UPDATE AGPS SET IMEI =
						// @IMEI, LastUpdate = @LastUpdate WHERE AGPSId = @AGPSId".
						if (sqlText.Length > 0)
							sqlText.Append(", ");
						sqlText.Append("LastUpdate = @LastUpdate");
						sqlText.Insert(0, "UPDATE AGPS SET ");
						sqlText.Append(" WHERE AGPSId = @AGPSId");
						cmd.CommandText = sqlText.ToString();
						// The parameter is added under the same condition as its SQL text, so the
						// command never carries an unused or missing @IMEI.
						if (imei != null)
							cmd.Parameters.Add("@IMEI", SqlDbType.NVarChar, 50, "IMEI").Value = imei;
						cmd.Parameters.Add("@LastUpdate", SqlDbType.DateTime, 0, "LastUpdate").Value = lastUpdate;
						cmd.Parameters.Add("@AGPSId", SqlDbType.Int, 4, "AGPSId").Value = AGPSId;
						if (cmd.ExecuteNonQuery() > 0)
						{
							success = true;
						}
					}

					conn.Close();
				}

				return success;
			}
			catch (SqlCeException ex)
			{
				DbLayer.Logger.Error("DboAGPS.Update()", ex);
				throw;
			}
		}

		/// <summary>
		/// Читает AGPSId из БД по IMEI
		/// </summary>
		/// <param name="imei">IMEI устройства, по которому необходимо получить AGPSId</param>
		/// <returns></returns>
		public int FindAGPSUpdateIdByImei(string imei)
		{
			try
			{
				int agpsUpdateId = -1;
				using (ConnectionProxy conn = GetConnectionProxy())
				{
					conn.Open();

					using (SqlCeCommand cmd = ((SqlCeConnection)conn).CreateCommand())
					{
						if (IsInOuterTransaction)
							cmd.Transaction = GetDatabaseTransaction();

						cmd.CommandText = "SELECT AGPSId FROM AGPS WHERE IMEI = @IMEI";
						// The size here is 16, while Insert and Update declare 50 for the same
						// column.
						cmd.Parameters.Add("@IMEI", SqlDbType.NVarChar, 16, "IMEI").Value = imei;
						// ExecuteScalar returns null when no row matches, and Convert.ToInt32
						// turns null into 0, so 0 here means not found and the initial -1 is
						// always overwritten. With duplicate IMEIs only the first row's id is
						// returned.
						agpsUpdateId = Convert.ToInt32(cmd.ExecuteScalar());
					}

					conn.Close();
				}

				return agpsUpdateId;
			}
			catch (SqlCeException ex)
			{
				DbLayer.Logger.Error("DboAGPS.FindAGPSUpdateIdByImei()", ex);
				throw;
			}
		}
	}
}
