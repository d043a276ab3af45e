/*
 * Lists the direct child categories of the category named by the ParentCard query value in
 * GridView2, sorted by Sort. Each row gets links to add or edit a category, a delete confirmation,
 * and a click handler that expands a nested panel. Page_Load checks rights for the category
 * management page before binding. Selecting a row deletes that category, but only when no other
 * category has it as its BackId.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using mttShopBL;
using MiteTo;
public partial class admin_Product_ProClass_GetChild : conn
{   
    protected void Page_Load(object sender, EventArgs e)
    {
        // The right checked is the one for the category management page, not this page's own URL;
        // failing it redirects to the main frame with Err=2.
        if (!UserRight("product/proclass.aspx"))
        {
            Response.Redirect("../FrameMain.aspx?Err=2");
        }

        if (!IsPostBack)
        {
          // Suffixing the form ID with ParentCard gives each loaded child list its own id, e.g.
          // ParentCard=5 gives form2_5.
          form2.ID = "form2_" + Request.QueryString["ParentCard"];
          PageDataBind();
        }      

    }

    protected void PageDataBind()
    {
        string ParentCard = Request.QueryString["ParentCard"];
        int parentId;
        // When ParentCard is not an integer it becomes "0". Otherwise the query string is used
        // exactly as given, not the parsed parentId.
        if (!int.TryParse(ParentCard, out parentId))
            ParentCard = "0";
        string strWhere = "WHERE BackId=" + ParentCard + " ORDER BY Sort";
        DataTable dypro = BLproClass.getDtb("ChildProClassTn", strWhere, "Uid,oneTitle");
        GridView2.DataSource = dypro;
        GridView2.DataBind();
    }




    protected void GridView2_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Selecting a row acts as the delete action; the category's Uid is read from the selected
        // row's LitUid literal.
        Literal lit = (Literal)GridView2.Rows[GridView2.SelectedIndex].FindControl("LitUid");
        string strWhere = "WHERE BackId=" + lit.Text;
        DataTable dypro = BLproClass.getDtb("DeleteTn", strWhere, "Uid");
        if (dypro == null)
            return;
        // Any row whose BackId equals this Uid means the category still has children, so it is not
        // deleted.
        if (dypro.Rows.Count > 0)
        {
            clsJavaScript.Show("该分类有下级分类，请先将下级分类移至其\\n\\n它分类或者删除其下级分类，然后再删除!");
            return;
        }
        strWhere = " WHERE Uid=" + lit.Text;
        BLproClass.Delete(strWhere);
        clsJavaScript.ShowAndRedirect("删除成功！", "proClass.aspx");
    }


    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            Literal litId2 = (Literal)e.Row.FindControl("LitUid");  //大类ID

            Panel pnl = (Panel)e.Row.FindControl("Panel2");  //面板
            pnl.Attributes.Add("onmouseover", "javascript:this.className='mtlitem disitem rowOver';");
            pnl.Attributes.Add("onmouseout", "javascript:this.className='mtlitem disitem';");

            HyperLink hy = (HyperLink)e.Row.FindControl("hy_add");
            hy.NavigateUrl = "Pro_Edit.aspx?Ispro=1&isInsert=1&Uid=" + litId2.Text;  //添加子类
            HyperLink hy_1 = (HyperLink)e.Row.FindControl("hy_edit");
            hy_1.NavigateUrl = "Pro_Edit.aspx?IsPro=1&IsInsert=0&Uid=" + litId2.Text;  //编辑
            LinkButton lin = (LinkButton)e.Row.FindControl("hy_delete");
            clsJavaScript.ShowConfirm(lin, "确定要删除该分类吗?\\请确保该分类下的所有产品都已经移到其它类别！");  //删除前弹窗

            Image image1 = (Image)e.Row.FindControl("Image1");
            Panel ChildPanel = (Panel)e.Row.FindControl("ChlidPanel");
            // Renaming the panel with the row's Uid gives each row a distinct ClientID. The
            // image's onclick passes that id and the Uid (twice) to the client-side ShowAndHide
            // function.
            ChildPanel.ID = "ChlidPanel" + litId2.Text;
            image1.Attributes.Add("onclick", "ShowAndHide('" + ChildPanel.ClientID + "','" + litId2.Text + "','" + litId2.Text + "');");
        }
    }
}
