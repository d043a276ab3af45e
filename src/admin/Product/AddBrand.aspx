<%@ Page Language="C#" MasterPageFile="~/admin/MasterPage.master" AutoEventWireup="true" CodeFile="AddBrand.aspx.cs" Inherits="admin_Product_AddBrand" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="toolbar"><asp:HyperLink ID="hy_add" runat="server">[新增参数]</asp:HyperLink> <asp:HyperLink ID="hy_list" runat="server">[参数列表]</asp:HyperLink></div>
    <table class="list">
        <tr><td>所属类别：</td><td><asp:DropDownList ID="DropProId" runat="server" DataTextField="oneTitle" DataValueField="Uid"></asp:DropDownList></td></tr>
        <tr><td>参数名称：</td><td><asp:TextBox ID="txtBName" runat="server"></asp:TextBox></td></tr>
        <tr><td>参数值：</td><td><asp:TextBox ID="txtBvalue" runat="server"></asp:TextBox></td></tr>
        <tr><td>类型：</td><td><asp:DropDownList ID="DropattType" runat="server"><asp:ListItem Value="0">单选项</asp:ListItem><asp:ListItem Value="1">多选项</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>是否显示：</td><td><asp:CheckBox ID="chkisShow" runat="server" Checked="True" Text="显示" /></td></tr>
        <tr><td></td><td><asp:Button ID="BtnEdit" runat="server" Text="保 存" OnClick="BtnEdit_Click" /> <asp:Button ID="BtnDelete" runat="server" Text="返 回" OnClick="BtnDelete_Click" /></td></tr>
    </table>
</asp:Content>
