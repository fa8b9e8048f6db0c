using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using SharedStructures.Properties;

namespace SharedStructures
{
    /// <summary>
    /// Process-wide database access. There is one shared connection in sysConsts.sqlConn, and the
    /// database type and path are cached from application settings. All methods act on this shared
    /// state, so it is not meant for parallel use.
    /// </summary>
    public static class Database
    {
        private static string sqlMSEPassword = "<sql-password>";

        private static string sqlConnString = "";

        //Storing these database settings as variables speeds up connection time
        private static string DBType = Settings.Default.DBType;
        private static string DBPath = Settings.Default.DBPath;

        public static string[] GetAvailableDBTypes()
        {
            return new[] { E_DBTypes.SQLite, E_DBTypes.MSSQL };
        }

        /// <summary>
        /// Updates the cached fields and the in-memory settings together. The settings reach disk
        /// only when SaveDatabaseSettings is called.
        /// </summary>
        public static void SetDatabaseGlobals(string databaseType, string dataSource)
        {
            DBType = databaseType;
            DBPath = dataSource;

            Settings.Default.DBType = databaseType;
            Settings.Default.DBPath = dataSource;
        }

        public static void SaveDatabaseSettings()
        {
            Settings.Default.Save();
        }

		/// <summary>
		/// Building the string can also load the registry configuration. For file-based types it
		/// throws FileNotFoundException when the file is missing, rather than returning false.
		/// </summary>
		public static bool SQLConnectionStringIsAvailable()
		{
			return !string.IsNullOrEmpty(getDBConnectionString());
		}

		/// <summary>
		/// Creates a database connection objects for the provided database type.
		/// dbPath can be a file-path to a database when appropriate or a file-path to a ini file in the app directory.
		/// If dbPath is null or empty, default global dbPath will be used.
		/// </summary>
		/// <param name="dbType"></param>
		/// <param name="dbPath"></param>
		/// <returns></returns>
		public static DbConnection CreateSQLConn(string dbType, string dbPath)
        {
            // A null, empty or blank path falls back to the cached DBPath.
            if (string.IsNullOrWhiteSpace(dbPath)) dbPath = DBPath;

            switch (dbType)
            {
                case E_DBTypes.MSAccess:
                    return new OleDbConnection(GetMSAccessConnectionString(dbPath));
                case E_DBTypes.MSAccess97:
                    return new OleDbConnection(GetMSAccess97ConnectionString(dbPath));
                case E_DBTypes.SQLite:
                    return new SQLiteConnection(GetSQLiteFileConnectionString(dbPath));
                case E_DBTypes.SQLiteConnectionString:
                    return new SQLiteConnection(GetSQLiteConnectionString(dbPath));
                // Any unrecognised type string also ends up here, as an OLE DB SQL Server
                // connection.
                case E_DBTypes.MSSQL:
                default:
                    return new OleDbConnection(GetMSSQLConnectionString(dbPath));
            }
        }
        /// <summary>
        /// The connection string is resolved first because it may pull DBType and DBPath from the
        /// registry when DBPath is blank. CreateSQLConn below needs those values.
        /// </summary>
        public static void openSQLConn()
        {
            if (string.IsNullOrEmpty(sqlConnString))
            {
                getDBConnectionString();
            }

            // A new connection object replaces sysConsts.sqlConn on every open. An already open
            // connection is kept as it is.
            if (sysConsts.sqlConn.State == ConnectionState.Closed)
            {
                sysConsts.sqlConn = CreateSQLConn(DBType, DBPath);
                sysConsts.sqlConn.Open();
            }
        }

        public static void closeSQLConn()
        {
            if (sysConsts.sqlConn.State == ConnectionState.Open)
            {
                sysConsts.sqlConn.Close();
            }
        }

        /// <summary>
        /// Trims the text and doubles single quotes so it can sit inside a quoted SQL literal, e.g.
        /// " O'Neil " becomes "O''Neil".
        /// </summary>
        public static string formatSQL(string textToBeFormatted)
        {
            return textToBeFormatted.Trim().Replace("'", "''");
        }

        public static DataSet executeSQL(string queryString, bool doNotExecuteDebugOnly = false)
        {
            // Debug switch: returns an empty DataSet without touching the database.
            if (doNotExecuteDebugOnly)
            {
                return new DataSet();
            }

            // The adapter is built from the connection string for the cached DBType, and Fill
            // works on the adapter's own connection. Results always land in a table named "temp".
            var adapter = GetDataAdapter(queryString, "");
            var dataSet = new DataSet();
            openSQLConn();

            adapter.Fill(dataSet, "temp");
            closeSQLConn();

            return dataSet;
        }

