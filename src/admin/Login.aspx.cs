/*
 * Checks the entered name, and the password passed through clsCommon.strMd5Admin, against
 * AdminUser. On a match it stores the id, name and rights in Session, where conn.UserRight and
 * addLogs read them, and then goes to FrameMain.aspx.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using mttShopBL;
using MiteTo;

public partial class admin_Login : Page
{
    protected void BtnLogin_Click(object sender, EventArgs e)
    {
        if (txtUserName.Text == "" || txtPassWord.Text == "")
        {
            clsJavaScript.Show("请输入用户名和密码！");
            return;
        }

        Dictionary<string, object> values = new Dictionary<string, object>();
        values["UserName"] = txtUserName.Text;
        values["PassWord"] = clsCommon.strMd5Admin(txtPassWord.Text);
        DataTable dt = DbHelper.Query("LoginTn", "SELECT Uid,UserName,Rights FROM AdminUser WHERE UserName=@UserName AND PassWord=@PassWord", values);
        // A null table means the query itself failed; it is reported the same way as a wrong
        // password.
        if (dt == null || dt.Rows.Count == 0)
        {
            clsJavaScript.Show("用户名或密码错误！");
            return;
        }

        Session["LoginUid"] = dt.Rows[0]["Uid"].ToString();
        Session["LoginUserName"] = dt.Rows[0]["UserName"].ToString();
        Session["LoginRights"] = dt.Rows[0]["Rights"].ToString();
        Response.Redirect("FrameMain.aspx");
    }
}
