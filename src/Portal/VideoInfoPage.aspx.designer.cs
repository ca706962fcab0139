namespace belnonex {
    
    
    public partial class VideoInfoPage {
        
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Portal.Controls.TopBar Top1;
        protected global::Portal.Controls.LeftMenu Neiyeleft1;
        protected global::Portal.Controls.floolBar FloolBar1;
    }
}
