<%@ Control Language="C#" %>
<script runat="server">
    public string Title
    {
        set { litTitle.Text = value; }
    }

    public string Tips
    {
        set { litTips.Text = value; }
    }
</script>
<div class="currImage"><h2><asp:Literal ID="litTitle" runat="server"></asp:Literal></h2><p><asp:Literal ID="litTips" runat="server"></asp:Literal></p></div>
