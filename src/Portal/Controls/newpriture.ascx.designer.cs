namespace Portal.Controls {
    
    
    public partial class newpriture {
        
        protected global::System.Web.UI.WebControls.Repeater rptImgs;
    }
}
