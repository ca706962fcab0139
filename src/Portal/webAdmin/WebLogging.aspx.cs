/*
 * Signs an administrator in. It looks up a yc_adminEntity whose name and pwd equal the typed
 * values. On a match, the name goes into Session["name"], the key that webadminLeft checks. The
 * browser is then redirected to the target taken from the query string if it is a site-relative
 * path, and to webadmin.aspx otherwise. URL extracts that target as everything after the last
 * "url=" in the decoded query string.
 */
namespace Portal.webAdmin
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// 登陆
    /// </summary>
    public class WebLogging : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox txtName;
        protected TextBox txtPwd;
        protected Button btnLogin;

        /// <summary>
        /// 载入事件加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            //验证
            PersistenceLayer.RetrieveCriteria query = new PersistenceLayer.RetrieveCriteria(typeof(BusinessEntity.yc_adminEntity));
            // Both conditions go into one condition object, so a row must match name and pwd
            // together.
            PersistenceLayer.Condition condition = query.GetNewCondition();
            condition.AddEqualTo("name", txtName.Text);
            condition.AddEqualTo("pwd", txtPwd.Text);
            // A login succeeds only when a record comes back and that record reports IsPersistent.
            BusinessEntity.yc_adminEntity ent = query.AsEntity() as BusinessEntity.yc_adminEntity;
            //判断
            if (ent != null && ent.IsPersistent)
            {
                Session["name"] = ent.name;
                // Only a path that starts with a single "/" is followed. Values starting with "//"
                // or "/\" are sent to webadmin.aspx instead, because browsers read those as
                // addresses on another host.
                if (URL.StartsWith("/") && !URL.StartsWith("//") && !URL.StartsWith("/\\"))
                {
                    Response.Redirect(URL);
                }
                else
                {
                    Response.Redirect("webadmin.aspx");
                }
            }
            else
            {
                Alert("用户名/密码不正确。");
            }
        }
        /// <summary>
        /// url值
        /// </summary>
        protected string URL
        {
            get
            {
                string url = string.Empty;
                string query = CommonMethod.GetFinalString(Server.UrlDecode(Request.QueryString.ToString()));
                // LastIndexOf is used, so if the text appears more than once, the final "url="
                // wins.
                int index = query.LastIndexOf("url=");
                if (index >= 0)
                {
                    // Adding 4 skips the "url=" text. If query holds
                    // "url=/webAdmin/webadminAdd.aspx?id=4&fatid=9", the result is
                    // "/webAdmin/webadminAdd.aspx?id=4&fatid=9", and the parameters after "&" stay
                    // part of the target.
                    url = query.Substring(index + 4);
                }
                return url;
            }

        }
        #region //静态方法
        /// <summary>
        /// 弹出跳转页面
        /// </summary>
        public void AlertRedirect(string s, string url)
        {
            // Each call gets a new GUID key, so its block is not dropped as a duplicate
            // registration.
            ClientScript.RegisterClientScriptBlock(this.GetType(), System.Guid.NewGuid().ToString(), "<script type=\"text/javascript\">window.location.href='" + url + "';alert('" + s + "');</script>");
        }
        /// <summary>
        /// 普通弹出
        /// </summary>
        public void Alert(string s)
        {
            ClientScript.RegisterClientScriptBlock(this.GetType(), System.Guid.NewGuid().ToString(), "<script type=\"text/javascript\">alert('" + s + "');</script>");
        }
        #endregion

    }
}
