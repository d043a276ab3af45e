<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ProClass_GetChild.aspx.cs" Inherits="admin_Product_ProClass_GetChild" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>下级类别</title>
    <link href="../admin.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="../admin.js"></script>
</head>
<body style="margin:0 0 0 20px">
    <form id="form2" runat="server">
    <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="False" ShowHeader="False" GridLines="None" Width="100%"
        OnRowDataBound="GridView2_RowDataBound" OnSelectedIndexChanged="GridView2_SelectedIndexChanged">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Panel ID="Panel2" runat="server" CssClass="mtlitem disitem">
                        <asp:Image ID="Image1" runat="server" ImageUrl="~/admin/plus.svg" AlternateText="展开" style="cursor:pointer" />
                        <asp:Literal ID="LitUid" runat="server" Text='<%# Eval("Uid") %>' Visible="false"></asp:Literal>
                        <%# Eval("oneTitle") %>
                        <asp:HyperLink ID="hy_add" runat="server" Target="_top">[添加子类]</asp:HyperLink>
                        <asp:HyperLink ID="hy_edit" runat="server" Target="_top">[编辑]</asp:HyperLink>
                        <asp:LinkButton ID="hy_delete" runat="server" CommandName="Select">[删除]</asp:LinkButton>
                    </asp:Panel>
                    <asp:Panel ID="ChlidPanel" runat="server" style="display:none"></asp:Panel>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    </form>
</body>
</html>
