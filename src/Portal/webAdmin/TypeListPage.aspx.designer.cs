namespace Portal.webAdmin {
    
    
    public partial class TypeListPage {
        
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater Repeater2;
        protected global::System.Web.UI.WebControls.Repeater rpt;
        protected global::Portal.Controls.PageControl PageControl1;
        protected global::System.Web.UI.WebControls.HiddenField hfId;
        protected global::System.Web.UI.WebControls.LinkButton lbDel;
    }
}
