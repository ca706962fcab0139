namespace belnonex
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Portal.Controls.TopBar Top1;

        protected global::System.Web.UI.WebControls.Repeater NoticeList;

        protected global::System.Web.UI.WebControls.Repeater PioneerNewsList;

        protected global::System.Web.UI.WebControls.Repeater CategoryList;

        protected global::System.Web.UI.WebControls.Repeater SpecialTopicLinkList;

        protected global::Portal.Controls.newpriture Newpriture1;

        protected global::System.Web.UI.WebControls.Repeater PhotoNewsList;

        protected global::System.Web.UI.WebControls.Repeater WorkNewsList;

        protected global::System.Web.UI.WebControls.Repeater TheoryArticleList;

        protected global::System.Web.UI.WebControls.Repeater ReportList;

        protected global::System.Web.UI.WebControls.Repeater ExperienceList;

        protected global::System.Web.UI.WebControls.Repeater fldyd;

        protected global::System.Web.UI.WebControls.Repeater CaseStudyList;

        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;

        protected global::Portal.Controls.floolBar FloolBar1;
    }
}
