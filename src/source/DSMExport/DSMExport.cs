using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;

using CamBam;
using CamBam.CAD;
using CamBam.UI;
using CamBam.Geom;

namespace DSMExport
{
	/// <summary>
	/// Menu entry and launcher for the point-curve export dialog; it holds no state of its own.
	/// </summary>
	public class DSMExport
	{
        public DSMExport()
		{
		}

		/// <summary>
		/// Adds a single "DSM Export" item to the CamBam plugins menu and wires it to
		/// DSMExport_Click.
		/// </summary>
		public static void InitPlugin(CamBamUI ui)
		{
			System.Windows.Forms.ToolStripMenuItem mnu = new System.Windows.Forms.ToolStripMenuItem();
			mnu.Text = "DSM Export";
			mnu.Click += new System.EventHandler(DSMExport_Click);
			ui.Menus.mnuPlugins.DropDownItems.Add(mnu);
		}


		/// <summary>
		/// Exports the current selection. An empty selection shows a warning and no dialog opens.
		/// </summary>
		public static void DSMExport_Click(object source, EventArgs ev)
        {
            ICADView v = CamBamUI.MainUI.ActiveView;
            object[] objects = v.SelectedEntities;

            bool error = false;

            if (objects.Length < 1)
            {
                MessageBox.Show(CamBam.Util.TextTranslation.Translate("You must select at least one Line or Polyline."), CamBam.Util.TextTranslation.Translate("Warning..."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                error = true;
            }

            if (error == false)
            {
                DSMExportUI dsmControl = new DSMExportUI(objects);
                dsmControl.StartPosition = FormStartPosition.Manual;
                // The position saved by the Close button is reused, so the dialog reopens where it
                // was last closed.
                dsmControl.DesktopLocation = new System.Drawing.Point(Params.formXpos, Params.formYpos);
                dsmControl.ShowDialog();
            }
        }
    }

    public partial class DSMExportUI : Form
    {
        /// <summary>
        /// The selection is captured when the dialog opens; selecting other entities while it is
        /// open changes nothing.
        /// </summary>
        private object[] objects;
        private ArrayList polylines;
        private bool debug = false;

        public DSMExportUI(object[] objects)
        {
            InitializeComponent();
            this.objects = objects;
            setData();
        }

        /// <summary>
        /// Copies the static Params into the controls, so a reopened dialog shows the last
        /// settings.
        /// </summary>
        public void setData()
        {
            fileNameTB.Text = Params.filename;
            lineRB.Checked = Params.lines;
            splineRB.Checked = !Params.lines;
            fitCB.Checked = Params.fit;
            // Four decimals in the invariant culture, e.g. 0.1 shows as "0.1000".
            toleranceTB.Text = String.Format(CultureInfo.InvariantCulture, Params.doubleFormat,Params.tolerance);
            threeDRB.Checked = Params.threeD;
            twoDRB.Checked = !Params.threeD;
        }

        /// <summary>
        /// Copies the controls back into Params. The header and data builders read Params, not the
        /// controls.
        /// </summary>
        public void getData()
        {
            Params.filename = fileNameTB.Text;
            Params.fit = fitCB.Checked;
            double tolerance;
            // Without AllowThousands, "0,5" fails to parse, and the previous tolerance is kept
            // silently.
            if (Double.TryParse(toleranceTB.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out tolerance)) Params.tolerance = tolerance;
            Params.lines = lineRB.Checked;
            Params.threeD = threeDRB.Checked;
        }



        /// <summary>
        /// Saves position and settings even when nothing was exported.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            Params.formXpos = this.Left;
            Params.formYpos = this.Top;
            getData();
            this.Close();
        }

        private void DSMExportUI_Load(object sender, EventArgs e)
        {

        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            MessageBox.Show("DSM Export: exports a point-curve file for input into DesignSpark Mechanical\nBy Jane Doe (c) 2023\n" + "Version:" + Params.version);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {

            String myData;

            String fname = fileNameTB.Text;

            // Must run before headerText and dataText, or they would use the settings from the
            // last getData call.
            getData();

            myData = headerText();
            myData = myData + dataText();

            System.IO.TextWriter tw;

            //The rest of the routine will write data to fname
            try
            {
                // FileMode.Create truncates an existing file. Text is written as ASCII.
                tw = new EnglishStreamWriter(System.IO.File.Open(fname, System.IO.FileMode.Create));
                tw.Write(myData);
            }
            catch (Exception)
            {
                // Any exception from opening or writing ends up here, including a blank file name
                // or a locked file.
                MessageBox.Show(CamBam.Util.TextTranslation.Translate("WARNING: File for output not defined"));
                return;
            }


            // Close flushes the buffered text, so the success message comes only after the data is
            // on disk.
            tw.Close();
            tw.Dispose();

            MessageBox.Show(CamBam.Util.TextTranslation.Translate("Data written to file: ") + fname);
        }


        /// <summary>
        /// Key=value lines that describe how the point data should be read.
        /// </summary>
        public String headerText()
        {
            String headerData = "";
            if (Params.threeD == true)
            {
                headerData += "3d=true" + Environment.NewLine;
            }
            else
            {
                headerData += "3d=false" + Environment.NewLine;
            }
            if (Params.lines == true)
            {
                headerData += "Polyline=true" + Environment.NewLine;
            }
            else
            {
                headerData += "Polyline=false" + Environment.NewLine;
                // The fit settings are written only in spline mode; line mode never emits them.
                if (Params.fit == true)
                {
                    headerData += "fit=true" + Environment.NewLine;
                    // Uses the default invariant formatting, not doubleFormat, so 0.1 is written
                    // as "0.1".
                    headerData += "fittol=" + Params.tolerance.ToString(CultureInfo.InvariantCulture) + Environment.NewLine;
                }
                else
                {
                    headerData += "fit=false" + Environment.NewLine;
                }
            }

            if (debug)
            {
                MessageBox.Show("Header:" + Environment.NewLine + headerData);
            }
            return (headerData);
        }

        /// <summary>
        /// One block of point lines per entity, separated by blank lines. Entity types not listed
        /// here are skipped with no output.
        /// </summary>
        public String dataText()
        {
            String dataText = "";

            double x = 0.0;
            double y = 0.0;
            double z = 0.0;
            double x0 = 0.0;
            double y0 = 0.0;
            double z0 = 0.0;

            if (debug)
            {
                MessageBox.Show("Number of selected onjects: " + objects.Length.ToString());
            }
            for (int i = 0; i < objects.Length; i++)
            {
                if (objects[i] is PointList)
                {
                    // Every point is followed by a blank line, so each point forms its own block.
                    for (int j = 0; j < ((PointList)objects[i]).Points.Count; j++)
                    {
                        x = ((PointList)objects[i]).Points.ToArray()[j].X;
                        y = ((PointList)objects[i]).Points.ToArray()[j].Y;
                        z = ((PointList)objects[i]).Points.ToArray()[j].Z;
                        dataText += dataLine(x, y, z);
                        dataText += Environment.NewLine;
                    }
                }
                else if (objects[i] is Line)
                {
                    //Loop thru the 2 points of the line
                    for (int j = 0; j < 2; j++)
                    {
                        x = ((Line)objects[i]).Points.ToArray()[j].X;
                        y = ((Line)objects[i]).Points.ToArray()[j].Y;
                        z = ((Line)objects[i]).Points.ToArray()[j].Z;
                        dataText += dataLine(x, y, z);
                    }
                    // A blank line ends the two-point block.
                    dataText += Environment.NewLine;
                }

                else if (objects[i] is PolyRectangle)
                {
                    //Loop thru the 4 points of the rectangle
                    double Width = ((PolyRectangle)objects[i]).Width;
                    double Height = ((PolyRectangle)objects[i]).Height;

                    // The other corners are offsets from the lower-left corner. Z stays constant,
                    // so the rectangle is flat.
                    x = ((PolyRectangle)objects[i]).LowerLeft.X;
                    y = ((PolyRectangle)objects[i]).LowerLeft.Y;
                    z = ((PolyRectangle)objects[i]).LowerLeft.Z;

                    // Line mode writes one block of five points; the fifth repeats the first to
                    // close the outline.
                    if (Params.lines == true)
                    {
                        dataText += dataLine(x, y, z);
                        dataText += dataLine(x, y + Height, z);
                        dataText += dataLine(x + Width, y + Height, z);
                        dataText += dataLine(x + Width, y, z);
                        dataText += dataLine(x, y, z);
                    }
                    else
                    {
                        // Spline mode writes each side as a separate two-point block, e.g.
                        // (0,0)-(0,H), then (0,H)-(W,H).
                        dataText += dataLine(x, y, z);
                        dataText += dataLine(x, y + Height, z);
                        dataText += Environment.NewLine;
                        dataText += dataLine(x, y + Height, z);
                        dataText += dataLine(x + Width, y + Height, z);
                        dataText += Environment.NewLine;
                        dataText += dataLine(x + Width, y + Height, z);
                        dataText += dataLine(x + Width, y, z);
                        dataText += Environment.NewLine;
                        dataText += dataLine(x + Width, y, z);
                        dataText += dataLine(x, y, z);
                    };
                    dataText += Environment.NewLine;
                }
                else if (objects[i] is Polyline)
                {
                    Polyline pl = (Polyline)objects[i];

                    if (Params.lines == true)
                    {
                        // Arcs are flattened to straight segments at the user tolerance, so only
                        // vertices are written.
                        pl = pl.RemoveArcs(Params.tolerance);
                    }

                    if (Params.lines == false)
                    {
                        pl = pl.RemoveArcs(Params.tolerance);
                    }

                    PolylineItemList pilist = pl.Points;
                    for (int j = 0; j < pilist.Count; j++)
                    {
                        // The first vertex is kept so a closed polyline can be written back to its
                        // start.
                        if (j == 0)
                        {
                            x0 = pilist[j].Point.X;
                            y0 = pilist[j].Point.Y;
                            z0 = pilist[j].Point.Z;
                        }
                        x = pilist[j].Point.X;
                        y = pilist[j].Point.Y;
                        z = pilist[j].Point.Z;
                        if (Params.lines == true)
                        {
                            dataText += dataLine(x, y, z);
                        }
                        else
                        {
                            dataText += dataLine(x, y, z);
                        }
                    }
                    if (Params.lines == true)
                    {
                        // Closed is read from the selected entity, not from the flattened copy.
                        if (((Polyline)objects[i]).Closed == true)
                        {
                            dataText += dataLine(x0, y0, z0);
                        }
                        else
                        {
                            dataText += dataLine(x, y, z);
                        }
                        dataText += Environment.NewLine;
                    }
                    else
                    {
                        if (((Polyline)objects[i]).Closed == true)
                        {
                            dataText += dataLine(x0, y0, z0);
                        }
                        else
                        {
                            dataText += dataLine(x, y, z);
                        }
                        dataText += Environment.NewLine;
                    }
                }
                else if (objects[i] is Arc)
                {
                    //We need to convert the arc to polyline format.

                    Polyline pl = ((Arc)objects[i]).ToPolyline();


                    if (Params.lines == true)
                    {
                        pl = pl.RemoveArcs(Params.tolerance);
                    }
                    else
                    {
                        // Spline mode flattens with ten times the tolerance, so fewer points are
                        // written; with the default 0.1 the value is 1.0.
                        pl = pl.RemoveArcs(Params.tolerance * 10);
                    }

                    PolylineItemList pilist = pl.Points;
                    for (int j = 0; j < pilist.Count; j++)
                    {
                        x = pilist[j].Point.X;
                        y = pilist[j].Point.Y;
                        z = pilist[j].Point.Z;
                        dataText += dataLine(x, y, z);
                    }
                    dataText += Environment.NewLine;
                }
                else if (objects[i] is Circle)
                {
                    //We need to convert the circle to polyline format.

                    Polyline pl = ((Circle)objects[i]).ToPolyline();


                    if (Params.lines == true)
                    {
                        pl = pl.RemoveArcs(Params.tolerance);
                    }
                    else
                    {
                        pl = pl.RemoveArcs(Params.tolerance * 10);
                    }

                    PolylineItemList pilist = pl.Points;
                    for (int j = 0; j < pilist.Count; j++)
                    {
                        if (j == 0)
                        {
                            x0 = pilist[j].Point.X;
                            y0 = pilist[j].Point.Y;
                            z0 = pilist[j].Point.Z;
                        }


                        x = pilist[j].Point.X;
                        y = pilist[j].Point.Y;
                        z = pilist[j].Point.Z;
                        dataText += dataLine(x, y, z);
                    }
                    // A circle is always closed by repeating its first point.
                    dataText += dataLine(x0, y0, z0);
                    dataText += Environment.NewLine;
                }
                else if (objects[i] is Spline)
                {
                    //Two cases: line or spline output

                    if (Params.lines == true)
                    {

                        // Flattened at the user tolerance, then any remaining arcs are removed
                        // with the same value.
                        Polyline pl = ((Spline)objects[i]).ToPolyline(Params.tolerance);


                        pl = pl.RemoveArcs(Params.tolerance);


                        PolylineItemList pilist = pl.Points;

                        // This assumes the flattened spline has at least one point.
                        x0 = pilist[0].Point.X;
                        y0 = pilist[0].Point.Y;
                        z0 = pilist[0].Point.Z;
                        for (int j = 0; j < pilist.Count; j++)
                        {
                            x = pilist[j].Point.X;
                            y = pilist[j].Point.Y;
                            z = pilist[j].Point.Z;
                            dataText += dataLine(x, y, z);
                        }
                        if (pl.Closed == true)
                        {
                            dataText += dataLine(x0, y0, z0);
                        }
                        dataText += Environment.NewLine;

                    }
                    else
                    {
                        Point3FArray cpts = ((Spline)objects[i]).ControlPoints;

                        // Only every third control point is written, e.g. of seven control points,
                        // indices 0, 3 and 6.
                        for (int j = 0; j < cpts.Count; j = j + 3)
                        {

                            if (j == 0)
                            {
                                x0 = cpts[j].X;
                                y0 = cpts[j].Y;
                                z0 = cpts[j].Z;
                            }

                            x = cpts[j].X;
                            y = cpts[j].Y;
                            z = cpts[j].Z;
                            dataText += dataLine(x, y, z);
                        }
                        dataText += Environment.NewLine;
                    }
                }
            }
            return (dataText);
        }

        public String dataLine(double Xp, double Yp, double Zp)
        {
            String line = "";
            if (Params.threeD == true)
            {
                // The column order is Z, X, Y. For example, point (1,2,3) becomes "3.0000 1.0000
                // 2.0000".
                line += String.Format(CultureInfo.InvariantCulture, Params.doubleFormat, Zp) + " " + String.Format(CultureInfo.InvariantCulture, Params.doubleFormat, Xp) + " " + String.Format(CultureInfo.InvariantCulture, Params.doubleFormat, Yp) + Environment.NewLine;
            }
            else
            {
                // 2D output writes a literal 0 in the first column and drops Z. For example,
                // (1,2,3) becomes "0 1.0000 2.0000".
                line += "0 " + String.Format(CultureInfo.InvariantCulture, Params.doubleFormat, Xp) + " " + String.Format(CultureInfo.InvariantCulture, Params.doubleFormat, Yp) + Environment.NewLine;
            }
            return (line);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            //Open a File Dialog box to let the user choose an output file

            SaveFileDialog SFD = new SaveFileDialog();
            // The filter shows only .txt files. The chosen name is stored in Params at once, even
            // if the dialog is later closed without saving.
            SFD.Filter = CamBam.Util.TextTranslation.Translate("DSM point file File") + "|*" + ".txt";
            SFD.Title = CamBam.Util.TextTranslation.Translate("Select a  File");
            if (SFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fileNameTB.Text = SFD.FileName;
                Params.filename = fileNameTB.Text;
            }

        }


        /// <summary>
        /// A StreamWriter that writes ASCII and formats numbers with the invariant culture
        /// regardless of the system locale.
        /// </summary>
        public class EnglishStreamWriter : StreamWriter
        {
            public EnglishStreamWriter(Stream path)
                : base(path, System.Text.Encoding.ASCII)
            {
                // This changes the culture of the calling thread, and the change lasts after the
                // writer is closed.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            }
            /// <summary>
            /// Makes Write overloads for numbers use "." as the decimal separator.
            /// </summary>
            public override System.IFormatProvider FormatProvider
            {
                get { return System.Globalization.CultureInfo.InvariantCulture; }
            }
        }
    }
}
