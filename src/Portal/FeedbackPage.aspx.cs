/*
 * Takes a visitor message (subject, body, name, email, phone) and saves it as a typeInfoEntity
 * with typeid 7, stamped with the current time. Every field must be non-blank after trimming. On
 * success, a registered script moves the browser to BelranexFldyList.aspx, which lists the typeid
 * 7 records, and shows a confirmation. Any failure to save only shows a generic alert. Alert and
 * AlertRedirect register their script blocks under a fresh GUID key, so several messages in one
 * request do not replace each other.
 */
namespace belnonex
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// 用户留言
    /// </summary>
    public class FeedbackPage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Portal.Controls.TopBar Top1;
        protected Portal.Controls.LeftMenu InnerLeftMenu;
        protected TextBox SubjectBox;
        protected TextBox txtnenong;
        protected TextBox txtname;
        protected TextBox txtemail;
        protected TextBox txtdianhuan;
        protected ImageButton ImageButton1;
        protected Portal.Controls.floolBar FloolBar1;

        /// <summary>
        /// 控件载入页面
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            #region 判断页面
            // The checks run in form order and return at the first blank field, so the user only
            // ever sees one missing-field message.
            if (SubjectBox.Text.Trim() == string.Empty)
            {
                Alert("主题必须填写。"); return;
            }
            if (txtnenong.Text.Trim() == string.Empty)
            {
                Alert("内容必须填写。"); return;
            }
            if (txtname.Text.Trim() == string.Empty)
            {
                Alert("姓名必须填写。"); return;
            }
            if (txtemail.Text.Trim() == string.Empty)
            {
                Alert("Email必须填写。"); return;
            }
            if (txtdianhuan.Text.Trim() == string.Empty)
            {
                Alert("电话必须填写。"); return;
            }
            #endregion
            #region 数据写入
            BusinessEntity.typeInfoEntity entity = new BusinessEntity.typeInfoEntity();
            //赋值字段数据
            entity.title = SubjectBox.Text.Trim();
            entity.nenong = txtnenong.Text.Trim();
            entity.zuozeName = txtname.Text.Trim();
            entity.Email = txtemail.Text.Trim();
            entity.dianhua = txtdianhuan.Text.Trim();
            entity.time1 = System.DateTime.Now;
            // 7 is the typeid that BelranexFldyList selects, so a saved message appears on that
            // list.
            entity.typeid = 7;
            try
            {
                entity.Save();
            }
            catch (Exception)
            {
                // The exception is discarded. The visitor only sees the generic failure text and
                // keeps the filled form.
                Alert("保存失败。"); return;
            }
            AlertRedirect("保存成功。", "BelranexFldyList.aspx");
            #endregion
        }

        //弹出跳转页面
        public void AlertRedirect(string s, string url)
        {
            // RegisterClientScriptBlock keeps only the first block for a given type and key. A new
            // GUID key means this block is always added.
            ClientScript.RegisterClientScriptBlock(this.GetType(), System.Guid.NewGuid().ToString(), "<script type=\"text/javascript\">window.location.href='" + url + "';alert('" + s + "');</script>");
        }
        //普通弹出
        public void Alert(string s)
        {
            ClientScript.RegisterClientScriptBlock(this.GetType(), System.Guid.NewGuid().ToString(), "<script type=\"text/javascript\">alert('" + s + "');</script>");
        }
    }
}
