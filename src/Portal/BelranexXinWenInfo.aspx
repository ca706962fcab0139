<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BelranexXinWenInfo.aspx.cs" Inherits="belnonex.BelranexXinWenInfo" %>
<%@ Register Src="~/Controls/TopBar.ascx" TagName="TopBar" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/neiyeleft.ascx" TagName="LeftMenu" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/floolBar.ascx" TagName="floolBar" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>信息</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopBar ID="Top1" runat="server" />
<table><tr>
<td valign="top"><uc1:LeftMenu ID="Neiyeleft1" runat="server" /></td>
<td valign="top">
    <h2><%= GetNewMsg.title %></h2>
    <p><%= type.typename %> <%= GetNewMsg.time1.ToString("yyyy-MM-dd") %></p>
    <div><%= GetNewMsg.nenong %></div>
</td>
</tr></table>
<uc1:floolBar ID="FloolBar1" runat="server" />
</form>
</body>
</html>
