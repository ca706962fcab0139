/*
 * Fills the five repeaters of a shared bar control, each from its own query, when the control
 * loads. The two foolBar repeaters read that table. The other three show the eight newest typeInfo
 * rows of typeids 17, 18 and 19. Postbacks skip all the queries.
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

namespace Portal.Controls
{
    public class floolBar : System.Web.UI.UserControl
    {
        protected Repeater SpecialNewsRepeater;
        protected Repeater SpecialWorkRepeater;
        protected Repeater OtherArticlesRepeater;
        protected Repeater fmeundt;
        protected Repeater fooldt;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Page is the hosting page, so the queries run only on that page's first request.
            if (!Page.IsPostBack)
            {
                this.foolMenuDT();
                this.foolDT();
                this.LoadSpecialNews();
                this.LoadSpecialWork();
                this.LoadOtherArticles();
            }
        }

        public void foolMenuDT()
        {
            // Every foolBar row, with no filter and no order.
            string sql = "select * from  foolBar";
            DataTable dt = Query.ProcessSql(sql, "data");
            this.fmeundt.DataSource = dt;
            this.fmeundt.DataBind();


        }

        public void foolDT()
        {
            // TOP 1 without ORDER BY takes whichever row the database returns first.
            string sql = "select top 1 * from  foolBar ";
            DataTable dt = Query.ProcessSql(sql, "data");
            this.fooldt.DataSource = dt;         
            this.fooldt.DataBind();


        }

        public void LoadSpecialNews()
        {
            // This and the next two methods share one shape: the eight newest rows by time1 for
            // one fixed typeid, each bound to its own repeater.
            string sql = "select top 8 * from  typeInfo where typeid=17 ORDER BY time1 DESC";
            DataTable dt = Query.ProcessSql(sql, "data");
            this.SpecialNewsRepeater.DataSource = dt;
            this.SpecialNewsRepeater.DataBind();
           
        }
        public void LoadSpecialWork()
        {
            string sql = "select top 8 * from  typeInfo where typeid=18 ORDER BY time1 DESC";
            DataTable dt = Query.ProcessSql(sql, "data");
            this.SpecialWorkRepeater.DataSource = dt;
            this.SpecialWorkRepeater.DataBind();

        }
        public void LoadOtherArticles()
        {
            string sql = "select top 8 * from  typeInfo where typeid=19 ORDER BY time1 DESC";
            DataTable dt = Query.ProcessSql(sql, "data");
            this.OtherArticlesRepeater.DataSource = dt;
            this.OtherArticlesRepeater.DataBind();

        }

    }
}
