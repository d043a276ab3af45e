<%@ Page Language="C#" MasterPageFile="~/admin/MasterPage.master" AutoEventWireup="true" CodeFile="pro_Edit.aspx.cs" Inherits="admin_Product_pro_Edit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc1:CurrTool ID="CurrTool1" runat="server" />
    <uc1:CurrImage ID="CurrImage1" runat="server" />
    <table class="list">
        <tr><td>上级类别：</td><td><asp:TextBox ID="txtoneTitle2" runat="server" ReadOnly="True"></asp:TextBox><asp:TextBox ID="txtBacks" runat="server" style="display:none"></asp:TextBox></td></tr>
        <tr><td>类别名称：</td><td><asp:TextBox ID="txtoneTitle" runat="server"></asp:TextBox></td></tr>
        <tr><td>类别图片：</td><td><input type="file" id="fileoneImg" runat="server" /><asp:Literal ID="LitoneImg" runat="server" Visible="false"></asp:Literal><asp:Literal ID="Img" runat="server"></asp:Literal></td></tr>
        <tr><td>类别简介：</td><td><asp:TextBox ID="txtSimpContent" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></td></tr>
        <tr><td>关键字：</td><td><asp:TextBox ID="txtone_keys" runat="server" Columns="60"></asp:TextBox></td></tr>
        <tr><td>描述：</td><td><asp:TextBox ID="txtone_miaos" runat="server" Columns="60"></asp:TextBox></td></tr>
        <tr><td>排序：</td><td><asp:TextBox ID="txtsort" runat="server"></asp:TextBox></td></tr>
        <tr><td>字段名：</td><td><asp:TextBox ID="txtFieldName" runat="server"></asp:TextBox></td></tr>
        <tr><td>模板名：</td><td><asp:TextBox ID="txtTempName" runat="server"></asp:TextBox></td></tr>
        <tr><td></td><td><asp:Button ID="BtnArchive" runat="server" Text="保 存" OnClick="BtnArchive_Click" />
            <asp:Button ID="BtnLeave" runat="server" Text="返 回" OnClick="BtnLeave_Click" OnClientClick="location.href='proClass.aspx';return false;" /></td></tr>
    </table>
</asp:Content>
