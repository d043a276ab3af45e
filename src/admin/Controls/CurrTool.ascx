<%@ Control Language="C#" %>
<script runat="server">
    public string Title
    {
        set { litTitle.Text = value; }
    }
</script>
<div class="currTool">当前位置：管理首页 &gt; <asp:Literal ID="litTitle" runat="server"></asp:Literal></div>
