/*
 * Checks the text Save builds, without opening the dialog: each test builds a DSMExportUI straight
 * from entities and compares its headerText or dataText with exact strings. The tests share the
 * constructor in JobTests, so Params starts in 3D with tolerance 0.1 under a comma-decimal
 * culture.
 */
using System;
using System.Linq;
using CamBam.CAD;
using CamBam.Geom;
using Xunit;

namespace DSMExport.Tests
{
    // The rules that Save rests on: the header, a point's line, and each entity kind in straight-line and spline output.
    public partial class DSMExportTests
    {
        private static string Export(bool lines, params object[] entities)
        {
            Params.lines = lines;
            // Only Params.lines is set here; threeD, fit and tolerance stay as the test left them.
            return new DSMExportUI(entities).dataText();
        }

        private static Point3F P(double x, double y)
        {
            return new Point3F(x, y, 0);
        }

        /// <summary>
        /// Polyline=true ends the header; otherwise a fit line follows, and fittol (the tolerance,
        /// 0.1) appears only when fit is on.
        /// </summary>
        [Theory]
        [InlineData(true, true, true, "3d=true\nPolyline=true\n")]
        [InlineData(false, false, false, "3d=false\nPolyline=false\nfit=false\n")]
        [InlineData(true, false, true, "3d=true\nPolyline=false\nfit=true\nfittol=0.1\n")]
        public void HeaderNamesDimensionsOutputAndFitWithItsToleranceOnlyForSplines(bool threeD, bool lines, bool fit, string header)
        {
            Params.threeD = threeD;
            Params.lines = lines;
            Params.fit = fit;
            Assert.Equal(header, new DSMExportUI(new object[0]).headerText());
        }

        [Fact]
        public void PointIsZXYIn3DAnd0XYIn2DToFourDecimals()
        {
            PointList points = new PointList(new Point3F(1.5, -2, 3.25), new Point3F(0.00004, 7, 0));
            // In 3D a point is written Z, X, Y. Each PointList point is its own curve ending in a
            // blank line, and 0.00004 rounds to 0.0000.
            Assert.Equal("3.2500 1.5000 -2.0000\n\n0.0000 0.0000 7.0000\n\n", Export(true, points));
            Params.threeD = false;
            Assert.Equal("0 1.5000 -2.0000\n\n0 0.0000 7.0000\n\n", Export(true, points));
        }

        [Fact]
        public void RectangleIsOneClosedRunForLinesAndFourCurvesForSplines()
        {
            PolyRectangle rectangle = new PolyRectangle(P(1, 2), 3, 4);
            Params.threeD = false;
            // The corner is (1,2), with width 3 and height 4: the run goes up the left side first
            // and comes back to (1,2).
            Assert.Equal("0 1.0000 2.0000\n0 1.0000 6.0000\n0 4.0000 6.0000\n0 4.0000 2.0000\n0 1.0000 2.0000\n\n", Export(true, rectangle));
            Assert.Equal("0 1.0000 2.0000\n0 1.0000 6.0000\n\n0 1.0000 6.0000\n0 4.0000 6.0000\n\n0 4.0000 6.0000\n0 4.0000 2.0000\n\n0 4.0000 2.0000\n0 1.0000 2.0000\n\n", Export(false, rectangle));
        }

        [Fact]
        public void ClosedPolylineEndsOnItsFirstPointAndOpenOneRepeatsItsLast()
        {
            PolylineItem[] items = { new PolylineItem(P(0, 0), 0), new PolylineItem(P(1, 0), 0), new PolylineItem(P(1, 1), 0) };
            Params.threeD = false;
            foreach (bool lines in new[] { true, false })
            {
                // Both modes give the same text: the open polyline repeats (1,1), and the closed
                // one ends on (0,0).
                Assert.Equal("0 0.0000 0.0000\n0 1.0000 0.0000\n0 1.0000 1.0000\n0 1.0000 1.0000\n\n0 0.0000 0.0000\n0 1.0000 0.0000\n0 1.0000 1.0000\n0 0.0000 0.0000\n\n",
                    Export(lines, new Polyline(false, items), new Polyline(true, items)));
            }
        }

        [Fact]
        public void ArcAndCircleAreFlattenedWithTenTimesTheToleranceForSplines()
        {
            object[] arcAndCircle = { new Arc(P(0, 0), 10, 0, 90), new Circle(P(0, 0), 10) };
            string splines = Export(false, arcAndCircle);
            Params.tolerance = 1;
            // Spline output at tolerance 0.1 matches straight-line output at tolerance 1, so arcs
            // and circles are flattened with ten times the tolerance.
            Assert.Equal(Export(true, arcAndCircle), splines);
            Params.tolerance = 0.1;
            string lines = Export(true, arcAndCircle);
            Assert.True(lines.Length > splines.Length);
            string[] curves = lines.Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries);
            // In Z X Y order: the arc runs from (10,0) to (0,10), and the circle starts and ends
            // at (10,0).
            Assert.StartsWith("0.0000 10.0000 0.0000\n", curves[0]);
            Assert.EndsWith("0.0000 0.0000 10.0000", curves[0]);
            Assert.StartsWith("0.0000 10.0000 0.0000\n", curves[1]);
            Assert.EndsWith("0.0000 10.0000 0.0000", curves[1]);
        }

        [Fact]
        public void SplineFollowsTheFlattenedCurveForLinesAndEveryThirdControlPointForSplines()
        {
            Spline open = new Spline(false, P(0, 0), P(1, 2), P(3, 2), P(4, 0), P(5, -2), P(7, -2), P(8, 0));
            Spline closed = new Spline(true, P(0, 0), P(1, 1), P(2, 1), P(3, 0), P(2, -1), P(1, -1));
            Params.threeD = false;
            // Spline output keeps only the on-curve control points: 0, 3 and 6 for the open
            // spline, and 0 and 3 for the closed one, whose first point isn't repeated at the end.
            Assert.Equal("0 0.0000 0.0000\n0 4.0000 0.0000\n0 8.0000 0.0000\n\n0 0.0000 0.0000\n0 3.0000 0.0000\n\n", Export(false, open, closed));
            string[] curves = Export(true, open, closed).Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries);
            string[] onOpen = curves[0].Split('\n'), onClosed = curves[1].Split('\n');
            Assert.True(onOpen.Length > 3 && onClosed.Length > 3);
            // Points inside the open spline's spans have Y away from zero, because the handles sit
            // at Y 2 and then -2, so the lines ending in Y 0 are just the three on-curve points.
            Assert.Equal(new[] { "0 0.0000 0.0000", "0 4.0000 0.0000", "0 8.0000 0.0000" }, onOpen.Where(line => line.EndsWith(" 0.0000")).ToArray());
            Assert.Equal(new[] { "0 0.0000 0.0000", "0 0.0000 0.0000" }, new[] { onClosed.First(), onClosed.Last() });
            Assert.Contains("0 3.0000 0.0000", onClosed);
        }
    }
}
