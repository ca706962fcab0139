/*
 * End-to-end checks of the public pages of the running site. Each test creates its own data
 * through an admin Browser, such as columns, articles, videos or messages with Guid-suffixed
 * titles. It then reads the pages as a fresh anonymous Browser and asserts on fragments of the
 * returned HTML or on the script alerts in it. All tests share one site process and its data, so
 * they find their rows by the unique title rather than by counts or positions.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// Tests in this collection share the one Site fixture, and xUnit runs them one at a time
    /// rather than in parallel.
    /// </summary>
    [Collection("site")]
    public class FrontTests
    {
        [Fact]
        public async Task HomePage_ShowsItsSections_TopBarAndFooter()
        {
            Browser admin = await Browser.Admin();
            string notice = Browser.Unique("首页通知");
            // The returned id is read from the column's public list, and it lets the next
            // assertions check the exact link markup.
            int id = await admin.NewArticle(1, 0, notice);
            string work = Browser.Unique("工作动态");
            await admin.NewArticle(5, 0, work);
            string message = Browser.Unique("首页留言");
            await new Browser().LeaveMessage(message);

            string html = await new Browser().Get("index.aspx");
            // The expected href contains &amp; because the page HTML-encodes the query separator,
            // so the match must be on the encoded form.
            Assert.Contains($"<a href=\"BelranexXinWenInfo.aspx?id={id}&amp;typeid=1\">{notice}</a>", html);
            Assert.Contains(work + "</a>", html);
            Assert.Contains(message + "</a>", html);
            Assert.Contains("<a href=\"BelranexFldyList.aspx\">留言板</a>", html);
            Assert.Contains("版权所有", html);
        }

        [Fact]
        public async Task ColumnList_ShowsTwentyAPage_AndTheSecondPage()
        {
            Browser admin = await Browser.Admin();
            string name = Browser.Unique("前台栏目");
            int column = await admin.NewColumn(3, name);
            // Twenty-one articles on consecutive days give a fixed order and force a second page:
            // article 21 is expected on page one and article 1 on page two.
            for (int i = 1; i <= 21; i++)
            {
                await admin.NewArticle(column, 3, $"文章{column}-{i}", new DateTime(2026, 1, i).ToString("yyyy-MM-dd"));
            }
            Browser visitor = new Browser();
            string page1 = await visitor.Get("BelranexXinWenList.aspx?id=" + column);
            Assert.Contains("<h3>" + name + "</h3>", page1);
            Assert.Contains($"文章{column}-21<", page1);
            // The trailing '<' stops this from matching articles 10 to 19, whose titles begin with
            // the same text as article 1.
            Assert.DoesNotContain($"文章{column}-1<", page1);
            Assert.Contains("第 1 页 / 共 2 页", page1);
            // The next-page link button is triggered by posting its name as __EVENTTARGET, as the
            // page's own script would do.
            string page2 = await visitor.PostBack("BelranexXinWenList.aspx?id=" + column, "PageControl1$NextButton");
            Assert.Contains($"文章{column}-1<", page2);
            Assert.DoesNotContain($"文章{column}-21<", page2);
            await visitor.Get("BelranexXinWenList.aspx?id=999999999");
            Assert.Contains("未获取到相应信息!", visitor.Alerts);
        }

        [Fact]
        public async Task ArticlePage_ShowsTheArticleAndItsColumn()
        {
            string title = Browser.Unique("文章");
            int id = await (await Browser.Admin()).NewArticle(14, 6, title);
            string html = await new Browser().Get($"BelranexXinWenInfo.aspx?id={id}&typeid=14");
            Assert.Contains("<h2>" + title + "</h2>", html);
            Assert.Contains("<p>正文" + title + "</p>", html);
            Assert.Contains("理论文章", html);
        }

        [Fact]
        public async Task Feedback_RequiresEachField_AndListsTheMessageOnTheBoard()
        {
            Browser visitor = new Browser();
            // Posting an image button sends its click coordinates as .x and .y fields, and Post
            // never scrapes image inputs. The empty email must produce exactly one alert.
            await visitor.Post("FeedbackPage.aspx", ("SubjectBox", "主题"), ("txtnenong", "内容"), ("txtname", "访客"), ("txtemail", ""), ("txtdianhuan", "123"), ("ImageButton1.x", "1"), ("ImageButton1.y", "1"));
            Assert.Equal(new[] { "Email必须填写。" }, visitor.Alerts);
            string title = Browser.Unique("留言");
            int id = await visitor.LeaveMessage(title);
            Assert.Contains("留言内容" + title, await visitor.Get("BelranexFldyInfo.aspx?id=" + id));
        }

        [Fact]
        public async Task Videos_AreListed_AndEachVisitCountsAView()
        {
            Browser admin = await Browser.Admin();
            int column = await admin.NewColumn(9, Browser.Unique("视频栏目"));
            string title = Browser.Unique("视频");
            int id = await admin.NewVideo(column, title, false, DateTime.Now);
            Browser visitor = new Browser();
            Assert.Contains($"<a href=\"VideoInfoPage.aspx?id={id}\">{title}</a>", await visitor.Get("BelranexFzspList.aspx"));
            // Each visit to the detail page adds one to its count, so two visits in a row read 1
            // and then 2.
            Assert.Contains("点击：1<", await visitor.Get("VideoInfoPage.aspx?id=" + id));
            Assert.Contains("点击：2<", await visitor.Get("VideoInfoPage.aspx?id=" + id));
            await visitor.Get("VideoInfoPage.aspx?id=999999999");
            Assert.Contains("未获取到相应信息!", visitor.Alerts);
        }

        [Fact]
        public async Task FeaturedVideo_IsTheNewestShown_ElseTheNewest()
        {
            Browser admin = await Browser.Admin();
            int column = await admin.NewColumn(9, Browser.Unique("视频栏目"));
            string hidden = Browser.Unique("未显示视频"), shown = Browser.Unique("显示视频");
            // Dates decades ahead make these the newest videos whatever other tests added. The
            // hidden video is newer, so picking it would show that the shown flag is ignored.
            await admin.NewVideo(column, hidden, false, DateTime.Now.AddYears(70));
            int id = await admin.NewVideo(column, shown, true, DateTime.Now.AddYears(69));
            await admin.Get("index.aspx");
            // NewVideo names the upload after the title's last eight characters, its Guid suffix,
            // so that suffix shows which video the page picked.
            Assert.Matches("id=\"HiddenField1\"[^>]*value=\"fzsp/\\d+" + shown.Substring(shown.Length - 8) + ".wmv\"", admin.Html);

            // A null value leaves ckbutisok out of the post, which unchecks the box. With no test
            // video shown, the featured one must fall back to the newest, the hidden one.
            await admin.Post($"webAdmin/webadminUpda.aspx?id={id}&typeid={column}", ("titlename", shown), ("cn_date", DateTime.Now.AddYears(69).ToString("yyyy-MM-dd HH:mm:ss")), ("ckbutisok", null), ("btAdd", "保存"));
            Assert.Contains("保存成功！", admin.Alerts);
            Assert.Matches("id=\"HiddenField1\"[^>]*value=\"fzsp/\\d+" + hidden.Substring(hidden.Length - 8) + ".wmv\"", await admin.Get("index.aspx"));
        }

        [Fact]
        public async Task Search_FromTheTopBar_FindsTitles_AndRefusesAnEmptySearch()
        {
            string title = Browser.Unique("搜索");
            int id = await (await Browser.Admin()).NewArticle(5, 0, title + "标题");
            Browser visitor = new Browser();
            // HttpClient follows the redirect, so afterwards Location and Html belong to the
            // results page.
            await visitor.Post("index.aspx", ("Top1$SearchTextBox", title), ("Top1$Button1", "搜索"));
            // The Chinese title is percent-encoded in the final URL, so it is decoded before
            // comparing.
            Assert.Equal("/BelranexSouSuo.aspx?titleName=" + title, WebUtility.UrlDecode(visitor.Location));
            Assert.Contains($"<a href=\"BelranexSouSuoInfo.aspx?id={id}\">{title}标题</a>", visitor.Html);

            // A fresh Guid matches no title, so the result page must contain no result links.
            Assert.DoesNotContain("BelranexSouSuoInfo.aspx?id=", await visitor.Get("BelranexSouSuo.aspx?titleName=" + Guid.NewGuid()));
            await visitor.Post("index.aspx", ("Top1$SearchTextBox", ""), ("Top1$Button1", "搜索"));
            Assert.Contains("请认真填写搜索内容!", visitor.Alerts);
        }

        [Fact]
        public async Task SearchResultPage_ShowsTheItem()
        {
            string title = Browser.Unique("结果");
            int id = await (await Browser.Admin()).NewArticle(5, 0, title);
            string html = await new Browser().Get("BelranexSouSuoInfo.aspx?id=" + id);
            Assert.Contains("<h2>" + title + "</h2>", html);
            Assert.Contains("<p>正文" + title + "</p>", html);
        }

        [Fact]
        public async Task TopBar_ShowsTheDaysWeather()
        {
            string html = await new Browser().Get("BelranexFldyList.aspx");
            // The whole span is compared verbatim, including the &nbsp; entities and the double
            // spaces.
            Assert.Contains("<span id=\"Top1_weather\">今天小雪  -21℃～-9℃&nbsp;&nbsp;  西北风3-4级</span>", html);
        }
    }
}
