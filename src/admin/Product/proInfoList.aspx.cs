/*
 * Lists products (IsPros=1) or information items (IsPros=0) in the category given by oneId and all
 * its descendants, paged through the FenYe control into DataGrid1. The query string chooses the
 * mode: Ispro="0" gives information mode and anything else gives product mode, while isJob changes
 * the columns in information mode. Page_Load fills the filter dropdowns and shows the first list,
 * and butSeach_Click rebuilds the WHERE fragment from the filters. Page_PreRender then fills the
 * image and comment-count cells of the bound rows. GoUrl, kept in ViewState, carries the mode and
 * oneId into the add and list links.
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
public partial class admin_product_proInfoList :conn
{
    clsCookie cookie = new clsCookie();
    /// <summary>
    /// Static, so the value is shared by every request in the application. Nothing here sets it
    /// back to false once it is true.
    /// </summary>
    public static Boolean BlpinLun = false;  //是否存在评论管理
    /// <summary>
    /// Stored in ViewState so it survives postbacks; reads as "" before it is set.
    /// </summary>
    protected string GoUrl { get { return (string)ViewState["GoUrl"] ?? ""; } set { ViewState["GoUrl"] = value; } }  //用于跳转传参

    public bool IsPro
    {
        get
        {

            // Only the exact value "0" gives false; a missing or other value gives product mode.
            string ispro = Request.QueryString["Ispro"];
      
            if (ispro == "0")
                return false;
            else
                return true;
        }
    }

    public bool isJob
    {
        get
        {
            // Only the exact value "1" gives true.
            string _isJob = Request.QueryString["isJob"];
            if (_isJob == "1")
                return true;
            else
                return false;
        }
    }


    public string oneId
    {
        get
        {
            string strOneId = Request.QueryString["oneId"];
            int id;
            // A missing or non-integer oneId falls back to "1", e.g. "x" gives "1". A valid value
            // is returned as the original string.
            if (strOneId == null || strOneId == "" || !int.TryParse(strOneId, out id))
                strOneId = "1";

            return strOneId;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The rights key is the lowercased raw URL with "/admin/" removed, query string included.
        // For example, "/admin/Product/proInfoList.aspx?oneId=3" becomes
        // "product/proinfolist.aspx?oneid=3".
        if (!UserRight(Request.RawUrl.ToLower().Replace("/admin/","")))
            { Response.Redirect("../FrameMain.aspx?Err=2"); }
        if (!IsPostBack)
        {
            if (VarValue("propinLun") == "true")
                BlpinLun = true;

            clsDropList.DropBaseTable(DropShow, "03");
            // Adds a "不限" option with value "0" and selects it; butSeach_Click treats "0" as no
            // display filter.
            DropShow.Items.Add("不限");
            DropShow.Items[DropShow.Items.Count - 1].Value = "0";
            DropShow.Items[DropShow.Items.Count - 1].Selected = true;

           
            DropProClass.DataSource = clsDropList.dtbProClass(true,"1");
            DropProClass.DataBind();
            // "全部" with value "0" makes the search use the whole oneId subtree.
            DropProClass.Items.Add("全部");
            DropProClass.Items[DropProClass.Items.Count - 1].Value = "0";
            DropProClass.Items[DropProClass.Items.Count - 1].Selected = true;
            if (IsPro)
            {
                GoUrl = "IsPro=1&oneId="+oneId;
                // Matches items whose own class is oneId or whose Backs list contains ",oneId,".
                // For example, oneId=3 matches a class with Backs ",1,3,".
                ShowList(" and IsPros=1 and (b.Uid=" + oneId + " or charindex(',"+ oneId + ",', Backs) > 0)");

            }
            else
            {
                GoUrl = "IsPro=0&oneId=" + oneId;
                ShowList(" and IsPros=0 and (b.Uid=" + oneId + " or charindex(',"+ oneId + ",', Backs) > 0)");
                // The search panel is hidden in information mode.
                proSeach.Visible = false;
            }
            showTitle();
            clsJavaScript.ShowConfirm(this.BtnDelete, "确认删除！\\n删除的信息将无法恢复！");


        }

    }

    private void Page_PreRender(Object sender, EventArgs e)
    {
        for (int i = 0; i < DataGrid1.Items.Count; i++)
        {
            Literal lit=(Literal)DataGrid1.Items[i].FindControl("litFristImg");
            Literal litImg = (Literal)DataGrid1.Items[i].FindControl("LitproImg");//主图片
            Literal litImgs = (Literal)DataGrid1.Items[i].FindControl("LitproImgs"); //附图片
            // When the main image is empty, the first entry of the '\'-separated extra images is
            // used, e.g. "a.jpg\b.jpg" gives a.jpg. The text "null" counts as no image, and a main
            // image of "null" leaves the cell unchanged.
            if (litImg.Text == "")  //主图为空则把附图的第一个作为默认图片
            {
                if (litImgs.Text != "" && litImgs.Text.Split('\\')[0] != "null")
                    lit.Text = "<img src=\"../../" + litImgs.Text.Split('\\')[0] + "\" width=\"80\" />";
                else
                    lit.Text = "还没有上传图片";
            }
            else if (litImg.Text != "null")
                lit.Text = "<img src=\"../../" + litImg.Text + "\" width=\"80\" />";

            //产品评论 类别Id  isPro
            if(IsPro)
            {
                Literal litUid = (Literal)DataGrid1.Items[i].FindControl("Uid");
                Literal litPinLun=(Literal)DataGrid1.Items[i].FindControl("LitPinLun");
                // Runs two count queries for each row: all comments with IsPl=1 for the product,
                // and those not yet read.
                string strTnCount = clsCommon.CountTable("GetTn", "pinLun", " WHERE IsPl=1 and ProId='" + litUid.Text+"'", "Pid"); //评论总数
                string strTnCountR = clsCommon.CountTable("GetTn", "pinLun", " WHERE IsPl=1 and isRead<>1 and ProId='" + litUid.Text+"'", "Pid");//未阅读评论总数
                litPinLun.Text = "<a href=\"pinLunlList.aspx?proId="+litUid.Text+"\">总 " + strTnCount + " [<font color=\"red\">未 " + strTnCountR + "</font>]</a>";
            }
        }

    }

    protected void showTitle()
    {
        string strWhere = " WHERE UId=" + oneId;
        DataTable dypro = BLproClass.getDtb("getTitleTn", strWhere, "oneTitle");
        if (dypro == null)
            return;
        string strTitle = "";
        if (dypro.Rows.Count > 0)
            strTitle = dypro.Rows[0][0].ToString();
        if (IsPro)
        {
            hy_add.Text = "[添加新商品]";
            hy_add.NavigateUrl = "addProInfo.aspx?"+GoUrl ;
            hy_list.Text = "[商品列表]";
            hy_list.NavigateUrl = "ProInfoList.aspx?" + GoUrl;
            hy_Group.Text = "[管理商品类别]";
            hy_Group.NavigateUrl = "proClass.aspx";
            CurrTool1.Title = "商品列表";

        }
        else
        {
            hy_add.Text = "[添加" + strTitle + "]";
            hy_add.NavigateUrl = "addProInfo.aspx?" + GoUrl;
            hy_list.Text = "[" + strTitle + "列表]";
            hy_list.NavigateUrl = "ProInfoList.aspx?" + GoUrl;
            hy_Group.Visible = false;
            CurrTool1.Title = strTitle + "列表";
        }

    }

    private void ShowList(string strWhere)
    {
        // CkeFrist is keyed by oneId, so each category gets its own value.
        FenYe.CkeFrist = "proList_" + oneId;
        FenYe.GridName = "DataGrid1";
        FenYe.MasterName = "contentplaceholder1";
        FenYe.IsMaster = 1;

        string strTableName = " proInfo as a left join proClass as b on a.oneId=b.Uid left join Brand as c on a.BrandId = c.Uid";
        // "1=1" lets every fragment passed in start with "and", as both Page_Load and
        // butSeach_Click do.
        string Where = " WHERE 1=1 and IsDelete<>1 " + strWhere;
        FenYe.Where = Where + " ORDER BY a.sort ";
        // The count uses the filter without ORDER BY; the pager's Where adds the sort by a.sort.
        FenYe.Count = Convert.ToInt32(clsCommon.CountTable("showprosTn", strTableName, Where, "a.Uid"));
        FenYe.TableName = strTableName;
        string strFiles = "BName,case Status when 1 then '上架' else '下架' end as Status,proTitle,a.Uid,oneTitle,a.oneid,a.sort,proImg,proImgs,a.upTime,OpUserName";
        FenYe.ArrFile = strFiles;
        if (!IsPro) //不是产品管理时
        {
            if (isJob)
            {
                // Column indexes follow the grid's column order in the markup. Job mode hides
                // columns 2 and 6 and relabels column 3.
                DataGrid1.Columns[2].Visible = false;
                DataGrid1.Columns[3].HeaderText = "招聘职位";
                DataGrid1.Columns[6].Visible = false;
            }
            else
            {
                DataGrid1.Columns[2].HeaderText = "图片";
                DataGrid1.Columns[3].HeaderText = "主题";
                DataGrid1.Columns[6].Visible = false;
            }
            // Column 9 holds the comment counts and is hidden in information mode.
            DataGrid1.Columns[9].Visible = false;
            
        }
        else	//是产品管理的情况下
        {
            if (!BlpinLun) //没安装评论管理模块时，去掉所产生的列
            {
                DataGrid1.Columns[9].Visible = false;
                chknoReadPl.Visible = false; //产品类别消息列表中的是否有新评论
            }
        }

        FenYe.Type = 3;
        FenYe.dataBind();

        // The selection and delete buttons are enabled only when the current page has rows.
        if (DataGrid1.Items.Count > 0)
        {
            BtnDelete.Enabled = true;
            BtnEdit.Enabled = true;
            btnAll.Enabled = true;
            btnInverse.Enabled = true;
        }
        else
        {
            BtnDelete.Enabled = false;
            BtnEdit.Enabled = false;
            btnAll.Enabled = false;
            btnInverse.Enabled = false;
        }
    }


    protected void BtnAll_Click(object sender, EventArgs e)
    {
        int i = 0;
        for (i = 0; i < DataGrid1.Items.Count; i++)
        {
            CheckBox ChkSelect = (CheckBox)DataGrid1.Items[i].FindControl("ChkSelect");
            ChkSelect.Checked = true;
        }
    }

    /// <summary>
    /// Flips each row's checkbox.
    /// </summary>
    protected void btnInverse_Click(object sender, EventArgs e)
    {
        int i = 0;
        for (i = 0; i < DataGrid1.Items.Count; i++)
        {
            CheckBox ChkSelect = (CheckBox)DataGrid1.Items[i].FindControl("ChkSelect");
            if (ChkSelect.Checked)
            {
                ChkSelect.Checked = false;
            }
            else
            {
                ChkSelect.Checked = true;
            }
        }
    }


    protected string strUid
    {
        get
        {
            // Throws when no row is selected, so BtnEdit_Click checks SelectedItem for null first.
            Literal lit = (Literal)DataGrid1.SelectedItem.FindControl("Uid");
            return lit.Text;
        }
    }



    protected void BtnInsert_Click(object sender, EventArgs e)
    {
        Response.Redirect("AddproInfo.aspx?" + GoUrl);
    }
    protected void BtnEdit_Click(object sender, EventArgs e)
    {
        if (DataGrid1.SelectedItem == null)
        {
            clsJavaScript.Show("请选择需要操作的项！");
            return;
        }
        // Edit goes to the add page with the row's Uid and keeps oneId and the mode.
        string strPage = "AddproInfo.aspx?Uid=" + strUid + "&oneId=" + oneId  ;
        if (IsPro)
        {
            strPage += "&ispro=1";
        }
        else
        {
            strPage += "&ispro=0";
        }
        Response.Redirect(strPage);
    }
    protected void BtnDelete_Click(object sender, EventArgs e)
    {
        string strPage = "";
        if (IsPro)
            strPage = "proInfoList.aspx?oneId=" + oneId + "&IsPro=1";
        else
            strPage = "proInfoList.aspx?oneId=" + oneId + "&IsPro=0";
        // isChosen already shows a message when nothing is checked, so this branch just returns.
        if (isChosen())
        {
            int i = 0;
            string strWhere = "";
            string strUids = "";
            for (i = 0; i < DataGrid1.Items.Count; i++)
            {
                CheckBox ChkSelect = (CheckBox)DataGrid1.Items[i].FindControl("ChkSelect");
                if (ChkSelect.Checked)
                {
                    Literal lblId = (Literal)DataGrid1.Items[i].FindControl("UId");
                    // Builds a comma list of the checked rows' ids with the trailing comma
                    // removed, e.g. rows 4 and 9 give "WHERE Uid in (4,9)".
                    strUids = strUids + lblId.Text + ",";
                }
            }
            if (strUids != "")
                strUids = strUids.Substring(0, strUids.Length - 1);
            strWhere = "WHERE Uid in (" + strUids + ")";

            BLproInfo.Delete(strWhere);

            string strMsg = "";
            if (IsPro)
                strMsg = "执行产品删除操作";
            else
                strMsg = "执行资讯删除操作";
            // Logs the deletion as a product or information action, then reloads the list in the
            // same mode and category.
            addLogs(strMsg,0);

            Response.Redirect(strPage);
        }
        else
        { return; }
    }
    protected void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void butSeach_Click(object sender, EventArgs e)
    {
        string strWhere = "";
        if (IsPro)
        {
            strWhere = " and IsPros=1 ";
            // "0" means all classes under oneId; any other choice narrows the filter to that class
            // and its descendants.
            if (DropProClass.SelectedValue == "0")  //全部类
                strWhere += "and (b.Uid=" + oneId + " or charindex(',"+ oneId + ",', Backs) > 0) ";
            else
                strWhere +=  "and (b.Uid=" + DropProClass.SelectedValue + " or charindex(',"+ DropProClass.SelectedValue + ",', Backs) > 0) ";
            // Unchecked means only Status=1 (listed) items are shown.
            if (!chkStatus.Checked)//不显示草稿
                strWhere += "and Status=1 ";
            if (DropShow.SelectedValue != "0")
                strWhere = strWhere + "and charIndex('," + DropShow.SelectedValue + ",',Show) > 0 ";
            if (chknoReadPl.Checked)
                strWhere += "and noReadPl=1 ";
        }
        else
            strWhere = " and IsPros=0 and (b.Uid=" + oneId + " or charindex(',"+ oneId + ",', Backs) > 0) ";
        // Single quotes are doubled for the SQL literal, e.g. O'Neil becomes O''Neil.
        string strKey = txtSeach.Text.Replace("'", "''");
        if (txtSeach.Text.Trim() != "")
            strWhere = strWhere + "and (proTitle LIKE '%" + strKey + "%' or proNo LIKE '%" + strKey + "%' or norms LIKE '%" + strKey + "%') ";
        if (startdate.Value.Trim() != "")
            strWhere = strWhere + "and upTime>='" + startdate.Value.Replace("'", "''") + "'";
        if (enddate.Value.Trim() != "")
            strWhere = strWhere + "and upTime<='" + enddate.Value.Replace("'", "''") + "'";
        ShowList(strWhere);
    }

    protected bool isChosen()
    {

        Boolean chosen = false;
        int i = 0;
        for (i = 0; i < DataGrid1.Items.Count; i++)
        {
            // Every row is checked; chosen becomes true if any one box is ticked.
            CheckBox ChkSelect = (CheckBox)DataGrid1.Items[i].FindControl("ChkSelect");
            if (ChkSelect.Checked)
            {
                chosen = true;
            }
        }

        if (!chosen)
        {
            clsJavaScript.Show("请选择需要操作的项！");
        }
        return chosen;
    }

}
