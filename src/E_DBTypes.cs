/*
 * Names the supported database kinds as string constants that Database stores as its DBType
 * setting and switches on.
 */
using System;

namespace SharedStructures
{
    public class E_DBTypes
    {
        public const string MSAccess = "MSAccess";
        public const string MSAccess97 = "MSAccess97";
        public const string MSSQL = "MSSQL";
        public const string SQLite = "SQLite";
        public const string SQLiteConnectionString = "SQLite (Connection String)";
    }
}
