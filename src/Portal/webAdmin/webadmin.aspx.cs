/*
 * Runs the admin main page for one category, picked by the id request value, with 1 used when the
 * value is absent or 0. On first load it binds the paged typeInfo list for that category, adjusts
 * the add button for certain ids, and binds two category lists whose parent ids are 3 and 9. The
 * filter drop-down, the pager and the delete handler all rebuild the list through bindNews, which
 * reads _ID and the drop-down index on each call. GetNewMsg loads the category entity only when
 * the add button needs its id and fatid.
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

namespace Portal.webAdmin
{
    /// <summary>
    /// 后台主页面
    /// </summary>
    public partial class webadmin : System.Web.UI.Page
    {
        #region general

        private int _id = 0;
        private typeEntity _new = null;

        /// <summary>
        /// 权限ID
        /// </summary>
        private int _ID
        {
            get
            {
                // A missing or zero id does not stop the request here; it falls back to 1, so _ID
                // is never 0, though a negative value passes through.
                _id = CommonMethod.ConvertToInt(Request["id"], 0);
                if (_id == 0)
                {
                    _id = 1;
                }
                return _id;
            }
        }



        protected typeEntity GetNewMsg
        {
            get
            {
                // Because _ID is never 0, only a negative id skips the lookup and reaches the
                // alert below.
                if (_new == null && _ID > 0)
                {
                    _new = typeEntityAction.RetrieveAtypeEntity(_ID);
                    if (_new != null)
                        _new.Save();
                }

                if (_new == null)
                {
                    Response.Write("<script>alert('未获取到相应信息!');window.history.go(-1);</script>");
                    Response.End();
                }

                return _new;
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // bindNews runs before butaddIshow, so for id 34 the list query still runs before
                // the redirect ends the request.
                bindNews();
                butaddIshow();
                ztpfTypeDT();
                fzspTypeDT();
            }
        }

        /// <summary>
        /// 新增按钮是否显示
        /// </summary>
        public void butaddIshow()
        {
            //当前标识为 招聘专区
            if (_ID == 3 || _ID == 6 || _ID == 9 || _ID == 10)
            {
                // For these ids the list still binds; only adding is blocked and a prompt is
                // registered.
                btAdd.Enabled = false;
                Alert("请选择类别进行操作");
            }

            //当前标识为 ztpfList 招聘专区
            if (_ID == 7)
            {
                btAdd.Enabled = false;
                // The drop-down is made visible only for id 7, but bindNews reads its
                // SelectedIndex for every id.
                DropDownList1.Visible = true;
            }

            if (_ID == 34)
            {
                btAdd.Enabled = false;
                // Response.Redirect ends the request here, so for id 34 the two type-list binds
                // that follow in Page_Load never run.
                Response.Redirect("webWzszList.aspx");
            }
        }

        /// <summary>
        ///  信息绑定
        /// </summary>
        private void bindNews()
        {
            //绑定信息
            string SQL = "select   * from  typeInfo where typeid=" + _ID + " ";

            // _ID is an int, so the query text gets a plain number. Index 0 sorts by time1
            // ascending and 1 descending, 2 keeps rows with nonzero isok and 3 rows with isok 0;
            // any other index leaves the query with no ORDER BY. On first load the index is
            // normally 0.
            if (DropDownList1.SelectedIndex == 0)
            {
                SQL = SQL + " and 1=1 ORDER BY time1";
            }

            if (DropDownList1.SelectedIndex == 1)
            {
                SQL = SQL + " and 1=1 ORDER BY time1 DESC";
            }

            if (DropDownList1.SelectedIndex == 2)
            {
                SQL = SQL + " and isok<>0 ORDER BY time1 DESC";
            }

            if (DropDownList1.SelectedIndex == 3)
            {
                SQL = SQL + " and isok=0 ORDER BY time1 DESC";
            }

            DataTable dtDataTable = PersistenceLayer.Query.ProcessSql(SQL, "data");

            // With 20 rows and PageSize 8 the source has 3 pages, holding 8, 8 and 4 rows.
            PagedDataSource ps = new PagedDataSource();
            ps.DataSource = dtDataTable.DefaultView;
            ps.AllowPaging = true;
            ps.PageSize = 8;

            // PageControl1 gets the same source as rpt before binding; CurrentPageIndex is not set
            // in this method.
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
        /// 治招聘板块DT
        /// 090111
        /// </summary>
        private void ztpfTypeDT()
        {
            string SQL = "select   * from  type where fatid=3 ORDER BY time DESC";
            DataTable dtDataTable = PersistenceLayer.Query.ProcessSql(SQL, "data");
            ztpfType.DataSource = dtDataTable;
            ztpfType.DataBind();
        }


        /// <summary>
        /// 服装商品类型 DT
        /// </summary>
        private void fzspTypeDT()
        {
            string SQL = "select   * from  type where fatid=9 ORDER BY time DESC";
            DataTable dtDataTable = PersistenceLayer.Query.ProcessSql(SQL, "data");
            fzsptype.DataSource = dtDataTable;
            fzsptype.DataBind();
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
            typeInfoEntity info = typeInfoEntityAction.RetrieveAtypeInfoEntity(iId);
            // Deletion needs both a found record and IsPersistent; the rebind afterwards keeps the
            // current drop-down sort and filter.
            if (info != null && info.IsPersistent)
            {
                info.Delete();
                Alert("删除成功。");

            }

            bindNews();
        }

        protected void btAdd_Click(object sender, EventArgs e)
        {
            // GetNewMsg is first read on this postback, so the category is loaded here; if it
            // cannot be loaded, the response ends with an alert instead of redirecting.
            Response.Redirect("webadminAdd.aspx?id=" + GetNewMsg.id + "&fatid=" + GetNewMsg.fatid + "");
        }

        /// <summary>
        /// 治招聘调用这个函数  里面传值为治招聘的类型ID
        /// switch 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // The fixed parent id 3 matches the fatid that ztpfTypeDT lists; LinkButton2 passes 9
            // in the same way for fzspTypeDT.
            Response.Redirect("webadminTypeAdd.aspx?id=" + 3 + "");
        }

        /// <summary>
        /// 服装商品管理 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            Response.Redirect("webadminTypeAdd.aspx?id=" + 9 + "");
        }


        /// <summary>
        /// 删除下拉类目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DEL_Click(object sender, EventArgs e)
        {
            // The value in hfId is treated here as a type id, whereas lbDel_Click treats the same
            // field as a typeInfo id.
            int iId = CommonMethod.ConvertToInt(hfId.Value, 0);

            string SQL = "select   * from  typeInfo where typeid=" + iId + "";
            DataTable dtDataTable = Query.ProcessSql(SQL, "data");
            // Only typeInfo rows under this id block the delete; child rows in the type table are
            // not counted.
            if (dtDataTable.Rows.Count > 0)
            {
                Alert("该类别下有子类。请无删除子类");
            }
            else
            {
                typeEntity type = typeEntityAction.RetrieveAtypeEntity(iId);
                if (type != null && type.IsPersistent)
                {
                    type.Delete();
                    // The browser returns to webadmin.aspx without an id, which _ID turns into 1.
                    AlertRedirect("删除成功！", "webadmin.aspx");
                }
                // fzsptype is rebound whether or not anything was deleted; LinkButton3_Click
                // follows the same flow but rebinds ztpfType.
                fzspTypeDT();
            }
        }

        /// <summary>
        /// js 跳转页面
        /// </summary>
        /// <param name="s"></param>
        /// <param name="url"></param>
        public void AlertRedirect(string s, string url)
        {
            // url and s go inside single-quoted JavaScript strings as they are, so neither may
            // contain a single quote or a line break.
            ClientScript.RegisterClientScriptBlock(GetType(), Guid.NewGuid().ToString(), "<script type=\"text/javascript\">window.location.href='" + url + "';alert('" + s + "');</script>");
        }
        #region 删除

        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            int iId = CommonMethod.ConvertToInt(hfId.Value, 0);

            string SQL = "select   * from  typeInfo where typeid=" + iId + "";
            DataTable dtDataTable = Query.ProcessSql(SQL, "data");
            // Any typeInfo row with this typeid refuses the delete, the same check as DEL_Click.
            if (dtDataTable.Rows.Count > 0)
            {
                Alert("该类别下有子类。请无删除子类");
            }
            else
            {
                typeEntity type = typeEntityAction.RetrieveAtypeEntity(iId);
                if (type != null && type.IsPersistent)
                {
                    type.Delete();
                    AlertRedirect("删除成功！", "webadmin.aspx");
                }
                ztpfTypeDT();
            }
        }
        #endregion

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // bindNews reads the new SelectedIndex to pick the sort order and filter.
            bindNews();
        }
    }
}
