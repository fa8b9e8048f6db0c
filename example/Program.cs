/*
 * Creates a Parts table in the SQLite file named by the first argument if it is not there yet,
 * adds one row for each further argument, and prints the row count and every row. Settings are set
 * once through Database, and every later call uses them. A data adapter with a command builder
 * attached turns the new DataTable rows into inserts.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using SharedStructures;

namespace Example
{
    /// <summary>
    /// Adds parts to a SQLite database through SharedStructures, then lists them.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Without a file name there is nothing to open, so the program prints its usage and
            // exits with code 1.
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: Example FILE NAME...");
                return 1;
            }

            Database.SetDatabaseGlobals(E_DBTypes.SQLiteConnectionString, "Data Source=" + Path.GetFullPath(args[0]));
            Database.executeSQL("CREATE TABLE IF NOT EXISTS Parts (DatabaseID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT)");

            // An empty query gives the table's columns; each name becomes a new row.
            var adapter = Database.GetDataAdapter("SELECT * FROM Parts WHERE 0 = 1");
            // A ref argument must have exactly the parameter's type, so the adapter goes through a
            // DataAdapter variable.
            DataAdapter dataAdapter = adapter;
            Database.GetCommandBuilder(ref dataAdapter);
            var parts = new DataTable();
            adapter.Fill(parts);
            for (var i = 1; i < args.Length; i++)
            {
                // The null DatabaseID leaves the ID for SQLite to assign.
                parts.Rows.Add(null, args[i]);
            }
            adapter.Update(parts);

            Console.WriteLine(Database.getSingleDBValue("SELECT COUNT(*) FROM Parts") + " parts:");
            // executeSQL returns its rows in a table named temp.
            foreach (DataRow row in Database.executeSQL("SELECT DatabaseID, Name FROM Parts ORDER BY DatabaseID").Tables["temp"].Rows)
            {
                Console.WriteLine(row["DatabaseID"] + " " + row["Name"]);
            }

            return 0;
        }
    }
}
