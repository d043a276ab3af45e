<%@ Page Language="C#" MasterPageFile="~/admin/MasterPage.master" AutoEventWireup="true" CodeFile="proClass.aspx.cs" Inherits="admin_product_proClass" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="toolbar"><asp:HyperLink ID="hy_add" runat="server">[添加顶级类别]</asp:HyperLink></div>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" ShowHeader="False" GridLines="None" Width="100%"
        OnPageIndexChanging="GridView1_PageIndexChanging" OnRowDataBound="GridView1_RowDataBound" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Panel ID="Panel1" runat="server" CssClass="mtlitem">
                        <asp:Image ID="Image1" runat="server" ImageUrl="~/admin/plus.svg" AlternateText="展开" style="cursor:pointer" />
                        <asp:Literal ID="LitUid" runat="server" Text='<%# Eval("Uid") %>' Visible="false"></asp:Literal>
                        <%# Eval("oneTitle") %>
                        <asp:HyperLink ID="hy_add" runat="server">[添加子类]</asp:HyperLink>
                        <asp:HyperLink ID="hy_edit" runat="server">[编辑]</asp:HyperLink>
                        <asp:LinkButton ID="hy_delete" runat="server" CommandName="Select">[删除]</asp:LinkButton>
                    </asp:Panel>
                    <asp:Panel ID="DistrictPanel" runat="server" style="display:none"></asp:Panel>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
