<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TypeListPage.aspx.cs" Inherits="Portal.webAdmin.TypeListPage" %>
<%@ Register Src="~/Controls/PageControl.ascx" TagName="PageControl" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>通知公告</title></head>
<body>
<form id="form1" runat="server">
<table><tr>
<td valign="top">
    <asp:Repeater ID="Repeater2" runat="server" OnItemDataBound="Repeater2_ItemDataBound">
        <ItemTemplate>
            <asp:HiddenField ID="coid" runat="server" Value='<%# Eval("id") %>' />
            <p><a href="webadmin.aspx?id=<%# Eval("id") %>"><%# Eval("typename") %></a></p>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <p>　<a href="webadmin.aspx?id=<%# Eval("id") %>"><%# Eval("typename") %></a></p>
                </ItemTemplate>
            </asp:Repeater>
        </ItemTemplate>
    </asp:Repeater>
</td>
<td valign="top">
    <h3>通知公告</h3>
    <table>
        <tr><th>标题</th><th>时间</th><th>操作</th></tr>
        <asp:Repeater ID="rpt" runat="server">
            <ItemTemplate>
                <tr>
                    <td><%# Eval("title") %></td>
                    <td><%# Eval("time1", "{0:yyyy-MM-dd}") %></td>
                    <td><a href="webadminUpda.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>">修改</a>
                        <a href="javascript:void(0)" onclick="if(confirm('确定删除？')){document.getElementById('hfId').value='<%# Eval("id") %>';__doPostBack('lbDel','');}">删除</a></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <uc1:PageControl ID="PageControl1" runat="server" OnPageChanged="PageControl1_PageChanged" />
    <asp:HiddenField ID="hfId" runat="server" />
    <asp:LinkButton ID="lbDel" runat="server" OnClick="lbDel_Click" style="display:none" />
</td>
</tr></table>
</form>
</body>
</html>
