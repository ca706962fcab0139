namespace Portal.webAdmin
{
    public partial class webWzszList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Portal.Controls.webadminLeft WebAdminLeft1;

        protected global::System.Web.UI.WebControls.Repeater mumen;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.Repeater dibuMenu;

        protected global::System.Web.UI.WebControls.LinkButton btAdd;

        protected global::System.Web.UI.WebControls.Repeater bqinfo;

        protected global::System.Web.UI.WebControls.HiddenField HiddenId;

        protected global::System.Web.UI.WebControls.LinkButton lbDel;

        protected global::System.Web.UI.WebControls.LinkButton deleMen;
    }
}
