/*
 * Builds the admin side menu as a two-level tree from the type table. Top-level rows (fatid 0) are
 * bound to Repeater2. For each of those items, Repeater2_ItemDataBound reads the parent id from
 * the hidden field "coid" and binds that parent's children to the nested "Repeater1". On first
 * load, visitors without Session["name"] are sent to WebLogging.aspx, with the current path passed
 * as url so the login page can return them.
 */
namespace Portal.Controls
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class webadminLeft : System.Web.UI.UserControl
    {
        protected Repeater Repeater2;

        /// <summary>
        /// 页面载入
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                DataInfo();
                // Appending "" turns a missing session value into an empty string, so null and
                // empty both count as not signed in.
                string name = Session["name"] + "";
                if (name == "")
                {
                    // WebLogging's URL property takes everything after the last "url=", so the
                    // query string of PathAndQuery travels along with the path.
                    Response.Redirect("WebLogging.aspx?url=" + Request.Url.PathAndQuery);
                }
            }
        }
        /// <summary>
        /// 绑定一级栏目
        /// </summary>
        public void DataInfo()
        {
            string sql = "SELECT id, fatid, typename, typeimage, [time], remark FROM type WHERE (fatid = 0)";
            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");
            Repeater2.DataSource = dt;
            // Binding the whole control raises Repeater2_ItemDataBound once per top-level row, and
            // that event fills the submenus.
            this.DataBind();
        }
        protected void Repeater2_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Each top-level row costs one more query, to fetch its children.
            string id = ((HiddenField)e.Item.FindControl("coid")).Value;
            // If the hidden value is not a number, fatid becomes 0, and the submenu lists the
            // top-level rows again.
            int fatid = CommonMethod.ConvertToInt(id, 0);
            Repeater subRepeater = (Repeater)e.Item.FindControl("Repeater1");
            string sql = "SELECT id, fatid, typename, typeimage, [time], remark FROM type WHERE (fatid = " + fatid + ")";
            DataTable dt = PersistenceLayer.Query.ProcessSql(sql, "data");
            subRepeater.DataSource = dt;
            subRepeater.DataBind();
        }
    }
}
