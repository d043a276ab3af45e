/*
 * Base page for admin pages: it checks the rights list that the login page keeps in Session,
 * writes AdminLog rows, reads appSettings and saves uploaded images under UpFile with generated
 * names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Configuration;
using MiteTo;
using mttShopBL;

/// <summary>
/// 后台页面基类
/// </summary>
public class conn : System.Web.UI.Page
{
    /// <summary>
    /// 已登录的管理员的权限中是否有该页（admin/ 下的小写路径，不含查询字符串）
    /// </summary>
    public bool UserRight(string url)
    {
        if (Session["LoginUid"] == null)
            return false;
        // Commas around the list make each match whole-entry: rights 'a.aspx,b.aspx' checked
        // against 'b.aspx?id=3' look for ',b.aspx,' and succeed, while 'x.aspx' never matches an
        // entry 'ax.aspx'.
        string rights = "," + Session["LoginRights"].ToString().ToLower() + ",";
        return rights.Contains("," + url.ToLower().Split('?')[0] + ",");
    }

    public void addLogs(string text, int type)
    {
        Dictionary<string, object> values = new Dictionary<string, object>();
        values["UserName"] = Session["LoginUserName"];
        values["LogText"] = text;
        values["LogType"] = type;
        values["AddTime"] = clsCommon.strDate();
        values["IP"] = Request.UserHostAddress;
        DbHelper.Insert("AdminLog", values);
    }

    public string VarValue(string name)
    {
        return WebConfigurationManager.AppSettings[name];
    }

    public bool ImgType(HttpPostedFile file)
    {
        string ext = Path.GetExtension(file.FileName).ToLower();
        return ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".gif" || ext == ".bmp";
    }

    /// <summary>
    /// 以不重复的文件名保存到 UpFile/，返回站点内的相对路径
    /// </summary>
    public string updateImg(HttpPostedFile file, string suffix)
    {
        // A 32-hex-digit GUID keeps names distinct, so suffix '_s' and 'a.JPG' give
        // 'UpFile/<guid>_s.jpg'.
        string path = "UpFile/" + Guid.NewGuid().ToString("N") + suffix + Path.GetExtension(file.FileName).ToLower();
        Directory.CreateDirectory(Server.MapPath("~/UpFile"));
        file.SaveAs(Server.MapPath("~/" + path));
        return path;
    }

    public string FileImg(HttpPostedFile file)
    {
        return updateImg(file, "");
    }
}
