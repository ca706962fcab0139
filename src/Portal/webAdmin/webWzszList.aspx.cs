/*
 * On first load, fills the mumen repeater with every row of the menu table, dibuMenu with every
 * foolBar row and bqinfo with only the first foolBar row, each through one raw SQL query returned
 * as a DataTable. Both delete buttons only raise an in-development alert through Alert.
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
using BusinessEntity;

namespace Portal.webAdmin
{
    public partial class webWzszList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The queries run only on the first request, not on postbacks such as the delete
            // clicks.
            if (!Page.IsPostBack)
            {
                mumenDT();
                dbmenudt();
                bqinfodt();
            }
        }

        //菜单
        private void mumenDT()
        {

            string sql = "select * from  menu";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            mumen.DataSource = dt;
            mumen.DataBind();
        }


        private void dbmenudt()
        {
            string sql = "select * from  foolBar";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            dibuMenu.DataSource = dt;
            dibuMenu.DataBind();
        }


        private void bqinfodt()
        {
            // Without an order by, top 1 takes whichever row the database returns first.
            string sql = "select top 1 * from  foolBar";

            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");

            bqinfo.DataSource = dt;
            bqinfo.DataBind();
        }

        public void Alert(string s)
        {

            // Each call registers its script under a fresh GUID key, because a second block with
            // the same type and key would be dropped, so several alerts on one request all reach
            // the page.
            ClientScript.RegisterClientScriptBlock(this.GetType(), Guid.NewGuid().ToString(), "<script type=\"text/javascript\">alert('" + s + "');</script>");
        }
        /// <summary>
        /// Nothing is deleted; the click only shows the in-development alert.
        /// </summary>
        protected void lbDel_Click(object sender, EventArgs e)
        {
            Alert("开发中");
        }

        protected void deleMen_Click(object sender, EventArgs e)
        {
            Alert("开发中");
        }



    }
}
