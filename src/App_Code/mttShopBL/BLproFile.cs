/*
 * Reads proFile rows through DbHelper.getDtb; a leading 'top N' in strFiles becomes a LIMIT.
 */
using System.Data;

namespace mttShopBL
{
    public static class BLproFile
    {
        public static DataTable getDtb(string tn, string strWhere, string strFiles)
        {
            return DbHelper.getDtb("proFile", tn, strWhere, strFiles);
        }
    }
}
