using System;

namespace DSMExport
{
    /// <summary>
    /// The fields are static, so values set in one dialog are what the next opening of the dialog
    /// shows.
    /// </summary>
    class Params
    {
        public Params()
        {
        }

        public static String version = "1.1";

        public static int formXpos = 100;
        public static int formYpos = 100;

        public static String filename = "";

        public static Boolean threeD = true; // true for 3D
        public static Boolean lines = false; //True for line, false for spline
        public static Boolean fit = false; //True to fit points


        public static double tolerance = 0.1;



        public static string intFormat = "{0:0}";
        public static string doubleFormat = "{0:0.0000}";
    }
}
