/*
 * Declares the controls of an admin form beside the webadminLeft menu: a text box, a date input, a
 * file upload and an add button. Page_Load is empty, so loading the page runs no code here.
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

namespace Portal.webAdmin
{
    public class webWzszListAdd : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected webadminLeft WebAdminLeft1;
        protected TextBox TextBox1;
        protected HtmlInputText cn_date;
        protected FileUpload FileUpload1;
        protected Button btAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
         
        }
    }
}
