// Stand-in for SQL Server, which can't be had here: connections go to the app's SQLite database,
// and the one piece of T-SQL in the program's queries, CONVERT(datetime, '<day-first date>', 103),
// is rewritten to an SQLite function that reads the text as style 103 does.
using System;
using System.Data.SQLite;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Stubs
{
    public static class SqlServerStandIn
    {
        static SqlServerStandIn()
        {
            SQLiteFunction.RegisterFunction(typeof(Convert103));
        }

        public static SQLiteConnection Open(string connectionString)
        {
            var connection = new SQLiteConnection(connectionString);
            connection.Open();
            return connection;
        }

        public static string Translate(string sql)
        {
            return Regex.Replace(sql, @"convert\s*\(\s*datetime\s*,\s*('[^']*')\s*,\s*103\s*\)", "convert103($1)", RegexOptions.IgnoreCase);
        }

        [SQLiteFunction(Name = "convert103", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Convert103 : SQLiteFunction
        {
            private static readonly string[] Formats = { "d-M-yyyy", "d/M/yyyy", "d-M-yyyy H:m", "d/M/yyyy H:m", "d-M-yyyy H:m:s", "d/M/yyyy H:m:s" };

            public override object Invoke(object[] args)
            {
                DateTime date = DateTime.ParseExact(Convert.ToString(args[0]).Trim(), Formats, CultureInfo.InvariantCulture, DateTimeStyles.None);
                // The text form the EF provider stores dates in, so comparisons with stored dates hold.
                return date.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture).TrimEnd('.');
            }
        }
    }
}
