/*
 * Pages rows into a grid or list on the host page. Bind clamps the page number kept in Session
 * under the key CkeFrist, reads one page of ten rows with LIMIT and OFFSET, binds them to the
 * control named GridName and updates the counters and navigation buttons. The host must set Count,
 * TableName, ArrFile, Where, GridName, CkeFrist and IsMaster before binding; Pager_Command changes
 * the stored page and rebinds.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using mttShopBL;
using MiteTo;

/// <summary>
/// 分页控件：每页 PageSize 条，当前页按 CkeFrist 记在 clsCookie 中
/// </summary>
public partial class admin_Controls_FenYe : UserControl
{
    private const int PageSize = 10;
    private clsCookie cookie = new clsCookie();

    public string CkeFrist { get { return (string)ViewState["CkeFrist"]; } set { ViewState["CkeFrist"] = value; } }
    public string GridName { get { return (string)ViewState["GridName"]; } set { ViewState["GridName"] = value; } }
    public string MasterName { get { return (string)ViewState["MasterName"]; } set { ViewState["MasterName"] = value; } }
    public int IsMaster { get { return (int)ViewState["IsMaster"]; } set { ViewState["IsMaster"] = value; } }
    public string Where { get { return (string)ViewState["Where"]; } set { ViewState["Where"] = value; } }
    public string TableName { get { return (string)ViewState["TableName"]; } set { ViewState["TableName"] = value; } }
    public string ArrFile { get { return (string)ViewState["ArrFile"]; } set { ViewState["ArrFile"] = value; } }
    public int Count { get { return (int)ViewState["Count"]; } set { ViewState["Count"] = value; } }
    public int Type { get; set; }

    /// <summary>
    /// 绑定 DataGrid
    /// </summary>
    public void dataBind()
    {
        Bind();
    }

    /// <summary>
    /// 绑定 DataList
    /// </summary>
    public void ListBind()
    {
        Bind();
    }

    private void Bind()
    {
        // Ceiling division with a floor of one page, so Count 25 gives 3 pages and Count 0 gives
        // 1.
        int pages = Math.Max(1, (Count + PageSize - 1) / PageSize);
        // A missing Session entry converts to 0 and lands on page 1; the int.MaxValue set by
        // Pager_Command is clamped to the last page.
        int page = Math.Min(Math.Max(Convert.ToInt32(cookie.CkeSession[CkeFrist]), 1), pages);
        cookie.AddCkeSession(CkeFrist, page.ToString());

        // Page 3 reads rows 21 to 30 with 'LIMIT 10 OFFSET 20'.
        string strSql = "SELECT " + ArrFile + " FROM " + TableName + " " + Where + " LIMIT " + PageSize + " OFFSET " + (page - 1) * PageSize;
        // With IsMaster 1, the grid is looked up inside the master page control named MasterName;
        // otherwise it is looked up on the page itself.
        Control parent = IsMaster == 1 ? Page.Master.FindControl(MasterName) : Page;
        BaseDataList list = (BaseDataList)parent.FindControl(GridName);
        list.DataSource = DbHelper.Query("FenYeTn", strSql, null);
        list.DataBind();

        litCount.Text = Count.ToString();
        litPage.Text = page.ToString();
        litPages.Text = pages.ToString();
        lbFirst.Enabled = lbPrev.Enabled = page > 1;
        lbNext.Enabled = lbLast.Enabled = page < pages;
    }

    protected void Pager_Command(object sender, CommandEventArgs e)
    {
        int page = Convert.ToInt32(cookie.CkeSession[CkeFrist]);
        switch (e.CommandArgument.ToString())
        {
            case "first":
                page = 1;
                break;
            case "prev":
                page--;
                break;
            case "next":
                page++;
                break;
            default:
                // Any other argument, such as 'last', jumps past the end, and Bind clamps it to
                // the final page.
                page = int.MaxValue;
                break;
        }
        cookie.AddCkeSession(CkeFrist, page.ToString());
        Bind();
    }
}
