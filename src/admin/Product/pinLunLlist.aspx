<%@ Page Language="C#" MasterPageFile="~/admin/MasterPage.master" AutoEventWireup="true" CodeFile="pinLunLlist.aspx.cs" Inherits="admin_Product_pinLunLlist" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>商品评论</h3>
    <asp:DataList ID="pinLunList" runat="server" Width="100%" OnSelectedIndexChanged="pinLunList_SelectedIndexChanged" OnDeleteCommand="pinLunList_DeleteCommand">
        <ItemTemplate>
            <div class="mtlitem">
                <asp:Literal ID="Uid" runat="server" Text='<%# Eval("PId") %>' Visible="false"></asp:Literal>
                <asp:Literal ID="UserId" runat="server" Text='<%# Eval("UserId") %>' Visible="false"></asp:Literal>
                <b><%# Eval("UserName") %></b> <asp:LinkButton ID="SeeUser" runat="server">[查看会员]</asp:LinkButton>
                邮箱：<%# Eval("Email") %>　电话：<%# Eval("Tele") %>　时间：<%# Eval("AddTime", "{0:yyyy-MM-dd HH:mm}") %>
                商品：<%# Eval("ProTitle") %>　<font color="red"><%# Eval("isRead") %></font>
                <asp:Literal ID="isSHow" runat="server" Text='<%# Eval("isShow") %>'></asp:Literal>
                <p><%# Eval("Pcontent") %></p>
                <asp:Button ID="btnShow" runat="server" CommandName="Select" />
                <asp:Button ID="btnDelete" runat="server" CommandName="Delete" Text="删除" />
            </div>
        </ItemTemplate>
    </asp:DataList>
    <uc1:FenYe ID="FenYe1" runat="server" />
</asp:Content>
