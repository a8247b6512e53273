// Stand-in for FreeTextBox, a third-party rich-text editor control that no registry serves:
// a multi-line text box whose Text holds the HTML.
using System.Web.UI.WebControls;

namespace FreeTextBoxControls
{
    public class FreeTextBox : TextBox
    {
        public FreeTextBox()
        {
            TextMode = TextBoxMode.MultiLine;
        }
    }
}
