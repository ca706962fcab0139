namespace Portal.webAdmin
{
    public partial class ReplyEditPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Portal.Controls.webadminLeft WebAdminLeft1;

        protected global::System.Web.UI.WebControls.TextBox TitleBox;

        protected global::System.Web.UI.HtmlControls.HtmlInputText cn_date;

        protected global::System.Web.UI.WebControls.TextBox ReplierBox;

        protected global::System.Web.UI.WebControls.TextBox TextBox1;

        protected global::System.Web.UI.WebControls.TextBox TextBox2;

        protected global::System.Web.UI.WebControls.Button btAdd;
    }
}
