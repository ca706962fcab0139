<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VideoInfoPage.aspx.cs" Inherits="belnonex.VideoInfoPage" %>
<%@ Register Src="~/Controls/TopBar.ascx" TagName="TopBar" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/neiyeleft.ascx" TagName="LeftMenu" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/floolBar.ascx" TagName="floolBar" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>视频</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopBar ID="Top1" runat="server" />
<table><tr>
<td valign="top"><uc1:LeftMenu ID="Neiyeleft1" runat="server" /></td>
<td valign="top">
    <h2><%= GetNewMsg.title %></h2>
    <p>作者：<%= GetNewMsg.zuozeName %> 点击：<%= GetNewMsg.clicksum %></p>
    <embed src="<%= GetNewMsg.pritureSrc %>" width="480" height="360" />
    <p><a href="<%= GetNewMsg.pritureSrc %>">下载视频</a></p>
</td>
</tr></table>
<uc1:floolBar ID="FloolBar1" runat="server" />
</form>
</body>
</html>