        /// <summary>
        /// Returns string with the count value of the query
        /// </summary>
        /// <param name="queryString"></param>
        /// <returns></returns>
        public static object checkRecordCount(string queryString)
        {
            var adapter = GetDataAdapter(queryString, "");
            var dataSet = new DataSet();
            openSQLConn();

            adapter.Fill(dataSet, "temp");

            closeSQLConn();

            // Returns the number of rows as a string, not the query's own count value. A "SELECT
            // COUNT(*)" query therefore yields "1".
            return dataSet.Tables["temp"].Rows.Count.ToString();
        }

        /// <summary>
        /// returns the System.Data.DataRow value of the query typecast to object. Typically returns a "0" or "1" for the requested query.
        /// </summary>
        /// <param name="queryString"></param>
        /// <returns></returns>
        public static object checkRecordCountVal(string queryString)
        {
            var adapter = GetDataAdapter(queryString, "");
            var dataSet = new DataSet();
            openSQLConn();

            adapter.Fill(dataSet, "temp");

            closeSQLConn();

            // Needs at least one row; an empty result throws. A DBNull cell becomes an empty
            // string.
            return dataSet.Tables["temp"].Rows[0][0].ToString();
        }


        /// <summary>
        /// Gets a single value from a query string and returns it as string.
        /// </summary>
        /// <param name="queryString"></param>
        public static string getSingleDBValue(string queryString, string nullValue = "")
        {
            var adapter = GetDataAdapter(queryString, "");
            var dataSet = new DataSet();

            // Any failure, or a result with no rows, returns nullValue. A DBNull in the first cell
            // returns an empty string instead.
            try
            {
                openSQLConn();
                adapter.Fill(dataSet, "temp");
                closeSQLConn();

                if (dataSet.Tables["temp"].Rows.Count > 0)
                {
                    return dataSet.Tables["temp"].Rows[0][0].ToString();
                }
            }
            catch (Exception)
            {
                closeSQLConn();
            }

            return nullValue;
        }

        public static void FillDataSet(DataSet dataSetToFill, string dataTableName, string queryString)
        {
            var adapter = GetDataAdapter(queryString);
            openSQLConn();

            adapter.Fill(dataSetToFill, dataTableName);
            closeSQLConn();
        }

        /// <summary>
        /// Returns the database specific System.Data.Common.DbDataAdapter with the given query string.
        /// </summary>
        /// <param name="sqlString"></param>
        public static DbDataAdapter GetDataAdapter(string sqlString, string connString = "")
        {
            // A blank connString is replaced with the one built from the cached settings.
            if (string.IsNullOrWhiteSpace(connString))
            {
                connString = GetConnectionStringFromSettings();
            }

            // The adapter type follows the cached DBType, not the connection string passed in.
            switch (DBType)
            {
                case E_DBTypes.SQLite:
                case E_DBTypes.SQLiteConnectionString:
                    return new SQLiteDataAdapter(sqlString, connString);
                case E_DBTypes.MSAccess:
                case E_DBTypes.MSSQL:
                default:
                    return new OleDbDataAdapter(sqlString, connString);
            }
        }

        /// <summary>
        /// Returns the database specific System.Data.Common.DbCommandBuilder containing the given data adapter.
        /// </summary>
        /// <param name="da"></param>
        public static DbCommandBuilder GetCommandBuilder(ref DataAdapter da)
        {
            // The cast must match the adapter made under the same DBType, otherwise it throws
            // InvalidCastException.
            switch (DBType)
            {
                case E_DBTypes.SQLite:
                case E_DBTypes.SQLiteConnectionString:
                    return new SQLiteCommandBuilder((SQLiteDataAdapter)da);
                case E_DBTypes.MSAccess:
                case E_DBTypes.MSSQL:
                default:
                    return new OleDbCommandBuilder((OleDbDataAdapter)da);
            }
        }
        
