<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="webadmin.aspx.cs" Inherits="Portal.webAdmin.webadmin" %>
<%@ Register Src="~/Controls/webadminLeft.ascx" TagName="webadminLeft" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/PageControl.ascx" TagName="PageControl" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台管理</title></head>
<body>
<form id="form1" runat="server">
<table><tr>
<td valign="top"><uc1:webadminLeft ID="WebAdminLeft1" runat="server" /></td>
<td valign="top">
    <h3><%= GetNewMsg.typename %></h3>
    <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
        <asp:ListItem>时间正序</asp:ListItem>
        <asp:ListItem>时间倒序</asp:ListItem>
        <asp:ListItem>已显示</asp:ListItem>
        <asp:ListItem>未显示</asp:ListItem>
    </asp:DropDownList>
    <asp:LinkButton ID="btAdd" runat="server" OnClick="btAdd_Click">新增</asp:LinkButton>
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
    <h4>视频栏目 <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">添加</asp:LinkButton></h4>
    <asp:Repeater ID="fzsptype" runat="server">
        <ItemTemplate>
            <p><a href="webadminTypeUpda.aspx?id=<%# Eval("id") %>"><%# Eval("typename") %></a>
               <a href="javascript:void(0)" onclick="if(confirm('确定删除？')){document.getElementById('hfId').value='<%# Eval("id") %>';__doPostBack('DEL','');}">删除</a></p>
        </ItemTemplate>
    </asp:Repeater>
    <h4>专题栏目 <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">添加</asp:LinkButton></h4>
    <asp:Repeater ID="ztpfType" runat="server">
        <ItemTemplate>
            <p><a href="webadminTypeUpda.aspx?id=<%# Eval("id") %>"><%# Eval("typename") %></a>
               <a href="javascript:void(0)" onclick="if(confirm('确定删除？')){document.getElementById('hfId').value='<%# Eval("id") %>';__doPostBack('DEL1','');}">删除</a></p>
        </ItemTemplate>
    </asp:Repeater>
    <asp:HiddenField ID="hfId" runat="server" />
    <asp:LinkButton ID="lbDel" runat="server" OnClick="lbDel_Click" style="display:none" />
    <asp:LinkButton ID="DEL" runat="server" OnClick="DEL_Click" style="display:none" />
    <asp:LinkButton ID="DEL1" runat="server" OnClick="LinkButton3_Click" style="display:none" />
</td>
</tr></table>
</form>
</body>
</html>
