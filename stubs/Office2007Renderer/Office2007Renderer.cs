// Stand-in for the Office2007Renderer library (an Office 2007 look for menus and tool strips):
// a plain renderer, the system's professional tool strip renderer unchanged.
using System.Windows.Forms;

namespace Office2007Renderer
{
    public class Office2007Renderer : ToolStripProfessionalRenderer
    {
    }
}
