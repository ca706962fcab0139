using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Portal.Tests
{
    [Collection("site")]
    public class AdminTests
    {
        public static readonly Upload Picture = new Upload("pic.png", new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });

        /// <summary>Adds a sub-column under parent through webadminTypeAdd and returns its id from the column tree.</summary>
        public static async Task<int> NewColumn(Browser admin, int parent, string name)
        {
            await admin.Post("webAdmin/webadminTypeAdd.aspx?id=" + parent, ("titlename", name), ("cn_date", "2026-12-01"), ("fuFile", Picture), ("btAdd", "保存"));
            Assert.Contains("保存成功！", admin.Alerts);
            return Browser.IdOf(await admin.Get("webAdmin/webadmin.aspx?id=1"), "webadmin.aspx\\?id=(\\d+)\">" + name + "<");
        }

        /// <summary>Adds an article to a column through webadminAdd and returns its id from the column's public list.</summary>
        public static async Task<int> NewArticle(Browser admin, int column, int parent, string title, string date = null)
        {
            date ??= DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            await admin.Post($"webAdmin/webadminAdd.aspx?id={column}&fatid={parent}", ("titlename", title), ("cn_date", date), ("ContentEditor$Editor1", "<p>正文" + title + "</p>"), ("btAdd", "保存"));
            Assert.Equal("webadmin.aspx?id=" + column, admin.Redirect);
            return Browser.IdOf(await admin.Get("BelranexXinWenList.aspx?id=" + column), "BelranexXinWenInfo.aspx\\?id=(\\d+)&amp;typeid=" + column + "\">" + title + "<");
        }

        [Fact]
        public async Task Login_RefusesWrongPassword_AndReturnsToThePageAsked()
        {
            Browser browser = new Browser();
            await browser.Post("webAdmin/WebLogging.aspx", ("txtName", "admin"), ("txtPwd", "wrong"), ("btnLogin", "登录"));
            Assert.Contains("用户名/密码不正确。", browser.Alerts);
            await browser.Post("webAdmin/WebLogging.aspx", ("txtName", "admin"), ("txtPwd", "admin888"), ("btnLogin", "登录"));
            Assert.Equal("/webAdmin/webadmin.aspx", browser.Location);

            browser = new Browser();
            await browser.Get("webAdmin/webadminUpda.aspx?id=1&typeid=5");
            Assert.StartsWith("/webAdmin/WebLogging.aspx?url=", browser.Location);
            await browser.Post(browser.Location, ("txtName", "admin"), ("txtPwd", "admin888"), ("btnLogin", "登录"));
            Assert.Equal("/webAdmin/webadminUpda.aspx?id=1&typeid=5", browser.Location);
        }

        [Fact]
        public async Task AdminPages_SendAVisitorToTheLogin_AndShowTheColumnTree()
        {
            Browser visitor = new Browser();
            await visitor.Get("webAdmin/webadmin.aspx?id=5");
            Assert.Equal("/webAdmin/WebLogging.aspx?url=/webAdmin/webadmin.aspx?id=5", visitor.Location);
            string html = await (await Browser.Admin()).Get("webAdmin/webadmin.aspx?id=5");
            Assert.Contains("<a href=\"webadmin.aspx?id=1\">通知公告</a>", html);
            Assert.Contains("<a href=\"webadmin.aspx?id=35\">专题链接</a>", html);
        }

        [Fact]
        public async Task ItemList_PagesEightARow_AndDeletes()
        {
            Browser admin = await Browser.Admin();
            int column = await NewColumn(admin, 3, Browser.Unique("列表"));
            int first = 0;
            for (int i = 1; i <= 9; i++)
            {
                int id = await NewArticle(admin, column, 3, "条目" + column + "-" + i, "2026-11-0" + i);
                if (i == 1) first = id;
            }
            string page1 = await admin.Get("webAdmin/webadmin.aspx?id=" + column);
            Assert.Contains("第 1 页 / 共 2 页", page1);
            Assert.Contains("条目" + column + "-1<", page1);
            Assert.DoesNotContain("条目" + column + "-9<", page1);

            string page2 = await admin.PostBack("webAdmin/webadmin.aspx?id=" + column, "PageControl1$NextButton");
            Assert.Contains("第 2 页 / 共 2 页", page2);
            Assert.Contains("条目" + column + "-9<", page2);

            await admin.PostBack("webAdmin/webadmin.aspx?id=" + column, "lbDel", ("hfId", first));
            Assert.Contains("删除成功。", admin.Alerts);
            Assert.DoesNotContain("条目" + column + "-1<", admin.Html);
            Assert.Contains("第 1 页 / 共 1 页", admin.Html);
        }

        [Fact]
        public async Task MessageList_SortsAndFiltersByShown()
        {
            Browser visitor = new Browser();
            string title = Browser.Unique("排序留言");
            await FrontTests.LeaveMessage(visitor, title);
            Browser admin = await Browser.Admin();
            string newest = await admin.Post("webAdmin/webadmin.aspx?id=7", ("__EVENTTARGET", "DropDownList1"), ("__EVENTARGUMENT", ""), ("DropDownList1", "时间倒序"));
            Assert.Contains(title, newest.Split("PageControl1")[0]);
            Assert.Contains(title, (await admin.Post("webAdmin/webadmin.aspx?id=7", ("__EVENTTARGET", "DropDownList1"), ("__EVENTARGUMENT", ""), ("DropDownList1", "未显示"))).Split("PageControl1")[0]);
            Assert.DoesNotContain(title, (await admin.Post("webAdmin/webadmin.aspx?id=7", ("__EVENTTARGET", "DropDownList1"), ("__EVENTARGUMENT", ""), ("DropDownList1", "已显示"))).Split("PageControl1")[0]);
        }
    }
}
