<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="floolBar.ascx.cs" Inherits="Portal.Controls.floolBar" %>
<div class="foot">
    <table><tr>
        <td valign="top"><h4><a href="BelranexXinWenList.aspx?id=17">专题新闻</a></h4>
            <asp:Repeater ID="SpecialNewsRepeater" runat="server">
                <ItemTemplate><p><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><%# Eval("title") %></a></p></ItemTemplate>
            </asp:Repeater></td>
        <td valign="top"><h4><a href="BelranexXinWenList.aspx?id=18">专题工作</a></h4>
            <asp:Repeater ID="SpecialWorkRepeater" runat="server">
                <ItemTemplate><p><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><%# Eval("title") %></a></p></ItemTemplate>
            </asp:Repeater></td>
        <td valign="top"><h4><a href="BelranexXinWenList.aspx?id=19">其他文章</a></h4>
            <asp:Repeater ID="OtherArticlesRepeater" runat="server">
                <ItemTemplate><p><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><%# Eval("title") %></a></p></ItemTemplate>
            </asp:Repeater></td>
    </tr></table>
    <asp:Repeater ID="fmeundt" runat="server">
        <ItemTemplate><span><%# Eval("fooldb1") %></span> </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="fooldt" runat="server">
        <ItemTemplate><p><%# Eval("fooldb1") %> <%# Eval("fooldb2") %></p></ItemTemplate>
    </asp:Repeater>
</div>
