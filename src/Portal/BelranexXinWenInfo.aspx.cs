/*
 * Backs a detail page that reads an article id and a category id from the request and lazily loads
 * the matching typeInfoEntity and typeEntity for the markup to show. GetNewMsg and type each keep
 * their loaded entity in a backing field for the rest of the request, and each depends on _ID or
 * _typeID to supply its key. When a key is missing or zero, or no record is found, the response is
 * ended with a browser alert and a history-back script. Page_Load does nothing, so loading happens
 * when the markup first reads these properties.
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
    public partial class BelranexXinWenInfo : System.Web.UI.Page
    {
        private typeInfoEntity _new = null;

        /// <summary>
        /// 新闻标识
        /// </summary>
        private int _ID
        {
            get
            {
               // 0 is passed as the fallback value, and the check below treats a result of 0 as no
               // id at all.
               _id = CommonMethod.ConvertToInt(Request["id"], 0);
               if (_id == 0)
               {
                   Response.Write("<script>alert('未获取到相应信息的索引!');window.history.go(-1);</script>");
                   // Response.End aborts the request by throwing ThreadAbortException, so the
                   // return below is reached only with a nonzero id; a negative id still gets
                   // through.
                   Response.End();
               }
                return _id;
            }
        }

        /// <summary>
        /// 类型ID
        /// </summary>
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


        private int _id = 0;
        private int _typeid = 0;

        //获取栏目
        private typeEntity _type = null;
        protected typeEntity type
        {
            get
            {
                // The request value is parsed again on every read of _typeID; a negative typeid
                // skips the lookup and falls through to the alert below.
                if (_type == null && _typeID > 0)
                {
                    _type = typeEntityAction.RetrieveAtypeEntity(_typeID);
                    if (_type != null)
                        _type.Save();
                }

                if (_type == null)
                {
                    Response.Write("<script>alert('未获取到相应信息!');window.history.go(-1);</script>");
                    Response.End();
                }

                return _type;
            }
        }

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

                // Ending the response here means the markup never receives a null entity.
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
