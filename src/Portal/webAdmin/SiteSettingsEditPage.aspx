<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SiteSettingsEditPage.aspx.cs" Inherits="Portal.webAdmin.SiteSettingsEditPage" %>
<%@ Register Src="~/Controls/webadminLeft.ascx" TagName="webadminLeft" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>修改底部信息</title></head>
<body>
<form id="form1" runat="server">
<table><tr>
<td valign="top"><uc1:webadminLeft ID="WebAdminLeft1" runat="server" /></td>
<td valign="top">
    <h3>修改底部信息</h3>
    <p>主办：<asp:TextBox ID="SponsorTextBox" runat="server" Columns="60" /></p>
    <p>版权：<asp:TextBox ID="CopyrightTextBox" runat="server" Columns="60" /></p>
    <p>时间：<input id="cn_date" runat="server" type="text" /></p>
    <p><asp:Button ID="UpdateButton" runat="server" Text="保存" OnClick="btupda_Click" /></p>
</td>
</tr></table>
</form>
</body>
</html>
