<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PageControl.ascx.cs" Inherits="Portal.Controls.PageControl" %>
<div class="pager">
    <asp:LinkButton ID="FirstButton" runat="server" CommandName="First" OnCommand="Page_Command">首页</asp:LinkButton>
    <asp:LinkButton ID="PrevButton" runat="server" CommandName="Prev" OnCommand="Page_Command">上一页</asp:LinkButton>
    <asp:LinkButton ID="NextButton" runat="server" CommandName="Next" OnCommand="Page_Command">下一页</asp:LinkButton>
    <asp:LinkButton ID="LastButton" runat="server" CommandName="Last" OnCommand="Page_Command">尾页</asp:LinkButton>
    <asp:Label ID="PageLabel" runat="server" />
</div>
