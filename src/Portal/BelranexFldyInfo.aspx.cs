/*
 * Code-behind for a page that shows one typeInfo record, chosen by the id query value. Page_Load
 * does nothing. Reading GetNewMsg pulls the id through _ID, loads the record once and keeps it in
 * _new for later reads in the same request. A missing id or a missing record ends the response
 * with a script alert that sends the browser back.
 */
using System;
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
    public class BelranexFldyInfo : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TopBar Top1;
        protected LeftMenu LeftSidebarControl;
        protected floolBar FloolBar1;

        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Re-reads and converts the query value on every access. When the result is 0 it writes
        /// the alert and calls Response.End, so nothing after it in the request runs.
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

        /// <summary>
        /// Because of the _ID &gt; 0 test, a negative id such as -3 passes _ID but skips retrieval,
        /// leaves _new null and ends on the second alert.
        /// </summary>
        protected typeInfoEntity GetNewMsg
        {
            get
            {
                if (_new == null && _ID > 0)
                {
                    _new = typeInfoEntityAction.RetrieveAtypeInfoEntity(_ID);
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



      


        private typeInfoEntity _new = null;

        private int _id = 0;
    }
}
