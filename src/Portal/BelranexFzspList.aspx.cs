/*
 * Lists typeInfo records whose type row has fatid 9, newest time1 first, twenty to a page. The
 * query runs on the first request and again whenever PageControl1 raises PageChanged. Each run
 * builds a fresh PagedDataSource and hands that same object to both PageControl1 and the repeater.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using PersistenceLayer;
using BusinessEntity;
using Portal.Controls;

namespace belnonex
{
    public class BelranexFzspList : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TopBar Top1;
        protected LeftMenu LeftSidebarControl;
        protected Repeater ArticleRepeater;
        protected PageControl PageControl1;
        protected floolBar FloolBar1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.LoadArticleList();
            }


        }

        public void LoadArticleList()
        {
            // type.id is aliased to Expr2 so it does not share a column name with typeInfo.id in
            // the result the repeater reads.
            string sql = "SELECT type.typename, type.id AS Expr2, typeInfo.id, typeInfo.typeid, typeInfo.title, typeInfo.nenong, typeInfo.pritureSrc, typeInfo.zuozeName, typeInfo.Email, typeInfo.dianhua, typeInfo.huifuLiuYan, typeInfo.time1, typeInfo.time2, typeInfo.isok, typeInfo.clicksum, typeInfo.remark, type.fatid FROM (type INNER JOIN typeInfo ON type.id = typeInfo.typeid) WHERE (type.fatid = 9) ORDER BY time1 DESC";
            DataTable dt = Query.ProcessSql(sql, "data");
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = dt.DefaultView;
            pds.AllowPaging = true;
            pds.PageSize = 20;
            // PageControl1 receives the paged source before DataBind. This method never sets
            // CurrentPageIndex itself, so the page that binds is the one the object holds at that
            // point.
            PageControl1.DataSource = pds;
            this.ArticleRepeater.DataSource = pds;
            this.ArticleRepeater.DataBind();
        }

        protected void PageControl1_PageChanged(object sender, EventArgs e)
        {
            LoadArticleList();
        }
    }
}
