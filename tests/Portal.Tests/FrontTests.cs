using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Portal.Tests
{
    [Collection("site")]
    public class FrontTests
    {
        public static async Task LeaveMessage(Browser visitor, string title)
        {
            await visitor.Post("FeedbackPage.aspx", ("SubjectBox", title), ("txtnenong", "留言内容" + title), ("txtname", "访客"), ("txtemail", "a@b.c"), ("txtdianhuan", "123"), ("ImageButton1.x", "1"), ("ImageButton1.y", "1"));
            Assert.Contains("保存成功。", visitor.Alerts);
            Assert.Equal("BelranexFldyList.aspx", visitor.Redirect);
        }

        [Fact]
        public async Task Feedback_RequiresEachField_AndListsTheMessage()
        {
            Browser visitor = new Browser();
            await visitor.Post("FeedbackPage.aspx", ("SubjectBox", "主题"), ("txtnenong", "内容"), ("txtname", "访客"), ("txtemail", ""), ("txtdianhuan", "123"), ("ImageButton1.x", "1"), ("ImageButton1.y", "1"));
            Assert.Equal(new[] { "Email必须填写。" }, visitor.Alerts);
            string title = Browser.Unique("留言");
            await LeaveMessage(visitor, title);
            Assert.Contains(title, await visitor.Get("BelranexFldyList.aspx"));
        }
    }
}
