namespace Portal.Controls {
    
    
    public partial class EditorControl {
        
        protected global::CuteEditor.Editor Editor1;
    }
}
