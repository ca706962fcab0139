/*
 * Fills the two repeaters of a side menu on the hosting page's first request. fldyd gets the eight
 * newest typeInfo rows of typeid 7, and SideNewsRepeater gets the six newest of typeid 8, both
 * ordered by time1 descending.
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
    public class LeftMenu : System.Web.UI.UserControl
    {
        protected Repeater SideNewsRepeater;
        protected Repeater fldyd;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.fldyDT();
                this.LoadSideNews();
            }
        }

        public void fldyDT()
        {
            string sql = "select top 8 * from  typeInfo where typeid=7 ORDER BY time1 DESC";
            DataTable dt = Query.ProcessSql(sql, "data");
            this.fldyd.DataSource = dt;
            this.fldyd.DataBind();


        }

        public void LoadSideNews()
        {
            // Takes six rows here, against eight in fldyDT.
            string sql = "select top 6 * from  typeInfo where typeid=8 ORDER BY time1 DESC";
            DataTable dt = Query.ProcessSql(sql, "data");
            this.SideNewsRepeater.DataSource = dt;
            this.SideNewsRepeater.DataBind();


        }

    }
}
