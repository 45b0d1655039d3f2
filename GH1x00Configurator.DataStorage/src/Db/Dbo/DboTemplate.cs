/*
 * Reads and inserts SMS templates in the SmsTemplates table of the SQL Server CE database, taking
 * connections and transactions from the DboCrudObject base. ReadAll returns every row in a new
 * DataTable. Insert adds one row in its own transaction and returns its identity. Both methods log
 * a SqlCeException through DbLayer.Logger and rethrow it.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using Jalterex.Persistance.Interfaces;

namespace GH1x00Configurator.DataStorage.Db.Dbo
{
    internal sealed class DboTemplate : DboCrudObject
    {
        #region Constructor

        public DboTemplate()
            : base("Template")
        {

        }

        #endregion Constructor

        public DataTable ReadAll()
        {
            try
            {
                // The DataTable name is only a label; the query below reads the SmsTemplates
                // table.
                DataTable templateTable = new DataTable("SmsTemplate");

                using (ConnectionProxy connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();
                    using (SqlCeCommand command = ((SqlCeConnection)connectionProxy).CreateCommand())
                    {
                        // Loads every template, with no filter and no ordering.
                        command.CommandText = "SELECT * FROM SmsTemplates";
                        using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(command))
                        {
                            adapter.Fill(templateTable);
                        }
                    }
                    connectionProxy.Close();
                }
                return templateTable;

            }
            catch (SqlCeException ex)
            {
                DbLayer.Logger.Error("DboSmsMessage.ReadAll()", ex);
                throw;
            }

        }

        /// <summary>
        /// Returns the new row's identity, or -1 when the insert affects no rows.
        /// </summary>
        public long Insert(string template, int templateType)
        {
            try
            {
                long rowId = -1L;
                using (ConnectionProxy connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();
                    using (TransactionProxy transactionProxy = GetTransactionProxy(connectionProxy))
                    {
                        using (SqlCeCommand command = ((SqlCeConnection)connectionProxy).CreateCommand())
                        {
                            command.Transaction = transactionProxy;
                            command.CommandText = "INSERT INTO SmsTemplates(Template,TemplateType) VALUES(@Template,@TemplateType)";
                            command.Parameters.Add("@Template", SqlDbType.NVarChar, 350,
                                "Template").Value = template;
                            // The column is TinyInt, so only templateType values from 0 to 255 can
                            // be stored.
                            command.Parameters.Add("@TemplateType", SqlDbType.TinyInt, 1,
                                "TemplateType").Value = templateType;
                            // A second command on the same connection and transaction reads
                            // @@IDENTITY after the insert succeeds.
                            using (SqlCeCommand command2 = ((SqlCeConnection)connectionProxy).CreateCommand())
                            {
                                command2.CommandText = "SELECT @@IDENTITY";
                                command2.Transaction = transactionProxy;
                                if (command.ExecuteNonQuery() > 0)
                                {
                                    rowId = Convert.ToInt64(command2.ExecuteScalar(), CultureInfo.InvariantCulture);
                                    // The commit comes only after the identity has been read
                                    // inside the transaction.
                                    transactionProxy.Commit();
                                }
                                else
                                {
                                    transactionProxy.Rollback();
                                }
                            }
                        }
                    }
                    connectionProxy.Close();
                }
                return rowId;
            }
            catch (SqlCeException ex)
            {
                DbLayer.Logger.Error("DboTemplate.Insert()", ex);
                throw;
            }
        }
    }
}
