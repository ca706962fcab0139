namespace Portal.webAdmin
{
    public partial class webadminUpda
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Portal.Controls.webadminLeft WebAdminLeft1;

        protected global::System.Web.UI.WebControls.TextBox titlename;

        protected global::System.Web.UI.HtmlControls.HtmlInputText cn_date;

        protected global::System.Web.UI.WebControls.Label lbaddess;

        protected global::System.Web.UI.WebControls.TextBox txtaddess;

        protected global::System.Web.UI.WebControls.TextBox zuozeName;

        protected global::System.Web.UI.WebControls.FileUpload fuFile;

        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;

        protected global::System.Web.UI.WebControls.CheckBox ckbutisok;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::Portal.Controls.EditorControl ContentEditor;

        protected global::System.Web.UI.WebControls.Button btAdd;
    }
}
