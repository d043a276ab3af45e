/*
 * Fills list controls from lookup tables and fetches category rows, building the WHERE text that
 * the BL wrappers pass on to DbHelper.getDtb.
 */
using System.Data;
using System.Web.UI.WebControls;
using mttShopBL;

namespace MiteTo
{
    public static class clsDropList
    {
        /// <summary>
        /// 以该类型的基础数据填充列表
        /// </summary>
        public static void DropBaseTable(ListControl list, string type)
        {
            // Binds the BaseTable rows of the given BaseType in Sort order, showing BaseName and
            // submitting Bid.
            list.DataSource = BLBaseTable.getDtb("BaseTableTn", "WHERE BaseType='" + type + "' ORDER BY Sort", "BaseName,Bid");
            list.DataTextField = "BaseName";
            list.DataValueField = "Bid";
            list.DataBind();
        }

        public static void ChkBaseTable(ListControl list, string type)
        {
            DropBaseTable(list, type);
        }

        /// <summary>
        /// rootId 下的所有类别
        /// </summary>
        public static DataTable dtbProClass(bool isPro, string rootId)
        {
            // Backs is searched for ',rootId,' with charindex, so a Backs value of ',1,5,9,'
            // matches rootId 5, while the commas keep rootId 15 or 59 from matching it.
            string strWhere = "WHERE IsPros=" + (isPro ? "1" : "0") + " and charindex('," + rootId + ",',Backs)>0 ORDER BY ServerSort";
            return BLproClass.getDtb("dtbProClassTn", strWhere, "oneTitle,Uid");
        }
    }
}
