<%@ Page Language="C#" MasterPageFile="~/admin/MasterPage.master" AutoEventWireup="true" CodeFile="BrandList.aspx.cs" Inherits="admin_Product_BrandList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="toolbar"><asp:HyperLink ID="hy_add" runat="server">[新增参数]</asp:HyperLink> <asp:HyperLink ID="hy_list" runat="server">[参数列表]</asp:HyperLink></div>
    <div class="seach">
        所属类别：<asp:DropDownList ID="DropProId" runat="server" DataTextField="oneTitle" DataValueField="Uid"></asp:DropDownList>
        参数名称：<asp:TextBox ID="Seach_Name" runat="server"></asp:TextBox>
        <asp:Button ID="seach" runat="server" Text="搜 索" OnClick="seach_Click" />
    </div>
    <asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" CssClass="list" OnSelectedIndexChanged="DataGrid1_SelectedIndexChanged">
        <SelectedItemStyle CssClass="rowOver" />
        <Columns>
            <asp:TemplateColumn HeaderText="选择">
                <ItemTemplate><asp:CheckBox ID="ChkSelect" runat="server" /><asp:Literal ID="UId" runat="server" Text='<%# Eval("UId") %>' Visible="false"></asp:Literal></ItemTemplate>
            </asp:TemplateColumn>
            <asp:ButtonColumn CommandName="Select" Text="选定" HeaderText="选定"></asp:ButtonColumn>
            <asp:BoundColumn DataField="BName" HeaderText="参数名称"></asp:BoundColumn>
            <asp:BoundColumn DataField="Bvalue" HeaderText="参数值"></asp:BoundColumn>
            <asp:BoundColumn DataField="oneTitle" HeaderText="所属类别"></asp:BoundColumn>
            <asp:BoundColumn DataField="attType" HeaderText="类型"></asp:BoundColumn>
            <asp:BoundColumn DataField="isShow" HeaderText="显示"></asp:BoundColumn>
            <asp:BoundColumn DataField="addTime" HeaderText="添加时间" DataFormatString="{0:yyyy-MM-dd HH:mm}"></asp:BoundColumn>
        </Columns>
    </asp:DataGrid>
    <uc1:FenYe ID="FenYe1" runat="server" />
    <div class="toolbar">
        <asp:Button ID="btnAll" runat="server" Text="全选" OnClick="BtnAll_Click" />
        <asp:Button ID="btnInverse" runat="server" Text="反选" OnClick="btnInverse_Click" />
        <asp:Button ID="BtnInsert" runat="server" Text="新增" OnClick="BtnInsert_Click" />
        <asp:Button ID="BtnEdit" runat="server" Text="编辑" OnClick="BtnEdit_Click" />
        <asp:Button ID="BtnDelete" runat="server" Text="删除" OnClick="BtnDelete_Click" />
    </div>
</asp:Content>
