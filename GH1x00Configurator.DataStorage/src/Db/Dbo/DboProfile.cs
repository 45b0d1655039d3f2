/*
 * Runs inserts, partial updates, reads, deletes and IMEI lookups against the Profile table through
 * parameterized SQL Server Compact commands. Each method gets a connection proxy from the base
 * class, opens it, runs its command, closes it and returns a plain value or a DataTable. Insert
 * wraps its insert and identity query in a transaction proxy of its own. Update, Delete and
 * FindProfileIdByImei attach the transaction from GetDatabaseTransaction only when
 * IsInOuterTransaction is true, and the two read methods attach none. Each method logs a
 * SqlCeException through DbLayer.Logger and rethrows it; other exceptions pass through unlogged.
 */
namespace GH1x00Configurator.DataStorage.Db.Dbo
{
	using System;
	using System.Data.SqlServerCe;
	using System.Data;
	using System.Globalization;
	using System.Text;

	/// <summary>
	/// Provides DB operations for Profile table.
	/// </summary>
	internal sealed class DboProfile : DboCrudObject
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DboProfile"/> class.
		/// </summary>
		public DboProfile()
			: base("Profile")
		{
		}

		/// <summary>
		/// Creates new row in the table and returns its identity value if successful.
		/// </summary>
		/// <returns>Identity value of the new row if successful; otherwise -1.</returns>
		public int Insert(string imei, string version, string deviceName, string phone, string emergencyBriefs,
			string internalName, string name, string lastName)
		{
			try
			{
				// Stays -1 when the insert affects no rows, in which case the transaction is
				// rolled back and no identity is read.
				int result = -1;

				using (ConnectionProxy cn = GetConnectionProxy())
				{
					cn.Open();
					using (TransactionProxy tran = GetTransactionProxy(cn))
					{
						using (SqlCeCommand cmd = cn.CreateCommand())
						{
							// The insert and the identity query both join tran, so SELECT
							// @@IDENTITY runs inside the same transaction, before Commit.
							cmd.Transaction = tran;

							cmd.CommandText = "INSERT INTO Profile(DeviceName, Name, LastName, Imei, " +
							                  "Phone, Version, EmergencyBriefs, InternalName, Created) VALUES(@DeviceName, @Name, " +
							                  "@LastName, @Imei, @Phone, @Version, @EmergencyBriefs, @InternalName, @Created)";

							cmd.Parameters.Add("@DeviceName", SqlDbType.NVarChar, 50, "DeviceName").Value = deviceName;
							cmd.Parameters.Add("@Name", SqlDbType.NVarChar, 50, "Name").Value = name;
							cmd.Parameters.Add("@LastName", SqlDbType.NVarChar, 50, "LastName").Value = lastName;
							// Imei, Phone, Version and EmergencyBriefs store NULL for both null
							// and empty input, so imei "" is written as a NULL column. DeviceName,
							// Name, LastName and InternalName are passed through as given.
							cmd.Parameters.Add("@Imei", SqlDbType.NVarChar, 16, "Imei").Value =
								string.IsNullOrEmpty(imei) ? (object) DBNull.Value : imei;
							cmd.Parameters.Add("@Phone", SqlDbType.NVarChar, 16, "Phone").Value =
								string.IsNullOrEmpty(phone) ? (object) DBNull.Value : phone;
							cmd.Parameters.Add("@Version", SqlDbType.NVarChar, 16, "Version").Value =
								string.IsNullOrEmpty(version) ? (object) DBNull.Value : version;
							cmd.Parameters.Add(new SqlCeParameter("@EmergencyBriefs", SqlDbType.NChar) { SourceColumn = "EmergencyBriefs" }).Value = 
								string.IsNullOrEmpty(emergencyBriefs) ? (object) DBNull.Value : emergencyBriefs;
							cmd.Parameters.Add("@InternalName", SqlDbType.NVarChar, 40, "InternalName").Value = internalName;
							// The creation time is the local clock at the moment the command is
							// built; callers cannot supply it.
							cmd.Parameters.Add("@Created", SqlDbType.DateTime, 0, "Created").Value = DateTime.Now;


							using (SqlCeCommand cmdIdentity = cn.CreateCommand())
							{
								cmdIdentity.CommandText = "SELECT @@IDENTITY";
								cmdIdentity.Transaction = tran;

								// The identity is read and the transaction committed only when
								// ExecuteNonQuery reports at least one affected row. For example,
								// a new row with identity 42 gives result 42.
								if (cmd.ExecuteNonQuery() > 0)
								{
									result = Convert.ToInt32(cmdIdentity.ExecuteScalar(), CultureInfo.InvariantCulture);
									tran.Commit();
								}
								else
								{
									tran.Rollback();
								}
							}
						}
					}

					cn.Close();
				}

				return result;
			}
			catch (SqlCeException ex)
			{
				// The method name is logged as the message, and the bare throw keeps the caller's
				// original SqlCeException and its stack trace.
				DbLayer.Logger.Error("DboProfile.Insert()", ex);
				throw;
			}
		}

