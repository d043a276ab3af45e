/*
 * Lets a holder of the admin key choose, for each top-level class, whether each fileName entry is
 * shown and under what showFile text. The admin query value is hashed with clsCommon.strMd5Admin
 * and compared with the adminPwd app setting, and a mismatch ends the response. ShowList reads the
 * class's saved settings. If there are none, it lists every entry from BLproFile as not shown, and
 * blNull records which case is on screen. UpdateData then either updates the edited row or inserts
 * a setting for every listed entry, and redirects back with backId and admin kept.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MiteTo;
using mttShopBL;
public partial class admin_Product_proXml : conn
{
    clsCookie cookie = new clsCookie();
    /// <summary>
    /// Defaults to true when ViewState has no value.
    /// </summary>
    protected Boolean blNull { get { return (Boolean)(ViewState["blNull"] ?? true); } set { ViewState["blNull"] = value; } }
    public int backId
    {
        get
        {
            string strbackId = Request.QueryString["backId"];
            try
            {
                // A missing value converts to 0 and a non-numeric or overflowing one throws; both
                // give 1. For example, "abc" gives 1.
                int _returnId = Convert.ToInt32(strbackId);
                if (_returnId == 0)
                    strbackId = "1";
            }
            catch
            {
                strbackId = "1";
            }

            return Convert.ToInt32(strbackId);
        }
    }


    public string admin
    {
        get
        {
            string value = Request.QueryString["admin"];
            if (value == null)
                value = "";
            return value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        string adminPwd = System.Web.Configuration.WebConfigurationManager.AppSettings["adminPwd"];
        // An empty admin value is refused before hashing; Response.End stops the page here.
        if (admin == "" || clsCommon.strMd5Admin(admin) != adminPwd)
        {
            Response.Write("此项为增值服务，如有疑问请与管理员联系!");
            Response.End();
        }

        if (!IsPostBack)
        {
            //从数据库读取数据显示在DropDownList中
            string strWhere = "WHERE (IsPros=1 and BackId=1) or (IsPros=0 and BackId=0)"; //当要显示的项在其它类下时 需改变 BackId
            DataTable dypro = BLproClass.getDtb("GetTopClassTn", strWhere, "oneTitle,Uid");
            dropProClass.DataSource = dypro;
            dropProClass.DataBind();
            // Selects the dropdown item whose value equals backId; if none matches, the dropdown's
            // default selection stays.
            for (int i = 0; i < dropProClass.Items.Count; i++)
            {
                if (dropProClass.Items[i].Value == backId.ToString())
                    dropProClass.Items[i].Selected = true;
                else
                    dropProClass.Items[i].Selected = false;
            }
            ShowList();

        }
    }

    protected void ShowList()
    {
        string strWhere = " where BackId=" + dropProClass.SelectedValue;
        // The show bit is turned into the text "显示" or "不显示", which itemDb later reads back.
        DataTable dypro = BLproFileShow.getDtb("updateTn", strWhere, "FsId,showFile,case show when 1 then '显示' else '不显示' end as show,fileName");
        if (dypro == null)
            return;
        if (dypro.Rows.Count == 0)
        {
            // No saved settings for this class, so every BLproFile entry is listed as not shown.
            // blNull=false makes UpdateData insert instead of update.
            dypro = BLproFile.getDtb("getTn", "", "FsId,showFile,fileName,'不显示' as show");
            blNull = false;
        }
        else
        {
            blNull = true;
        }
        DataGrid1.DataSource = dypro;
        DataGrid1.DataBind();
        for (int i = 0; i < dypro.Rows.Count; i++)
        {
            DataGrid1.Items[i].Attributes["onmouseover"] = "setbg2(this)";
            DataGrid1.Items[i].Attributes["onmouseout"] = "setbg1(this)";
        }
    }



    protected void EditData(object sender, DataGridCommandEventArgs e)
    {
        // Sets the row being edited and rebinds so itemDb can switch that row to input controls.
        DataGrid1.EditItemIndex = e.Item.ItemIndex;
        ShowList();
    }

    protected void CancelEdit(object sender, DataGridCommandEventArgs e)
    {
        DataGrid1.EditItemIndex = -1;
        ShowList();
    }

    protected void itemDb(object sender, DataGridItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.EditItem)
        {
            DropDownList dropShow = (DropDownList)e.Item.FindControl("DropShow");
            Literal litShow = (Literal)e.Item.FindControl("LitShow");
            Literal litFile = (Literal)e.Item.FindControl("LitshowFile");
            TextBox txtshowFile = (TextBox)e.Item.FindControl("txtshowFile");
            // The dropdown is preset from the displayed text: the first item for "显示", the second
            // otherwise.
            if (litShow.Text == "显示")
                dropShow.Items[0].Selected = true;
            else
                dropShow.Items[1].Selected = true;
            dropShow.Visible = true;
            litShow.Visible = false;
            litFile.Visible = false;
            txtshowFile.Visible = true;
        }
    }

    protected void UpdateData(object sender, DataGridCommandEventArgs e)
    {
        // Settings already saved: only the edited row is updated, matched by its fsId.
        if (blNull)
        {
                DropDownList dropshow = (DropDownList)e.Item.FindControl("DropShow");
                Literal Uid = (Literal)e.Item.FindControl("Uid");
                TextBox txtshowFile = (TextBox)e.Item.FindControl("txtshowFile");
                string showFile = txtshowFile.Text;
                Boolean show = false;
                if (dropshow.SelectedValue == "1")
                    show = true;

                Md_proFileShow _model = new Md_proFileShow();
                _model.show = show;
                _model.showFile = showFile;
                string strWhere = " WHERE fsId=" + Uid.Text;
                BLproFileShow.Update(_model, strWhere);
        }
        else
        {
            // No saved settings yet: one record is inserted for every row in the grid under the
            // selected class, using each row's dropdown and text box.
            for (int i = 0; i < DataGrid1.Items.Count; i++)
            {
                DropDownList dropshow = (DropDownList)DataGrid1.Items[i].FindControl("DropShow");
                Literal Uid = (Literal)DataGrid1.Items[i].FindControl("Uid");
                Literal filename = (Literal)DataGrid1.Items[i].FindControl("LitfileName");
                TextBox txtshowFile = (TextBox)DataGrid1.Items[i].FindControl("txtshowFile");
                string showFile = txtshowFile.Text;
                Boolean show = false;
                if (dropshow.SelectedValue == "1")
                    show = true;

                Md_proFileShow _model = new Md_proFileShow();
                _model.BackId = Convert.ToInt32(dropProClass.SelectedValue);
                _model.fileName = filename.Text;
                _model.show = show;
                _model.showFile = showFile;
                BLproFileShow.Insert(_model);
            }

        }
        // The redirect keeps the class and the admin key so the page passes its own check again.
        Response.Redirect("proXml.aspx?backId=" + dropProClass.SelectedValue + "&admin=" + admin);
    }
    protected void dropProClass_SelectedIndexChanged(object sender, EventArgs e)
    {
        ShowList();
    }
}
