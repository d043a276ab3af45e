<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ShowProClass.aspx.cs" Inherits="admin_Product_ShowProClass" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>选择商品类别</title>
    <script type="text/javascript">
        // 关闭时把 window.returnValue 交给显示本对话框的页面
        var closeDialog = window.close;
        window.close = function () {
            var page = window.opener || parent;
            if (window.returnValue && page.dialogReturn) {
                page.dialogReturn(window.returnValue);
            }
            closeDialog.call(window);
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:TreeView ID="ProClassTv" runat="server" ShowLines="True" OnSelectedNodeChanged="ProClassTv_SelectedNodeChanged"></asp:TreeView>
    </form>
</body>
</html>
