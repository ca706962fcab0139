<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebLogging.aspx.cs" Inherits="Portal.webAdmin.WebLogging" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台登录</title></head>
<body>
    <form id="form1" runat="server">
        <h2>后台登录</h2>
        <p>用户名：<asp:TextBox ID="txtName" runat="server" /></p>
        <p>密　码：<asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" /></p>
    </form>
</body>
</html>
