/*
 * Shows one typeInfo record chosen by the "id" query value and exposes it to the page through
 * GetNewMsg. GetNewMsg reads _ID, which parses Request["id"]. When the id is 0, or when no record
 * is found for it, the page writes a script that alerts and steps back in the browser history,
 * then ends the response. The loaded entity is kept in _new, so later reads in the same request do
 * not query again.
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
    using System.Data.SqlClient;

    public class BelranexSouSuoInfo : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Portal.Controls.TopBar Top1;
        protected Portal.Controls.LeftMenu InnerLeftMenu;
        protected Portal.Controls.floolBar FloolBar1;

        /// <summary>
        /// 载入控件加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 新闻获得对象
        /// </summary>
        private BusinessEntity.typeInfoEntity _new = null;
        /// <summary>
        /// ID
        /// </summary>
        private int _id = 0;
        /// <summary>
        /// 获得ID
        /// </summary>
        private int _ID
        {
            get
            {
                // 0 is the fallback handed to ConvertToInt, and a result of 0 is treated as "no
                // id".
                _id = CommonMethod.ConvertToInt(Request["id"], 0);
                if (_id == 0)
                {
                    Response.Write("<script>alert('未获取到相应信息的索引!');window.history.go(-1);</script>");
                    // Response.End aborts the request here, so no caller ever receives 0 from this
                    // getter.
                    Response.End();
                }
                return _id;
            }
        }
        /// <summary>
        /// 获得对象
        /// </summary>
        protected BusinessEntity.typeInfoEntity GetNewMsg
        {
            get
            {
                // _new acts as a per-request cache. The lookup only runs on the first read, or
                // while the record is still missing.
                if (_new == null && _ID > 0)
                {
                    _new = BusinessEntity.typeInfoEntityAction.RetrieveAtypeInfoEntity(_ID);
                    if (_new != null)
                        _new.Save();
                }
                // A null here means no record exists for the id. It takes the same
                // alert-and-go-back path as a missing id.
                if (_new == null)
                {
                    Response.Write("<script>alert('未获取到相应信息!');window.history.go(-1);</script>");
                    Response.End();
                }
                return _new;
            }
        }
    }
}
