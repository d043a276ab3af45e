/*
 * Reads BaseTable rows through DbHelper.getDtb, naming the resulting DataTable tn.
 */
using System.Data;

namespace mttShopBL
{
    public static class BLBaseTable
    {
        public static DataTable getDtb(string tn, string strWhere, string strFiles)
        {
            return DbHelper.getDtb("BaseTable", tn, strWhere, strFiles);
        }
    }
}
