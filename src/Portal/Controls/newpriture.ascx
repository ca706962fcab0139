<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="newpriture.ascx.cs" Inherits="Portal.Controls.newpriture" %>
<div class="photos">
    <asp:Repeater ID="rptImgs" runat="server">
        <ItemTemplate><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><img src="<%# Eval("pritureSrc") %>" alt="<%# Eval("title") %>" width="160" height="120" /></a> </ItemTemplate>
    </asp:Repeater>
</div>
