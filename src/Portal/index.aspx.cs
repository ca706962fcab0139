/*
 * Fills the portal home page on its first request. Each Bind method runs one fixed SQL query
 * through PersistenceLayer.Query.ProcessSql and binds the resulting DataTable to one Repeater.
 * BindFeaturedVideo instead copies a single picture path into HiddenField1. Most queries take the
 * newest N typeInfo rows of one typeid, ordered by time1 descending. The methods share no state
 * and each writes its own control, so their call order does not change the result.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace belnonex
{
    public partial class index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request avoids rerunning every query when the page posts
            // back to itself; on postback the bound items come from view state.
            if (!Page.IsPostBack)
            {
                BindNoticeList();
                BindPioneerNews();
                BindCategories();
                BindPhotoNews();
                BindWorkNews();
                BindTheoryArticles();
                BindReports();
                BindExperiences();
                fldyDT();
                BindCaseStudies();
                BindFeaturedVideo();
                BindSpecialTopicLink();
            }
        }

        //公告通知
        public void BindNoticeList()
        {
            // top 7 with ORDER BY time1 DESC yields the seven most recent rows of this typeid;
            // fewer rows, including none, simply bind fewer repeater items.
            string sql = "select top 7 * from  typeInfo  where typeid=1 ORDER BY time1 DESC";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            NoticeList.DataSource = dt;
            NoticeList.DataBind();
        }

        //风范先锋
        public void BindPioneerNews()
        {
            string sql = "select top 4 * from  typeInfo where typeid=2 ORDER BY time1 DESC";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            PioneerNewsList.DataSource = dt;
            PioneerNewsList.DataBind();
        }

        //专题片风采
        public void BindCategories()
        {
            // Reads rows of the type table whose fatid is 3, not typeInfo rows; without an ORDER
            // BY the database decides which three come back.
            string sql = "select top 3 * from  type where fatid=3";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            CategoryList.DataSource = dt;
            CategoryList.DataBind();
        }
        //图片新闻

        public void BindPhotoNews()
        {
            string sql = "select top 4 * from  typeInfo where typeid=4 ORDER BY time1 DESC";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            PhotoNewsList.DataSource = dt;
            PhotoNewsList.DataBind();
        }

        //工作动态
        public void BindWorkNews()
        {
            string sql = "select top 8 * from  typeInfo where typeid=5 ORDER BY time1 DESC";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            WorkNewsList.DataSource = dt;
            WorkNewsList.DataBind();
        }
        //理论文章
        public void BindTheoryArticles()
        {
            string sql = "select top 8 * from  typeInfo where typeid=14 ORDER BY time1 DESC";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            TheoryArticleList.DataSource = dt;
            TheoryArticleList.DataBind();
        }
        //党参论改
        public void BindReports()
        {
            string sql = "select top 8 * from  typeInfo where typeid=15 ORDER BY time1 DESC";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            ReportList.DataSource = dt;
            ReportList.DataBind();
        }

        //与时俱进
        public void BindExperiences()
        {
            string sql = "select top 8 * from  typeInfo where typeid=16 ORDER BY time1 DESC";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            ExperienceList.DataSource = dt;
            ExperienceList.DataBind();
        }

        //法律法规
        public void fldyDT()
        {
            string sql = "select top 8 * from  typeInfo where typeid=7 ORDER BY time1 DESC";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            fldyd.DataSource = dt;
            fldyd.DataBind();
        }

        //案例警示
        public void BindCaseStudies()
        {
            string sql = "select top 6 * from  typeInfo where typeid=8 ORDER BY time1 DESC";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            CaseStudyList.DataSource = dt;
            CaseStudyList.DataBind();
        }

        //风范视频
        public void BindFeaturedVideo()
        {
            // First choice is the newest row under any type whose fatid is 9 and whose isok is
            // nonzero; the subquery matches typeid against every such type id, so rows from
            // several child types compete on time1.
            string sql = "select top 1 * from typeInfo where typeid in (select id from type where fatid=9) and isok<>0 ORDER BY time1 DESC";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            // When no enabled row exists, the same query runs again without the isok filter, so
            // the newest row of those types is used even if disabled; if that also finds nothing,
            // HiddenField1 keeps whatever value it already had.
            if (dt.Rows.Count == 0)
            {
                string sqls = "select top 1 * from typeInfo where typeid in (select id from type where fatid=9) ORDER BY time1 DESC";

                DataTable dts = PersistenceLayer.Query.ProcessSql(sqls, "data");

                if (dts.Rows.Count > 0)
                {
                    HiddenField1.Value = dts.Rows[0]["pritureSrc"].ToString();
                }

            }
            else
            {

                HiddenField1.Value = dt.Rows[0]["pritureSrc"].ToString();

            }


        }

        public void BindSpecialTopicLink()
        {
            // Only the single newest enabled row of typeid 35 is bound; an empty result renders
            // the repeater with no items.
            string sql = "select top 1 * from  typeInfo where typeid=35 and isok<>0 ORDER BY time1 DESC";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            SpecialTopicLinkList.DataSource = dt;
            SpecialTopicLinkList.DataBind();
        }
    }
}
