namespace Portal.Controls {
    
    
    public partial class TopBar {
        
        protected global::System.Web.UI.WebControls.Repeater menudt;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl weather;
        protected global::System.Web.UI.WebControls.TextBox SearchTextBox;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
