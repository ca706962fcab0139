/*
 * Wraps a CuteEditor editor in a user control and exposes its content through the EditorText
 * property to pages that host it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Portal.Controls
{
    public partial class EditorControl : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public string EditorText
        {
            get
            {
                // Whitespace is trimmed on read, so text set with surrounding spaces comes back
                // shorter.
                return Editor1.Text.Trim();
            }
            set
            {
                Editor1.Text = value;
            }
        }
    }
}
