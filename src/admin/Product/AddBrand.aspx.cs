/*
 * Shows a form that creates or edits one parameter record (BName, Bvalue, attType, isShow, ProId).
 * Page_Load checks the admin's rights against the brand list page, then on first load fills the
 * class drop-down with top-level classes and calls ShowList to prefill the form. The mode comes
 * from the Up query value through strUid: "0" means a new record, any other number names the
 * record to edit. BtnEdit_Click reads that same value to choose between Insert and Update.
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

public partial class admin_Product_AddBrand : conn
{
    /// <summary>
    /// Normalised record id from the Up query value: "12" gives "12", and a missing or non-numeric
    /// value such as "abc" gives "0", which puts the page in insert mode.
    /// </summary>
    public string strUid
    {
        get
        {
            string tem = Request.QueryString["Up"];
            try
            {
                tem = Convert.ToInt32(tem).ToString();
            }
            catch
            {
                tem = "0";
            }

            return tem;
        }
    }

    private clsCookie cookie = new clsCookie();

    protected void Page_Load(object sender, EventArgs e)
    {
        // A user without rights is redirected, and the page does no further work.
        if (!UserRight("product/brandlist.aspx"))
        {
            Response.Redirect("../FrameMain.aspx?Err=2");
        }

        if (!IsPostBack)
        {
            hy_add.NavigateUrl = "AddBrand.aspx";
            hy_list.NavigateUrl = "BrandList.aspx";
            // BackId=1 restricts the drop-down to top-level classes, so ProId can only name one of
            // them.
            string strWhere = " WHERE BackId=1";
            DataTable dt = BLproClass.getDtb("getTn", strWhere, "Uid,oneTitle");
            DropProId.DataSource = dt;
            DropProId.DataBind();
            ShowList();
        }
    }

    protected void ShowList()
    {
        string strWhere = " WHERE Uid=" + strUid;
        string strFiles = "BName,Bvalue,attType,isShow,ProId";

        // If no row has this Uid, as with Uid=0 in insert mode, the form keeps its defaults.
        DataTable dep = BLBrand.getDtb("upBrandTn", strWhere, strFiles);
        if (dep == null)
        {
            return;
        }

        if (dep.Rows.Count > 0)
        {
            txtBName.Text = Server.UrlDecode(dep.Rows[0]["BName"].ToString());
            txtBvalue.Text = Server.UrlDecode(dep.Rows[0]["Bvalue"].ToString());
            chkisShow.Checked = Convert.ToBoolean(dep.Rows[0]["isShow"].ToString());
            string attType = dep.Rows[0]["attType"].ToString();
            // Only the matching item stays selected and every other item is cleared, because a
            // DropDownList with several selected items fails when it renders.
            for (int i = 0; i < DropattType.Items.Count; i++)
            {
                if (DropattType.Items[i].Value == attType)
                {
                    DropattType.Items[i].Selected = true;
                }
                else
                {
                    DropattType.Items[i].Selected = false;
                }
            }

            string ProId = dep.Rows[0]["proId"].ToString();
            for (int i = 0; i < DropProId.Items.Count; i++)
            {
                if (DropProId.Items[i].Value == ProId)
                {
                    DropProId.Items[i].Selected = true;
                }
                else
                {
                    DropProId.Items[i].Selected = false;
                }
            }
        }
    }

    protected void BtnEdit_Click(object sender, EventArgs e)
    {
        Md_Brand dep = new Md_Brand();
        dep.attType = Convert.ToInt32(DropattType.SelectedValue);
        dep.BName = clsCommon.FilterHTML(txtBName.Text);
        dep.Bvalue = clsCommon.FilterHTML(txtBvalue.Text);
        dep.isShow = chkisShow.Checked;
        dep.ProId = Convert.ToInt32(DropProId.SelectedValue);
        // A new record returns to an empty AddBrand.aspx form. An edit stays on the page, so the
        // same Uid can be saved again.
        if ("0" == strUid)
        {
            dep.addTime = clsCommon.strDate();
            BLBrand.Insert(dep);

            addLogs("新增 ‘" + txtBName.Text + "’参数", 0);
            clsJavaScript.ShowAndRedirect("新增参数成功！", "AddBrand.aspx");
        }
        else
        {
            string upWhere = " WHERE Uid=" + strUid;
            BLBrand.Update(dep, upWhere);

            addLogs("修改 ‘" + txtBName.Text + "’参数", 0);
            clsJavaScript.Show("参数修改成功!");
        }
    }

    protected void BtnDelete_Click(object sender, EventArgs e)
    {
        Response.Redirect("BrandList.aspx");
    }
}
