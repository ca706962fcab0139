<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TopBar.ascx.cs" Inherits="Portal.Controls.TopBar" %>
<div class="top">
    <asp:Repeater ID="menudt" runat="server">
        <ItemTemplate><a href="<%# Eval("link") %>"><%# Eval("name") %></a> </ItemTemplate>
    </asp:Repeater>
    <span id="weather" runat="server"></span>
    <asp:TextBox ID="SearchTextBox" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" />
</div>
