/*
 * Binds the rptImgs repeater, on first load only, to the newest four typeInfo rows with typeid 4,
 * ordered by time1; on postbacks the repeater depends on view state to show them again.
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

namespace Portal.Controls
{
    public partial class newpriture : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                dataDT();
            }
        }

        public void dataDT()
        {
            // top 4 caps the rows, and fewer matching rows just give a shorter list.
            string sql = "select top 4 * from  typeInfo where typeid=4 ORDER BY time1 DESC";
            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");
            rptImgs.DataSource = dt;
            rptImgs.DataBind();
        }
    }
}
