<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="webWzszList.aspx.cs" Inherits="Portal.webAdmin.webWzszList" %>
<%@ Register Src="~/Controls/webadminLeft.ascx" TagName="webadminLeft" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>网站设置</title></head>
<body>
<form id="form1" runat="server">
<table><tr>
<td valign="top"><uc1:webadminLeft ID="WebAdminLeft1" runat="server" /></td>
<td valign="top">
    <h3>菜单 <asp:LinkButton ID="LinkButton1" runat="server" OnClientClick="location.href='webWzszListAdd.aspx';return false;">添加</asp:LinkButton></h3>
    <asp:Repeater ID="mumen" runat="server">
        <ItemTemplate>
            <p><%# Eval("name") %>（<%# Eval("link") %>）
               <a href="javascript:void(0)" onclick="document.getElementById('HiddenId').value='<%# Eval("id") %>';__doPostBack('deleMen','');">删除</a></p>
        </ItemTemplate>
    </asp:Repeater>
    <h3>底部 <asp:LinkButton ID="btAdd" runat="server" OnClientClick="location.href='webWzszListAdd.aspx';return false;">添加</asp:LinkButton></h3>
    <asp:Repeater ID="dibuMenu" runat="server">
        <ItemTemplate>
            <p><a href="SiteSettingsEditPage.aspx?id=<%# Eval("id") %>"><%# Eval("fooldb1") %></a>
               <a href="javascript:void(0)" onclick="document.getElementById('HiddenId').value='<%# Eval("id") %>';__doPostBack('lbDel','');">删除</a></p>
        </ItemTemplate>
    </asp:Repeater>
    <h3>版权</h3>
    <asp:Repeater ID="bqinfo" runat="server">
        <ItemTemplate>
            <p><a href="SiteSettingsEditPage.aspx?id=<%# Eval("id") %>"><%# Eval("fooldb2") %></a></p>
        </ItemTemplate>
    </asp:Repeater>
    <asp:HiddenField ID="HiddenId" runat="server" />
    <asp:LinkButton ID="lbDel" runat="server" OnClick="lbDel_Click" style="display:none" />
    <asp:LinkButton ID="deleMen" runat="server" OnClick="deleMen_Click" style="display:none" />
</td>
</tr></table>
</form>
</body>
</html>
