/*
 * Admin list page that, on first load, pages the typeInfo rows with typeid 1 eight at a time and
 * fills a two-level category tree from the type table. bindNews rebuilds the paged source on every
 * call, and the pager's PageChanged handler and the delete handler call it again to refresh the
 * list. DataInfo binds the categories whose fatid is 0. Each bound item raises
 * Repeater2_ItemDataBound, which queries that item's child categories and binds them into its
 * nested repeater.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessEntity;
using PersistenceLayer;
using System.Security.Cryptography;


namespace Portal.webAdmin
{
    /// <summary>
    /// 网站收藏添加新增页面
    /// </summary>
    public partial class TypeListPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                bindNews();
                DataInfo();
            }
        }

        /// <summary>
        ///  信息绑定
        /// </summary>
        private void bindNews()
        {
            //绑定信息

            string SQL = "select   * from  typeInfo where typeid=1 ORDER BY time1 DESC";
            DataTable dtDataTable = PersistenceLayer.Query.ProcessSql(SQL, "data");

            // PageControl1 receives the same PagedDataSource as rpt before binding;
            // CurrentPageIndex is not set in this method.
            PagedDataSource ps = new PagedDataSource();
            ps.DataSource = dtDataTable.DefaultView;
            ps.AllowPaging = true;
            // With 20 rows and PageSize 8 the source has 3 pages, holding 8, 8 and 4 rows.
            ps.PageSize = 8;

            PageControl1.DataSource = ps;

            rpt.DataSource = ps;
            rpt.DataBind();
        }

        /// <summary>
        /// 翻页调用的函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void PageControl1_PageChanged(object sender, EventArgs e)
        {
            bindNews();
        }

        /// <summary>
        /// 弹出页面提示信息
        /// </summary>
        /// <param name="s"></param>
        public void Alert(string s)
        {
            ClientScript.RegisterClientScriptBlock(this.GetType(), Guid.NewGuid().ToString(), "<script type=\"text/javascript\">alert('" + s + "');</script>");
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbDel_Click(object sender, EventArgs e)
        {
            //will delete 提交
            int iId = CommonMethod.ConvertToInt(hfId.Value, 0);
            // Deletion needs both a found record and IsPersistent; the list is rebound either way,
            // so a missing record only redraws the page.
            typeInfoEntity info = typeInfoEntityAction.RetrieveAtypeInfoEntity(iId);
            if (info != null && info.IsPersistent)
            {
                info.Delete();
                Alert("删除成功。");

            }

            bindNews();
        }

        /// <summary>
        /// 收藏类型 DT
        /// </summary>
        public void DataInfo()
        {
            string sql;
            sql = "SELECT id, fatid, typename, typeimage, [time], remark FROM type WHERE (fatid = 0)";
            DataTable dt = Query.ProcessSql(sql, "data");
            Repeater2.DataSource = dt;
            // The page's DataBind is called, not Repeater2.DataBind, so every control on the page
            // is bound, including rpt again; each Repeater2 item then raises ItemDataBound.
            DataBind();
     
        }

       

        protected void Repeater2_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {

            // The parent id comes from the coid hidden field in the item and is converted to int,
            // with 0 as the fallback, before it goes into the SQL text.
            string typeid = ((HiddenField)e.Item.FindControl("coid")).Value;

            Repeater subRepeater = ((Repeater)e.Item.FindControl("Repeater1"));
            string sql;

            // One query runs per parent item, so five top-level categories cost five more queries
            // on each bind.
            sql = "SELECT id, fatid, typename, typeimage, [time], remark FROM type WHERE (fatid = " + CommonMethod.ConvertToInt(typeid, 0) + ")";
            DataTable dt = Query.ProcessSql(sql, "data");
            subRepeater.DataSource = dt;
            subRepeater.DataBind();

        }
    }
}
