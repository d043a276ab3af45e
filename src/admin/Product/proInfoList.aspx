<%@ Page Language="C#" MasterPageFile="~/admin/MasterPage.master" AutoEventWireup="true" CodeFile="proInfoList.aspx.cs" Inherits="admin_product_proInfoList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc1:CurrTool ID="CurrTool1" runat="server" />
    <div class="toolbar"><asp:HyperLink ID="hy_add" runat="server"></asp:HyperLink> <asp:HyperLink ID="hy_list" runat="server"></asp:HyperLink> <asp:HyperLink ID="hy_Group" runat="server"></asp:HyperLink></div>
    <div class="seach">
        <asp:Panel ID="proSeach" runat="server">
            类别：<asp:DropDownList ID="DropProClass" runat="server" DataTextField="oneTitle" DataValueField="Uid"></asp:DropDownList>
            显示位置：<asp:DropDownList ID="DropShow" runat="server"></asp:DropDownList>
            <asp:CheckBox ID="chkStatus" runat="server" Text="含草稿" />
            <asp:CheckBox ID="chknoReadPl" runat="server" Text="有未读评论" />
        </asp:Panel>
        关键字：<asp:TextBox ID="txtSeach" runat="server"></asp:TextBox>
        更新日期：<input type="text" id="startdate" runat="server" size="10" /> 至 <input type="text" id="enddate" runat="server" size="10" />
        <asp:Button ID="butSeach" runat="server" Text="搜 索" OnClick="butSeach_Click" />
    </div>
    <asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" CssClass="list" OnSelectedIndexChanged="DataGrid1_SelectedIndexChanged">
        <SelectedItemStyle CssClass="rowOver" />
        <Columns>
            <asp:TemplateColumn HeaderText="选择">
                <ItemTemplate><asp:CheckBox ID="ChkSelect" runat="server" /><asp:Literal ID="Uid" runat="server" Text='<%# Eval("Uid") %>' Visible="false"></asp:Literal></ItemTemplate>
            </asp:TemplateColumn>
            <asp:ButtonColumn CommandName="Select" Text="选定" HeaderText="选定"></asp:ButtonColumn>
            <asp:TemplateColumn HeaderText="图片">
                <ItemTemplate><asp:Literal ID="litFristImg" runat="server"></asp:Literal><asp:Literal ID="LitproImg" runat="server" Text='<%# Eval("proImg") %>' Visible="false"></asp:Literal><asp:Literal ID="LitproImgs" runat="server" Text='<%# Eval("proImgs") %>' Visible="false"></asp:Literal></ItemTemplate>
            </asp:TemplateColumn>
            <asp:BoundColumn DataField="proTitle" HeaderText="商品名称"></asp:BoundColumn>
            <asp:BoundColumn DataField="oneTitle" HeaderText="所属类别"></asp:BoundColumn>
            <asp:BoundColumn DataField="sort" HeaderText="排序"></asp:BoundColumn>
            <asp:BoundColumn DataField="Status" HeaderText="状态"></asp:BoundColumn>
            <asp:BoundColumn DataField="upTime" HeaderText="更新时间" DataFormatString="{0:yyyy-MM-dd HH:mm}"></asp:BoundColumn>
            <asp:BoundColumn DataField="OpUserName" HeaderText="操作员"></asp:BoundColumn>
            <asp:TemplateColumn HeaderText="评论">
                <ItemTemplate><asp:Literal ID="LitPinLun" runat="server"></asp:Literal></ItemTemplate>
            </asp:TemplateColumn>
        </Columns>
    </asp:DataGrid>
    <uc1:FenYe ID="FenYe" runat="server" />
    <div class="toolbar">
        <asp:Button ID="btnAll" runat="server" Text="全选" OnClick="BtnAll_Click" />
        <asp:Button ID="btnInverse" runat="server" Text="反选" OnClick="btnInverse_Click" />
        <asp:Button ID="BtnInsert" runat="server" Text="新增" OnClick="BtnInsert_Click" />
        <asp:Button ID="BtnEdit" runat="server" Text="编辑" OnClick="BtnEdit_Click" />
        <asp:Button ID="BtnDelete" runat="server" Text="删除" OnClick="BtnDelete_Click" />
    </div>
</asp:Content>