        /// <summary>
        /// Executes a simple SQL UPDATE on a single field of the record with the given DatabaseID.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="tableName"></param>
        /// <param name="datavalue"></param>
        public static void saveDatabaseField(string tableName, string fieldName, string datavalue, string databaseID)
        {
            try
            {
                long recordID;
                // A non-numeric ID makes this a silent no-op; a database error reaches the caller.
                if (!long.TryParse(databaseID, out recordID))
                {
                    return;
                }

                // Table and field names are bracket-quoted. The value is bound to the single "?"
                // placeholder, and null is stored as an empty string.
                executeSQL("UPDATE " + QuoteIdentifier(tableName) + " SET " + QuoteIdentifier(fieldName) + " = ? WHERE DatabaseID = " + recordID, datavalue ?? "");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Resets the index for the specified table.
        /// If table has foreign keys, reset time will be longer.
        /// </summary>
        /// <param name="tableName"></param>
        public static void ResetTableIndex(string tableName)
        {
            // SQL Server reseeds the identity. SQLite drops the table's row in SQLITE_SEQUENCE so
            // AUTOINCREMENT counting starts over. Access and unknown types do nothing.
            switch (DBType)
            {
                case E_DBTypes.MSSQL:
                    executeSQL("DBCC CHECKIDENT (" + QuoteIdentifier(tableName) + ", reseed, 1)");
                    break;
                case E_DBTypes.SQLite:
                case E_DBTypes.SQLiteConnectionString:
                    executeSQL("DELETE FROM SQLITE_SEQUENCE WHERE NAME = ?;", tableName ?? "");
                    break;
                case E_DBTypes.MSAccess:
                default:
                    break;
            }
        }

        /// <summary>
        /// Iterates on an array of values (enumerable) to populate the SQL query with a IN string.
        /// Values are paramterized using the paramNameRoot as base and iterating for n = Count in values.
        /// Returns an array of of db parameters with all the parameters added to be executed as a NonQuery.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="paramNameRoot"></param>
        /// <param name="values"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static DbParameter[] AddArrayParameters<T>(DbCommand cmd, string paramNameRoot, IEnumerable<T> values,
            DbType? dbType = null, int? size = null)
        {
            // Example: root "ids" with values {5, 7} adds @ids1 and @ids2 and turns "IN ({ids})"
            // into "IN (@ids1,@ids2)". An empty sequence leaves "IN ()".
            var parameters = new List<DbParameter>();
            var parameterNames = new List<string>();
            var paramNum = 1;
            foreach (var value in values)
            {
                var paramName = string.Format("@{0}{1}", paramNameRoot, paramNum++);
                parameterNames.Add(paramName);
                var p = cmd.CreateParameter();
                p.ParameterName = paramName;
                p.Value = value;
                if (dbType.HasValue)
                    p.DbType = dbType.Value;
                if (size.HasValue)
                    p.Size = size.Value;
                cmd.Parameters.Add(p);
                parameters.Add(p);
            }

            // Only the exact token "{root}" is replaced; the command text must contain it.
            cmd.CommandText = cmd.CommandText.Replace("{" + paramNameRoot + "}", string.Join(",", parameterNames));

            return parameters.ToArray();
        }

        #region Private Methods
        /// <summary>
        /// Binds one unnamed positional parameter for a single "?" in the query. Statements that
        /// return no rows are still run through Fill.
        /// </summary>
        private static void executeSQL(string queryString, string parameterValue)
        {
            var adapter = GetDataAdapter(queryString, "");
            var parameter = adapter.SelectCommand.CreateParameter();
            parameter.Value = parameterValue;
            adapter.SelectCommand.Parameters.Add(parameter);

            var dataSet = new DataSet();
            openSQLConn();

            adapter.Fill(dataSet, "temp");
            closeSQLConn();
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket, e.g. "a]b" becomes "[a]]b]".
        /// Null becomes "[]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// The registry is consulted only while DBPath is blank. The result is cached in
        /// sqlConnString.
        /// </summary>
        private static string getDBConnectionString()
        {
            if (string.IsNullOrWhiteSpace(DBPath))
            {
                SetSettingsFromRegistry();
            }

            sqlConnString = GetConnectionStringFromSettings();

            return sqlConnString;
        }

        private static string GetConnectionStringFromSettings()
        {
            switch (DBType)
            {
                case E_DBTypes.MSAccess:
                    return GetMSAccessConnectionString(DBPath);

                case E_DBTypes.MSSQL:
                    return GetMSSQLConnectionString(DBPath);

                case E_DBTypes.SQLite:
                    return GetSQLiteFileConnectionString(DBPath);

                case E_DBTypes.SQLiteConnectionString:
                    return GetSQLiteConnectionString(DBPath);

                default:    // assume MSSQL
                    return GetMSSQLConnectionString(DBPath);
            }
        }

        /// <summary>
        /// Relative database paths resolve against this library's folder, not the executable's base
        /// directory.
        /// </summary>
        private static string GetDLLBaseDir()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        private static string GetExecutingAppBaseDir()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        private static bool FileBasedDatabaseExists(string dbPath)
        {
            // This check doesn't work for all cases (e.g. network locations)
            return File.Exists(dbPath);
        }

        private static string GetMSSQLConnectionString(string dbPath)
        {
            // For SQL Server, dbPath holds the rest of the OLE DB connection string (server,
            // catalog, credentials), not a file path.
            return "Provider=SQLOLEDB;" + dbPath;
        }

        private static string GetMSAccessConnectionString(string dbPath)
        {
            // A relative path is checked and opened in this library's folder.
            if (!FileBasedDatabaseExists(Path.Combine(GetDLLBaseDir(), dbPath)))
            {
                throw new FileNotFoundException(dbPath);
            }

            if (!Path.IsPathRooted(dbPath))
            {
                dbPath = Path.Combine(GetDLLBaseDir(), dbPath);
            }

            return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source='" + dbPath + "';";
        }

        private static string GetMSAccess97ConnectionString(string dbPath)
        {
            if (!FileBasedDatabaseExists(Path.Combine(GetDLLBaseDir(), dbPath)))
            {
                throw new FileNotFoundException(dbPath);
            }

            if (!Path.IsPathRooted(dbPath))
            {
                dbPath = Path.Combine(GetDLLBaseDir(), dbPath);
            }

            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + dbPath + "';";
        }

        //The setting already holds a complete SQLite connection string
        private static string GetSQLiteConnectionString(string dbPath)
        {
            // The setting already holds a full connection string; only a trailing semicolon is
            // added.
            return dbPath + ";";
        }

        //Builds a SQLite connection string from a database file path
        private static string GetSQLiteFileConnectionString(string dbPath)
        {
            if (!FileBasedDatabaseExists(Path.Combine(GetDLLBaseDir(), dbPath)))
            {
                throw new FileNotFoundException(dbPath);
            }

            if (!Path.IsPathRooted(dbPath))
            {
                dbPath = Path.Combine(GetDLLBaseDir(), dbPath);
            }
            else if (IsNetworkPath(dbPath))
            {
                // Doubles the leading separators of a rooted network path, e.g. "\\srv\share\a.db"
                // becomes "\\\\srv\share\a.db".
                dbPath = @"\\" + dbPath;
            }

            return "Data Source=" + dbPath + ";Version=3;";
        }

        /// <summary>
        /// A leading slash or backslash counts as network. Otherwise the drive type of the root
        /// decides, so mapped drive letters count too.
        /// </summary>
        private static bool IsNetworkPath(string path)
        {
            if (path.StartsWith("/") || path.StartsWith("\\"))
            {
                return true;
            }

            DriveInfo info = new DriveInfo(Path.GetPathRoot(path));
            return info.DriveType == DriveType.Network;
        }

        /// <summary>
        /// Opens the machine-wide key for reading. A missing key, a missing value or denied access
        /// is only written to the console, and the settings stay as they were.
        /// </summary>
        private static void SetSettingsFromRegistry()
        {
            try
            {
                string dbType;
                var regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VelveVel");

                dbType = regKey.GetValue("DBType").ToString();

                switch (dbType)
                {
                    case E_DBTypes.MSAccess:
                        {
                            string dbPath = regKey.GetValue("DBPath").ToString();
                            sqlConnString = GetMSAccessConnectionString(dbPath);
                            break;
                        }
                    case E_DBTypes.MSSQL:
                        {
                            string dbPath = regKey.GetValue("DBPath").ToString();
                            sqlConnString = GetMSSQLConnectionString(dbPath);
                            break;
                        }
                    case E_DBTypes.SQLite:
                        {
                            string dbPath = regKey.GetValue("DBPath").ToString();
                            sqlConnString = GetSQLiteFileConnectionString(dbPath);
                            break;
                        }
                    case E_DBTypes.SQLiteConnectionString:
                        {
                            string dbPath = regKey.GetValue("DBPath").ToString();
                            sqlConnString = GetSQLiteConnectionString(dbPath);
                            break;
                        }
                    default:    // assume MSSQL
                        {
                            string dbPath = regKey.GetValue("DBPath").ToString();
                            sqlConnString = GetMSSQLConnectionString(dbPath);
                            break;
                        }
                }

                // Copies the registry values into the in-memory settings only; nothing is saved to
                // disk here.
                SetDatabaseGlobals(dbType, regKey.GetValue("DBPath").ToString());

                regKey.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(string.Format("System is not configured! {0}", e));
            }
        }
        #endregion
    }
}
