// Stand-in for the main window (iNotepad.Forms.frmMain) while frmMain*.cs stay out of the build:
// only what the document windows and WindowFactory call (an MDI form holding the dock panel).
// Delete this file when frmMain*.cs come into the build.
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace iNotepad.Forms
{
    public class frmMain : Form
    {
        private DockPanel dkpClient;

        public frmMain()
        {
            this.IsMdiContainer = true;
            this.dkpClient = new DockPanel();
            this.dkpClient.Dock = DockStyle.Fill;
            this.dkpClient.DocumentStyle = DocumentStyle.DockingMdi;
            this.Controls.Add(this.dkpClient);
        }

        public DockPanel MainPanel
        {
            get { return this.dkpClient; }
        }

        public void SetReadOnlyState()
        {
        }
    }
}
