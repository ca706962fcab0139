<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FeedbackPage.aspx.cs" Inherits="belnonex.FeedbackPage" %>
<%@ Register Src="~/Controls/TopBar.ascx" TagName="TopBar" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/neiyeleft.ascx" TagName="LeftMenu" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/floolBar.ascx" TagName="floolBar" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>我要留言</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopBar ID="Top1" runat="server" />
<table><tr>
<td valign="top"><uc1:LeftMenu ID="InnerLeftMenu" runat="server" /></td>
<td valign="top">
    <h3>我要留言</h3>
    <p>主题：<asp:TextBox ID="SubjectBox" runat="server" Columns="50" /></p>
    <p>内容：<br /><asp:TextBox ID="txtnenong" runat="server" TextMode="MultiLine" Rows="6" Columns="50" /></p>
    <p>姓名：<asp:TextBox ID="txtname" runat="server" /></p>
    <p>Email：<asp:TextBox ID="txtemail" runat="server" /></p>
    <p>电话：<asp:TextBox ID="txtdianhuan" runat="server" /></p>
    <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="提交留言" OnClick="ImageButton1_Click" /></p>
</td>
</tr></table>
<uc1:floolBar ID="FloolBar1" runat="server" />
</form>
</body>
</html>
