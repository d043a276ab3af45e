/*
 * Reads, inserts, updates and deletes proInfo rows through DbHelper; Insert and Update return the
 * affected row count from ExecuteNonQuery, and Update or Delete with an empty strWhere reaches
 * every row.
 */
using System.Data;

namespace mttShopBL
{
    public static class BLproInfo
    {
        public static DataTable getDtb(string tn, string strWhere, string strFiles)
        {
            return DbHelper.getDtb("proInfo", tn, strWhere, strFiles);
        }

        public static int Insert(Md_proInfo md)
        {
            return DbHelper.Insert("proInfo", md.Values);
        }

        public static int Update(Md_proInfo md, string strWhere)
        {
            return DbHelper.Update("proInfo", md.Values, strWhere);
        }

        public static int Delete(string strWhere)
        {
            return DbHelper.Delete("proInfo", strWhere);
        }
    }
}
