/*
 * Updates and deletes pinLun rows matched by strWhere; an update sets only the Md_pinLun fields
 * that were assigned.
 */
using System.Data;

namespace mttShopBL
{
    public static class BLpinLun
    {
        public static int Update(Md_pinLun md, string strWhere)
        {
            return DbHelper.Update("pinLun", md.Values, strWhere);
        }

        public static int Delete(string strWhere)
        {
            return DbHelper.Delete("pinLun", strWhere);
        }
    }
}
