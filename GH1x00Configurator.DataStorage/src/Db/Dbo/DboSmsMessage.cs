namespace GH1x00Configurator.DataStorage.Db.Dbo
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Data.SqlServerCe;
	using System.Globalization;

	/// <summary>
	/// Provides DB operations for SmsMessage table.
	/// </summary>
	internal sealed class DboSmsMessage : DboCrudObject
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DboSmsMessage"/> class.
		/// </summary>
		public DboSmsMessage()
			: base("SmsMessage")
		{
		}

		/// <summary>
		/// Inserts multiple rows into the table.
		/// </summary>
		public void Insert(DataTable data, ProgressChangedEventHandler progressHandler)
		{
			try
			{
				// DataAdapter.Update runs InsertCommand only for rows in the Added state, so the
				// row states are prepared before the update.
				SetRowAddedState(ref data);

				using (var cn = GetConnectionProxy())
				{
					cn.Open();

					using (var cmd = cn.CreateCommand())
					{
						cmd.CommandText = "INSERT INTO SmsMessage(" +
						                  "MessageType, TimeStamp, PDU) VALUES(@MessageType, @TimeStamp, @PDU)";

						// Parameters carry no values. The adapter fills them from the columns
						// named by SourceColumn for each row, so the table needs the MessageType,
						// TimeStamp and PDU columns.
						cmd.Parameters.Add("@MessageType", SqlDbType.TinyInt, 1, "MessageType");
						cmd.Parameters.Add("@TimeStamp", SqlDbType.DateTime, 0, "TimeStamp");
						var pduColumn = cmd.Parameters.Add("@PDU", SqlDbType.NVarChar);
						pduColumn.SourceColumn = "PDU";
						
						long counter = 0;

						using (var da = new SqlCeDataAdapter())
						{
							da.InsertCommand = cmd;

							if (progressHandler != null)
							{
								// counter is captured by the handler and increases once per
								// updated row. An empty table raises no events, so the division
								// never runs with zero rows.
								da.RowUpdated += (sender, e) =>
								{
									// Progress is a truncated percentage. For example, the 3rd of
									// 8 rows gives 3 / 8 * 100 = 37.5, which becomes 37.
									var progress = (int)((((float)++counter) / data.Rows.Count) * 100);
									// The sender is this DboSmsMessage, and the row just written
									// is passed as UserState.
									progressHandler(this, new ProgressChangedEventArgs(progress, e.Row));
								};
							}
							
							// No transaction is used, so each row is stored on its own. If a row
							// fails, the exception stops the update and rows already written stay
							// in the table.
							da.Update(data);
						}
					}
					cn.Close();
				}
			}
			catch (SqlCeException ex)
			{
				DbLayer.Logger.Error("DboSmsMessage.Insert()", ex);
				throw;
			}
		}

		/// <summary>
		/// Creates new row in the table and returns its identity value if successful.
		/// </summary>
		/// <returns>Identity value of the new row if successful; otherwise -1.</returns>
		public long Insert(byte messageType, DateTime timeStamp, string pdu)
		{
			try
			{
				long result = -1;

				using (ConnectionProxy cn = GetConnectionProxy())
				{
					cn.Open();
					using (TransactionProxy tran = GetTransactionProxy(cn))
					{
						using (SqlCeCommand cmd = cn.CreateCommand())
						{
							cmd.Transaction = tran;

							cmd.CommandText = "INSERT INTO SmsMessage(" +
							                  "MessageType, TimeStamp, PDU) VALUES(@MessageType, @TimeStamp, @PDU)";

							cmd.Parameters.Add("@MessageType", SqlDbType.TinyInt, 1, "MessageType").Value = messageType;
							cmd.Parameters.Add("@TimeStamp", SqlDbType.DateTime, 0, "TimeStamp").Value = timeStamp;
							cmd.Parameters.Add("@PDU", SqlDbType.NVarChar, 350, "PDU").Value = pdu;

							using (SqlCeCommand cmdIdentity = cn.CreateCommand())
							{

								cmdIdentity.CommandText = "SELECT @@IDENTITY";
								cmdIdentity.Transaction = tran;

								// If no row was inserted the transaction is rolled back and -1 is
								// returned.
								if (cmd.ExecuteNonQuery() > 0)
								{
									result = Convert.ToInt64(cmdIdentity.ExecuteScalar(), CultureInfo.InvariantCulture);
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
				DbLayer.Logger.Error("DboSmsMessage.Insert()", ex);
				throw;
			}
		}

		/// <summary>
		/// Reads rows from the table and puts them into ADO.NET DataTable object
		/// and returns it.
		/// Where MessageType = @messageType
		/// </summary>
		public DataTable ReadList(byte messageType)
		{
			try
			{
				var result = new DataTable("SmsMessage");

				using (ConnectionProxy cn = GetConnectionProxy())
				{
					cn.Open();
					using (SqlCeCommand cmd = cn.CreateCommand())
					{
						cmd.CommandText = "SELECT * FROM SmsMessage WHERE MessageType = @MessageType";
						cmd.Parameters.Add("@MessageType", SqlDbType.TinyInt, 1, "MessageType").Value = messageType;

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
				DbLayer.Logger.Error("DboSmsMessage.ReadList()", ex);
				throw;
			}
		}

		/// <summary>
		/// Reads rows from the table and puts them into ADO.NET DataTable object
		/// and returns it.
		/// </summary>
		public DataTable ReadAll()
		{
			try
			{
				var result = new DataTable("SmsMessage");

				using (ConnectionProxy cn = GetConnectionProxy())
				{
					cn.Open();
					using (SqlCeCommand cmd = cn.CreateCommand())
					{
						cmd.CommandText = "SELECT * FROM SmsMessage";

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
				DbLayer.Logger.Error("DboSmsMessage.ReadAll()", ex);
				throw;
			}
		}

		/// <summary>
		/// Updates row if successful. Update only MessageType
		/// </summary>
		public bool Update(long smsMessageId, byte messageType)
		{
			try
			{
				bool result = false;

				using (ConnectionProxy cn = GetConnectionProxy())
				{
					cn.Open();
					using (SqlCeCommand cmd = cn.CreateCommand())
					{
						cmd.CommandText = "UPDATE SmsMessage SET MessageType = @MessageType WHERE SmsMessageId = @SmsMessageId";

						cmd.Parameters.Add("@MessageType", SqlDbType.TinyInt, 1, "MessageType").Value = messageType;
						cmd.Parameters.Add("@SmsMessageId", SqlDbType.BigInt, 8, "SmsMessageId").Value = smsMessageId;

						// Returns false when no message has this id.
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
				DbLayer.Logger.Error("DboSmsMessage.Update()", ex);
				throw;
			}
		}

		/// <summary>
		/// Deletes specific row and returns true if successful.
		/// </summary>
		/// <param name="smsMessageId">Primary key for the row. </param>
		/// <returns>True on successful delete; otherwise false.</returns>
		public bool Delete(long smsMessageId)
		{
			try
			{
				bool result = false;

				using (ConnectionProxy cn = GetConnectionProxy())
				{
					cn.Open();
					using (SqlCeCommand cmd = cn.CreateCommand())
					{
						cmd.CommandText = "DELETE FROM SmsMessage WHERE SmsMessageId = @SmsMessageId";
						cmd.Parameters.Add("@SmsMessageId", SqlDbType.BigInt, 8, "SmsMessageId").Value = smsMessageId;

						// Returns false when no message has this id.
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
				DbLayer.Logger.Error("DboSmsMessage.Delete()", ex);
				throw;
			}

		}
	}

}
