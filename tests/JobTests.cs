/*
 * Drives the plug-in through its UI the way a person would. Each test gets a new CamBamUI holding
 * one Line from (1,2,3) to (4,5,6), with the plug-in loaded into it. The constructor also resets
 * Params, which is static and would otherwise carry one test's settings into the next. Select
 * shows the window and picks entities, Modal.Run clicks the plug-in's menu item and answers the
 * dialog and message boxes it opens, and Find and Click reach the dialog's controls by name. Tests
 * run one at a time because they share Params, the current culture and one temp file.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CamBam.CAD;
using CamBam.Geom;
using CamBam.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DSMExport.Tests
{
    // The plug-in's jobs, as CamBam and a person drive it: loaded into the stand-in CamBam window, opened from its menu.
    public partial class DSMExportTests : IDisposable
    {
        private readonly CamBamUI ui = new CamBamUI();
        /// <summary>
        /// A fixed path in the temp folder, deleted before and after each test so that a
        /// File.Exists check sees only this test's writes.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "dsm-export-test.txt");
        /// <summary>
        /// Kept so that Dispose can put back the culture the constructor replaces.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        public DSMExportTests()
        {
            Params.filename = "";
            Params.threeD = true;
            Params.lines = false;
            Params.fit = false;
            Params.tolerance = 0.1;
            Params.formXpos = 100;
            Params.formYpos = 100;
            // A locale that writes decimal commas: the file and the dialog keep decimal points in it.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            File.Delete(file);
            ui.ActiveView.CADFile.Entities.Add(new Line(new Point3F(1, 2, 3), new Point3F(4, 5, 6)));
            // Runs after the Line is added; the menu item it adds is the only entry under Plugins.
            DSMExport.InitPlugin(ui);
        }

        public void Dispose()
        {
            ui.Dispose();
            CultureInfo.CurrentCulture = culture;
            File.Delete(file);
        }

        // Shows the drawing, selects the entities at those places and gives the plug-in's menu item.
        private ToolStripItem Select(params int[] selected)
        {
            // Showing the window creates the list control, whose OnCreateControl fills it from the
            // entities; before that, index 0 doesn't exist.
            ui.Show();
            foreach (int i in selected)
            {
                ((ListBox)ui.ActiveView).SetSelected(i, true);
            }
            return ui.Menus.mnuPlugins.DropDownItems[0];
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; Single fails the test if the name matches no control
            // or several.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static Action Click(Form form, string button)
        {
            // Returns the click without performing it, so Modal.Run can perform it while its timer
            // watches for the forms the click opens.
            return Find<Button>(form, button).PerformClick;
        }

        [Fact]
        public void LoadAddsDsmExportToThePluginsMenu()
        {
            Assert.Equal(new[] { "DSM Export" }, ui.Menus.mnuPlugins.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
        }

        [Fact]
        public void OpenWithNothingSelectedWarnsAndOpensNoDialog()
        {
            // No steps are given, so a dialog opening would fail the run; the single recorded
            // message box is the whole result.
            Assert.Equal(new[] { "You must select at least one Line or Polyline." }, Modal.Run(Select().PerformClick));
        }

        [Fact]
        public void OpenShowsTheDialogAtTheRememberedPlaceFilledFromParams()
        {
            Params.formXpos = 150;
            Params.formYpos = 120;
            Params.filename = file;
            Params.lines = true;
            Params.fit = true;
            Params.tolerance = 0.25;
            Params.threeD = false;
            Form dialog = null;
            Modal.Run(Select(0).PerformClick, form => { dialog = form; form.Close(); });
            Assert.Equal(new Point(150, 120), dialog.Location);
            Assert.Equal(file, Find<TextBox>(dialog, "fileNameTB").Text);
            // 0.25 is shown with four decimals and a decimal point, even though the constructor
            // set a comma-decimal culture.
            Assert.Equal("0.2500", Find<TextBox>(dialog, "toleranceTB").Text);
            Assert.True(Find<RadioButton>(dialog, "lineRB").Checked && Find<CheckBox>(dialog, "fitCB").Checked && Find<RadioButton>(dialog, "twoDRB").Checked);
            Assert.False(Find<RadioButton>(dialog, "splineRB").Checked || Find<RadioButton>(dialog, "threeDRB").Checked);
        }

        [Fact]
        public void SaveWarnsWithoutAFileNameAndWritesTheSelection()
        {
            Params.lines = true;
            Params.threeD = false;
            string[] said = null;
            bool written = true;
            Modal.Run(Select(0).PerformClick, dialog =>
            {
                // An empty tolerance is not stored in Params: after two saves the assertion below
                // still finds the constructor's 0.1.
                Find<TextBox>(dialog, "toleranceTB").Text = "";
                // The outer timer is stopped while this step runs, so this nested Run alone
                // answers the message box the save opens; the file name is still empty here.
                said = Modal.Run(Click(dialog, "saveButton")).ToArray();
                written = File.Exists(file);
                Find<TextBox>(dialog, "fileNameTB").Text = file;
                said = said.Concat(Modal.Run(Click(dialog, "saveButton"))).ToArray();
                Click(dialog, "closeButton")();
            });
            Assert.Equal(new[] { "WARNING: File for output not defined", "Data written to file: " + file }, said);
            Assert.False(written);
            Assert.Equal(0.1, Params.tolerance);
            // 2D with straight lines: each point is written as 0 followed by X and Y, so the Z
            // values 3 and 6 are dropped, and no fit line follows Polyline=true.
            Assert.Equal("3d=false\nPolyline=true\n0 1.0000 2.0000\n0 4.0000 5.0000\n\n", File.ReadAllText(file));
        }

        [Fact]
        public void BrowsePutsTheChosenFileInTheFileBoxAndParams()
        {
            Form dialog = null;
            Modal.Run(Select(0).PerformClick, form =>
            {
                dialog = form;
                Modal.Run(Click(form, "browseButton"), saveAs =>
                {
                    // Fills in the save dialog's file name box, its only drop-down-style combo
                    // box, then presses its Save button.
                    ComboBox fileName = saveAs.Controls.OfType<ComboBox>().Single(box => box.DropDownStyle == ComboBoxStyle.DropDown);
                    fileName.Text = file;
                    saveAs.Controls.OfType<Button>().Single(button => button.Text == "Save").PerformClick();
                });
                form.Close();
            });
            Assert.Equal(file, Find<TextBox>(dialog, "fileNameTB").Text);
            // The dialog was shut with Close rather than its Close button, so the file name in
            // Params comes from Browse itself.
            Assert.Equal(file, Params.filename);
        }

        [Fact]
        public void AboutShowsNameAuthorAndVersion()
        {
            string[] said = null;
            Modal.Run(Select(0).PerformClick, dialog => { said = Modal.Run(Click(dialog, "aboutButton")).ToArray(); dialog.Close(); });
            // Name, author and version come in a single message box, one per line.
            Assert.Equal(new[] { "DSM Export: exports a point-curve file for input into DesignSpark Mechanical\nBy Jane Doe (c) 2023\nVersion:1.1" }, said);
        }

        [Fact]
        public void CloseKeepsTheSettingsAndPlaceForTheNextOpening()
        {
            Form reopened = null;
            Modal.Run(Select(0).PerformClick, dialog =>
            {
                Find<TextBox>(dialog, "fileNameTB").Text = file;
                Find<RadioButton>(dialog, "lineRB").Checked = true;
                Find<CheckBox>(dialog, "fitCB").Checked = true;
                // Typed with a decimal point under the comma-decimal culture, and read back below
                // as 0.5.
                Find<TextBox>(dialog, "toleranceTB").Text = "0.5";
                Find<RadioButton>(dialog, "twoDRB").Checked = true;
                dialog.Location = new Point(230, 170);
                Click(dialog, "closeButton")();
            });
            // The values are boxed, so 0.5 compares as a double and the positions compare as ints.
            Assert.Equal(new object[] { file, true, true, 0.5, false, 230, 170 }, new object[] { Params.filename, Params.lines, Params.fit, Params.tolerance, Params.threeD, Params.formXpos, Params.formYpos });
            // A second opening reads the place and the settings back from Params.
            Modal.Run(Select(0).PerformClick, form => { reopened = form; form.Close(); });
            Assert.Equal(new Point(230, 170), reopened.Location);
            Assert.Equal("0.5000", Find<TextBox>(reopened, "toleranceTB").Text);
            Assert.True(Find<RadioButton>(reopened, "lineRB").Checked && Find<RadioButton>(reopened, "twoDRB").Checked);
        }
    }
}
