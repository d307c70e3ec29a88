/*
 * Keeps a single-row SQLite table of cached futures data as text, one column per data kind, in
 * FuturesDataBackup.db under the application's data folder. A lazily created singleton opens one
 * connection in its constructor, creating the folder, the file, the table and a seed row on first
 * run. The async wrappers move work onto the thread pool, and the database steps that take
 * _objLock are serialized on that one shared connection. Monitor locks are re-entrant, so the
 * nested locking in UpdateData, InsertColumn and IsColumnExist does not deadlock. Reads return the
 * first row's cell, and writes set a column in every row, adding the column first if it is
 * missing.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Privotec.Util;

namespace Jalsavan.Sdk.FuturePro
{
	public class FuturesDataBackupManager
	{
		/// <summary>
		/// One object guards both singleton creation and access to _connection, so opening the
		/// connection and later locked queries never overlap.
		/// </summary>
		private static object _objLock = new object();

		/// <summary>
		/// Marked volatile so that the unlocked first check in Instance reads a fully published
		/// reference from another thread.
		/// </summary>
		private volatile static FuturesDataBackupManager _instance = null;

		private string _configPath;

		private string _configDirectory;

		private readonly string _tableName = "FuturesData";

		/// <summary>
		/// Shared by every query and transaction below; set back to null if OpenConnection fails.
		/// </summary>
		private SQLiteConnection _connection = null;

		private FuturesDataBackupManager()
		{
			_configDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
			_configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data\\FuturesDataBackup.db");
			// Runs inside the constructor, so the first read of Instance pays for creating the
			// folder, the file and the table.
			OpenConnection();
		}

		public static FuturesDataBackupManager Instance
		{
			get
			{
				// Double-checked: the outer test skips the lock once the instance exists, and the
				// inner test stops a thread that waited on the lock from building a second
				// instance.
				if (_instance == null)
				{
					lock (_objLock)
					{
						if (_instance == null)
						{
							_instance = new FuturesDataBackupManager();
						}
					}
				}
				return _instance;
			}
		}

		public async Task<string> QueryAsync(string columnName)
		{
			// Returns null without touching the table when the column is absent; IsColumnExist
			// reports true if its schema lookup fails, so that case falls through to the query.
			if (!IsColumnExist(columnName))
			{
				LogHelper.Quote.LogError("futuresdatabackup does not exist column :" + columnName);
				return default(string);
			}
			return await Task.Run(delegate
			{
				// Stays null when the table has no rows or the query fails, because GetData turns
				// errors into an empty table.
				var result = (string)null;
				try
				{
					var table = QueryColumn(columnName);
					if (table != null && table.Rows.Count > 0)
					{
						var dataRow = table.Rows[0];
						// A NULL cell comes back as DBNull, whose ToString gives an empty string,
						// so an existing but unset column yields "" rather than null.
						result = (dataRow[columnName ?? ""] ?? "").ToString();
					}
				}
				catch (Exception ex)
				{
					LogHelper.Trade.LogError(ex.ToString());
				}
				return result;
			});
		}

		public async Task InsertDataAsync(string columnName, string content)
		{
			await Task.Run(delegate
			{
				// Wraps one column and value in one-element arrays for the multi-column insert;
				// this adds a new row rather than changing the seed row.
				InsertData(new string[1] { columnName }, new string[1] { content });
			});
		}

		public async Task UpdateDataAsync(string columnName, string content)
		{
			await Task.Run(delegate
			{
				UpdateData(columnName, content);
			});
		}

		/// <summary>
		/// A new file gets the table and seed row, and an existing file is only opened. On any
		/// exception the half-opened connection is closed and cleared, the error is logged and
		/// false is returned.
		/// </summary>
		private bool OpenConnection()
		{
			lock (_objLock)
			{
				try
				{
					if (!Directory.Exists(_configDirectory))
					{
						Directory.CreateDirectory(_configDirectory);
					}
					if (!File.Exists(_configPath))
					{
						SQLiteConnection.CreateFile(_configPath);
						var builder = new SQLiteConnectionStringBuilder
						{
							DataSource = _configPath,				 	
						};

						_connection = new SQLiteConnection(builder.ToString());

						_connection.Open();
						// CreateTable runs while this method still holds _objLock, and the
						// re-entrant lock lets InsertData take it again.
						CreateTable();
					}
					else
					{
						var builder = new SQLiteConnectionStringBuilder
						{
							DataSource = _configPath,						
						};
						_connection = new SQLiteConnection(builder.ToString());
						_connection.Open();
					}
					return true;
				}
				catch (Exception ex)
				{
					if (_connection != null)
					{
						_connection.Close();
						_connection = null;
					}
					LogHelper.Quote.LogInfo($"{ex}");
					return false;
				}
			}
		}

		private void CreateTable()
		{
			// Column names are the FuturesDataType member names, the same strings callers pass as
			// columnName.
			string sql = $"CREATE TABLE IF NOT EXISTS {_tableName} (ID INTEGER PRIMARY KEY AUTOINCREMENT,{FuturesDataType.COMPANIESDETAIL} TEXT,{FuturesDataType.SECURITYINFO} TEXT,{FuturesDataType.MAINCONTRACT} TEXT,{FuturesDataType.CONDITION} TEXT ,{FuturesDataType.OPTION} TEXT ,{FuturesDataType.COMPANYVERSION} TEXT, {FuturesDataType.CONTRACTINFOS} TEXT ,{FuturesDataType.ARBITRAGEVARIETY} TEXT, {FuturesDataType.ARBITRAGECONTRACTINFOS} TEXT, {FuturesDataType.ARBITRAGEQUOTECODEDIC} TEXT, {FuturesDataType.OPTIONVARIETY} TEXT, {FuturesDataType.INDUSTRY} TEXT)";
			UpdateData(sql);
			// Seeds the one row that later UPDATE and SELECT ... LIMIT 1 statements work on.
			// Values pair with names by array index, not table order: index 9 is COMPANYVERSION,
			// so it starts as "0" and the other eleven start empty.
			InsertData(new string[12]
			{
				FuturesDataType.COMPANIESDETAIL.ToString(),
				FuturesDataType.SECURITYINFO.ToString(),
				FuturesDataType.MAINCONTRACT.ToString(),
				FuturesDataType.CONDITION.ToString(),
				FuturesDataType.OPTION.ToString(),
				FuturesDataType.CONTRACTINFOS.ToString(),
				FuturesDataType.ARBITRAGEVARIETY.ToString(),
				FuturesDataType.ARBITRAGECONTRACTINFOS.ToString(),
				FuturesDataType.ARBITRAGEQUOTECODEDIC.ToString(),
				FuturesDataType.COMPANYVERSION.ToString(),
				FuturesDataType.OPTIONVARIETY.ToString(),
                FuturesDataType.INDUSTRY.ToString()
            }, new string[12] { "", "", "", "", "", "", "", "", "", "0", "", "" });
		}

		/// <summary>
		/// Runs raw SQL without taking a lock; its caller here, CreateTable, already holds
		/// _objLock.
		/// </summary>
		private void UpdateData(string sql)
		{
			using SQLiteCommand command = new SQLiteCommand();
			command.Connection = _connection;
			command.CommandText = sql;
			command.ExecuteNonQuery();
		}

		private System.Data.DataTable QueryColumn(string columnName)
		{
			lock (_objLock)
			{
				// LIMIT 1 because the table is meant to hold only the single seed row.
				string sql = $"SELECT {columnName} FROM {_tableName} LIMIT 1";
				return GetData(sql);
			}
		}

		/// <summary>
		/// Errors are logged and turned into an empty table, so callers see no rows instead of an
		/// exception.
		/// </summary>
		private System.Data.DataTable GetData(string sql)
		{
			try
			{
				using SQLiteCommand command = new SQLiteCommand
				{
					Connection = _connection,
					CommandText = sql
				};
				using SQLiteDataAdapter adapter = new SQLiteDataAdapter();
				adapter.SelectCommand = command;
				using System.Data.DataTable dataTable = new System.Data.DataTable();
				adapter.Fill(dataTable);
				return dataTable;
			}
			catch (Exception ex)
			{
				LogHelper.Quote.LogInfo($"{ex}");
				return new System.Data.DataTable();
			}
		}

		private void InsertData(string[] columnNames, string[] columnContents)
		{
			lock (_objLock)
			{
				using SQLiteTransaction transaction = _connection.BeginTransaction();
				try
				{
					using SQLiteCommand command = new SQLiteCommand();
					string columnList = null;
					for (int i = 0; i < columnNames.Count(); i++)
					{
						columnList += columnNames[i];
						if (i != columnNames.Count() - 1)
						{
							columnList += ",";
						}
					}
					string valueList = null;
					for (int j = 0; j < columnContents.Count(); j++)
					{
						valueList = valueList + "@p" + j;
						command.Parameters.AddWithValue("@p" + j, columnContents[j]);
						if (j != columnContents.Count() - 1)
						{
							valueList += ",";
						}
					}
					string insertSql = $"INSERT INTO {_tableName} ({columnList}) VALUES ({valueList})";
					command.Connection = _connection;
					command.CommandText = insertSql;
					command.ExecuteNonQuery();
					transaction.Commit();
				}
				catch (Exception ex)
				{
					LogHelper.Quote.LogInfo($"{ex}");
					// A rollback leaves the table unchanged, and the exception is only logged, so
					// callers get no failure signal.
					transaction?.Rollback();
				}
			}
		}

		private void UpdateData(string columnName, string columnContent)
		{
			// A data kind with no column yet gets one on its first write.
			if (!IsColumnExist(columnName))
			{
				InsertColumn(columnName);
			}
			lock (_objLock)
			{
				using SQLiteTransaction transaction = _connection.BeginTransaction();
				try
				{
					using SQLiteCommand command = new SQLiteCommand();
					// No WHERE clause, so the column is set in every row, here the single seed
					// row; with no row at all nothing is stored.
					string sql = $"UPDATE {_tableName} SET {columnName} = @content";
					command.Parameters.AddWithValue("@content", columnContent);
					command.Connection = _connection;
					command.CommandText = sql;
					command.ExecuteNonQuery();
					transaction.Commit();
				}
				catch (Exception ex)
				{
					LogHelper.Quote.LogInfo($"{ex}");
					transaction?.Rollback();
				}
			}
		}

		private void InsertColumn(string columnName)
		{
			lock (_objLock)
			{
				try
				{
					// Checked again under the lock, so two callers racing for the same new column
					// do not both run ALTER TABLE.
					if (IsColumnExist(columnName))
					{
						return;
					}
					using (SQLiteTransaction transaction = _connection.BeginTransaction())
					{
						try
						{
							using SQLiteCommand command = new SQLiteCommand();
							string sql = $"ALTER TABLE {_tableName} ADD COLUMN {columnName} Text";
							command.Connection = _connection;
							command.CommandText = sql;
							command.ExecuteNonQuery();
							transaction.Commit();
						}
						catch (Exception ex)
						{
							LogHelper.Quote.LogInfo($"{ex}");
							transaction?.Rollback();
						}
					}
				}
				catch (Exception ex2)
				{
					LogHelper.Quote.LogInfo(ex2.ToString());
				}
			}
		}

		/// <summary>
		/// Looks the name up in the connection's "Columns" schema collection, filtered by column
		/// and table name.
		/// </summary>
		private bool IsColumnExist(string columnName)
		{
			// Starts true, so a failed schema lookup reports the column as present.
			bool result = true;
			lock (_objLock)
			{
				try
				{
					using System.Data.DataTable dataTable = _connection.GetSchema("Columns");
					result = dataTable.Select($"COLUMN_NAME='{columnName}' AND TABLE_NAME='{_tableName}'").Length != 0;
				}
				catch (Exception ex)
				{
					LogHelper.Quote.LogInfo(ex.ToString());
				}
			}
			return result;
		}
	}
}
