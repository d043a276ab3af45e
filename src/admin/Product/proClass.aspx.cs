/*
 * Manages the tree of product categories. Bind lists the top-level product classes (BackId=1,
 * ispros=1) in GridView1. RowDataBound gives each row hover styling, add-child and edit links to
 * Pro_Edit.aspx, a delete confirmation and a click handler that expands its sub-panel on the
 * client. Selecting a row deletes that category, unless it still has child categories.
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

public partial class admin_product_proClass : conn
{
    private clsCookie cookie = new clsCookie();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The rights key is the raw URL lowercased with "/admin/" removed, so
        // "/admin/product/proclass.aspx" is checked as "product/proclass.aspx". The query string,
        // if any, stays part of the key.
        if (!UserRight(Request.RawUrl.ToLower().Replace("/admin/", "")))
        {
            Response.Redirect("../FrameMain.aspx?Err=2");
        }

        if (!IsPostBack)
        {
            BindUrl();
            Bind();
        }
    }

    private void BindUrl()
    {
        hy_add.NavigateUrl = "Pro_Edit.aspx";
    }

    private void Bind()
    {
        string strWhere = " WHERE BackId=1 and ispros=1";
        string strFiles = "Uid,oneTitle";

        DataTable dep = BLproClass.getDtb("proClassTn", strWhere, strFiles);
        GridView1.DataSource = dep;
        GridView1.DataBind();
    }


    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        // Paging only moves the index, so the data source has to be bound again to show the new
        // page.
        Bind();
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Literal lit = (Literal)e.Row.FindControl("LitUid");
            Panel pn = (Panel)e.Row.FindControl("Panel1");

            pn.Attributes.Add("onmouseover", "javascript:this.className='mtlitem rowOver';"); //用this是在控件不点中的情况下可以获得Mouseover  
            pn.Attributes.Add("onmouseout", "javascript:this.className='mtlitem';"); //用this是在控件不点中的情况下可以获得Mouseover  

            HyperLink hy1 = (HyperLink)e.Row.FindControl("hy_add");
            // isInsert=1 opens Pro_Edit with this row as the parent of a new category, and
            // IsInsert=0 edits the row itself.
            hy1.NavigateUrl = "Pro_Edit.aspx?Ispro=1&isInsert=1&Uid=" + lit.Text;
            HyperLink hy2 = (HyperLink)e.Row.FindControl("hy_edit");
            hy2.NavigateUrl = "Pro_Edit.aspx?IsPro=1&IsInsert=0&Uid=" + lit.Text;
            LinkButton hy3 = (LinkButton)e.Row.FindControl("hy_delete");
            clsJavaScript.ShowConfirm(hy3, "确定要删除该分类吗?\\请确保该分类下的所有产品都已经移到其它类别！");

            Image img = (Image)e.Row.FindControl("Image1");
            Panel DPn = (Panel)e.Row.FindControl("DistrictPanel");

            img.Attributes.Add("onclick", "ShowAndHide('" + DPn.ClientID + "','" + lit.Text + "','" + lit.Text + "');");
        }
    }
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The selected row's Uid serves as the parent id for the child check and as the id for the
        // delete.
        Literal lit = (Literal)GridView1.Rows[GridView1.SelectedIndex].FindControl("LitUid");
        string strWhere = "WHERE BackId=" + lit.Text;
        DataTable dep = BLproClass.getDtb("DeleteTn", strWhere, "Uid");

        // If the child query returns null, nothing is deleted and no message is shown.
        if (dep == null)
        {
            return;
        }

        if (dep.Rows.Count > 0)
        {
            clsJavaScript.Show("该分类有下级分类，请先将下级分类移至其\\n\\n它分类或者删除其下级分类，然后再删除!");
            return;
        }

        strWhere = " WHERE Uid=" + lit.Text;
        BLproClass.Delete(strWhere);
        clsJavaScript.ShowAndRedirect("删除成功！", "proClass.aspx");
    }
}
