<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="webadminUpda.aspx.cs" Inherits="Portal.webAdmin.webadminUpda" %>
<%@ Register Src="~/Controls/webadminLeft.ascx" TagName="webadminLeft" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/EditorControl.ascx" TagName="EditorControl" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>修改信息</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table><tr>
<td valign="top"><uc1:webadminLeft ID="WebAdminLeft1" runat="server" /></td>
<td valign="top">
    <h3>修改信息</h3>
    <p>标题：<asp:TextBox ID="titlename" runat="server" Columns="60" /></p>
    <p>时间：<input id="cn_date" runat="server" type="text" /></p>
    <p><asp:Label ID="lbaddess" runat="server" Text="链接地址：" Visible="false" /><asp:TextBox ID="txtaddess" runat="server" Columns="60" Visible="false" /></p>
    <p>作者：<asp:TextBox ID="zuozeName" runat="server" /></p>
    <p>图片：<asp:FileUpload ID="fuFile" runat="server" /></p>
    <p>视频：<asp:FileUpload ID="FileUpload1" runat="server" /></p>
    <p><asp:CheckBox ID="ckbutisok" runat="server" Text="首页显示" /></p>
    <p><asp:Label ID="Label1" runat="server" Text="内容：" /></p>
    <uc1:EditorControl ID="ContentEditor" runat="server" />
    <p><asp:Button ID="btAdd" runat="server" Text="保存" OnClick="btAdd_Click" /></p>
</td>
</tr></table>
</form>
</body>
</html>
