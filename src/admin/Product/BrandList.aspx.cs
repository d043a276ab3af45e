/*
 * Lists parameter records through the FenYe1 paging control and supports filtering, batch
 * selection, editing and deleting. ShowList assembles one WHERE clause from the class drop-down
 * plus an extra clause from seach_Click, and reuses it for both the row count and the paged query.
 * Selecting a grid row records its index in the cookie session key BrandListSelect, and a delete
 * lowers that index by the number of rows removed. Deletion and the select-all and invert buttons
 * act on the ChkSelect check box in each grid row.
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

public partial class admin_Product_BrandList : conn
{
    private clsCookie cookie = new clsCookie();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!UserRight("product/brandlist.aspx"))
        {
            Response.Redirect("../FrameMain.aspx?Err=2");
        }

        if (!IsPostBack)
        {
            hy_add.NavigateUrl = "AddBrand.aspx";
            hy_list.NavigateUrl = "BrandList.aspx";
            string strWhere = " WHERE BackId=1";
            DataTable dt = BLproClass.getDtb("getTn", strWhere, "Uid,oneTitle");
            DropProId.DataSource = dt;
            DropProId.DataBind();
            // A "全部" item with value -1 is appended and selected, so the first listing applies no
            // class filter.
            DropProId.Items.Add("全部");
            DropProId.Items[DropProId.Items.Count - 1].Value = "-1";
            DropProId.Items[DropProId.Items.Count - 1].Selected = true;

            strWhere = "";
            ShowList(strWhere);

            clsJavaScript.ShowConfirm(BtnDelete, "确认删除！\\n删除后数据将不可恢复");
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
    }

    private void ShowList(string strWhere)
    {
        // FenYe1 binds its page of rows into DataGrid1 inside the master page's content
        // placeholder, and keeps paging state under the Admin_Brand key.
        FenYe1.CkeFrist = "Admin_Brand";
        FenYe1.GridName = "DataGrid1";
        FenYe1.MasterName = "contentplaceholder1";
        FenYe1.IsMaster = 1;

        // "1 = 1" lets every later clause begin with "and". With class 3 and search "ab" the
        // clause becomes " WHERE 1 = 1  and proId=3  AND (BName_en LIKE '%ab%' OR  BName LIKE
        // '%ab%' )".
        string Where = " WHERE 1 = 1 ";
        int selectedProId;
        // The value -1, or any value that does not parse, leaves out the class filter.
        if (int.TryParse(DropProId.SelectedValue, out selectedProId) && selectedProId != -1)
        {
            Where += " and proId=" + selectedProId;
        }

        Where += strWhere;
        FenYe1.Where = Where + " ORDER BY a.Uid DESC";
        FenYe1.TableName = "Brand as a left join (select Uid,oneTitle from proClass) as b on a.proId=b.Uid";
        string strFiles = "a.UId,BName,Bvalue,case attType when '1' then '多选项' else '单选项' end as attType ,case isShow when 1 then '显示' else '' end as isShow,addTime,oneTitle";
        FenYe1.ArrFile = strFiles;

        // The count uses the same join and Where as the paged query, without the ORDER BY, so the
        // page total agrees with the rows shown.
        FenYe1.Count = Convert.ToInt32(clsCommon.CountTable("BrandCountTn", FenYe1.TableName, Where, "a.Uid"));
        FenYe1.Type = 5;
        FenYe1.dataBind();

        // The action buttons are enabled only when the current page has rows.
        if (DataGrid1.Items.Count > 0)
        {
            BtnEdit.Enabled = true;
            btnAll.Enabled = true;
            BtnDelete.Enabled = true;
            btnInverse.Enabled = true;
        }
        else
        {
            BtnEdit.Enabled = false;
            btnAll.Enabled = false;
            BtnDelete.Enabled = false;
            btnInverse.Enabled = false;
        }
    }

    protected void seach_Click(object sender, EventArgs e)
    {
        // Both branches call ShowList, so an empty search box still rebinds with the current class
        // filter and drops only the name condition.
        string strWhere = " ";

        if (Seach_Name.Text != "")
        {
            // Doubling single quotes keeps the typed name inside the SQL string literal.
            string name = Seach_Name.Text.Replace("'", "''");
            strWhere += " AND (BName_en LIKE '%" + name + "%' OR  BName LIKE '%" + name + "%'";
            strWhere += " )";
            ShowList(strWhere);
        }
        else
        {
            ShowList(strWhere);
        }
    }

    protected void BtnAll_Click(object sender, EventArgs e)
    {
        int i = 0;
        for (i = 0; i < DataGrid1.Items.Count; i++)
        {
            CheckBox cb = (CheckBox)DataGrid1.Items[i].FindControl("ChkSelect");
            cb.Checked = true;
        }
    }

    protected void btnInverse_Click(object sender, EventArgs e)
    {
        int i = 0;
        for (i = 0; i < DataGrid1.Items.Count; i++)
        {
            CheckBox cb = (CheckBox)DataGrid1.Items[i].FindControl("ChkSelect");
            if (cb.Checked)
            {
                cb.Checked = false;
            }
            else
            {
                cb.Checked = true;
            }
        }
    }

    protected void BtnInsert_Click(object sender, EventArgs e)
    {
        Response.Redirect("AddBrand.aspx");
    }

    /// <summary>
    /// Editing uses the row chosen through the grid's select action, not the check boxes. The
    /// record id reaches AddBrand.aspx as its up query value.
    /// </summary>
    protected void BtnEdit_Click(object sender, EventArgs e)
    {
        if (DataGrid1.SelectedItem == null)
        {
            clsJavaScript.Show("请选择需要操作的项！");
            return;
        }
        Response.Redirect("AddBrand.aspx?up=" + UId);
    }

    protected void BtnDelete_Click(object sender, EventArgs e)
    {
        // isChosen guarantees at least one checked row. The trailing comma removed afterwards is
        // therefore always one that was appended, turning " WHERE Uid in (5,9," into " WHERE Uid
        // in (5,9)".
        if (isChosen())
        {
            int i = 0;
            int j = 0;
            string deWhere = " WHERE Uid in (";
            for (i = 0; i < DataGrid1.Items.Count; i++)
            {
                CheckBox cb = (CheckBox)DataGrid1.Items[i].FindControl("ChkSelect");
                if (cb.Checked)
                {
                    j++;
                    Literal lit = (Literal)DataGrid1.Items[i].FindControl("UId");
                    deWhere += lit.Text + ",";
                }
            }

            deWhere = deWhere.Substring(0, deWhere.Length - 1);
            deWhere += ")";
            BLBrand.Delete(deWhere);
            addLogs("执行删除参数操作", 0);

            // The stored selected index drops by the number of rows deleted, for example from 4 to
            // 2 after two deletions. seach_Click then rebinds with the current filters.
            cookie.AddCkeSession("BrandListSelect", (Convert.ToInt32(cookie.CkeSession["BrandListSelect"]) - j).ToString());
            seach_Click(sender, e);
        }
    }

    protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
    {
        cookie.AddCkeSession("BrandListSelect", DataGrid1.SelectedIndex.ToString());
    }

    /// <summary>
    /// Reads the record id from the Uid literal of the selected row. DataGrid1.SelectedItem must be
    /// set, which BtnEdit_Click checks before using this.
    /// </summary>
    protected string UId
    {
        get
        {
            Literal lit = (Literal)DataGrid1.SelectedItem.FindControl("Uid");
            return lit.Text;
        }
    }

    /// <summary>
    /// The loop checks every row without stopping early. The alert appears only when no box is
    /// checked.
    /// </summary>
    protected bool isChosen()
    {
        bool chosen = false;
        int i = 0;
        for (i = 0; i < DataGrid1.Items.Count; i++)
        {
            CheckBox cb = (CheckBox)DataGrid1.Items[i].FindControl("ChkSelect");
            if (cb.Checked)
            {
                chosen = true;
            }
        }

        if (!chosen)
            clsJavaScript.Show("请选择需要操作的项！");

        return chosen;
    }
}