		/// <summary>
		/// Updates row if successful.
		/// </summary>
		public bool Update(int profileId, string imei, string version, string deviceName, string phone, string emergencyBriefs, string name, string lastName)
		{
			try
			{
				bool result = false;

				using (ConnectionProxy cn = GetConnectionProxy())
				{
					cn.Open();
					using (SqlCeCommand cmd = cn.CreateCommand())
					{

						// Outside an outer transaction the command runs without an explicit
						// transaction, so the update takes effect on its own.
						if (IsInOuterTransaction)
						{
							cmd.Transaction = GetDatabaseTransaction();
						}


						// The SET list holds only the columns whose argument is non-null, so null
						// means leave unchanged. An empty string is non-null and is written as-is,
						// unlike Insert, which turns it into NULL. For example, version "1.2" and
						// phone "", with the rest null, gives "UPDATE Profile SET Version =
						// @Version, Phone = @Phone WHERE ProfileId = @ProfileId".
						var sb = new StringBuilder();

						if (imei != null)
						{
							sb.Append("Imei = @Imei");
						}

						if (version != null)
						{
							// A separator is added only when a clause is already in the buffer, so
							// the first clause present never gets a leading comma.
							if (sb.Length > 0)
							{
								sb.Append(", ");
							}
							sb.Append("Version = @Version");
						}

						if (deviceName != null)
						{
							if (sb.Length > 0)
							{
								sb.Append(", ");
							}
							sb.Append("DeviceName = @DeviceName");
						}


						if (name != null)
						{
							if (sb.Length > 0)
							{
								sb.Append(", ");
							}
							sb.Append("Name = @Name");
						}


						if (lastName != null)
						{
							if (sb.Length > 0)
							{
								sb.Append(", ");
							}
							sb.Append("LastName = @LastName");
						}


						if (phone != null)
						{
							if (sb.Length > 0)
							{
								sb.Append(", ");
							}
							sb.Append("Phone = @Phone");
						}

						if (emergencyBriefs != null)
						{
							if (sb.Length > 0)
							{
								sb.Append(", ");
							}
							sb.Append("EmergencyBriefs = @EmergencyBriefs");
						}

						// The prefix is inserted after the list is built, so the comma checks
						// above see only the column clauses in sb.Length.
						sb.Insert(0, "UPDATE Profile SET ");
						sb.Append(" WHERE ProfileId = @ProfileId");

						cmd.CommandText = sb.ToString();

						// Parameters are added under the same null tests as the SET clauses, so
						// each placeholder in the text has a matching parameter.
						if (imei != null)
						{
							cmd.Parameters.Add("@Imei", SqlDbType.NVarChar, 16, "Imei").Value = imei;
						}

						if (version != null)
						{
							cmd.Parameters.Add("@Version", SqlDbType.NVarChar, 16, "Version").Value = version;
						}

						if (deviceName != null)
						{
							cmd.Parameters.Add("@DeviceName", SqlDbType.NVarChar, 50, "DeviceName").Value = deviceName;
						}

						if (name != null)
						{
							cmd.Parameters.Add("@Name", SqlDbType.NVarChar, 50, "Name").Value = name;
						}

						if (lastName != null)
						{
							cmd.Parameters.Add("@LastName", SqlDbType.NVarChar, 50, "LastName").Value = lastName;
						}

						if (phone != null)
						{
							cmd.Parameters.Add("@Phone", SqlDbType.NVarChar, 16, "Phone").Value = phone;
						}

						if (emergencyBriefs != null)
						{
							cmd.Parameters.Add(new SqlCeParameter("@EmergencyBriefs", SqlDbType.NVarChar) { SourceColumn = "EmergencyBriefs" }).Value =
								emergencyBriefs;
						}

						cmd.Parameters.Add("@ProfileId", SqlDbType.Int, 4, "ProfileId").Value = profileId;


						// An unknown profileId matches no row and yields false rather than an
						// exception.
						if (cmd.ExecuteNonQuery() > 0)
						{
							result = true;
						}

					}
					cn.Close();
				}
				return result;
			}
			catch (SqlCeException ex)
			{
				DbLayer.Logger.Error("DboProfile.Update()", ex);
				throw;
			}
		}


