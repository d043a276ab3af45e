/*
 * Drives an admin page that creates or edits one record in the product table. Query-string flags
 * pick the mode: UId chooses insert (0 or unparsable) or edit, IsPro chooses a product or a
 * non-product item, and Isdy chooses a third edit layout. On first load Page_Load checks rights,
 * fills the lists, loads any existing record into the controls (ShowList), shows or hides field
 * rows (showTr), sets captions and links (showTitle), and renders file inputs (fileimg). Some
 * values survive postbacks through ViewState: the file-input count, the selected attribute list,
 * and the comma-joined original member prices that BtnArchive_Click compares against before
 * rewriting price rows. Saving copies form fields and uploads into a Md_proInfo model, inserts or
 * updates it, then redirects back to this page.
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
public partial class admin_product_AddproInfo : conn
{
    clsCookie cookie = new clsCookie();
    /// <summary>
    /// Kept in ViewState so the save postback still sees the comma-joined prices rendered on first
    /// load, for example "10,20". An unchanged price form posts the same text, and the price rows
    /// are then left alone.
    /// </summary>
    protected string strOldUserPrice { get { return (string)ViewState["strOldUserPrice"] ?? ""; } set { ViewState["strOldUserPrice"] = value; } }
    /// <summary>
    /// Attribute ids in ",id,id," form that cheProBrandArr uses to pre-check boxes. It is held in
    /// ViewState so a class change on postback keeps the record's choices.
    /// </summary>
    protected string selectedBrandAtt { get { return (string)ViewState["selectedBrandAtt"] ?? ""; } set { ViewState["selectedBrandAtt"] = value; } }
    /// <summary>
    /// Query-string tail appended to the navigation links. It is a plain field, so it is filled
    /// only on the first request and is empty on postbacks, when showTitle is not called.
    /// </summary>
    protected string GoUrl = "";
    /// <summary>
    /// Number of file inputs that fileimg renders; defaults to 1 when missing from ViewState. The
    /// add and remove buttons keep it between 1 and 5, but loading a record sets it to the stored
    /// slot count, whatever that is.
    /// </summary>
    protected int fileCount { get { return (int)(ViewState["fileCount"] ?? 1); } set { ViewState["fileCount"] = value; } }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Strips "/admin/" from the lowercased raw URL, so
        // "/Admin/Product/AddproInfo.aspx?IsPro=1" is checked as
        // "product/addproinfo.aspx?ispro=1". If that fails, the bare page path is tried, so a
        // query string alone does not lock out a user who holds the page right.
        if (!UserRight(Request.RawUrl.ToLower().Replace("/admin/", "")) && !UserRight("product/addproinfo.aspx"))
        {
            Response.Redirect("../FrameMain.aspx?Err=2");
            return;
        }
        // All setup runs only on the first request; on postbacks the controls come back from
        // ViewState and GoUrl stays empty.
        if (!IsPostBack)
        {
            fileCount = 1;
            strOldUserPrice = "";
            // Both lists must be filled before ShowList, which selects items in them from the
            // stored record.
            clsDropList.DropBaseTable(Dropunit, "09");
            clsDropList.ChkBaseTable(chkshow, "03");

            // Reads the markup's visibility, before showTr can change it. When the multi-image row
            // is shown, the single-image row is hidden; BtnArchive_Click checks these same two
            // rows to decide which model field gets the uploaded path.
            if (trproImgs.Visible)
            {
                trproImg.Visible = false;
            }
            // New records start checked; in edit mode ShowList overwrites this with the stored
            // Status.
            if (trStatus.Visible)
            {
                chkStatus.Checked = true;
            }
            // ShowList must run before showTr. In product mode topId reads
            // DroponeId.SelectedValue, and the list only has items once ShowList binds it.
            ShowList();
            showTr();
            // Built after loading and before showTitle, which is the only reader of GoUrl.
            if (IsPro)
            {
                GoUrl = "IsPro=1&oneId=" + oneId;
            }
            else
            {
                GoUrl = "IsPro=0&oneId=" + oneId;
            }
            // Runs after ShowList so txtproTitle already holds the stored title used in the Isdy
            // captions.
            showTitle();
            // Runs after ShowList so fileCount already equals the number of stored image slots.
            fileimg();
            // Runs after ShowList, which sets chkIsGroup from the record.
            isShowGroup();
        }
    }
    /// <summary>
    /// Runs on every request, postbacks included. In non-product mode it hides the category picker
    /// and the class-dialog button after any load code has run.
    /// </summary>
    void Page_PreRender(object sender, EventArgs e)
    {
        if (!IsPro)
        {
            DroponeId.Visible = false;
            AllClass.Visible = false;
        }
    }

    /// <summary>
    /// 显示文章名
    /// </summary>
    protected void showTitle()
    {
        // oneId only returns text that int.TryParse accepted, so this filter compares against a
        // number.
        string strWhere = " WHERE UId=" + oneId;
        DataTable dt = mttShopBL.BLproClass.getDtb("getTitleTn", strWhere, "oneTitle");
        // With no table the captions and links keep their markup values.
        if (dt == null)
            return;
        // Stays empty when the class has no row, so non-product captions then show only the fixed
        // text.
        string title = "";
        if (dt.Rows.Count > 0)
        {
            title = dt.Rows[0][0].ToString();
        }
        // There are five layouts. Insert and edit each have a product branch with fixed captions
        // and a non-product branch that splices in the class title. Edit in Isdy mode has its own
        // branch.
        if (IsInsert)
        {
            if (IsPro)
            {
                hy_add.Text = "[添加新商品]";
                hy_add.NavigateUrl = "addProInfo.aspx?" + GoUrl;
                hy_list.Text = "[商品列表]";
                hy_list.NavigateUrl = "ProInfoList.aspx?" + GoUrl;
                hy_Group.Text = "[管理商品类别]";
                hy_Group.NavigateUrl = "proClass.aspx";
                CurrTool1.Title = "添加新商品";
                CurrImage1.Title = "添加新商品";
                CurrImage1.Tips = "在这里您可以新增商品信息。";
            }
            else
            {
                hy_add.Text = "[添加" + title + "]";
                hy_add.NavigateUrl = "addProInfo.aspx?" + GoUrl;
                hy_list.Text = "[" + title + "列表]";
                hy_list.NavigateUrl = "ProInfoList.aspx?" + GoUrl;
                hy_Group.Visible = false;
                CurrTool1.Title = "添加新" + title;
                CurrImage1.Title = "添加新" + title;
                CurrImage1.Tips = "在这里您可以新增" + title + "信息。";
            }
        }
        else
        {
            if (IsPro)
            {
                hy_add.Text = "[添加新商品]";
                hy_add.NavigateUrl = "addProInfo.aspx?" + GoUrl;
                hy_list.Text = "[商品列表]";
                hy_list.NavigateUrl = "ProInfoList.aspx?" + GoUrl;
                hy_Group.Text = "[管理商品类别]";
                hy_Group.NavigateUrl = "proClass.aspx";
                CurrTool1.Title = "修改商品";
                CurrImage1.Title = "修改商品";
                CurrImage1.Tips = "在这里您可以修改商品信息。";
            }
            else if (!IsDy)
            {
                hy_add.Text = "[添加" + title + "]";
                hy_add.NavigateUrl = "addProInfo.aspx?" + GoUrl;
                hy_list.Text = "[" + title + "列表]";
                hy_list.NavigateUrl = "ProInfoList.aspx?" + GoUrl;
                hy_Group.Visible = false;
                CurrTool1.Title = "修改" + title;
                CurrImage1.Title = "修改" + title;
                CurrImage1.Tips = "在这里您可以修改" + title + "信息。";
            }
            else
            {
                // Isdy editing hides all navigation and names the page after the record's own
                // title, which ShowList loaded into txtproTitle.
                hy_add.Visible = false;
                hy_list.Visible = false;
                hy_Group.Visible = false;
                CurrTool1.Title = "编辑" + txtproTitle.Text;
                CurrImage1.Title = "修改" + txtproTitle.Text;
                CurrImage1.Tips = "在这里您可以修改" + txtproTitle.Text + "。";
            }
        }

    }
    /// <summary>
    /// 显示要添加的项
    /// </summary>
    protected void showTr()
    {
        // Outside Isdy mode, per-field settings for the top class decide which form rows appear.
        // Each settings row names a fileName: "tr"+fileName is shown or hidden, and for shown rows
        // "lit"+fileName gets the showFile caption. For example, fileName "proTitle" toggles
        // trproTitle and relabels litproTitle.
        if (!IsDy)
        {
            // topId runs a query on every read, so each showTr call queries twice.
            string strWhere = " WHERE BackId=" + topId;
            string strFiles = "FsId,showFile,show,fileName";
            DataTable dt = mttShopBL.BLproFileShow.getDtb("upget", strWhere, strFiles);
            if (dt == null)
                return;
            int i = 0;
            for (i = 0; i < dt.Rows.Count; i++)
            {
                string show = dt.Rows[i]["show"].ToString();
                string fileName = dt.Rows[i]["fileName"].ToString();
                // A bit column converts to "True" or "False" with ToString, which is why it is
                // compared with Boolean.TrueString.
                if (show == Boolean.TrueString)
                {
                    string trid = "tr" + fileName;
                    // Every fileName in the settings must match a table row inside
                    // ContentPlaceHolder1. Otherwise FindControl returns null and setting Visible
                    // throws.
                    HtmlTableRow tr = (HtmlTableRow)this.Page.Master.FindControl("ContentPlaceHolder1").FindControl(trid);
                    tr.Visible = true;
                    string litid = "lit" + fileName;
                    Literal lit = (Literal)this.Page.Master.FindControl("ContentPlaceHolder1").FindControl(litid);
                    lit.Text = dt.Rows[i]["showFile"].ToString();
                }
                else
                {
                    string trid = "tr" + fileName;
                    HtmlTableRow tr = (HtmlTableRow)this.Page.Master.FindControl("ContentPlaceHolder1").FindControl(trid);
                    tr.Visible = false;
                }
            }
            // The sort row is shown whatever the settings say.
            trSort.Visible = true;
        }
        else
        {
            // Isdy mode fixes its layout: the content row is shown, two captions are relabelled
            // and the title row is hidden.
            trproContent.Visible = true;
            litproContent.Text = "内容：";
            litoneId.Text = "名称：";
            trproTitle.Visible = false;
        }
    }
    /// <summary>
    /// 获取栏目ID
    /// </summary>
    protected string oneId
    {
        // Parses the query value on every read but returns the raw text. "?oneId=12" gives "12",
        // while a missing, empty or non-numeric value such as "x" gives "1".
        get
        {
            string strOneId = Request.QueryString["oneId"];
            int id;
            if (strOneId == "" || strOneId == null || !int.TryParse(strOneId, out id))
            {
                strOneId = "1";
            }
            return strOneId;
        }
    }
    /// <summary>
    /// 获得顶级栏目ID
    /// </summary>
    protected string topId
    {
        // Returns the second-level ancestor from the class's Backs list. Backs ",1,5,9," splits
        // into "", "1", "5", "9", "": product mode takes index 2 ("5"), other modes take index 1
        // ("1"). It returns empty text when the class has no row.
        get
        {
            string str = "";
            string strWhere = "WHERE 1=1 ";
            if (IsPro)
            {
                // Product mode uses the picked category, so DroponeId must already be bound.
                strWhere += " and Uid=" + DroponeId.SelectedValue;
            }
            else
            {
                strWhere += " and Uid=" + oneId;
            }
            DataTable dt = mttShopBL.BLproClass.getDtb("GetTn", strWhere, "Backs");
            if (dt != null && dt.Rows.Count > 0)
            {
                string strBacks = dt.Rows[0][0].ToString();
                string[] arr = strBacks.Split(',');
                if (IsPro)
                {
                    str = arr[2];
                    // An empty slot, as in ",1," where index 2 is "", falls back to the class
                    // itself.
                    if (str == "")
                        str = DroponeId.SelectedValue;
                }
                else
                {
                    str = arr[1];
                    if (str == "")
                    {
                        str = oneId;
                    }
                }
            }
            return str;
        }
    }
    /// <summary>
    /// 读取商品参数显示
    /// </summary>
    protected void cheProBrandArr(string strClassId, string SelectedPro)
    {
        // Builds the attribute checkboxes as HTML for the selected category. Rows come grouped by
        // BName, and each checkbox is named proBrandatt, so the browser posts the checked values
        // as one comma list that BtnArchive_Click reads. With an empty category list it returns
        // early and leaves lbBrandAtt unchanged.
        if (DroponeId.Items.Count < 1)
        {
            return;
        }
        // Cleared first because ShowList calls this up to three times; without it the groups would
        // be appended repeatedly.
        lbBrandAtt.Text = "";
        string classId = DroponeId.SelectedValue;
        string strWhere = " WHERE Uid=" + classId;
        DataTable dt = mttShopBL.BLproClass.getDtb("proClassseTn", strWhere, "backs");
        if (dt == null)
            return;
        if (dt.Rows.Count > 0)
        {
            string strValue = dt.Rows[0][0].ToString();
            string[] arr = strValue.Split(',');
            // Attributes hang off the ancestor at index 2 of Backs. For ",1,5,9," class 5's
            // attributes are listed; when that slot is empty the selected class itself is used.
            if (arr[2] != null && arr[2] != "")
            {
                classId = arr[2];
            }
        }
        // Ordering by BName keeps equal names adjacent, which the group-break logic below depends
        // on.
        strWhere = " WHERE proId=" + classId + " and isShow=1 order by BName";
        dt = mttShopBL.BLBrand.getDtb("proBrandIdTn", strWhere, "BName,Bvalue,attType,UId");
        if (dt != null)
        {
            string BName = "";
            string str = "";
            int i;
            for (i = 0; i < dt.Rows.Count; i++)
            {
                BName = dt.Rows[i]["BName"].ToString();
                // A new group starts whenever BName changes. The first group only opens a div;
                // later groups close the previous div first.
                if (BName != str)
                {
                    if (str == "")
                    {
                        lbBrandAtt.Text += "<div class=\"proAtt\">";
                    }
                    else
                    {
                        lbBrandAtt.Text += "</div>\n<div class=\"proAtt\">";
                    }
                    lbBrandAtt.Text += "<b>" + BName + "</b>";
                }
                lbBrandAtt.Text += "<span><input type=\"checkbox\" id=\"chk" + dt.Rows[i]["UId"].ToString() + "\" ";
                // The lookup wraps the id in commas, so id 1 is not found inside ",11,".
                if (SelectedPro.IndexOf("," + dt.Rows[i]["UId"].ToString() + ",") > -1)
                {
                    lbBrandAtt.Text += " checked=\"checked\"";
                }
                lbBrandAtt.Text += " name=\"proBrandatt\" value=\"" + dt.Rows[i]["UId"].ToString() + "\" />" + dt.Rows[i]["Bvalue"].ToString() + "</span>";
                str = dt.Rows[i]["BName"].ToString();
            }
            // Closes the last group's div when rows were written and the text does not already end
            // with a closing tag.
            if (dt.Rows.Count > 0 && lbBrandAtt.Text.Substring(lbBrandAtt.Text.Length - 6, 6) != "</div>")
            {
                lbBrandAtt.Text += "</div>";
            }

        }
    }

    /// <summary>
    /// Binds up to 20 non-group products matching strWhere into chkGroupId and re-checks those
    /// already listed in hidProUid (",3,7,"). strWhere must start a WHERE clause, because
    /// conditions are appended with " and".
    /// </summary>
    protected void GroupProId(string strWhere)
    {
        string g_strWhere = strWhere + " and Ispro=1 and IsGroup <> 1 order by Uid";
        string strFiles = "top 20 proTitle,Uid";
        DataTable dt = mttShopBL.BLproInfo.getDtb("GetGroupProIdTn", g_strWhere, strFiles);
        chkGroupId.DataSource = dt;
        chkGroupId.DataBind();
        if (hidProUid.Value != "")
        {
            for (int i = 0; i < chkGroupId.Items.Count; i++)
            {
                if (hidProUid.Value.IndexOf("," + chkGroupId.Items[i].Value + ",") > -1)
                    chkGroupId.Items[i].Selected = true;
            }
            // Titles are filled only while LitGroupId is empty. Length above 2 means at least one
            // id inside the commas; ",3,7," is trimmed to "3,7", and only digits and commas may
            // reach the IN list.
            if (hidProUid.Value.Length > 2 && LitGroupId.Text == "")
            {
                string strGropUid = hidProUid.Value.Substring(1, hidProUid.Value.Length - 2);
                if (!System.Text.RegularExpressions.Regex.IsMatch(strGropUid, "^[0-9,]+$"))
                    return;
                strWhere = " WHERE Uid in(" + strGropUid + ")";
                DataTable gdt = mttShopBL.BLproInfo.getDtb("GetGroupTn", strWhere, "proTitle,Uid");
                if (gdt == null)
                    return;
                // Joins the titles with commas and no trailing comma, the same shape
                // chkGroupId_SelectedIndexChanged leaves behind.
                for (int i = 0; i < gdt.Rows.Count; i++)
                {
                    LitGroupId.Text += gdt.Rows[i]["proTitle"].ToString();
                    if (i < gdt.Rows.Count - 1)
                    {
                        LitGroupId.Text += ",";
                    }
                }
            }
        }
    }
    //顯示列表
    protected void ShowList()
    {
        string strWhere = " WHERE Uid=" + oneId;
        string strFiles = "oneTitle";
        DataTable odt = mttShopBL.BLproClass.getDtb("getOneTitle", strWhere, strFiles);
        // With no table the record itself is not loaded either.
        if (odt == null)
            return;
        if (odt.Rows.Count > 0)
        {
            if (IsPro)
            {
                txtoneId.Visible = false;
                // Lists the classes whose Backs list contains the id 1, in ServerSort order, for
                // both the edit picker and the group-search picker.
                DataTable dt = mttShopBL.BLproClass.getDtb("GetProClassTn", " WHERE charindex(',1,',Backs) > 0 order by ServerSort", "oneTitle,Uid,Backs");
                if (dt == null)
                    return;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string str = dt.Rows[i]["Backs"].ToString();
                    string[] arr = str.Split(',');
                    string indent = "";
                    // Adds two dashes per level beyond three split parts: ",1," gives three parts
                    // and no dashes, ",1,5," gives four parts and "--".
                    for (int j = 0; j < arr.Length - 3; j++)
                    {
                        indent += "--";
                    }
                    // The titles are changed in memory before binding, so both lists share the
                    // indented text.
                    dt.Rows[i]["oneTitle"] = indent + dt.Rows[i]["oneTitle"];
                }
                DroponeId.DataSource = dt;
                DroponeId.DataBind();
                DropSeachOneId.DataSource = dt;
                DropSeachOneId.DataBind();
                // The appended choice has value "0", which BtnSeach_Click treats as no class
                // filter; it starts selected.
                DropSeachOneId.Items.Add("全部");
                DropSeachOneId.Items[DropSeachOneId.Items.Count - 1].Value = "0";
                DropSeachOneId.Items[DropSeachOneId.Items.Count - 1].Selected = true;
                // First draw for the list's default item. The record's class is selected further
                // down, followed by another redraw.
                cheProBrandArr(DroponeId.SelectedValue, selectedBrandAtt);
                bool strFla = false;
                // In edit mode the saved member prices are loaded, with their names from
                // BaseTable.
                if (!IsInsert)
                {
                    //读取会员价

                    strWhere = " as a left join BaseTable as b on a.BTId=b.Bid WHERE ProId=" + strUid;
                    strFiles = "BTId,Price,BaseName";
                    DataTable udt = mttShopBL.BLUserPrice.getDtb("geteifdtTN", strWhere, strFiles);
                    if (udt == null)
                        return;
                    if (udt.Rows.Count > 0)
                    {
                        strFla = true;
                        for (int i = 0; i < udt.Rows.Count; i++)
                        {
                            // Each price becomes a text input named UserPrice, paired with a
                            // hidden UserPriceValue holding its BTId. Same-named fields post as
                            // comma lists, so the save splits both lists and pairs them by index.
                            // strOldUserPrice is built in the same order so that unchanged input
                            // compares equal.
                            LitUserPrice.Text += udt.Rows[i]["BaseName"].ToString() + ":<input type=\"text\" name=\"UserPrice\" value=\"" + udt.Rows[i]["Price"].ToString() + "\" style=\"width:50px;\" />";
                            LitUserPrice.Text += "　<input type=\"hidden\" name=\"UserPriceValue\" value=\"" + udt.Rows[i]["BTId"].ToString() + "\" />";
                            strOldUserPrice += udt.Rows[i]["Price"].ToString();
                            if (i < udt.Rows.Count - 1)
                            {
                                strOldUserPrice += ",";
                            }
                        }
                    }
                }
                // When no saved prices exist (always so on insert), each price row offers its
                // BaseMemo as the starting value.
                if (!strFla)
                {
                    strWhere = " WHERE charIndex('A',BaseNo)<=0 and BaseType='02' ORDER BY Sort";
                    strFiles = "BaseName,Bid,BaseMemo";
                    DataTable udt = mttShopBL.BLBaseTable.getDtb("UserfeiTn", strWhere, strFiles);
                    for (int i = 0; i < udt.Rows.Count; i++)
                    {
                        LitUserPrice.Text += udt.Rows[i]["BaseName"].ToString() + ":<input type=\"text\" name=\"UserPrice\" value=\"" + udt.Rows[i]["BaseMemo"].ToString() + "\" style=\"width:50px;\" />";
                        LitUserPrice.Text += "　<input type=\"hidden\" name=\"UserPriceValue\" value=\"" + udt.Rows[i]["Bid"].ToString() + "\" />";
                        strOldUserPrice += udt.Rows[i]["BaseMemo"].ToString();
                        if (i < udt.Rows.Count - 1)
                        {
                            strOldUserPrice += ",";
                        }
                    }
                }
                // The first group list has no filter.
                GroupProId("WHERE 1=1");
            }
            else
            {
                // Non-product items show the class title in a text box instead of the category
                // picker.
                txtoneId.Text = odt.Rows[0][0].ToString();
            }
        }
        if (!IsInsert)
        {
            if (IsPro)
            {
                // The IsPro condition means a Uid opened in the wrong mode finds no row, and the
                // else branch then disables saving.
                strWhere = " WHERE Uid=" + strUid + " and IsPro=1";
            }
            else
            {
                strWhere = " WHERE Uid=" + strUid + " and IsPro = 0";
            }
            strFiles = "*";
            odt = mttShopBL.BLproInfo.getDtb("getProInfoTn", strWhere, strFiles);
            if (odt == null)
                return;
            if (odt.Rows.Count > 0)
            {
                selectedBrandAtt = odt.Rows[0]["oneId"].ToString();
                cheProBrandArr(DroponeId.SelectedValue, selectedBrandAtt);
                if(odt.Rows[0]["IsGroup"].ToString() == Boolean.TrueString)
                {
                    chkIsGroup.Checked = true;
                }
                else
                {
                    chkIsGroup.Checked = false;
                }

                // show is stored as ",a,b,"; each item is selected exactly when its value sits
                // between commas there, the same shape BtnArchive_Click writes.
                for (int i = 0; i < chkshow.Items.Count; i++)
                {
                    if (odt.Rows[0]["show"].ToString().IndexOf("," + chkshow.Items[i].Value + ",") > -1)
                    {
                        chkshow.Items[i].Selected = true;
                    }
                    else
                    {
                        chkshow.Items[i].Selected = false;
                    }
                }
                // Matched by text because the save stores Dropunit.SelectedItem.Text, not the
                // value.
                for (int i = 0; i < Dropunit.Items.Count; i++)
                {
                    if (Dropunit.Items[i].Text == odt.Rows[0]["unit"].ToString())
                    {
                        Dropunit.Items[i].Selected = true;
                    }
                    else
                    {
                        Dropunit.Items[i].Selected = false;
                    }
                }
                // BrandAtt is stored as ",ids," by the save, ready for the comma-wrapped lookup in
                // cheProBrandArr.
                selectedBrandAtt = odt.Rows[0]["BrandAtt"].ToString();
                for (int i = 0; i < DroponeId.Items.Count; i++)
                {
                    if (DroponeId.Items[i].Value == odt.Rows[0]["oneId"].ToString())
                    {
                        DroponeId.Items[i].Selected = true;
                    }
                    else
                    {
                        DroponeId.Items[i].Selected = false;
                    }
                }
                // Redraws the attributes now that DroponeId points at the record's class.
                cheProBrandArr(DroponeId.SelectedValue, selectedBrandAtt);
                if (odt.Rows[0]["Status"].ToString() == Boolean.TrueString)
                {
                    chkStatus.Checked = true;
                }
                else
                {
                    chkStatus.Checked = false;
                }
                // Text fields are URL-decoded on load; price, points and sort values are shown as
                // stored.
                lbproContent.Text = Server.UrlDecode(odt.Rows[0]["proContent"].ToString());
                txtspare5.Text = Server.UrlDecode(odt.Rows[0]["spare5"].ToString());
                txtspare4.Text = Server.UrlDecode(odt.Rows[0]["spare4"].ToString());
                txtspare3.Text = Server.UrlDecode(odt.Rows[0]["spare3"].ToString());
                txtspare2.Text = Server.UrlDecode(odt.Rows[0]["spare2"].ToString());
                txtspare1.Text = Server.UrlDecode(odt.Rows[0]["spare1"].ToString());
                txtHits.Text = Server.UrlDecode(odt.Rows[0]["Hits"].ToString());
                txtNO.Text = Server.UrlDecode(odt.Rows[0]["NO"].ToString());
                txtproNo.Text = Server.UrlDecode(odt.Rows[0]["proNo"].ToString());
                txtsurplus.Text = Server.UrlDecode(odt.Rows[0]["surplus"].ToString());
                txtproPay.Text = Server.UrlDecode(odt.Rows[0]["proPay"].ToString());
                txtnorms.Text = Server.UrlDecode(odt.Rows[0]["norms"].ToString());
                txtIntegral.Text = odt.Rows[0]["Integral"].ToString();
                txtVipPrice.Text = odt.Rows[0]["VipPrice"].ToString();
                txtNowPrice.Text = odt.Rows[0]["NowPrice"].ToString();
                txtoldPrice.Text = odt.Rows[0]["oldPrice"].ToString();
                txtSimpContent.Text = Server.UrlDecode(odt.Rows[0]["SimpContent"].ToString());
                #region 处理图片上传
                // proImgs holds backslash-separated paths with the literal "null" for empty slots.
                // "a.jpg\null\b.jpg" sets fileCount to 3 and shows two previews. lbproImgs keeps
                // the raw text for the merge on save.
                string strPath = odt.Rows[0]["proImgs"].ToString();
                if (strPath != "")
                {
                    lbproImgs.Text = strPath;
                    string[] arrPath = strPath.Split('\\');
                    // Rendering one input per stored slot keeps input positions lined up with slot
                    // positions when the save merges them.
                    fileCount = arrPath.Length;
                    for (int i = 0; i < arrPath.Length; i++)
                    {
                        if (arrPath[i] != "null")
                        {
                            Imgs.Text += "<img src=\"../../" + arrPath[i] + "\" />";
                        }
                    }
                }
                if (odt.Rows[0]["proImg"].ToString() != "")
                {
                    lbproImg.Text = odt.Rows[0]["proImg"].ToString();
                    Img.Text = "<img src=\"../../" + odt.Rows[0]["proImg"].ToString() + "\" />";
                }
                #endregion

                txtsubTitle.Text = Server.UrlDecode(odt.Rows[0]["subTitle"].ToString());
                txtproTitle.Text = Server.UrlDecode(odt.Rows[0]["proTitle"].ToString());
                txtsort.Text = odt.Rows[0]["Sort"].ToString();
                // For group records the saved id list is restored before GroupProId runs, so the
                // boxes are re-checked and, since LitGroupId is still empty, the titles are
                // filled.
                if (odt.Rows[0]["IsGroup"].ToString() == Boolean.TrueString)
                {
                    chkIsGroup.Checked = true;
                    hidProUid.Value = odt.Rows[0]["GroupId"].ToString();
                    GroupProId("WHERE 1=1");
                }
                else
                {
                    chkIsGroup.Checked = false;
                }
            }
            else
            {
                // No matching record: a message is shown and the save button is disabled.
                clsJavaScript.Show("参数错误!");
                BtnArchive.Enabled = false;
            }
        }
    }
    /// <summary>
    /// 是否为新增
    /// </summary>
    public bool IsInsert
    {
        get
        {
            // strUid gives "0" for a missing or unparsable UId, so either case counts as an
            // insert.
            if (strUid == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    public bool IsPro
    {
        get
        {
            // Only the literal "0" means non-product; a missing or any other value counts as a
            // product. The save redirects spell it "isPro", which the case-insensitive query
            // collection still finds.
            string ispro = Request.QueryString["IsPro"];
            if (ispro == "0")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
    //取得UID栏目ID，新增时为0
    public string strUid
    {
        get
        {
            // Convert.ToInt32 turns null into 0 and normalises "007" to "7". Non-numeric or
            // overflowing text throws, and the catch turns that into "0".
            string strUid = Request.QueryString["UId"];
            try
            {
                strUid = Convert.ToInt32(strUid).ToString();
            }
            catch
            {
                strUid = "0";
            }
            return strUid;
        }
    }
    public bool IsDy
    {
        get
        {
            // Only the exact value "1" turns Isdy mode on.
            string dy = Request.QueryString["Isdy"];
            if (dy == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    //添加一个导入图片
    protected void fileimg()
    {
        // Renders fileCount inputs named fileimg0 to fileimgN-1. The browser posts them in order,
        // and BtnArchive_Click reads them from Request.Files by index.
        string fileimg = "";
        for (int i = 0; i < fileCount; i++)
        {
            fileimg += "<br /><input type=\"file\" id=\"fileimg" + i + "\" name=\"fileimg" + i + "\" />";
        }
        spanproImgs.InnerHtml = fileimg;
    }
    protected void butimgs_Click(object sender, EventArgs e)
    {
        // Adds an input only below five.
        if (fileCount < 5)
        {
            fileCount++;
            fileimg();
        }
    }
    protected void butimgs2_Click(object sender, EventArgs e)
    {
        // Removes an input only while more than one remains.
        if (fileCount > 1)
        {
            fileCount--;
            fileimg();
        }
    }

    //修改或新增资料
    protected void BtnArchive_Click(object sender, EventArgs e)
    {
        // The title is required even in Isdy mode, where its row is hidden; there it holds the
        // loaded title.
        if (txtproTitle.Text == "")
        {
            clsJavaScript.Show(litproTitle.Text + " 项不能为空");
            return;
        }
        // The content comes from a raw form field rather than a server control.
        string proContent = Request.Form["txtproContent"];
        if (proContent == "")
        {
            clsJavaScript.Show(litproContent.Text + " 项不能为空");
            return;
           
        }
        #region 处理图片上传==================================================
        // In product mode every file in the request is walked by index.
        HttpFileCollection uploadFiles = System.Web.HttpContext.Current.Request.Files;
        int ImgCount = uploadFiles.Count;
        string fileName = "";
        if (IsPro)
        {
            // The first pass checks the type of every non-empty file before any is saved, so one
            // wrong file saves nothing.
            for (int i = 0; i < ImgCount; i++)
            {
                HttpPostedFile upfile = uploadFiles[i];
                if (upfile.ContentLength == 0)
                    continue;
                else
                {
                    if (!ImgType(upfile))
                    {
                        clsJavaScript.Show("请上传png;bmp;jpg;gif格式的图片");
                        return;
                    }
                }
            }
            // The second pass saves each non-empty file and writes "null" for empty inputs to keep
            // positions, so [a, empty, b] gives "pathA\null\pathB\".
            for (int i = 0; i < ImgCount; i++)
            {
                HttpPostedFile upfile = uploadFiles[i];
                if (upfile.ContentLength != 0)
                {
                    fileName += updateImg(upfile, i.ToString()) + "\\";
                }
                else
                {
                    fileName += "null" + "\\";
                }
            }
            if (fileName.Length > 0)
            {
                // Drops the trailing backslash; the text is empty only when no file inputs were
                // posted.
                fileName = fileName.Substring(0, fileName.Length - 1);
            }
        }
        else
        {
            // Non-product items take a single upload from fileproImg.
            HttpPostedFile upfile = fileproImg.PostedFile;
            if (upfile != null && upfile.ContentLength != 0)
            {
                if (!ImgType(upfile))
                {
                    clsJavaScript.Show("请上传png;bmp;jpg;gif格式的图片");
                    return;
                }
                fileName = FileImg(upfile);
            }
        }
        #endregion
        mttShopBL.Md_proInfo modInfo = new mttShopBL.Md_proInfo();
        // Starts with a comma and adds "value," per checked item, so none checked gives "," and
        // two give ",a,b,".
        string show = ",";
        for (int i = 0; i < chkshow.Items.Count; i++)
        {
            if (chkshow.Items[i].Selected)
            {
                show += chkshow.Items[i].Value + ",";
            }
        }
        modInfo.show = show;
        modInfo.Status = chkStatus.Checked;
        if (IsInsert)
        {
            // addTime is set only on insert; upTime is set on every save.
            modInfo.addTime = clsCommon.strDate();

        }
        modInfo.upTime = clsCommon.strDate();
        modInfo.IsPro = IsPro;
        if (txtsort.Text != "")
        {
            // Empty sort means 50; non-numeric text makes Convert.ToInt32 throw.
            modInfo.sort = Convert.ToInt32(txtsort.Text);
        }
        else
        {
            modInfo.sort = 50;
        }
        modInfo.IsDelete = false;
        // Both session values must be set by the login, or ToString and Convert fail here.
        modInfo.OpUserName = Session["LoginUserName"].ToString();
        modInfo.OpUserId = Convert.ToInt32(Session["LoginUid"]);
        modInfo.spare5 = clsCommon.FilterHTML(txtspare5.Text);
        modInfo.spare4 = clsCommon.FilterHTML(txtspare4.Text);
        modInfo.spare3 = clsCommon.FilterHTML(txtspare3.Text);
        modInfo.spare2 = clsCommon.FilterHTML(txtspare2.Text);
        modInfo.spare1 = clsCommon.FilterHTML(txtspare1.Text);
        modInfo.IsGroup = chkIsGroup.Checked;
        if (txtHits.Text == "")
        {
            modInfo.Hits = 1;
        }
        else
        {
            modInfo.Hits = Convert.ToInt32(txtHits.Text);
        }
        modInfo.NO = txtNO.Text;
        modInfo.proNo = txtproNo.Text;
        // unit is set only when its row is shown and the list has items; otherwise it stays at the
        // model's default.
        if (trunit.Visible && Dropunit.Items.Count > 0)
        {
            modInfo.unit = Dropunit.SelectedItem.Text;
        }

        if (txtsurplus.Text == "")
        {
            modInfo.surplus = 1;
        }
        else
        {
            modInfo.surplus = Convert.ToInt32(txtsurplus.Text);
        }
        if (txtproPay.Text == "")
        {
            modInfo.proPay = 1;
        }
        else
        {
            modInfo.proPay = Convert.ToInt32(txtproPay.Text);
        }
        modInfo.norms = txtnorms.Text;
        // Checked attribute boxes post as "3,8", stored as ",3,8,"; with none checked the form
        // value is null and the result is ",,".
        string proBrandArr = "," + Request.Form["proBrandatt"] + ",";
        modInfo.BrandAtt = proBrandArr;
        if (txtoldPrice.Text == "")
        {
            modInfo.oldPrice = 0;
        }
        else
        {
            modInfo.oldPrice = Convert.ToDouble(txtoldPrice.Text);
        }
        if (txtIntegral.Text == "")
        {
            // With no points entered, the original price is reused as the points value.
            modInfo.Integral = modInfo.oldPrice;
        }
        else
        {
            modInfo.Integral = Convert.ToDouble(txtIntegral.Text);
        }
        if (txtVipPrice.Text == "")
        {
            modInfo.VipPrice = 0;
        }
        else
        {
            modInfo.VipPrice = Convert.ToDouble(txtVipPrice.Text);
        }
        if (txtNowPrice.Text == "")
        {
            modInfo.NowPrice = 0;
        }
        else
        {
            modInfo.NowPrice = Convert.ToDouble(txtNowPrice.Text);
        }
        modInfo.proContent = clsCommon.FilterHTML(proContent);
        modInfo.SimpContent = clsCommon.FilterHTML(txtSimpContent.Text);
        if (IsPro)
        {
            // Products take the picked category; other items keep the class from the query string.
            modInfo.oneId = Convert.ToInt32(DroponeId.SelectedValue);
        }
        else
        {
            modInfo.oneId = Convert.ToInt32(oneId);
        }
        modInfo.proTitle = clsCommon.FilterHTML(txtproTitle.Text);
        modInfo.subTitle = clsCommon.FilterHTML(txtsubTitle.Text);
        // proImg is written only when a new file was uploaded.
        if (trproImg.Visible)
        {
            if (fileName != "")
            {
                modInfo.proImg = fileName;
            }
        }
        #region 批量导入图片
        if (trproImgs.Visible)
        {
            // Inserts store the new slot list as it is.
            if (IsInsert)
            {
                modInfo.proImgs = fileName;
            }
            else
            {
                // Edits merge by position: each "null" in the new list takes the old path at that
                // index. Old "a\b\c" and new "null\x\null" give "a\x\c". When the old list is
                // shorter, the index error is swallowed and "null" stays; a shorter new list drops
                // the extra old slots.
                string[] arrPath = lbproImgs.Text.Split(new char[] { '\\' });
                string[] arrPath1 = fileName.Split(new char[] { '\\' });
                for (int j = 0; j < arrPath1.Length; j++)
                {
                    if (arrPath1[j] == "null")
                    {
                        try
                        {
                            arrPath1[j] = arrPath[j];
                        }
                        catch
                        {
                        }
                    }
                }
                fileName = "";
                for (int j = 0; j < arrPath1.Length; j++)
                {
                    fileName +=arrPath1[j];
                    if (j < arrPath1.Length - 1)
                    {
                        fileName += "\\";
                    }
                }
                modInfo.proImgs = fileName;
            }
        }
        #endregion
        #region 组合商品
        if (chkIsGroup.Checked)
        {
            modInfo.IsGroup = true;
            // The group id list is stored in the same ",id,id," form that hidProUid keeps.
            modInfo.GroupId = hidProUid.Value;
        }

        #endregion

        string proORinfo = "1";
        if (!IsPro)
        {
            proORinfo = "0";
        }
        if (IsInsert)
        {
             // After inserting a product, the highest Uid in the table is taken as the new
             // record's id.
             mttShopBL.BLproInfo.Insert(modInfo);
             if (IsPro)
             {
                 DataTable dt = mttShopBL.BLproInfo.getDtb("GetTop1Tn", "ORDER BY Uid DESC", "Uid");
                 int id = 0;
                 // With no row, a non-numeric id or id 0, it returns before saving prices, logging
                 // or redirecting.
                 if (dt == null)
                     return;
                 if (dt.Rows.Count > 0)
                 {
                     try
                     {
                         id = Convert.ToInt32(dt.Rows[0][0].ToString());
                         if (id == 0)
                             return;
                     }
                     catch 
                     {
                         return ;
                     }
                 }
                 string str = Request.Form["UserPrice"] ?? "";
                 string strValue = Request.Form["UserPriceValue"];
                 // Price rows are inserted only when the posted prices differ from the rendered
                 // ones; untouched defaults such as "10,20" add nothing. Prices and BTIds pair by
                 // index.
                 if (str != strOldUserPrice)
                 {
                     string[] arr = str.Split(new char[] { ',' });
                     string[] arrValue = strValue.Split(new char[] { ',' });
                     for (int i = 0; i < arr.Length; i++)
                     {
                         Md_UserPrice umodInfo = new Md_UserPrice();
                         umodInfo.BTId = Convert.ToInt32(arrValue[i]);
                         umodInfo.Price = Convert.ToDouble(arr[i]);
                         umodInfo.ProId = id;
                         mttShopBL.BLUserPrice.Insert(umodInfo);
                     }
                 }
                 addLogs("新增加产品：" + DroponeId.SelectedItem.Text + " - " + txtproTitle.Text, 0);
                 // On insert strUid is "0", so the redirect reopens an empty form for the next
                 // entry.
                 clsJavaScript.ShowAndRedirect("产品新增成功", "addproInfo.aspx?Uid=" + strUid + "&isPro=" + proORinfo + "&oneId=" + oneId);
             }
             else
             {
                 clsJavaScript.ShowAndRedirect("资讯新增成功", "addproInfo.aspx?Uid=" + strUid + "&isPro=" + proORinfo + "&oneId=" + oneId);
             }
        }
        else
        {
            string strWhere = " WHERE Uid=" + strUid;
            mttShopBL.BLproInfo.Update(modInfo, strWhere);
            if(IsPro)
            {
                // On edit the price rows are replaced only while the price row is visible and the
                // prices changed: all rows for the product are deleted, then the posted pairs are
                // inserted.
                if (troldPrice.Visible)
                {
                    string str = Request.Form["UserPrice"] ?? "";
                    string strValue = Request.Form["UserPriceValue"];
                    if (str != strOldUserPrice)
                    {
                        mttShopBL.BLUserPrice.Delete("where proId=" + strUid);
                        string[] arr = str.Split(new char[] { ',' });
                        string[] arrValue = strValue.Split(new char[] { ',' });
                        for (int i = 0; i < arr.Length; i++)
                        {
                            Md_UserPrice umodInfo = new Md_UserPrice();
                            umodInfo.BTId = Convert.ToInt32(arrValue[i]);
                            umodInfo.Price = Convert.ToDouble(arr[i]);
                            umodInfo.ProId = Convert.ToInt32(strUid);
                            mttShopBL.BLUserPrice.Insert(umodInfo);
                        }
                    }
                }

                clsJavaScript.ShowAndRedirect("产品修改成功", "addproInfo.aspx?Uid=" + strUid + "&isPro=" + proORinfo + "&oneId=" + oneId);
            }
            else if (IsDy)
            {
                // The Isdy flag is passed along so the page reopens in the same layout.
                clsJavaScript.ShowAndRedirect(txtproTitle.Text + "编辑成功！", "addproInfo.aspx?Uid=" + strUid + "&isPro=" + proORinfo + "&oneId=" + oneId + "&isDy=1");
            }
            else
            {
                clsJavaScript.ShowAndRedirect("资讯修改成功", "addproInfo.aspx?Uid=" + strUid + "&isPro=" + proORinfo + "&oneId=" + oneId);

            }
        }
    }
    protected void BtnLeave_Click(object sender, EventArgs e)
    {
        Response.Redirect("proInfoList.aspx");
    }
    protected void AllClass_Click(object sender, EventArgs e)
    {
        // Opens ShowProClass.aspx in a modeless dialog. The last argument is the rendered client
        // id of a hidden field, which the dialog is expected to fill.
        clsJavaScript.ShowModelessDialog("ShowProClass.aspx", "s", "center=yes;dialogWidth=770px;dialogHeight=450px", "ctl00_ContentPlaceHolder1_hidoneId2");
    }
    /// <summary>
    /// Keeps hidProUid as ",id,id," and LitGroupId as comma-joined titles. It only touches items in
    /// the current list, so choices from earlier searches stay. With ",3," and item 7 checked the
    /// ids become ",3,7,", and unchecking 3 then gives ",7,".
    /// </summary>
    protected void chkGroupId_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (hidProUid.Value == "")
        {
            hidProUid.Value = ",";
        }
        // A trailing comma is added for now so the last title also matches "title,"; it is trimmed
        // again at the end.
        if (LitGroupId.Text != "" && LitGroupId.Text.Substring(LitGroupId.Text.Length - 1, 1) != ",")
        {
            LitGroupId.Text += ",";
        }
        for (int i = 0; i < chkGroupId.Items.Count; i++)
        {
            if (chkGroupId.Items[i].Selected)
            {
                if (hidProUid.Value.IndexOf("," + chkGroupId.Items[i].Value + ",") < 0)
                {
                    hidProUid.Value += chkGroupId.Items[i].Value + ",";
                }
                if (LitGroupId.Text.IndexOf(chkGroupId.Items[i].Text + ",") < 0)
                {
                    LitGroupId.Text += chkGroupId.Items[i].Text + ",";
                }
            }
            else
            {
                if (hidProUid.Value.IndexOf("," + chkGroupId.Items[i].Value + ",") > -1)
                {
                    hidProUid.Value = hidProUid.Value.Replace("," + chkGroupId.Items[i].Value + ",", ",");
                }
                if (LitGroupId.Text.IndexOf(chkGroupId.Items[i].Text + ",") > -1)
                {
                    // Removal leaves a comma behind in place of each title, so doubled commas can
                    // appear and are collapsed below.
                    LitGroupId.Text = LitGroupId.Text.Replace(chkGroupId.Items[i].Text + ",", ",");
                }
            }
        }
        LitGroupId.Text = LitGroupId.Text.Replace(",,", ",");
        if (LitGroupId.Text != "" && LitGroupId.Text.Substring(LitGroupId.Text.Length - 1,1) == ",")
        {
            LitGroupId.Text = LitGroupId.Text.Substring(0, LitGroupId.Text.Length - 1);
        }
    }
    protected void BtnSeach_Click(object sender, EventArgs e)
    {
        string strWhere = " WHERE 1=1 ";
        // A list value "0" means no filter on that field.
        if (DropSeachBrand.SelectedValue != "0")
        {
            strWhere += " and BrandId=" + DropSeachBrand.SelectedValue;
        }
        if (DropSeachOneId.SelectedValue != "0")
        {
            strWhere += " and oneId=" + DropSeachOneId.SelectedValue;
        }
        if (txtSeach.Text != "")
        {
            // Single quotes are doubled inside the LIKE text.
            strWhere += " and proTitle LIKE '%" + txtSeach.Text.Replace("'", "''") + "%'";
        }
        GroupProId(strWhere);
    }
    protected void DropBrandId_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Redraws field rows for the new top class and the attribute boxes, keeping the ViewState
        // selection.
        showTr();
        cheProBrandArr(DroponeId.SelectedValue, selectedBrandAtt);
    }
    /// <summary>
    /// 是否显示组合商品
    /// </summary>
    protected void isShowGroup()
    {
        // The group row is shown only while the group box is checked.
        if (chkIsGroup.Checked)
        {
            trGroupId.Visible = true;
        }
        else
        {
            trGroupId.Visible = false;
        }
    }
    protected void chkIsGroup_CheckedChanged(object sender, EventArgs e)
    {
        isShowGroup();
    }
}
