<%@ Page Language="C#" MasterPageFile="~/admin/MasterPage.master" AutoEventWireup="true" CodeFile="proXml.aspx.cs" Inherits="admin_Product_proXml" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="seach">类别：<asp:DropDownList ID="dropProClass" runat="server" AutoPostBack="True" DataTextField="oneTitle" DataValueField="Uid" OnSelectedIndexChanged="dropProClass_SelectedIndexChanged"></asp:DropDownList></div>
    <asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" CssClass="list" OnEditCommand="EditData" OnCancelCommand="CancelEdit" OnUpdateCommand="UpdateData" OnItemDataBound="itemDb">
        <Columns>
            <asp:TemplateColumn HeaderText="字段">
                <ItemTemplate><asp:Literal ID="Uid" runat="server" Text='<%# Eval("FsId") %>' Visible="false"></asp:Literal><asp:Literal ID="LitfileName" runat="server" Text='<%# Eval("fileName") %>'></asp:Literal></ItemTemplate>
            </asp:TemplateColumn>
            <asp:TemplateColumn HeaderText="显示名称">
                <ItemTemplate><asp:Literal ID="LitshowFile" runat="server" Text='<%# Eval("showFile") %>'></asp:Literal><asp:TextBox ID="txtshowFile" runat="server" Text='<%# Eval("showFile") %>' Visible="false"></asp:TextBox></ItemTemplate>
            </asp:TemplateColumn>
            <asp:TemplateColumn HeaderText="是否显示">
                <ItemTemplate><asp:Literal ID="LitShow" runat="server" Text='<%# Eval("show") %>'></asp:Literal><asp:DropDownList ID="DropShow" runat="server" Visible="false"><asp:ListItem Value="1">显示</asp:ListItem><asp:ListItem Value="0">不显示</asp:ListItem></asp:DropDownList></ItemTemplate>
            </asp:TemplateColumn>
            <asp:EditCommandColumn EditText="编辑" CancelText="取消" UpdateText="更新" HeaderText="操作"></asp:EditCommandColumn>
        </Columns>
    </asp:DataGrid>
</asp:Content>
