/*
 * Looks up mappings in the "U8Interop" database keyed by U8 sub-ID or menu ID. Each SQL string is
 * built by formatting the key into a quoted literal after EscapeLiteral doubles its single quotes.
 * Lookups go through ExecuteScalar or ExcuteReader from DataBase. Readers are disposed by using
 * blocks, which also closes their connections.
 */
using System.Data.SQLite;

namespace ServiceDesktop.Infrastructure.DB
{
    public class U8InteropDataBase : DataBase
    {
        public U8InteropDataBase() : base("U8Interop")
        {

        }

        /// <summary>
        /// Doubling quotes keeps a value like it's inside the literal as 'it''s'. A null value
        /// stays null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        // 根据U8商品子ID查询ICC组ID
        public string GetICCGroupPK(string u8SubID)
        {
            string sqlstr = @"select b.YSGroupPK FROM U8Products a INNER JOIN U8Groups b
                        on a.U8GroupID=b.U8GroupID
                        where a.U8SubID='{0}'";
            sqlstr = string.Format(sqlstr, EscapeLiteral(u8SubID));
            // The as cast yields null when no row matched or the column is not text. It also
            // yields null when the lookup failed and returned 0.
            return this.ExecuteScalar(sqlstr) as string;
        }

        public void GetYSProduct(string u8SubID, out string ysGroupID, out string ysSubID)
        {
            string sqlstr = @"SELECT b.SubID, b.YSGroupID FROM U8Products a INNER JOIN YSProducts b 
                        ON a.YSSubID = b.SubID
                        where a.U8SubID='{0}'";
            sqlstr = string.Format(sqlstr, EscapeLiteral(u8SubID));
            using (var reader = ExcuteReader(sqlstr))
            {
                // The reader is null if the query failed, which is treated as no matching row.
                if (reader != null && reader.Read())
                {
                    // string.Concat turns null or DBNull into an empty string, so neither out
                    // value is null in this branch.
                    ysGroupID = string.Concat(reader["YSGroupID"]);
                    ysSubID = string.Concat(reader["SubID"]);
                    // A non-empty sub-ID is left-padded with zeros to four characters, e.g. "12"
                    // becomes "0012". Longer values are unchanged.
                    if (ysSubID.Length > 0)
                        ysSubID = ysSubID.PadLeft(4, '0');
                }
                else
                {
                    ysGroupID = null;
                    ysSubID = null;
                }
            }
        }

        public string GetU8MenuKeyword(string menuID)
        {
            string sqlstr = @"SELECT MenuName,Keyword FROM U8MenuKeywords where MenuID='{0}'";
            sqlstr = string.Format(sqlstr, EscapeLiteral(menuID));
            using (var reader = ExcuteReader(sqlstr))
            {
                if (reader != null && reader.Read())
                {
                    string menuName = string.Concat(reader["MenuName"]);
                    string keyword = string.Concat(reader["Keyword"]);
                    // Full-width commas become ASCII commas, then every comma becomes a space, so
                    // "a，b,c" gives "a b c". An empty keyword falls back to the trimmed menu name.
                    keyword = keyword.Trim().Replace('，', ',').Replace(',', ' ');
                    return keyword.Length > 0 ? keyword : menuName.Trim();
                }
                else
                {
                    return null;
                }
            }
        }

        public string GetU8Field(string u8Module)
        {
            string sqlstr = @"SELECT U8GroupID FROM U8Products where U8SubID='{0}'";
            sqlstr = string.Format(sqlstr, EscapeLiteral(u8Module));
            // The result is null when no row matched. A failed query yields 0, which becomes "0".
            object val = ExecuteScalar(sqlstr);
            return val == null ? null : val.ToString();
        }
    }
}
