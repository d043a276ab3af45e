using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using mttShopBL;
using MiteTo;

public partial class admin_Product_pinLunLlist : conn
{
    private clsCookie cookie = new clsCookie();

    /// <summary>
    /// Missing, empty or non-integer values become "0". A valid value is returned as typed, e.g.
    /// "012" stays "012".
    /// </summary>
    private string proId
    {
        get
        {
            string strProId = Request.QueryString["proId"];
            if (strProId == "" || strProId == null)
                strProId = "0";

            int id;
            if (!int.TryParse(strProId, out id))
                strProId = "0";

            return strProId;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!UserRight("product/proinfolist.aspx"))
        {
            Response.Redirect("../FrameMain.aspx?Err=2");
        }

        if (!IsPostBack)
        {
            ShowList("");
        }
    }

    private void Page_PreRender(object sender, EventArgs e)
    {
        for (int i = 0; i < pinLunList.Items.Count; i++)
        {
            Literal UserId = (Literal)pinLunList.Items[i].FindControl("UserId");
            LinkButton SeeUser = (LinkButton)pinLunList.Items[i].FindControl("SeeUser");
            // A UserId of "0" or blank hides the link to the user page.
            if (UserId.Text == "0" || UserId.Text == "")
            {
                SeeUser.Visible = false;
            }
            else
            {
                SeeUser.Visible = true;
                SeeUser.PostBackUrl = "../UserInfo/AddUser.aspx?isUser=0&Uid=" + UserId.Text;
            }

            Literal isSHow = (Literal)pinLunList.Items[i].FindControl("isSHow");
            Button btnShow = (Button)pinLunList.Items[i].FindControl("btnShow");
            // This text must match the display text produced by the isShow case expression in
            // ShowList, or every button reads "开启显示".
            if (isSHow.Text == "前台显示")
            {
                btnShow.Text = "关闭显示";
            }
            else
            {
                btnShow.Text = "开启显示";
            }
        }

        // Runs on every render after the list is bound, so the unread labels already shown reflect
        // the state before these comments are marked read.
        Md_pinLun dep = new Md_pinLun();
        dep.isRead = true;
        string epWhere = "WHERE proId=" + proId;
        BLpinLun.Update(dep, epWhere);
    }

    private void ShowList(string strWhere)
    {
        FenYe1.CkeFrist = "pinLunList_" + proId;
        FenYe1.GridName = "pinLunList";
        FenYe1.IsMaster = 1;
        FenYe1.MasterName = "ContentPlaceHolder1";
        // The proId condition lives in the table expression, so strWhere must be blank or start
        // with "and".
        string tablename = " pinLun as a left join proInfo as b on a.ProId=b.Uid where proId=" + proId;
        FenYe1.Where = strWhere + " ORDER BY a.PId Desc ";
        FenYe1.Count = Convert.ToInt32(clsCommon.CountTable("showpinLunTn", tablename, strWhere, "a.PId"));
        FenYe1.TableName = tablename;
        FenYe1.ArrFile = "a.PId,a.ProId,a.UserId,a.UserName,a.Email,a.Tele,case a.isRead when '0' then '未读' else '' end as isRead,case a.isSHow when '1' then '前台显示' else '前台不显示' end as isShow,a.IsPl,a.Pcontent,a.AddTime,b.ProTitle";
        FenYe1.Type = 3;
        FenYe1.ListBind();
        // Confirm prompts are attached after ListBind because the buttons exist only once the
        // items are bound.
        for (int i = 0; i < pinLunList.Items.Count; i++)
        {
            Button btnDelete = (Button)pinLunList.Items[i].FindControl("btnDelete");
            clsJavaScript.ShowConfirm(btnDelete, "确认删除此评论！");
        }
    }

    protected void pinLunList_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The new visibility is the opposite of the one read from the row's display text.
        Literal Uid = (Literal)pinLunList.SelectedItem.FindControl("Uid");
        Md_pinLun dep = new Md_pinLun();

        Literal isSHow = (Literal)pinLunList.SelectedItem.FindControl("isSHow");
        if (isSHow.Text == "前台显示")
        {
            dep.isSHow = false;
        }
        else
        {
            dep.isSHow = true;
        }

        string epWhere = "WHERE Pid=" + Uid.Text;
        BLpinLun.Update(dep, epWhere);
        ShowList("");
    }

    protected void pinLunList_DeleteCommand(object sender, DataListCommandEventArgs e)
    {
        Literal Uid = (Literal)e.Item.FindControl("Uid");
        string deWhere = "WHERE Pid=" + Uid.Text;
        BLpinLun.Delete(deWhere);
        ShowList("");
    }
}
