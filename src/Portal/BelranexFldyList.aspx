<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BelranexFldyList.aspx.cs" Inherits="belnonex.BelranexFldyList" %>
<%@ Register Src="~/Controls/TopBar.ascx" TagName="TopBar" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/neiyeleft.ascx" TagName="LeftMenu" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/floolBar.ascx" TagName="floolBar" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/PageControl.ascx" TagName="PageControl" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>留言板</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopBar ID="Top1" runat="server" />
<table><tr>
<td valign="top"><uc1:LeftMenu ID="InnerLeftMenu" runat="server" /></td>
<td valign="top">
    <h3>留言板 <a href="FeedbackPage.aspx">我要留言</a></h3>
    <asp:Repeater ID="ArticleRepeater" runat="server">
        <ItemTemplate><p><a href="BelranexFldyInfo.aspx?id=<%# Eval("id") %>"><%# Eval("title") %></a> <%# Eval("time1", "{0:yyyy-MM-dd}") %></p></ItemTemplate>
    </asp:Repeater>
    <uc1:PageControl ID="PageControl1" runat="server" OnPageChanged="PageControl1_PageChanged" />
</td>
</tr></table>
<uc1:floolBar ID="FloolBar1" runat="server" />
</form>
</body>
</html>
