/*
 * Reads, inserts, updates and deletes proClass rows through DbHelper; updates set only the
 * assigned Md_proClass fields, and an empty strWhere makes Update or Delete reach every row.
 */
using System.Data;

namespace mttShopBL
{
    public static class BLproClass
    {
        public static DataTable getDtb(string tn, string strWhere, string strFiles)
        {
            return DbHelper.getDtb("proClass", tn, strWhere, strFiles);
        }

        public static int Insert(Md_proClass md)
        {
            return DbHelper.Insert("proClass", md.Values);
        }

        public static int Update(Md_proClass md, string strWhere)
        {
            return DbHelper.Update("proClass", md.Values, strWhere);
        }

        public static int Delete(string strWhere)
        {
            return DbHelper.Delete("proClass", strWhere);
        }
    }
}
