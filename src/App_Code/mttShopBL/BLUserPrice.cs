/*
 * Reads, inserts and deletes UserPrice rows through DbHelper; an insert writes only the
 * Md_UserPrice fields that were assigned, and strWhere carries its own WHERE keyword.
 */
using System.Data;

namespace mttShopBL
{
    public static class BLUserPrice
    {
        public static DataTable getDtb(string tn, string strWhere, string strFiles)
        {
            return DbHelper.getDtb("UserPrice", tn, strWhere, strFiles);
        }

        public static int Insert(Md_UserPrice md)
        {
            return DbHelper.Insert("UserPrice", md.Values);
        }

        public static int Delete(string strWhere)
        {
            return DbHelper.Delete("UserPrice", strWhere);
        }
    }
}
