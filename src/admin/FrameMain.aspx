<%@ Page Language="C#" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>管理首页</title>
</head>
<body>
    <% if (Request.QueryString["Err"] == "2") { %>
    <p style="color:red">您没有访问该页面的权限！</p>
    <% } %>
    <% if (Session["LoginUid"] == null) { %>
    <p><a href="Login.aspx">请先登录</a></p>
    <% } else { %>
    <p>欢迎您，<%= Server.HtmlEncode(Session["LoginUserName"].ToString()) %></p>
    <ul>
        <li><a href="Product/proClass.aspx">商品类别</a></li>
        <li><a href="Product/BrandList.aspx">商品参数</a></li>
        <li><a href="Product/proInfoList.aspx?IsPro=1&amp;oneId=1">商品列表</a></li>
        <li><a href="Product/AddproInfo.aspx?IsPro=1&amp;oneId=1">添加新商品</a></li>
        <li><a href="Product/proInfoList.aspx?IsPro=0&amp;oneId=2">新闻资讯</a></li>
        <li><a href="Product/proInfoList.aspx?IsPro=0&amp;oneId=3&amp;isJob=1">招聘信息</a></li>
    </ul>
    <% } %>
</body>
</html>
