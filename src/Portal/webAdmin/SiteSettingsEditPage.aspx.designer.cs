namespace Portal.webAdmin {
    
    
    public partial class SiteSettingsEditPage {
        
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Portal.Controls.webadminLeft WebAdminLeft1;
        protected global::System.Web.UI.WebControls.TextBox SponsorTextBox;
        protected global::System.Web.UI.WebControls.TextBox CopyrightTextBox;
        protected global::System.Web.UI.HtmlControls.HtmlInputText cn_date;
        protected global::System.Web.UI.WebControls.Button UpdateButton;
    }
}
