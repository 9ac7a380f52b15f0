using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Stubs;

namespace Ret
{
    public static class DataLib
    {
        private static SQLiteConnection Open()
        {
            return SqlServerStandIn.Open(ConfigurationManager.ConnectionStrings["dbContext"].ConnectionString);
        }

        /// <summary>
        /// The first cell of the query's result as text; "" when there is none.
        /// </summary>
        public static string GetCellItems(string query)
        {
            using (SQLiteConnection con = Open())
            using (var cmd = new SQLiteCommand(SqlServerStandIn.Translate(query), con))
            {
                object value = cmd.ExecuteScalar();
                return value == null ? "" : value.ToString();
            }
        }

        public static DataTable GetQueryTable(string query)
        {
            using (SQLiteConnection con = Open())
            using (var adapter = new SQLiteDataAdapter(SqlServerStandIn.Translate(query), con))
            {
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// True when a row of the table already holds the value in the column.
        /// </summary>
        public static bool IsDuplicate(string table, string column, string value)
        {
            return Count("Select Count(*) From " + table + " Where " + column + " = @value", value) > 0;
        }

        /// <summary>
        /// True when a row of the table refers to the id through the column.
        /// </summary>
        public static bool IsUsed(int id, string table, string column)
        {
            return Count("Select Count(*) From " + table + " Where " + column + " = @value", id) > 0;
        }

        private static long Count(string query, object value)
        {
            using (SQLiteConnection con = Open())
            using (var cmd = new SQLiteCommand(query, con))
            {
                cmd.Parameters.AddWithValue("@value", value);
                return (long)cmd.ExecuteScalar();
            }
        }

        public static double DataTableColumnSumDouble(DataTable dt, string column)
        {
            return dt.AsEnumerable().Sum(r => TextLib.GetDouble(r[column].ToString()));
        }

        /// <summary>
        /// A table with one column for each public property of the items, one row an item.
        /// </summary>
        public static DataTable LINQResultToDataTable<T>(IEnumerable<T> items)
        {
            DataTable dt = new DataTable();
            var properties = typeof(T).GetProperties();
            foreach (var property in properties)
            {
                dt.Columns.Add(property.Name, property.PropertyType);
            }
            foreach (T item in items)
            {
                dt.Rows.Add(properties.Select(p => p.GetValue(item, null)).ToArray());
            }
            return dt;
        }
    }
}
