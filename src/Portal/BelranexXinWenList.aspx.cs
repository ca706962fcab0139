/*
 * Lists the typeInfo records whose typeid equals the id query value, newest time1 first, twenty to
 * a page. The first request and each page change from PageControl1 rerun the query, reading the id
 * through _ID, which ends the response with an alert when the id is 0. GetNewMsg separately loads
 * the typeEntity for that same id and caches it for the request, with the same end-on-missing
 * behaviour.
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
    /// <summary>
    /// 新闻动态
    /// </summary>
    public class BelranexXinWenList : System.Web.UI.Page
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

        private int _ID
        {
            get
            {
                _id = CommonMethod.ConvertToInt(Request["id"], 0);
                if (_id == 0)
                {
                    Response.Write("<script>alert('未获取到相应信息的索引!');window.history.go(-1);</script>");
                    Response.End();
                }
                return _id;
            }
        }

        /// <summary>
        /// Loads once per request and keeps the entity in _new. A negative id skips the lookup, and
        /// an id with no type row returns null; both end on the second alert.
        /// </summary>
        protected typeEntity GetNewMsg
        {
            get
            {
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



        public void LoadArticleList()
        {
            // _ID is an int, so only its digits reach the SQL: id=12 gives where typeid=12. An id
            // of 0 ends the response inside _ID before the query is built.
            string sql = "select  * from  typeInfo where typeid="+_ID+" ORDER BY time1 DESC";
            DataTable dt = Query.ProcessSql(sql, "data");
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = dt.DefaultView;
            pds.AllowPaging = true;
            pds.PageSize = 20;
            PageControl1.DataSource = pds;
            this.ArticleRepeater.DataSource = pds;
            this.ArticleRepeater.DataBind();
        }

        protected void PageControl1_PageChanged(object sender, EventArgs e)
        {
            LoadArticleList();
        }




        private typeEntity _new = null;

        private int _id = 0;
    }
}
