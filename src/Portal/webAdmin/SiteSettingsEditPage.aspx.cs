/*
 * Edits one foolBarEntity record chosen by the id request value. On first load it copies the two
 * text fields and the time into the form. On the update click it validates the inputs, writes them
 * back and saves. The info property loads the record once per page instance and ends the response
 * with an alert if the id or record is missing, so both load and the click handler depend on it.
 * Alert and AlertRedirect respond by registering client script blocks, which run when the returned
 * page loads in the browser.
 */
using System;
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
    /// 网站收藏添加新增
    /// </summary>
    public partial class SiteSettingsEditPage : System.Web.UI.Page
    {
        private foolBarEntity _new = null;

        /// <summary>
        /// 标识
        /// </summary>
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

        private int _id = 0;

        protected foolBarEntity info
        {
            get
            {
                // Each postback creates a new page instance, so the click handler works on a
                // freshly loaded record, not on the one read during the first load.
                if (_new == null && _ID > 0)
                {
                    _new = foolBarEntityAction.RetrieveAfoolBarEntity(_ID);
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
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                load();
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void load()
        {
            SponsorTextBox.Text = info.fooldb1;
            CopyrightTextBox.Text = info.fooldb2;
            // Shows time in the server culture's default format, and the save path converts that
            // text back.
            cn_date.Value = info.time.ToString();
        }


        protected void btupda_Click(object sender, EventArgs e)
        {
           // Only an exactly empty box is rejected; text made only of spaces passes and is stored
           // as empty after the Trim below.
           if (SponsorTextBox.Text == "" || SponsorTextBox.Text == string.Empty)
            {
                Alert("主办不能为空");
            }
           else if (CopyrightTextBox.Text == "" || CopyrightTextBox.Text==string.Empty)
           {
               Alert("版权信息不能为空");
           }
           else if (cn_date.Value.Trim() == "" || cn_date.Value.Trim() == string.Empty)
           {
               Alert("时间不能为空");
           }
           else
           {
               info.fooldb1 = SponsorTextBox.Text.Trim();
               info.fooldb2 = CopyrightTextBox.Text.Trim();
               // DateTime.Now.AddDays(7) is passed as the fallback value; for example, a save at
               // noon on the 1st would give noon on the 8th.
               info.time = CommonMethod.ConvertToDateTime(cn_date.Value, DateTime.Now.AddDays(7));
               info.Save();
               // The navigation is done by the registered script in the browser, so this response
               // still renders the page first.
               AlertRedirect("保存成功！", "webWzszList.aspx");
 
           }
        }


        /// <summary>
        /// js 跳转页面
        /// </summary>
        /// <param name="s"></param>
        /// <param name="url"></param>
        public void AlertRedirect(string s, string url)
        {
            // url and s are placed inside single-quoted JavaScript strings as they are, so neither
            // may contain a single quote or a line break; a new Guid key makes each call register
            // its own block.
            ClientScript.RegisterClientScriptBlock(GetType(), Guid.NewGuid().ToString(), "<script type=\"text/javascript\">window.location.href='" + url + "';alert('" + s + "');</script>");
        }

        /// <summary>
        /// 弹出页面提示信息
        /// </summary>
        /// <param name="s"></param>
        public void Alert(string s)
        {
            // A new Guid key each time means repeated calls with the same text all register
            // separate blocks.
            ClientScript.RegisterClientScriptBlock(this.GetType(), Guid.NewGuid().ToString(), "<script type=\"text/javascript\">alert('" + s + "');</script>");
        }
    }
}
