<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="webadminLeft.ascx.cs" Inherits="Portal.Controls.webadminLeft" %>
<div class="left">
    <h3>栏目管理</h3>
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
</div>
