/*
 * Lists typeInfo rows with typeid 7 (the visitor messages saved by FeedbackPage), newest first and
 * 20 per page. It uses one PagedDataSource that is shared by ArticleRepeater and PageControl1. On
 * first load, and whenever PageControl1 raises PageChanged, BindArticles runs the full query again
 * and rebinds.
 */
namespace belnonex
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class BelranexFldyList : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Portal.Controls.TopBar Top1;
        protected Portal.Controls.LeftMenu InnerLeftMenu;
        protected Repeater ArticleRepeater;
        protected Portal.Controls.PageControl PageControl1;
        protected Portal.Controls.floolBar FloolBar1;

        /// <summary>
        /// 载入页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindArticles();
            }
        }
        public void BindArticles()
        {
            // Ordering by time1 descending puts the newest messages at the top.
            string sql = "select  * from  typeInfo where typeid=7 ORDER BY time1 DESC";
            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");
            PagedDataSource pds = new PagedDataSource();
            // Paging happens in memory over the DataView, so every bind fetches all typeid 7 rows.
            pds.DataSource = dt.DefaultView;
            pds.AllowPaging = true;
            pds.PageSize = 20;
            PageControl1.DataSource = pds;
            // The repeater and the pager use the same PagedDataSource object, so the page the
            // pager reports is the page the repeater shows.
            ArticleRepeater.DataSource = pds;
            ArticleRepeater.DataBind();
        }

        protected void PageControl1_PageChanged(object sender, EventArgs e)
        {
            // After a page change the data is queried and bound again, because it is only bound on
            // first load.
            BindArticles();
        }
    }
}
