/*
 * Reads typed values from DataRow columns by name, mapping DBNull to null for strings and to -1
 * for ints.
 */
using System.Data;

namespace ServiceDesktop.Infrastructure.DB
{
    public static class DataRowExtensions
    {
        public static string GetString(this DataRow row, string colName)
        {
            object val = row[colName];
            if (val == null || val == System.DBNull.Value)
                return null;
            else
                return val.ToString();
        }

        public static bool GetBool(this DataRow row, string colName)
        {
            object val = row[colName];
            // DBNull reads as false. Otherwise the boxed value must be an int, and only values
            // above zero count as true.
            return val != System.DBNull.Value && (int)val > 0;
        }

        public static int GetInt(this DataRow row, string colName)
        {
            object val = row[colName];
            return val == System.DBNull.Value ? -1 : (int)val;
        }
    }
}
