// Stand-in for CamBam's main window and its view (CamBam.UI): CamBam, the host program, can't be had here.
// Just enough of it for the DSM Export plug-in to load into its Plugins menu, read the selection and open its dialog.
using System.Linq;
using System.Windows.Forms;
using CamBam.CAD;

namespace CamBam.UI
{
    public interface ICADView
    {
        CADFile CADFile { get; }
        object[] SelectedEntities { get; }
    }

    // The drawing shown as a list of its entities, in drawing order; Ctrl or Shift selects several.
    public class CADView : ListBox, ICADView
    {
        public CADView(CADFile file)
        {
            CADFile = file;
            Dock = DockStyle.Fill;
            SelectionMode = SelectionMode.MultiExtended;
            FormattingEnabled = true;
            Format += (sender, e) => e.Value = e.ListItem.GetType().Name;
        }

        public CADFile CADFile { get; private set; }

        public object[] SelectedEntities
        {
            get { return SelectedItems.Cast<object>().ToArray(); }
        }

        protected override void OnCreateControl()
        {
            Items.AddRange(CADFile.Entities.ToArray());
            base.OnCreateControl();
        }
    }

    public class CamBamMenus : MenuStrip
    {
        public ToolStripMenuItem mnuPlugins = new ToolStripMenuItem("Plugins");

        public CamBamMenus()
        {
            Items.Add(mnuPlugins);
        }
    }

    public class CamBamUI : Form
    {
        public static CamBamUI MainUI;
        public CamBamMenus Menus = new CamBamMenus();
        public ICADView ActiveView = new CADView(new CADFile());

        public CamBamUI()
        {
            MainUI = this;
            Text = "CamBam";
            Controls.Add((Control)ActiveView);
            Controls.Add(Menus);
            MainMenuStrip = Menus;
        }
    }
}
