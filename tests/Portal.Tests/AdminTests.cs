/*
 * Drives the site's admin pages end to end over HTTP with a Browser helper: login and its return
 * address, the column tree, paged item lists, adding, editing and deleting items and columns,
 * replying to messages and editing the footer. Each test asserts on the alert texts, the address
 * reached and the HTML returned. Tests create their own columns, items and messages, then find
 * their ids again by matching titles on list, search or detail pages before acting on them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// xUnit runs classes in the same named collection one after another, so these tests never run
    /// alongside others marked "site" against the shared site and data.
    /// </summary>
    [Collection("site")]
    public class AdminTests
    {
        [Fact]
        public async Task Login_RefusesWrongPassword_AndReturnsToThePageAsked()
        {
            Browser browser = new Browser();
            // A wrong password must give the refusal alert; the right one on the bare login page
            // must land on webadmin.aspx.
            await browser.Post("webAdmin/WebLogging.aspx", ("txtName", "admin"), ("txtPwd", "wrong"), ("btnLogin", "登录"));
            Assert.Contains("用户名/密码不正确。", browser.Alerts);
            await browser.Post("webAdmin/WebLogging.aspx", ("txtName", "admin"), ("txtPwd", "admin888"), ("btnLogin", "登录"));
            Assert.Equal("/webAdmin/webadmin.aspx", browser.Location);

            browser = new Browser();
            // An admin page asked for without a login must send the browser to the login page with
            // that page in url, and logging in there must return to exactly that page, query
            // included.
            await browser.Get("webAdmin/webadminUpda.aspx?id=1&typeid=5");
            Assert.StartsWith("/webAdmin/WebLogging.aspx?url=", browser.Location);
            await browser.Post(browser.Location, ("txtName", "admin"), ("txtPwd", "admin888"), ("btnLogin", "登录"));
            Assert.Equal("/webAdmin/webadminUpda.aspx?id=1&typeid=5", browser.Location);

            browser = new Browser();
            // A url holding a full address with scheme and host is not followed: login still ends
            // on webadmin.aspx.
            await browser.Post("webAdmin/WebLogging.aspx?url=http://127.0.0.1:8081/JiXi.htm", ("txtName", "admin"), ("txtPwd", "admin888"), ("btnLogin", "登录"));
            Assert.Equal("/webAdmin/webadmin.aspx", browser.Location);
        }

        [Fact]
        public async Task AdminPages_SendAVisitorToTheLogin_AndShowTheColumnTree()
        {
            Browser visitor = new Browser();
            await visitor.Get("webAdmin/webadmin.aspx?id=5");
            // The page asked for appears in url as written, with its own query string unencoded.
            Assert.Equal("/webAdmin/WebLogging.aspx?url=/webAdmin/webadmin.aspx?id=5", visitor.Location);
            Browser admin = await Browser.Admin();
            string html = await admin.Get("webAdmin/webadmin.aspx?id=5");
            Assert.Contains("<a href=\"webadmin.aspx?id=1\">通知公告</a>", html);
            Assert.Contains("<a href=\"webadmin.aspx?id=35\">专题链接</a>", html);
            await admin.Get("webAdmin/webadmin.aspx?id=9");
            // Column 9 is expected to answer with the alert asking to choose a category.
            Assert.Contains("请选择类别进行操作", admin.Alerts);
        }

        [Fact]
        public async Task ItemList_PagesEightAPage_AndDeletes()
        {
            Browser admin = await Browser.Admin();
            int column = await admin.NewColumn(3, Browser.Unique("列表"));
            int first = 0;
            for (int i = 1; i <= 9; i++)
            {
                // "2026-11-0" + i gives dates on days 1 through 9 of the same month; i stays a
                // single digit, so the string stays a valid date.
                int id = await admin.NewArticle(column, 3, "条目" + column + "-" + i, "2026-11-0" + i);
                if (i == 1) first = id;
            }
            // Nine items at eight a page make two pages, with item 1 on the first and item 9 on
            // the second; the trailing < stops item 1 from also matching items 10 and up.
            string page1 = await admin.Get("webAdmin/webadmin.aspx?id=" + column);
            Assert.Contains("第 1 页 / 共 2 页", page1);
            Assert.Contains("条目" + column + "-1<", page1);
            Assert.DoesNotContain("条目" + column + "-9<", page1);

            // Posting back as PageControl1$NextButton fires the pager's Next command, moving from
            // index 0 to 1.
            string page2 = await admin.PostBack("webAdmin/webadmin.aspx?id=" + column, "PageControl1$NextButton");
            Assert.Contains("第 2 页 / 共 2 页", page2);
            Assert.Contains("条目" + column + "-9<", page2);

            // Deleting item 1 by its id in hfId leaves eight items, one page, and the pager must
            // clamp the current page back so the label reads page 1 of 1.
            await admin.PostBack("webAdmin/webadmin.aspx?id=" + column, "lbDel", ("hfId", first));
            Assert.Contains("删除成功。", admin.Alerts);
            Assert.DoesNotContain("条目" + column + "-1<", admin.Html);
            Assert.Contains("第 1 页 / 共 1 页", admin.Html);

            // An id with no column behind it must give the not-found alert.
            await admin.Get("webAdmin/webadmin.aspx?id=999999999");
            Assert.Contains("未获取到相应信息!", admin.Alerts);
        }

        [Fact]
        public async Task MessageList_SortsNewestFirst_AndFiltersByShown()
        {
            string title = Browser.Unique("排序留言");
            await new Browser().LeaveMessage(title);
            Browser admin = await Browser.Admin();
            // Posts a DropDownList1 choice as an autopostback, naming the list in __EVENTTARGET,
            // and keeps only the HTML before the pager so only list rows are searched; .Result
            // waits on the task inside this synchronous local function.
            string Rows(string order) => admin.Post("webAdmin/webadmin.aspx?id=7", ("__EVENTTARGET", "DropDownList1"), ("__EVENTARGUMENT", ""), ("DropDownList1", order)).Result.Split("PageControl1")[0];
            // A fresh message must appear when sorting newest first and when filtering not shown,
            // and must be absent when filtering shown.
            Assert.Contains(title, Rows("时间倒序"));
            Assert.Contains(title, Rows("未显示"));
            Assert.DoesNotContain(title, Rows("已显示"));
        }

        [Fact]
        public async Task AddItem_PhotoNews_SavesThePictureUnderTheDay()
        {
            Browser admin = await Browser.Admin();
            string title = Browser.Unique("图片新闻");
            // Posts a photo news item to column 4 with the given picture; null sends no file.
            Task<string> AddPhoto(Upload picture) => admin.Post("webAdmin/webadminAdd.aspx?id=4&fatid=0", ("titlename", title), ("cn_date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), ("ContentEditor$Editor1", "图片说明"), ("fuFile", picture), ("btAdd", "保存"));
            // The three posts check, in order, a missing picture, a file that is not a picture and
            // a valid picture.
            await AddPhoto(null);
            Assert.Contains("图片不能为空", admin.Alerts);
            await AddPhoto(Browser.Text);
            Assert.Contains("文件格式不正确。", admin.Alerts);
            await AddPhoto(Browser.Picture);
            Assert.Contains("保存成功！", admin.Alerts);

            // The picture's saved path is read from the index page's img tag whose alt is the
            // title.
            string picture = Regex.Match(await admin.Get("index.aspx"), "<img src=\"([^\"]+)\" alt=\"" + title + "\"").Groups[1].Value;
            // The path must be tpxwimage/, today's yyyy/MM/dd folder and pic.png, optionally with
            // a bracketed number before the extension, as in pic[2].png.
            Assert.Matches("^tpxwimage/" + DateTime.Now.ToString("yyyy/MM/dd") + "/pic(\\[\\d+\\])?\\.png$", picture);
            // The file must also exist on disk under the site's src/Portal folder.
            Assert.True(File.Exists(Path.Combine(Site.Root, "src/Portal", picture)));
        }

        [Fact]
        public async Task AddItem_Video_SavesTheFileInFzsp_AndRefusesOtherKinds()
        {
            Browser admin = await Browser.Admin();
            int column = await admin.NewColumn(9, Browser.Unique("视频栏目"));
            // An upload named clip.avi is expected to be refused with the alert naming the allowed
            // kinds.
            await admin.Post($"webAdmin/webadminAdd.aspx?id={column}&fatid=9", ("titlename", "坏视频"), ("cn_date", "2026-12-01"), ("zuozeName", "作者"), ("FileUpload1", new Upload("clip.avi", new byte[] { 1 })), ("btAdd", "保存"));
            Assert.Contains("只能上传.avi格式,.wma格式文件!还有.jpg", admin.Alerts);
            // Without a file but with an empty author, the author check must refuse the item.
            await admin.Post($"webAdmin/webadminAdd.aspx?id={column}&fatid=9", ("titlename", "无作者"), ("cn_date", "2026-12-01"), ("zuozeName", ""), ("btAdd", "保存"));
            Assert.Contains("作者不能为空", admin.Alerts);

            string title = Browser.Unique("视频");
            int id = await admin.NewVideo(column, title, false, DateTime.Now);
            // The saved video path is read from the src of the embed tag on the video page.
            string file = Regex.Match(await admin.Get("VideoInfoPage.aspx?id=" + id), "<embed src=\"([^\"]+)\"").Groups[1].Value;
            // The file must be fzsp/, digits, the title's last eight characters and .wmv, so the
            // title must have at least eight characters.
            Assert.Matches("^fzsp/\\d+" + title.Substring(title.Length - 8) + "\\.wmv$", file);
            Assert.True(File.Exists(Path.Combine(Site.Root, "src/Portal", file)));
        }

        [Fact]
        public async Task AddItem_LinkColumn_AndSpecialTopicLink_KeepTheirAddresses()
        {
            Browser admin = await Browser.Admin();
            int column = await admin.NewColumn(10, Browser.Unique("链接栏目"));
            string title = Browser.Unique("链接");
            // An empty link address must be refused before the item is saved.
            await admin.Post($"webAdmin/webadminAdd.aspx?id={column}&fatid=10", ("titlename", title), ("cn_date", "2026-12-01"), ("txtaddess", ""), ("btAdd", "保存"));
            Assert.Contains("连接地址不能为空", admin.Alerts);
            await admin.Post($"webAdmin/webadminAdd.aspx?id={column}&fatid=10", ("titlename", title), ("cn_date", "2026-12-01"), ("txtaddess", "http://example.org/" + title), ("btAdd", "保存"));
            // The new item's id is read from its link on the public list page, where & appears
            // HTML-encoded as &amp;.
            int id = Browser.IdOf(await admin.Get("BelranexXinWenList.aspx?id=" + column), "id=(\\d+)&amp;typeid=" + column + "\">" + title);
            // The edit form must show the saved address back in its value attribute.
            Assert.Contains("value=\"http://example.org/" + title + "\"", await admin.Get($"webAdmin/webadminUpda.aspx?id={id}&typeid={column}"));

            string special = Browser.Unique("专题");
            // Posts a special topic link to column 35 under fatid 3, dated sixty years ahead, with
            // ckbutisok on and the given picture.
            Task<string> AddSpecial(Upload picture) => admin.Post("webAdmin/webadminAdd.aspx?id=35&fatid=3", ("titlename", special), ("cn_date", DateTime.Now.AddYears(60).ToString("yyyy-MM-dd HH:mm:ss")), ("txtaddess", "http://example.org/" + special), ("ckbutisok", "on"), ("fuFile", picture), ("btAdd", "保存"));
            await AddSpecial(null);
            Assert.Contains("图片不能为空", admin.Alerts);
            await AddSpecial(Browser.Text);
            Assert.Contains("文件格式不正确。", admin.Alerts);
            await AddSpecial(Browser.Picture);
            // The index must wrap the saved picture in a link to the given address.
            Assert.Matches("<a href=\"http://example.org/" + special + "\"><img src=\"tpxwimage/[^\"]+\" alt=\"" + special + "\"", await admin.Get("index.aspx"));
        }

        [Fact]
        public async Task AddItem_RefusesEachEmptyRequiredField()
        {
            Browser admin = await Browser.Admin();
            async Task<string> Add(string title, string date, string content)
            {
                await admin.Post("webAdmin/webadminAdd.aspx?id=5&fatid=0", ("titlename", title), ("cn_date", date), ("ContentEditor$Editor1", content), ("btAdd", "保存"));
                // Single throws unless exactly one alert came back, so each post must raise only
                // the message for its one empty field.
                return admin.Alerts.Single();
            }
            // Each call leaves exactly one of title, content and date empty, so the three
            // assertions test each check on its own.
            Assert.Equal("标题不能为空", await Add("", "2026-12-01", "内容"));
            Assert.Equal("内容不能为空", await Add("标题", "2026-12-01", ""));
            Assert.Equal("时间不能为空", await Add("标题", "", "内容"));
        }

        [Fact]
        public async Task EditItem_SavesTheArticleAndTheVideoAuthor_AndSendsAMessageToTheReplyPage()
        {
            Browser admin = await Browser.Admin();
            int id = await admin.NewArticle(5, 0, Browser.Unique("旧标题"));
            string title = Browser.Unique("新标题");
            await admin.Post($"webAdmin/webadminUpda.aspx?id={id}&typeid=5", ("titlename", title), ("cn_date", "2026-12-02 09:00:00"), ("ContentEditor$Editor1", "<p>新内容</p>"), ("btAdd", "保存"));
            // Saving an article edit must send the browser back to the list of its column, here 5.
            Assert.Equal("webadmin.aspx?id=5", admin.Redirect);
            string article = await admin.Get($"BelranexXinWenInfo.aspx?id={id}&typeid=5");
            Assert.Contains("<h2>" + title + "</h2>", article);
            Assert.Contains("<p>新内容</p>", article);

            int column = await admin.NewColumn(9, Browser.Unique("视频栏目"));
            int video = await admin.NewVideo(column, Browser.Unique("视频"), false, DateTime.Now);
            // A video edit that posts only the author must still save and show the new author on
            // the video page.
            await admin.Post($"webAdmin/webadminUpda.aspx?id={video}&typeid={column}", ("zuozeName", "李四"), ("btAdd", "保存"));
            Assert.Contains("保存成功！", admin.Alerts);
            Assert.Contains("作者：李四", await admin.Get("VideoInfoPage.aspx?id=" + video));

            string special = Browser.Unique("专题");
            await admin.Post("webAdmin/webadminAdd.aspx?id=35&fatid=3", ("titlename", special), ("cn_date", "2026-12-01"), ("txtaddess", "http://example.org/"), ("fuFile", Browser.Picture), ("btAdd", "保存"));
            // The special topic link's id is found through the public search page by its title.
            int link = Browser.IdOf(await admin.Get("BelranexSouSuo.aspx?titleName=" + special), "id=(\\d+)\">" + special);
            // Editing that link with a file that is not a picture must be refused.
            await admin.Post($"webAdmin/webadminUpda.aspx?id={link}&typeid=35", ("fuFile", Browser.Text), ("btAdd", "保存"));
            Assert.Contains("文件格式不正确。", admin.Alerts);

            int message = await new Browser().LeaveMessage(Browser.Unique("留言"));
            // Opening the edit page for a message, typeid 7, must forward to the reply page
            // fzdyHF.aspx with the same query.
            await admin.Get($"webAdmin/webadminUpda.aspx?id={message}&typeid=7");
            Assert.Equal($"/webAdmin/fzdyHF.aspx?id={message}&typeid=7", admin.Location);
        }

        [Fact]
        public async Task Reply_IsSavedShownAndReadOnTheMessagePage()
        {
            string title = Browser.Unique("求助");
            int message = await new Browser().LeaveMessage(title);
            Browser admin = await Browser.Admin();
            // An id with no message behind it must give the not-found alert on the reply page.
            await admin.Get("webAdmin/fzdyHF.aspx?id=999999999&typeid=7");
            Assert.Contains("未获取到相应信息!", admin.Alerts);
            string page = $"webAdmin/fzdyHF.aspx?id={message}&typeid=7";
            // The reply form must show the message title back in its value attribute.
            Assert.Contains("value=\"" + title + "\"", await admin.Get(page));
            // An empty replier name must be refused.
            await admin.Post(page, ("TitleBox", title), ("ReplierBox", ""), ("TextBox1", "留言内容"), ("TextBox2", "答复"), ("btAdd", "回复"));
            Assert.Contains("回复人姓名不能为空", admin.Alerts);
            // A full reply must be saved with the change alert and a redirect to the message list.
            await admin.Post(page, ("TitleBox", title), ("ReplierBox", "管理员"), ("TextBox1", "留言内容"), ("TextBox2", "已经处理" + title), ("btAdd", "回复"));
            Assert.Contains("修改成功！", admin.Alerts);
            Assert.Equal("webadmin.aspx?id=7", admin.Redirect);

            // The reply text must then show on the public message page.
            Assert.Contains("已经处理" + title, await new Browser().Get("BelranexFldyInfo.aspx?id=" + message));
            // Since a fresh message is not shown, finding it under the shown filter means replying
            // is expected to mark it shown.
            Assert.Contains(title, (await admin.Post("webAdmin/webadmin.aspx?id=7", ("__EVENTTARGET", "DropDownList1"), ("__EVENTARGUMENT", ""), ("DropDownList1", "已显示"))).Split("PageControl1")[0]);
        }

        [Fact]
        public async Task AddSubColumn_NeedsAPictureUnlessUnderVideos()
        {
            Browser admin = await Browser.Admin();
            // A sub-column under column 3 must be refused without a picture and with a file that
            // is not a picture.
            await admin.Post("webAdmin/webadminTypeAdd.aspx?id=3", ("titlename", "无图"), ("cn_date", "2026-12-01"), ("btAdd", "保存"));
            Assert.Contains("图片不能为空", admin.Alerts);
            await admin.Post("webAdmin/webadminTypeAdd.aspx?id=3", ("titlename", "坏图"), ("cn_date", "2026-12-01"), ("fuFile", Browser.Text), ("btAdd", "保存"));
            Assert.Contains("文件格式不正确。", admin.Alerts);
            string name = Browser.Unique("专题栏目");
            int id = await admin.NewColumn(3, name);
            // The new sub-column must be listed under column 3 with a link to its edit page.
            Assert.Contains($"<a href=\"webadminTypeUpda.aspx?id={id}\">{name}</a>", await admin.Get("webAdmin/webadmin.aspx?id=3"));

            string video = Browser.Unique("视频栏目");
            // Under column 9 the same post with no picture must still save.
            await admin.Post("webAdmin/webadminTypeAdd.aspx?id=9", ("titlename", video), ("cn_date", "2026-12-01"), ("btAdd", "保存"));
            Assert.Contains("保存成功！", admin.Alerts);
            Assert.Contains(">" + video + "</a>", await admin.Get("webAdmin/webadmin.aspx?id=9"));
        }

        [Fact]
        public async Task EditColumn_RenamesIt()
        {
            Browser admin = await Browser.Admin();
            int id = await admin.NewColumn(3, Browser.Unique("旧栏目"));
            // An edit posting a file that is not a picture must be refused.
            await admin.Post("webAdmin/webadminTypeUpda.aspx?id=" + id, ("fuFile", Browser.Text), ("btAdd", "保存"));
            Assert.Contains("文件格式不正确。", admin.Alerts);
            string name = Browser.Unique("新栏目");
            // Renaming must show the new name in column 3's list.
            await admin.Post("webAdmin/webadminTypeUpda.aspx?id=" + id, ("titlename", name), ("cn_date", "2026-12-03"), ("btAdd", "保存"));
            Assert.Contains("保存成功！", admin.Alerts);
            Assert.Contains($"<a href=\"webadmin.aspx?id={id}\">{name}</a>", await admin.Get("webAdmin/webadmin.aspx?id=3"));
        }

        [Fact]
        public async Task DeleteSubColumn_IsRefusedWhileItHasItems()
        {
            Browser admin = await Browser.Admin();
            int full = await admin.NewColumn(3, Browser.Unique("有内容"));
            await admin.NewArticle(full, 3, Browser.Unique("内容"));
            // DEL1 posts back for a column under 3 that holds an article, which must be refused
            // with the has-children alert.
            await admin.PostBack("webAdmin/webadmin.aspx?id=3", "DEL1", ("hfId", full));
            Assert.Contains("该类别下有子类。请无删除子类", admin.Alerts);

            string name = Browser.Unique("空视频栏目");
            int empty = await admin.NewColumn(9, name);
            // DEL posts back for an empty column under 9, which must be deleted.
            await admin.PostBack("webAdmin/webadmin.aspx?id=9", "DEL", ("hfId", empty));
            Assert.Contains("删除成功！", admin.Alerts);
            Assert.DoesNotContain(name, await admin.Get("webAdmin/webadmin.aspx?id=9"));
            // The full column must still be linked on the page fetched last, so the refused delete
            // removed nothing.
            Assert.Contains($"webadmin.aspx?id={full}\"", admin.Html);
        }

        [Fact]
        public async Task NoticeList_ShowsAndDeletesNotices()
        {
            Browser admin = await Browser.Admin();
            string title = Browser.Unique("通知");
            int id = await admin.NewArticle(1, 0, title);
            // A notice added to column 1 must appear in the notice list and disappear after lbDel
            // with its id in hfId.
            Assert.Contains(title + "</td>", await admin.Get("webAdmin/TypeListPage.aspx"));
            await admin.PostBack("webAdmin/TypeListPage.aspx", "lbDel", ("hfId", id));
            Assert.Contains("删除成功。", admin.Alerts);
            Assert.DoesNotContain(title, admin.Html);
        }

        [Fact]
        public async Task SiteSettings_ListsMenuAndFooter_AndItsDeletesAreStillInDevelopment()
        {
            Browser admin = await Browser.Admin();
            // Column 34 must forward to webWzszList.aspx, which lists the menu rows and links the
            // footer row to its edit page.
            await admin.Get("webAdmin/webadmin.aspx?id=34");
            Assert.Equal("/webAdmin/webWzszList.aspx", admin.Location);
            Assert.Contains("首页（index.aspx）", admin.Html);
            Assert.Contains("<a href=\"SiteSettingsEditPage.aspx?id=1\">", admin.Html);
            // &#39; is the HTML-encoded apostrophe in the add button's script that opens
            // webWzszListAdd.aspx.
            Assert.Contains("location.href=&#39;webWzszListAdd.aspx&#39;", admin.Html);
            // lbDel with HiddenId must only give the in-development alert.
            await admin.PostBack("webAdmin/webWzszList.aspx", "lbDel", ("HiddenId", 1));
            Assert.Contains("开发中", admin.Alerts);
        }

        [Fact]
        public async Task SiteSettingsEdit_SavesTheFooter()
        {
            Browser admin = await Browser.Admin();
            string sponsor = Browser.Unique("主办：");
            // An empty sponsor must be refused.
            await admin.Post("webAdmin/SiteSettingsEditPage.aspx?id=1", ("SponsorTextBox", ""), ("CopyrightTextBox", "版权所有 © 公司"), ("cn_date", "2026-12-01"), ("UpdateButton", "保存"));
            Assert.Contains("主办不能为空", admin.Alerts);
            await admin.Post("webAdmin/SiteSettingsEditPage.aspx?id=1", ("SponsorTextBox", sponsor), ("CopyrightTextBox", "版权所有 © 公司"), ("cn_date", "2026-12-01"), ("UpdateButton", "保存"));
            Assert.Equal("webWzszList.aspx", admin.Redirect);
            Assert.Contains(sponsor, await admin.Get("webAdmin/webWzszList.aspx"));
            Assert.Contains(sponsor + " 版权所有 © 公司", await admin.Get("index.aspx"));
        }

        [Fact]
        public async Task AddSettingForm_Opens()
        {
            // The add setting form must render its TextBox1 field and its btAdd button.
            string html = await (await Browser.Admin()).Get("webAdmin/webWzszListAdd.aspx");
            Assert.Contains("name=\"TextBox1\"", html);
            Assert.Contains("name=\"btAdd\"", html);
        }
    }
}