		/// <summary>
		/// Reads all rows from the table and puts them into ADO.NET DataTable object
		/// and returns it.
		/// </summary>
		/// <returns>DataTable object with rows from the table.</returns>
		public DataTable ReadList()
		{
			try
			{
				var result = new DataTable("Profile");
				// The invariant locale keeps string comparisons and sorting within the returned
				// table independent of the machine's culture.
				result.Locale = CultureInfo.InvariantCulture;

				using (ConnectionProxy cn = GetConnectionProxy())
				{
					cn.Open();
					using (var da = new SqlCeDataAdapter("SELECT * FROM Profile", cn))
					{
						// Fill adds the table's columns to the result as well, so an empty Profile
						// table still returns a DataTable with its columns and no rows.
						da.Fill(result);
					}
					cn.Close();
				}
				return result;
			}
			catch (SqlCeException ex)
			{
				DbLayer.Logger.Error("DboProfile.ReadList()", ex);
				throw;
			}
		}

		/// <summary>
		/// Reads one row from the table and puts its fields into ADO.NET DataTable object
		/// and returns it.
		/// </summary>
		/// <returns>DataTable object with fields of the row from the table.</returns>
		public DataTable ReadItem(int profileId)
		{
			try
			{
				var result = new DataTable("Profile");
				result.Locale = CultureInfo.InvariantCulture;

				using (ConnectionProxy cn = GetConnectionProxy())
				{
					cn.Open();
					using (SqlCeCommand cmd = cn.CreateCommand())
					{
						cmd.CommandText = "SELECT * FROM Profile WHERE ProfileId = @ProfileId";
						// An id that matches nothing returns an empty table, not an error; callers
						// must check the row count.
						cmd.Parameters.Add("@ProfileId", SqlDbType.Int, 4, "ProfileId").Value = profileId;

						using (var da = new SqlCeDataAdapter(cmd))
						{
							da.Fill(result);
						}
					}
					cn.Close();
				}
				return result;
			}
			catch (SqlCeException ex)
			{
				DbLayer.Logger.Error("DboProfile.ReadItem()", ex);
				throw;
			}
		}

		/// <summary>
		/// Deletes specific row and returns true if successful.
		/// </summary>
		/// <param name="profileId">Primary key for the row. </param>
		/// <returns>True on successful delete; otherwise false.</returns>
		public bool Delete(int profileId)
		{
			try
			{
				bool result = false;

				using (ConnectionProxy cn = GetConnectionProxy())
				{
					cn.Open();
					using (SqlCeCommand cmd = cn.CreateCommand())
					{

						if (IsInOuterTransaction)
						{
							// Joining the outer transaction lets the delete be rolled back
							// together with the caller's other changes.
							cmd.Transaction = GetDatabaseTransaction();
						}


						cmd.CommandText = "DELETE FROM Profile WHERE ProfileId = @ProfileId";
						cmd.Parameters.Add("@ProfileId", SqlDbType.Int, 4, "ProfileId").Value = profileId;

						// Returns false when no row has that id.
						if (cmd.ExecuteNonQuery() > 0)
						{
							result = true;
						}
					}

					cn.Close();
				}
				return result;
			}
			catch (SqlCeException ex)
			{
				DbLayer.Logger.Error("DboProfile.Delete()", ex);
				throw;
			}

		}

        /// <summary>
        /// Finds corresponding profile id for the specified IMEI number.
        /// </summary>
        /// <returns>If IMEI not found returns -1, otherwise profile id for corresponding IMEI</returns>
        public int FindProfileIdByImei(string imei)
        {
            try
            {
                int profileId = -1;

                using (ConnectionProxy cn = GetConnectionProxy())
                {
                    cn.Open();
                    using (SqlCeCommand cmd = cn.CreateCommand())
                    {

                        if (IsInOuterTransaction)
                        {
                            cmd.Transaction = GetDatabaseTransaction();
                        }


                        cmd.CommandText = "SELECT ProfileId FROM Profile WHERE Imei = @Imei";
                        cmd.Parameters.Add("@Imei", SqlDbType.NVarChar, 16, "Imei").Value = imei;

                        // ExecuteScalar returns the first column of the first row, or null when
                        // nothing matches. If several profiles share an IMEI, only the first row
                        // returned is used; with no match the id stays -1.
                        object scalar = cmd.ExecuteScalar();
                        if (scalar != null && scalar != DBNull.Value)
                        {
                            profileId = Convert.ToInt32(scalar);
                        }

                    }

                    cn.Close();
                }
                return profileId;
            }
            catch (SqlCeException ex)
            {
                DbLayer.Logger.Error("DboProfile.FindProfileIdByImei()", ex);
                throw;
            }

        }
    }

}
