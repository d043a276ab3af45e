/*
 * Creates or edits one category, product or information, depending on the query values. IsInsert
 * and IsPro treat any value other than "0" as true, and strUid is the parent category when
 * inserting and the category itself when editing. ShowList loads that row on the first request and
 * keeps its ServerSort in ViewState for the save postback. BtnArchive_Click builds an Md_proClass
 * from the form. On insert it then reads back the newest Uid and writes the new row's ServerSort
 * key in a second update.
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

public partial class admin_Product_pro_Edit : conn
{
    public bool IsInsert
    {
        get
        {
            // A missing IsInsert value is not "0", so the page defaults to insert mode. IsPro
            // works the same way.
            string strUpdate = Request.QueryString["IsInsert"];
            return strUpdate != "0";
        }
    }

    public bool IsPro
    {
        get
        {
            string tem = Request.QueryString["IsPro"];
            return tem != "0";
        }
    }

    public string strUid
    {
        get
        {
            // A missing, non-numeric or zero UId becomes "1", the BackId that the list pages treat
            // as top level. "abc" therefore adds a top-level class.
            string tem = Request.QueryString["UId"];
            try
            {
                tem = Convert.ToInt32(tem).ToString();
            }
            catch
            {
                tem = "0";
            }

            if (tem == "0")
                tem = "1";

            return tem;
        }
    }


    private clsCookie cookie = new clsCookie();
    /// <summary>
    /// ViewState keeps the row's ServerSort from the first load through the postback of the save
    /// button, and gives "" when it was never set.
    /// </summary>
    protected string strServerSort { get { return (string)ViewState["strServerSort"] ?? ""; } set { ViewState["strServerSort"] = value; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!UserRight("product/proclass.aspx"))
        {
            Response.Redirect("../FrameMain.aspx?Err=2");
        }

        if (!IsPostBack)
        {
            showTitle();
            ShowList();
        }
    }

    protected void showTitle()
    {
        if (IsInsert)
        {
            if (IsPro)
            {
                CurrTool1.Title = "新增商品类别";
                CurrImage1.Title = "商品类别";
                CurrImage1.Tips = "在这里您可以新增商品类别包括类别属性。";
            }
            else
            {
                CurrTool1.Title = "新增资讯类别";
                CurrImage1.Title = "资讯类别";
                CurrImage1.Tips = "在这里您可以新增资讯类别包括类别属性。";
            }
        }
        else
        {
            if (IsPro)
            {
                CurrTool1.Title = "编辑商品类别";
                CurrImage1.Title = "商品类别";
                CurrImage1.Tips = "在这里您可以编辑商品类别包括类别属性。";
            }
            else
            {
                CurrTool1.Title = "编辑资讯类别";
                CurrImage1.Title = "资讯类别";
                CurrImage1.Tips = "在这里您可以编辑资讯类别包括类别属性。";
            }
        }
    }
    protected void ShowList()
    {
        // The self-join on backId supplies the parent's title as oneTitle2.
        string strWhere = " as a left join proClass as b on a.backId=b.Uid WHERE a.Uid=" + strUid;
        string strFiles = "a.oneTitle,a.oneImg,a.SimpContent,a.one_keys,a.one_miaos,a.sort,b.oneTitle as oneTitle2,a.Backs,a.ServerSort,a.fieldname,a.tempname";

        DataTable dep = BLproClass.getDtb("getProClassTn", strWhere, strFiles);

        if (dep == null)
        {
            return;
        }

        if (dep.Rows.Count > 0)
        {
            // In insert mode this is the parent's sort key, which becomes the prefix of the new
            // child's key.
            strServerSort = dep.Rows[0]["ServerSort"].ToString();

            if (!IsInsert)
            {
                txtoneTitle2.Text = Server.UrlDecode(dep.Rows[0]["oneTitle2"].ToString());
                txtoneTitle.Text = Server.UrlDecode(dep.Rows[0]["oneTitle"].ToString());
                txtone_keys.Text = Server.UrlDecode(dep.Rows[0]["one_keys"].ToString());
                txtSimpContent.Text = Server.UrlDecode(dep.Rows[0]["SimpContent"].ToString());
                string imgUrl = dep.Rows[0]["oneImg"].ToString();

                if (imgUrl != "")
                {
                    // LitoneImg keeps the current image path, so saving without a new upload
                    // reuses it.
                    LitoneImg.Text = imgUrl;
                    Img.Text = "<img src=\"../../" + imgUrl + "\" width=\"100\" />";
                }

                txtsort.Text = Server.UrlDecode(dep.Rows[0]["sort"].ToString());
                txtone_miaos.Text = Server.UrlDecode(dep.Rows[0]["one_miaos"].ToString());
                txtFieldName.Text = Server.UrlDecode(dep.Rows[0]["FieldName"].ToString());
                txtTempName.Text = Server.UrlDecode(dep.Rows[0]["tempname"].ToString());
            }
            else
            {
                // When inserting, the loaded row is the parent. Its title fills the parent box,
                // and its Backs path is kept so the child can extend it.
                txtoneTitle2.Text = Server.UrlDecode(dep.Rows[0]["oneTitle"].ToString());
                txtBacks.Text = dep.Rows[0]["Backs"].ToString();
            }
        }
    }

    protected void BtnArchive_Click(object sender, EventArgs e)
    {
        if ("" == txtoneTitle.Text)
        {
            clsJavaScript.Show("请输入类别名称！");
            return;
        }

        Md_proClass dep = new Md_proClass();
        dep.oneTitle = clsCommon.FilterHTML(txtoneTitle.Text);

        HttpPostedFile TopSource = fileoneImg.PostedFile;
        if (TopSource.ContentLength > 0)
        {
            if (!ImgType(TopSource))
            {
                clsJavaScript.Show("请上传png;jpg;gif;bmp格式的图片");
                return;
            }

            // A new upload replaces the image only after ImgType accepts the file. An empty upload
            // keeps the path held in LitoneImg.
            dep.oneImg = updateImg(TopSource, "");
        }
        else
        {
            dep.oneImg = LitoneImg.Text;
        }

        dep.SimpContent = clsCommon.FilterHTML(txtSimpContent.Text);
        dep.one_keys = clsCommon.FilterHTML(txtone_keys.Text);
        dep.one_miaos = clsCommon.FilterHTML(txtone_miaos.Text);
        dep.FieldName = clsCommon.FilterHTML(txtFieldName.Text);
        dep.tempName = clsCommon.FilterHTML(txtTempName.Text);
        dep.IsPros = IsPro;

        // An empty sort box gives sort order 1.
        if (txtsort.Text.Equals(""))
        {
            dep.sort = 1;
        }
        else
        {
            dep.sort = Convert.ToInt32(txtsort.Text);
        }

        // showType "5" marks product categories and "4" information categories.
        if (IsPro)
        {
            dep.showType = "5";
        }
        else
        {
            dep.showType = "4";
        }

        if (IsInsert)
        {
            dep.BackId = Convert.ToInt32(strUid);

            // Backs is the comma-framed ancestor path. If parent 7 has Backs ",1,", the child gets
            // ",1,7,", and a parent with no path gives ",7,".
            if (txtBacks.Text == "")
                dep.Backs = "," + strUid + ",";
            else
                dep.Backs = txtBacks.Text + strUid + ",";
            
            BLproClass.Insert(dep);

            // The newest Uid is taken as the row just inserted.
            string strWhere = " order by Uid desc";
            DataTable dept = BLproClass.getDtb("GetPcUidTn", strWhere, "top 1 Uid");

            string sortuid = dept.Rows[0][0].ToString();
            Md_proClass dep2 = new Md_proClass();

            // The child's key is the parent's key plus "_" and a length-prefixed Uid. A parent key
            // "A1" and a new Uid 25 give "A1_B25".
            if (strServerSort == "")
                dep2.ServerSort = prefix(sortuid) + sortuid;
            else
                dep2.ServerSort = strServerSort + "_" + prefix(sortuid) + sortuid;

            strWhere = " where Uid=" + sortuid;
            BLproClass.Update(dep2, strWhere);

            addLogs("产品类别 " + txtoneTitle.Text + " 添加成功", 0);
            clsJavaScript.ShowAndRedirect("添加类别成功", "proClass.aspx");
        }
        else
        {
            string epWhere = " WHERE Uid=" + strUid;
            BLproClass.Update(dep, epWhere);

            // After an edit the page reloads in edit mode for the same category. Only the product
            // branch writes a log entry.
            string url = "pro_Edit.aspx?IsInsert=0&Uid=" + strUid;
            if (IsPro)
            {
                addLogs("产品类别 " + txtoneTitle.Text + " 修改成功", 0);
                clsJavaScript.ShowAndRedirect("商品类别属性修改成功!", url + "&Ispro=1");
            }
            else
            {
                clsJavaScript.ShowAndRedirect("资讯类别属性修改成功!", url + "&Ispro=0");
            }
        }
    }

    /// <summary>
    /// Puts a letter that encodes the digit count in front of each id, A for one digit through G
    /// for seven and H for eight or more, or for an empty string. Keys then sort by number when
    /// compared as text: "B25" sorts before "C100", whereas "25" would sort after "100".
    /// </summary>
    protected string prefix(string strUid)
    {
        switch (strUid.Length)
        {
            case 1:
                return "A";
            case 2:
                return "B";
            case 3:
                return "C";
            case 4:
                return "D";
            case 5:
                return "E";
            case 6:
                return "F";
            case 7:
                return "G";
            default:
                return "H";
        }
    }

    protected void BtnLeave_Click(object sender, EventArgs e)
    {
    }
}
