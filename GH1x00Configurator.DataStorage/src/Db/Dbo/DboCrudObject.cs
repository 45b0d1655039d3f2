using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;

namespace GH1x00Configurator.DataStorage.Db.Dbo
{
	/// <summary>
	/// Класс DboCrudObject является универсальным объектом
	/// для выполнения CRUD - операций
	/// </summary>
	abstract class DboCrudObject:DbObject
	{
		#region Private fields declarations

		string _tableName;

		#endregion
		
		#region Public prologue

		/// <summary>
		/// Основной конструктор объекта
		/// <param name="tableName">Имя таблицы, с которой осуществляет
		/// взаимодействие данный объект</param>
		/// </summary>
		public DboCrudObject(string tableName)
		{
			_tableName = tableName;
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Вертает пустую таблицу, соответствующую текущему объекту
		/// </summary>
		public DataTable NewDataTable
		{
			get
			{
				DataTable schema = new DataTable();
				schema.Locale = CultureInfo.InvariantCulture;

				using (ConnectionProxy conn = GetConnectionProxy())
				{
					conn.Open();

					using (SqlCeCommand cmd = ((SqlCeConnection)conn).CreateCommand())
					{
						// Joins the outer transaction when there is one, so the schema read sees
						// its uncommitted changes.
						if (IsInOuterTransaction)
							cmd.Transaction = GetDatabaseTransaction();

						// The table name is formatted straight into the SQL, so it must be a fixed
						// name, as the derived classes pass, never user input.
						cmd.CommandText = string.Format(CultureInfo.InvariantCulture,
							"SELECT * FROM {0}", _tableName);

						// SchemaOnly reads column metadata without fetching any rows, enough to
						// build an empty table.
						using (SqlCeDataReader reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
						{
							schema = reader.GetSchemaTable();
						}
					}

					conn.Close();
				}

				return FromSchema(schema, _tableName);
			}
		}

		#endregion
		
		#region Public methods


		/// <summary>
		/// Читает все строки из reader в таблицу текущего объекта
		/// </summary>
		/// <param name="reader">Источник считываемых данных</param>
		/// <returns></returns>
		protected DataTable ReadToDataTable(SqlCeDataReader reader)
		{
			DataTable table = FromSchema(reader.GetSchemaTable(), _tableName);
			table.TableName = _tableName;

			while (reader.Read())
			{
				DataRow row = table.NewRow();
				string columnName;
				// Columns are matched by name rather than position, so the reader's column order
				// does not have to match the table's.
				foreach (DataColumn column in table.Columns)
				{
					columnName = column.ColumnName;
					row[columnName] = reader.GetValue(reader.GetOrdinal(columnName));
				}
				table.Rows.Add(row);
			}

			return table;
		}

		/// <summary>
		/// Вертает таблицу, созданную на основании схемы сводной таблицы
		/// </summary>
		/// <param name="schema">Схема создаваемой таблицы</param>
		/// <param name="tableName">Имя создаваемой таблицы</param>
		/// <returns></returns>
		protected static DataTable FromSchema(DataTable schema, string tableName)
		{
			DataTable result = new DataTable(tableName);
			result.Locale = CultureInfo.InvariantCulture;
			// One column is added per schema row; Type.GetType needs the assembly-qualified or
			// core type name stored in the schema's DataType field.
			foreach (DataRow dataRow in schema.Rows)
			{
				result.Columns.Add( 
					Convert.ToString(dataRow["ColumnName"] ,CultureInfo.InvariantCulture), Type.GetType(Convert.ToString(dataRow["DataType"])));
			}

			return result;
		}

		/// <summary>
		/// Устанавливает состояние объектов БД - RowAdded
		/// </summary>
		/// <param name="dt">Таблица - объект хранения данных</param>
		protected static void SetRowAddedState(ref DataTable dt)
		{
			// AcceptChanges first turns every row Unchanged, since SetAdded only works on rows in
			// that state; afterwards every row reads as Added, so an adapter update would insert
			// them all.
			dt.AcceptChanges();
			foreach (DataRow dr in dt.Rows)
			{
				dr.SetAdded();
			}
		}
		#endregion
	}
}
