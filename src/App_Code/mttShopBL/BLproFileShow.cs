/*
 * Reads, inserts and updates proFileShow rows through DbHelper; inserts and updates write only the
 * fields set on the Md_proFileShow, so unset columns keep their existing or default values.
 */
using System.Data;

namespace mttShopBL
{
    public static class BLproFileShow
    {
        public static DataTable getDtb(string tn, string strWhere, string strFiles)
        {
            return DbHelper.getDtb("proFileShow", tn, strWhere, strFiles);
        }

        public static int Insert(Md_proFileShow md)
        {
            return DbHelper.Insert("proFileShow", md.Values);
        }

        public static int Update(Md_proFileShow md, string strWhere)
        {
            return DbHelper.Update("proFileShow", md.Values, strWhere);
        }
    }
}
