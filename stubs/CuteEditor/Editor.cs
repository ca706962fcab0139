// Stand-in for the commercial CuteEditor rich-text editor: a multi-line text box with Text.
using System.Web.UI.WebControls;

namespace CuteEditor
{
    public class Editor : TextBox
    {
        public Editor()
        {
            TextMode = TextBoxMode.MultiLine;
        }
    }
}
