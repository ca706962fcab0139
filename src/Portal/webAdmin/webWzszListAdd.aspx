<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="webWzszListAdd.aspx.cs" Inherits="Portal.webAdmin.webWzszListAdd" %>
<%@ Register Src="~/Controls/webadminLeft.ascx" TagName="webadminLeft" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>添加</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table><tr>
<td valign="top"><uc1:webadminLeft ID="WebAdminLeft1" runat="server" /></td>
<td valign="top">
    <h3>添加</h3>
    <p>名称：<asp:TextBox ID="TextBox1" runat="server" /></p>
    <p>时间：<input id="cn_date" runat="server" type="text" /></p>
    <p>图片：<asp:FileUpload ID="FileUpload1" runat="server" /></p>
    <p><asp:Button ID="btAdd" runat="server" Text="保存" /></p>
</td>
</tr></table>
</form>
</body>
</html>
