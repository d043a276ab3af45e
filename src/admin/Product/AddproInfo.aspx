<%@ Page Language="C#" MasterPageFile="~/admin/MasterPage.master" AutoEventWireup="true" CodeFile="AddproInfo.aspx.cs" Inherits="admin_product_AddproInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc1:CurrTool ID="CurrTool1" runat="server" />
    <uc1:CurrImage ID="CurrImage1" runat="server" />
    <div class="toolbar"><asp:HyperLink ID="hy_add" runat="server"></asp:HyperLink> <asp:HyperLink ID="hy_list" runat="server"></asp:HyperLink> <asp:HyperLink ID="hy_Group" runat="server"></asp:HyperLink></div>
    <%-- tr 名称 / lit 名称：proFile 中每个字段一行，按类别的 proFileShow 显示或隐藏、改名 --%>
    <table class="list">
        <tr id="troneId" runat="server">
            <td><asp:Literal ID="litoneId" runat="server" Text="所属类别："></asp:Literal></td>
            <td><asp:DropDownList ID="DroponeId" runat="server" AutoPostBack="True" DataTextField="oneTitle" DataValueField="Uid" OnSelectedIndexChanged="DropBrandId_SelectedIndexChanged"></asp:DropDownList>
                <asp:Button ID="AllClass" runat="server" Text="所有类别" OnClick="AllClass_Click" />
                <input type="hidden" id="hidoneId2" runat="server" onchange="var d=document.getElementById('ctl00_ContentPlaceHolder1_DroponeId');d.value=this.value;d.onchange();" />
                <asp:TextBox ID="txtoneId" runat="server" ReadOnly="True"></asp:TextBox></td>
        </tr>
        <tr id="trBrandAtt" runat="server">
            <td><asp:Literal ID="litBrandAtt" runat="server" Text="商品参数："></asp:Literal></td>
            <td><asp:Label ID="lbBrandAtt" runat="server"></asp:Label></td>
        </tr>
        <tr id="trproTitle" runat="server">
            <td><asp:Literal ID="litproTitle" runat="server" Text="商品名称："></asp:Literal></td>
            <td><asp:TextBox ID="txtproTitle" runat="server" Columns="60"></asp:TextBox></td>
        </tr>
        <tr id="trsubTitle" runat="server">
            <td><asp:Literal ID="litsubTitle" runat="server" Text="副标题："></asp:Literal></td>
            <td><asp:TextBox ID="txtsubTitle" runat="server" Columns="60"></asp:TextBox></td>
        </tr>
        <tr id="trproImg" runat="server">
            <td><asp:Literal ID="litproImg" runat="server" Text="图片："></asp:Literal></td>
            <td><input type="file" id="fileproImg" runat="server" /><asp:Literal ID="lbproImg" runat="server" Visible="false"></asp:Literal><asp:Literal ID="Img" runat="server"></asp:Literal></td>
        </tr>
        <tr id="trproImgs" runat="server">
            <td><asp:Literal ID="litproImgs" runat="server" Text="商品图片："></asp:Literal></td>
            <td><asp:Button ID="butimgs" runat="server" Text="增加图片" OnClick="butimgs_Click" /> <asp:Button ID="butimgs2" runat="server" Text="减少图片" OnClick="butimgs2_Click" />
                <span id="spanproImgs" runat="server"></span><asp:Literal ID="lbproImgs" runat="server" Visible="false"></asp:Literal><br /><asp:Literal ID="Imgs" runat="server"></asp:Literal></td>
        </tr>
        <tr id="trMemberPrice" runat="server">
            <td><asp:Literal ID="litMemberPrice" runat="server" Text="会员价："></asp:Literal></td>
            <td><asp:Literal ID="LitUserPrice" runat="server"></asp:Literal></td>
        </tr>
        <tr id="trshow" runat="server">
            <td><asp:Literal ID="litshow" runat="server" Text="显示位置："></asp:Literal></td>
            <td><asp:CheckBoxList ID="chkshow" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:CheckBoxList></td>
        </tr>
        <tr id="trunit" runat="server">
            <td><asp:Literal ID="litunit" runat="server" Text="单位："></asp:Literal></td>
            <td><asp:DropDownList ID="Dropunit" runat="server"></asp:DropDownList></td>
        </tr>
        <tr id="troldPrice" runat="server">
            <td><asp:Literal ID="litoldPrice" runat="server" Text="市场价："></asp:Literal></td>
            <td><asp:TextBox ID="txtoldPrice" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trNowPrice" runat="server">
            <td><asp:Literal ID="litNowPrice" runat="server" Text="本店价："></asp:Literal></td>
            <td><asp:TextBox ID="txtNowPrice" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trVipPrice" runat="server">
            <td><asp:Literal ID="litVipPrice" runat="server" Text="VIP价："></asp:Literal></td>
            <td><asp:TextBox ID="txtVipPrice" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trIntegral" runat="server">
            <td><asp:Literal ID="litIntegral" runat="server" Text="积分："></asp:Literal></td>
            <td><asp:TextBox ID="txtIntegral" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trsurplus" runat="server">
            <td><asp:Literal ID="litsurplus" runat="server" Text="库存："></asp:Literal></td>
            <td><asp:TextBox ID="txtsurplus" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trproPay" runat="server">
            <td><asp:Literal ID="litproPay" runat="server" Text="起购数量："></asp:Literal></td>
            <td><asp:TextBox ID="txtproPay" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trNO" runat="server">
            <td><asp:Literal ID="litNO" runat="server" Text="编号："></asp:Literal></td>
            <td><asp:TextBox ID="txtNO" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trproNo" runat="server">
            <td><asp:Literal ID="litproNo" runat="server" Text="货号："></asp:Literal></td>
            <td><asp:TextBox ID="txtproNo" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trnorms" runat="server">
            <td><asp:Literal ID="litnorms" runat="server" Text="规格："></asp:Literal></td>
            <td><asp:TextBox ID="txtnorms" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trHits" runat="server">
            <td><asp:Literal ID="litHits" runat="server" Text="点击数："></asp:Literal></td>
            <td><asp:TextBox ID="txtHits" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trspare1" runat="server">
            <td><asp:Literal ID="litspare1" runat="server" Text="备用字段1："></asp:Literal></td>
            <td><asp:TextBox ID="txtspare1" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trspare2" runat="server">
            <td><asp:Literal ID="litspare2" runat="server" Text="备用字段2："></asp:Literal></td>
            <td><asp:TextBox ID="txtspare2" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trspare3" runat="server">
            <td><asp:Literal ID="litspare3" runat="server" Text="备用字段3："></asp:Literal></td>
            <td><asp:TextBox ID="txtspare3" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trspare4" runat="server">
            <td><asp:Literal ID="litspare4" runat="server" Text="备用字段4："></asp:Literal></td>
            <td><asp:TextBox ID="txtspare4" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trspare5" runat="server">
            <td><asp:Literal ID="litspare5" runat="server" Text="备用字段5："></asp:Literal></td>
            <td><asp:TextBox ID="txtspare5" runat="server"></asp:TextBox></td>
        </tr>
        <%-- 多行文本框不放在服务器端行中：Mono 在那里的 textarea 内容前加缩进 --%>
        <tr>
            <td>简介：</td>
            <td><asp:TextBox ID="txtSimpContent" runat="server" TextMode="MultiLine" Rows="4" Columns="80"></asp:TextBox></td>
        </tr>
        <tr id="trproContent" runat="server">
            <td><asp:Literal ID="litproContent" runat="server" Text="详细内容："></asp:Literal></td>
            <td><textarea name="txtproContent" id="txtproContent" rows="12" cols="80"><asp:Literal ID="lbproContent" runat="server" Mode="Encode"></asp:Literal></textarea></td>
        </tr>
        <tr id="trSort" runat="server" visible="false">
            <td>排序：</td>
            <td><asp:TextBox ID="txtsort" runat="server"></asp:TextBox></td>
        </tr>
        <tr id="trStatus" runat="server">
            <td><asp:Literal ID="litStatus" runat="server" Text="发布："></asp:Literal></td>
            <td><asp:CheckBox ID="chkStatus" runat="server" Text="发布（不选为草稿）" /></td>
        </tr>
        <tr id="trIsGroup" runat="server">
            <td><asp:Literal ID="litIsGroup" runat="server" Text="组合商品："></asp:Literal></td>
            <td><asp:CheckBox ID="chkIsGroup" runat="server" AutoPostBack="True" Text="是组合商品" OnCheckedChanged="chkIsGroup_CheckedChanged" /></td>
        </tr>
        <tr id="trGroupId" runat="server">
            <td>组合的商品：</td>
            <td>
                <asp:DropDownList ID="DropSeachBrand" runat="server"><asp:ListItem Value="0">全部</asp:ListItem></asp:DropDownList>
                <asp:DropDownList ID="DropSeachOneId" runat="server" DataTextField="oneTitle" DataValueField="Uid"></asp:DropDownList>
                <asp:TextBox ID="txtSeach" runat="server"></asp:TextBox>
                <asp:Button ID="BtnSeach" runat="server" Text="搜 索" OnClick="BtnSeach_Click" />
                <asp:CheckBoxList ID="chkGroupId" runat="server" AutoPostBack="True" RepeatColumns="4" DataTextField="proTitle" DataValueField="Uid" OnSelectedIndexChanged="chkGroupId_SelectedIndexChanged"></asp:CheckBoxList>
                已选：<asp:Label ID="LitGroupId" runat="server"></asp:Label><input type="hidden" id="hidProUid" runat="server" />
            </td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="BtnArchive" runat="server" Text="保 存" OnClick="BtnArchive_Click" /> <asp:Button ID="BtnLeave" runat="server" Text="返 回" OnClick="BtnLeave_Click" /></td>
        </tr>
    </table>
</asp:Content>
