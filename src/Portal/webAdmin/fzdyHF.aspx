<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="fzdyHF.aspx.cs" Inherits="Portal.webAdmin.ReplyEditPage" %>
<%@ Register Src="~/Controls/webadminLeft.ascx" TagName="webadminLeft" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>回复留言</title></head>
<body>
<form id="form1" runat="server">
<table><tr>
<td valign="top"><uc1:webadminLeft ID="WebAdminLeft1" runat="server" /></td>
<td valign="top">
    <h3>回复留言</h3>
    <p>标题：<asp:TextBox ID="TitleBox" runat="server" Columns="60" /></p>
    <p>回复时间：<input id="cn_date" runat="server" type="text" /></p>
    <p>回复人：<asp:TextBox ID="ReplierBox" runat="server" /></p>
    <p>留言内容：<br /><asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></p>
    <p>回复内容：<br /><asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></p>
    <p><asp:Button ID="btAdd" runat="server" Text="回复" OnClick="btAdd_Click" /></p>
</td>
</tr></table>
</form>
</body>
</html>
