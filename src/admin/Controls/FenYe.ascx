<%@ Control Language="C#" AutoEventWireup="true" CodeFile="FenYe.ascx.cs" Inherits="admin_Controls_FenYe" %>
<div class="fenye">
    共 <asp:Literal ID="litCount" runat="server"></asp:Literal> 条记录　第 <asp:Literal ID="litPage" runat="server"></asp:Literal>/<asp:Literal ID="litPages" runat="server"></asp:Literal> 页　
    <asp:LinkButton ID="lbFirst" runat="server" CommandArgument="first" OnCommand="Pager_Command">首页</asp:LinkButton>
    <asp:LinkButton ID="lbPrev" runat="server" CommandArgument="prev" OnCommand="Pager_Command">上一页</asp:LinkButton>
    <asp:LinkButton ID="lbNext" runat="server" CommandArgument="next" OnCommand="Pager_Command">下一页</asp:LinkButton>
    <asp:LinkButton ID="lbLast" runat="server" CommandArgument="last" OnCommand="Pager_Command">尾页</asp:LinkButton>
</div>
