/*
 * Searches typeInfo titles for the text in the titleName request value and shows the matches
 * twenty to a page. The first request runs the search, and each PageChanged from PageControl1 runs
 * it again. Each run reads the term afresh through _titleName, which ends the response with an
 * alert when the term is missing or empty.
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
    public class SearchPage : System.Web.UI.Page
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
                this.LoadSearchResults();
            }
           
        }

        /// <summary>
        /// Holds the term read by the latest access to _titleName.
        /// </summary>
        string _name = string.Empty;
        private string _titleName
        {
            get
            {
                _name = Request["titleName"];
                // Only null and the empty string are rejected, so a term made only of spaces
                // passes through unchanged.
                if (_name == null || _name == string.Empty)
                {
                    Response.Write("<script>alert('请认真填写搜索内容!');window.history.go(-1);</script>");
                    Response.End();
                }
                return _name;
            }
        }



        public void LoadSearchResults()
        {
            // Each single quote is doubled and the term is wrapped in % for a substring match, so
            // O'Neil becomes like '%O''Neil%'. A % or _ typed in the term acts as a LIKE wildcard.
            // There is no ORDER BY, so rows come in whatever order the database returns.
            string sql = "select * from typeInfo where title like '%" + this._titleName.Replace("'", "''") + "%'";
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
            LoadSearchResults();
        }
    }
}
