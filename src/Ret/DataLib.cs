using System;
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
        /// The first cell of the query's result as text; "" when there is none. The values, if any,
        /// are the query's parameters @p0, @p1, ...
        /// </summary>
        public static string GetCellItems(string query, params object[] values)
        {
            using (SQLiteConnection con = Open())
            using (var cmd = new SQLiteCommand(SqlServerStandIn.Translate(query), con))
            {
                AddParameters(cmd, values);
                object value = cmd.ExecuteScalar();
                return value == null ? "" : value.ToString();
            }
        }

        public static DataTable GetQueryTable(string query, params object[] values)
        {
            using (SQLiteConnection con = Open())
            using (var adapter = new SQLiteDataAdapter(SqlServerStandIn.Translate(query), con))
            {
                AddParameters(adapter.SelectCommand, values);
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }

        private static void AddParameters(SQLiteCommand cmd, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
        }

        /// <summary>
        /// True when a row of the table already holds the value in the column.
        /// </summary>
        public static bool IsDuplicate(string table, string column, string value)
        {
            return GetCellItems("Select Count(*) From " + table + " Where " + column + " = @p0", value) != "0";
        }

        public static double DataTableColumnSumDouble(DataTable dt, string column)
        {
            return dt.AsEnumerable().Sum(r => Convert.ToDouble(r[column]));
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
