/*
 * Reads, inserts, updates and deletes Brand rows through DbHelper; inserts and updates write only
 * the fields set on the Md_Brand, and strWhere is appended as given, WHERE keyword included.
 */
using System.Data;

namespace mttShopBL
{
    public static class BLBrand
    {
        public static DataTable getDtb(string tn, string strWhere, string strFiles)
        {
            return DbHelper.getDtb("Brand", tn, strWhere, strFiles);
        }

        public static int Insert(Md_Brand md)
        {
            return DbHelper.Insert("Brand", md.Values);
        }

        public static int Update(Md_Brand md, string strWhere)
        {
            return DbHelper.Update("Brand", md.Values, strWhere);
        }

        public static int Delete(string strWhere)
        {
            return DbHelper.Delete("Brand", strWhere);
        }
    }
}
