// Does CamBam's part at start-up: opens the stand-in CamBam window on a drawing with one entity of each kind
// the plug-in exports, loads the plug-in as CamBam does, and runs the window.
using System;
using System.Windows.Forms;
using CamBam.CAD;
using CamBam.Geom;
using CamBam.UI;

namespace Example
{
    static class Program
    {
        /// <summary>
        /// WinForms dialogs such as the file dialog need a single-threaded apartment on the UI
        /// thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            CamBamUI ui = new CamBamUI();
            // The entities go in before the window is created, because the view copies the list
            // into itself only when its control is created; anything added later would not be
            // shown.
            ui.ActiveView.CADFile.Entities.AddRange(new object[]
            {
                new PointList(new Point3F(0, 0, 0), new Point3F(5, 5, 1)),
                new Line(new Point3F(0, 0, 0), new Point3F(10, 20, 5)),
                new PolyRectangle(new Point3F(-5, -5, 0), 30, 15),
                new Polyline(false, new PolylineItem(new Point3F(0, 0, 0), 0), new PolylineItem(new Point3F(10, 0, 0), 1), new PolylineItem(new Point3F(10, 10, 0), 0)),
                new Polyline(true, new PolylineItem(new Point3F(0, 0, 2), 0), new PolylineItem(new Point3F(8, 0, 2), 0), new PolylineItem(new Point3F(4, 6, 2), 0)),
                new Arc(new Point3F(0, 0, 0), 10, 0, 90),
                new Circle(new Point3F(20, 20, 0), 5),
                new Spline(false, new Point3F(0, 0, 0), new Point3F(2, 4, 0), new Point3F(6, 4, 0), new Point3F(8, 0, 0), new Point3F(10, -4, 0), new Point3F(14, -4, 0), new Point3F(16, 0, 0)),
            });
            // The drawing must be filled before the plug-in loads. Run returns only when the
            // window is closed.
            DSMExport.DSMExport.InitPlugin(ui);
            Application.Run(ui);
        }
    }
}
