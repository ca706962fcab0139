<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="neiyeleft.ascx.cs" Inherits="Portal.Controls.LeftMenu" %>
<div class="left">
    <h4><a href="BelranexFldyList.aspx">最新留言</a></h4>
    <asp:Repeater ID="fldyd" runat="server">
        <ItemTemplate><p><a href="BelranexFldyInfo.aspx?id=<%# Eval("id") %>"><%# Eval("title") %></a></p></ItemTemplate>
    </asp:Repeater>
    <h4><a href="BelranexXinWenList.aspx?id=8">案例警示</a></h4>
    <asp:Repeater ID="SideNewsRepeater" runat="server">
        <ItemTemplate><p><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><%# Eval("title") %></a></p></ItemTemplate>
    </asp:Repeater>
</div>
