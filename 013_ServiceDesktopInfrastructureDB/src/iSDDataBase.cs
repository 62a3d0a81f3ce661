/*
 * Loads the whole Plugins and PluginCategories tables from the "iSD" database into DataTables
 * through FillTable, so query errors reach the caller.
 */
using System.Data.SQLite;
using System.Data;
using ServiceDesktop.Log;

namespace ServiceDesktop.Infrastructure.DB
{
    public class iSDDataBase : DataBase
    {
        public iSDDataBase() : base("iSD")
        {
        }

        public DataTable GetPluginData()
        {
            string sqlstr = "select * from Plugins";
            return FillTable(sqlstr);
        }

        public DataTable GetPluginCategoryData()
        {
            string sqlstr = "select * from PluginCategories";
            return FillTable(sqlstr);
        }
    }
}
