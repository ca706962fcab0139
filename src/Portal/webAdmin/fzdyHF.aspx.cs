/*
 * Lets an administrator answer one typeInfo record. The first request loads it by the query-string
 * id and fills the title, content and reply boxes. The button click writes them back with the
 * replier name, marks the record enabled and saves it. Each request builds a new page, so News
 * reloads the entity from the id on postback too.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessEntity;

namespace Portal.webAdmin
{
    public partial class ReplyEditPage : System.Web.UI.Page
    {
        private typeInfoEntity _new = null;
        private int _id = 0;
        private int _typeid = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                LoadReplyForm();

            }
        }
        //经过处理的ID
        private int _ID
        {
            get
            {
                // Re-read from the query string on every access; a zero result writes a go-back
                // script and Response.End stops the request, so the return is not reached.
                _id = CommonMethod.ConvertToInt(Request["id"], 0);
                if (_id == 0)
                {
                    Response.Write("<script>alert('未获取到相应信息的索引!');window.history.go(-1);</script>");
                    Response.End();
                }
                return _id;

            }
        }

        //经过处理的typeid
        private int _typeID
        {
            get
            {
                _typeid = CommonMethod.ConvertToInt(Request["typeid"], 0);
                if (_typeid == 0)
                {
                    Response.Write("<script>alert('未获取到相应信息的索引!');window.history.go(-1);</script>");
                    Response.End();
                }
                return _typeid;

            }
        }
        protected typeInfoEntity News
        {
            get
            {

                //  判断数据加载
                if ((_new == null) && (_ID > 0))
                {



                    _new = typeInfoEntityAction.RetrieveAtypeInfoEntity(_ID);
                    if (_new != null)
                        _new.Save();

                }
                //判断数据加载是否成功 防止内容为空
                if (_new == null)
                {
                    Response.Write("<script>alert('未获取到相应信息!');window.history.go(-1);</script>");
                    Response.End();

                }
                return _new;

            }


        }

        //领导对企业发展指导设置
        public void LoadReplyForm()
        {
            TitleBox.Text = News.title;
            // The date box is prefilled with the current time, not the stored time2, so saving
            // without editing stamps time2 with when the form was opened.
            cn_date.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            TextBox1.Text = News.nenong;
            TextBox2.Text = News.huifuLiuYan;
            


        }

        protected void btAdd_Click(object sender, EventArgs e)
        {

            // Checks run in order title, date, replier and stop at the first failure;
            // LoadReplyForm never fills ReplierBox, so a name must be typed before saving.
            if ((TitleBox.Text == "") || (TitleBox.Text == string.Empty))
            {
                Alert("标题不能为空");
            }
            else if ((cn_date.Value.Trim() == "") || (cn_date.Value.Trim() == string.Empty))
            {
                Alert("时间不能为空");
            }

            else if ((ReplierBox.Text == "") || (ReplierBox.Text == string.Empty))
            {
                Alert("回复人姓名不能为空");
            }
            else
            {
                News.title = TitleBox.Text.Trim();

                News.time2 = CommonMethod.ConvertToDateTime(cn_date.Value, DateTime.Now.AddDays(7));
                News.nenong = TextBox1.Text.Trim();
                News.huifuLiuYan = TextBox2.Text.Trim();
                News.zuozeName = ReplierBox.Text.Trim();
                News.isok = true;
                News.Save();
                try//新增
                {
                    // The redirect passes the typeid as the id parameter, not the record id.
                    AlertRedirect("修改成功！", "webadmin.aspx?id=" + _typeID + "");
                }
                catch (Exception)
                {
                    Alert("修改失败");
                }
            }


        }
        //保存后跳转

        public void AlertRedirect(string s, string url)
        {

            ClientScript.RegisterClientScriptBlock(this.GetType(), Guid.NewGuid().ToString(), "<script type=\"text/javascript\">window.location.href='" + url + "';alert('" + s + "');</script>");
        }

        //提示
        public void Alert(string s)
        {

            ClientScript.RegisterClientScriptBlock(this.GetType(), Guid.NewGuid().ToString(), "<script type=\"text/javascript\">alert('" + s + "');</script>");
        }
    }
}
