/*
 * Loads one typeInfo record, chosen by the id request value, for the markup to display, and counts
 * each load as a view. GetNewMsg keeps the record for the rest of the request, so the click count
 * rises once per request however often the markup reads the property. A missing or zero id, or a
 * missing record, ends the response with an alert and a history-back script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BusinessEntity;
using PersistenceLayer;

namespace belnonex
{
    /// <summary>
    /// 新闻资讯  信息
    /// </summary>
    public partial class VideoInfoPage : System.Web.UI.Page
    {
        private typeInfoEntity _new = null;

        /// <summary>
        /// 新闻标识
        /// </summary>
        private int _ID
        {
            get
            {
                // 0 is the fallback value, and the check below treats a result of 0 as no id.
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

        protected typeInfoEntity GetNewMsg
        {
            get
            {
                if (_new == null && _ID > 0)
                {
                    _new = typeInfoEntityAction.RetrieveAtypeInfoEntity(_ID);
                    if (_new != null)
                    {
                        // clicksum is raised before Save, so the stored count includes this view.
                        _new.clicksum += 1;
                        _new.Save();
                    }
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

        }
    }
}
