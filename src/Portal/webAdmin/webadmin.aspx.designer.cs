namespace Portal.webAdmin {
    
    
    public partial class webadmin {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Portal.Controls.webadminLeft WebAdminLeft1;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.Repeater rpt;
        protected global::System.Web.UI.WebControls.LinkButton btAdd;
        protected global::Portal.Controls.PageControl PageControl1;
        protected global::System.Web.UI.WebControls.Repeater fzsptype;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;
        protected global::System.Web.UI.WebControls.Repeater ztpfType;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.HiddenField hfId;
        protected global::System.Web.UI.WebControls.LinkButton lbDel;
        protected global::System.Web.UI.WebControls.LinkButton DEL;
        protected global::System.Web.UI.WebControls.LinkButton DEL1;
    }
}
