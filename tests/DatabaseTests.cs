/*
 * Tests Database against a real SQLite file. The constructor recreates Parts.db next to the
 * library with rows bolt (ID 1) and nut (ID 2), then points the globals at it. Most queries then
 * go through static state: the globals, sysConsts.sqlConn, Settings and, in one test, a registry
 * key. This is why MathTests turns off parallel runs for the whole assembly. Names() gives a short
 * check of table contents, such as "washer,nut,screw".
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using SharedStructures;
using SharedStructures.Properties;
using Xunit;

namespace SharedStructures.Tests
{
    /// <summary>
    /// Each test starts from a new SQLite file, Parts, in the library's folder. The current
    /// directory is elsewhere, so the SQLite type's relative path must be found in that folder.
    /// </summary>
    public class DatabaseTests
    {
        private const string FileName = "Parts.db";
        private static readonly string Folder = Path.GetDirectoryName(typeof(Database).Assembly.Location);
        private static readonly string FullPath = Path.Combine(Folder, FileName);

        public DatabaseTests()
        {
            // With the temp folder as current directory, a bare FileName can only be found through
            // the library's folder.
            Environment.CurrentDirectory = Path.GetTempPath();
            // Deleting the file first gives every test the same two rows and a new AUTOINCREMENT
            // sequence.
            File.Delete(FullPath);
            // The connection-string type takes a full path, so seeding does not depend on how the
            // SQLite type resolves names.
            using (var conn = Database.CreateSQLConn(E_DBTypes.SQLiteConnectionString, "Data Source=" + FullPath))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "CREATE TABLE Parts (DatabaseID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT); INSERT INTO Parts (Name) VALUES ('bolt'), ('nut');";
                cmd.ExecuteNonQuery();
            }
            Use(E_DBTypes.SQLite);
        }

        private static void Use(string dbType)
        {
            // The SQLite type gets the bare file name, and every other type gets a whole
            // connection string.
            Database.SetDatabaseGlobals(dbType, dbType == E_DBTypes.SQLite ? FileName : "Data Source=" + FullPath);
        }

        private static string Names()
        {
            var rows = Database.executeSQL("SELECT Name FROM Parts ORDER BY DatabaseID").Tables["temp"].Rows;
            return string.Join(",", rows.Cast<DataRow>().Select(row => row[0]));
        }

        [Fact]
        public void DatabaseSettingsAreSavedAndReadBack()
        {
            Assert.Equal(new[] { E_DBTypes.SQLite, E_DBTypes.MSSQL }, Database.GetAvailableDBTypes());
            // The stored settings are read before the test changes them, and the finally block
            // saves them back.
            var savedType = new Settings().DBType;
            var savedPath = new Settings().DBPath;
            try
            {
                Database.SetDatabaseGlobals(E_DBTypes.SQLiteConnectionString, "Data Source=" + FullPath);
                Database.SaveDatabaseSettings();

                var readBack = new Settings();
                Assert.Equal(E_DBTypes.SQLiteConnectionString, readBack.DBType);
                Assert.Equal("Data Source=" + FullPath, readBack.DBPath);
            }
            finally
            {
                Database.SetDatabaseGlobals(savedType, savedPath);
                Database.SaveDatabaseSettings();
            }
        }

        [Fact]
        public void BlankPathTakesTheRegistryConfiguration()
        {
            // Console output is captured so the test can check the message that the blank path
            // prints.
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // The test expects a blank MSSQL path to print the not-configured message, still
                // count as available and leave DBType as MSSQL.
                Database.SetDatabaseGlobals(E_DBTypes.MSSQL, "");
                Assert.True(Database.SQLConnectionStringIsAvailable());
                Assert.Contains("System is not configured!", output.ToString());
                Assert.Equal(E_DBTypes.MSSQL, Settings.Default.DBType);

                var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\VelveVel");
                key.SetValue("DBType", E_DBTypes.SQLiteConnectionString);
                key.SetValue("DBPath", "Data Source=" + FullPath);
                key.Close();

                // Once the key exists, the same check is expected to load DBType and DBPath from
                // it.
                Assert.True(Database.SQLConnectionStringIsAvailable());
                Assert.Equal(E_DBTypes.SQLiteConnectionString, Settings.Default.DBType);
                Assert.Equal("Data Source=" + FullPath, Settings.Default.DBPath);
                Database.openSQLConn();
                Assert.Equal(ConnectionState.Open, sysConsts.sqlConn.State);
                Database.closeSQLConn();
            }
            finally
            {
                Console.SetOut(console);
                // The false argument means no exception is thrown when the key was never created.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\VelveVel", false);
            }
        }

        [Fact]
        public void CreateSQLConnBuildsEachTypesConnection()
        {
            // The SQLite type resolves the bare name in the library's folder and adds
            // ";Version=3;". The connection-string type only adds a trailing ";".
            Assert.Equal("Data Source=" + FullPath + ";Version=3;", Database.CreateSQLConn(E_DBTypes.SQLite, FileName).ConnectionString);
            Assert.Equal("Data Source=" + FullPath + ";", Database.CreateSQLConn(E_DBTypes.SQLiteConnectionString, "Data Source=" + FullPath).ConnectionString);
            Assert.Equal("Provider=Microsoft.ACE.OLEDB.12.0;Data Source='" + FullPath + "';", Database.CreateSQLConn(E_DBTypes.MSAccess, FileName).ConnectionString);
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + FullPath + "';", Database.CreateSQLConn(E_DBTypes.MSAccess97, FileName).ConnectionString);
            // A type that is not known gets the same provider prefix as MSSQL.
            Assert.Equal("Provider=SQLOLEDB;Server=db1;", Database.CreateSQLConn("Oracle", "Server=db1;").ConnectionString);

            Assert.Equal("Provider=SQLOLEDB;Server=db1;", Database.CreateSQLConn(E_DBTypes.MSSQL, "Server=db1;").ConnectionString);

            // A blank name is expected to resolve to the same Parts.db.
            Assert.Equal("Data Source=" + FullPath + ";Version=3;", Database.CreateSQLConn(E_DBTypes.SQLite, " ").ConnectionString);
            // A missing file already fails when the connection is created, before any Open.
            Assert.Throws<FileNotFoundException>(() => Database.CreateSQLConn(E_DBTypes.SQLite, "Missing.db"));
            Assert.Throws<FileNotFoundException>(() => Database.CreateSQLConn(E_DBTypes.MSAccess, "Missing.mdb"));

            // openSQLConn uses the globals set by the constructor and keeps the connection in
            // sysConsts.sqlConn.
            Database.openSQLConn();
            Assert.Equal(ConnectionState.Open, sysConsts.sqlConn.State);
            Database.closeSQLConn();
            Assert.Equal(ConnectionState.Closed, sysConsts.sqlConn.State);
        }

        [Theory]
        [InlineData(E_DBTypes.SQLite)]
        [InlineData(E_DBTypes.SQLiteConnectionString)]
        public void QueriesReturnRowsCountsAndSingleValues(string dbType)
        {
            Use(dbType);
            Assert.Equal("bolt,nut", Names());
            // Passing true is expected to return a DataSet with no tables.
            Assert.Empty(Database.executeSQL("SELECT Name FROM Parts", true).Tables);

            // checkRecordCount counts result rows (one COUNT row), while checkRecordCountVal
            // returns the counted value, 2.
            Assert.Equal("1", Database.checkRecordCount("SELECT COUNT(*) FROM Parts"));
            Assert.Equal("2", Database.checkRecordCountVal("SELECT COUNT(*) FROM Parts"));

            Assert.Equal("nut", Database.getSingleDBValue("SELECT Name FROM Parts WHERE DatabaseID = 2"));
            // A query with no matching row, or one that fails as NoSuchTable does, returns the
            // given default.
            Assert.Equal("none", Database.getSingleDBValue("SELECT Name FROM Parts WHERE DatabaseID = 9", "none"));
            Assert.Equal("failed", Database.getSingleDBValue("SELECT Name FROM NoSuchTable", "failed"));

            var dataSet = new DataSet();
            Database.FillDataSet(dataSet, "Parts", "SELECT * FROM Parts");
            Assert.Equal(2, dataSet.Tables["Parts"].Rows.Count);
        }

        [Fact]
        public void AdapterUpdateWritesChangedAndNewRows()
        {
            var adapter = Database.GetDataAdapter("SELECT * FROM Parts");
            DataAdapter dataAdapter = adapter;
            Database.GetCommandBuilder(ref dataAdapter);

            var table = new DataTable();
            adapter.Fill(table);
            // Row 0 is updated and the new row is inserted, so one Update call must write both
            // kinds of change.
            table.Rows[0]["Name"] = "washer";
            table.Rows.Add(null, "screw");
            adapter.Update(table);

            Assert.Equal("washer,nut,screw", Names());
        }

        [Fact]
        public void SaveDatabaseFieldSetsOneFieldByDatabaseID()
        {
            // The apostrophe in O'Neil must come through the update unchanged.
            Database.saveDatabaseField("Parts", "Name", "O'Neil", "2");
            Assert.Equal("bolt,O'Neil", Names());

            // The non-numeric ID "two" matches no row, so the table is left as it was.
            Database.saveDatabaseField("Parts", "Name", "gone", "two");
            Assert.Equal("bolt,O'Neil", Names());

            // An unknown column is expected to throw, not to fail silently.
            Assert.ThrowsAny<DbException>(() => Database.saveDatabaseField("Parts", "Weight", "5", "1"));
        }

        [Theory]
        [InlineData(E_DBTypes.SQLite)]
        [InlineData(E_DBTypes.SQLiteConnectionString)]
        public void ResetTableIndexForgetsTheSQLiteSequence(string dbType)
        {
            Use(dbType);
            const string sequence = "SELECT COUNT(*) FROM SQLITE_SEQUENCE WHERE NAME = 'Parts'";
            // Inserting the two seeded rows left one SQLITE_SEQUENCE entry for Parts, and
            // ResetTableIndex is expected to remove it.
            Assert.Equal("1", Database.getSingleDBValue(sequence));
            Database.ResetTableIndex("Parts");
            Assert.Equal("0", Database.getSingleDBValue(sequence));
        }

        [Fact]
        public void AddArrayParametersBindsAnInList()
        {
            using (var conn = Database.CreateSQLConn(E_DBTypes.SQLite, FileName))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT COUNT(*) FROM Parts WHERE DatabaseID IN ({ids})";
                // {ids} becomes one parameter for each value, numbered from 1. ID 7 matches no
                // row, so the count is 2.
                Database.AddArrayParameters(cmd, "ids", new[] { 1, 2, 7 });

                Assert.Equal("SELECT COUNT(*) FROM Parts WHERE DatabaseID IN (@ids1,@ids2,@ids3)", cmd.CommandText);
                Assert.Equal(2L, Convert.ToInt64(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void FormatSQLTrimsAndDoublesQuotes()
        {
            Assert.Equal("O''Neil", Database.formatSQL(" O'Neil "));
        }
    }
}
