<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="belnonex.index" %>
<%@ Register Src="~/Controls/TopBar.ascx" TagName="TopBar" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/newpriture.ascx" TagName="newpriture" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/floolBar.ascx" TagName="floolBar" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>首页</title></head>
<body>
<form id="form1" runat="server">
<uc1:TopBar ID="Top1" runat="server" />
    <div class="box"><h4><a href="BelranexXinWenList.aspx?id=1">通知公告</a></h4>
        <asp:Repeater ID="NoticeList" runat="server">
            <ItemTemplate><p><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><%# Eval("title") %></a> <%# Eval("time1", "{0:MM-dd}") %></p></ItemTemplate>
        </asp:Repeater></div>
    <div class="box"><h4><a href="BelranexXinWenList.aspx?id=2">风范先锋</a></h4>
        <asp:Repeater ID="PioneerNewsList" runat="server">
            <ItemTemplate><p><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><%# Eval("title") %></a> <%# Eval("time1", "{0:MM-dd}") %></p></ItemTemplate>
        </asp:Repeater></div>
    <div class="box"><h4>专题片风采</h4>
        <asp:Repeater ID="CategoryList" runat="server">
            <ItemTemplate><p><a href="BelranexXinWenList.aspx?id=<%# Eval("id") %>"><img src="<%# Eval("typeimage") %>" alt="<%# Eval("typename") %>" width="120" height="60" /><%# Eval("typename") %></a></p></ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="SpecialTopicLinkList" runat="server">
            <ItemTemplate><p><a href="<%# Eval("nenong") %>"><img src="<%# Eval("pritureSrc") %>" alt="<%# Eval("title") %>" width="120" height="60" /></a></p></ItemTemplate>
        </asp:Repeater></div>
    <div class="box"><h4><a href="BelranexXinWenList.aspx?id=4">图片新闻</a></h4>
        <uc1:newpriture ID="Newpriture1" runat="server" />
        <asp:Repeater ID="PhotoNewsList" runat="server">
            <ItemTemplate><p><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><%# Eval("title") %></a></p></ItemTemplate>
        </asp:Repeater></div>
    <div class="box"><h4><a href="BelranexXinWenList.aspx?id=5">工作动态</a></h4>
        <asp:Repeater ID="WorkNewsList" runat="server">
            <ItemTemplate><p><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><%# Eval("title") %></a> <%# Eval("time1", "{0:MM-dd}") %></p></ItemTemplate>
        </asp:Repeater></div>
    <div class="box"><h4><a href="BelranexXinWenList.aspx?id=14">理论文章</a></h4>
        <asp:Repeater ID="TheoryArticleList" runat="server">
            <ItemTemplate><p><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><%# Eval("title") %></a> <%# Eval("time1", "{0:MM-dd}") %></p></ItemTemplate>
        </asp:Repeater></div>
    <div class="box"><h4><a href="BelranexXinWenList.aspx?id=15">党参论改</a></h4>
        <asp:Repeater ID="ReportList" runat="server">
            <ItemTemplate><p><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><%# Eval("title") %></a> <%# Eval("time1", "{0:MM-dd}") %></p></ItemTemplate>
        </asp:Repeater></div>
    <div class="box"><h4><a href="BelranexXinWenList.aspx?id=16">与时俱进</a></h4>
        <asp:Repeater ID="ExperienceList" runat="server">
            <ItemTemplate><p><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><%# Eval("title") %></a> <%# Eval("time1", "{0:MM-dd}") %></p></ItemTemplate>
        </asp:Repeater></div>
    <div class="box"><h4><a href="BelranexFldyList.aspx">留言板</a></h4>
        <asp:Repeater ID="fldyd" runat="server">
            <ItemTemplate><p><a href="BelranexFldyInfo.aspx?id=<%# Eval("id") %>"><%# Eval("title") %></a> <%# Eval("time1", "{0:MM-dd}") %></p></ItemTemplate>
        </asp:Repeater></div>
    <div class="box"><h4><a href="BelranexXinWenList.aspx?id=8">案例警示</a></h4>
        <asp:Repeater ID="CaseStudyList" runat="server">
            <ItemTemplate><p><a href="BelranexXinWenInfo.aspx?id=<%# Eval("id") %>&amp;typeid=<%# Eval("typeid") %>"><%# Eval("title") %></a> <%# Eval("time1", "{0:MM-dd}") %></p></ItemTemplate>
        </asp:Repeater></div>
    <div class="box"><h4><a href="BelranexFzspList.aspx">风范视频</a></h4>
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <embed src="<%= HiddenField1.Value %>" width="320" height="240" />
        <p><a href="<%= HiddenField1.Value %>">播放视频</a></p></div>
<uc1:floolBar ID="FloolBar1" runat="server" />
</form>
</body>
</html>
