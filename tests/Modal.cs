/*
 * Run performs a click that opens modal forms, and a timer ticking inside their modal loop handles
 * each new form: a message box has its text recorded and is closed, and any other form goes to the
 * next step in order. Forms already open before the call are never touched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DSMExport.Tests
{
    // Answers the modal forms that a click opens. A WinForms timer ticks inside their modal loop: a message box
    // (Mono's MessageBoxForm) is recorded and closed, any other new form is handed to the next step.
    static class Modal
    {
        public static List<string> Run(Action click, params Action<Form>[] steps)
        {
            List<string> said = new List<string>();
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Exception failure = null;
            int next = 0;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !seen.Contains(f));
                if (top == null)
                {
                    return;
                }
                seen.Add(top);
                // Stopped while a form is handled, so a nested Run inside a step doesn't compete
                // with this timer.
                timer.Stop();
                try
                {
                    if (top.GetType().Name == "MessageBoxForm")
                    {
                        said.Add((string)top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(top));
                        top.Close();
                    }
                    else
                    {
                        // A step must close its form, or the click never returns; a form with no
                        // step left throws here and is caught below.
                        steps[next++](top);
                    }
                }
                catch (Exception ex)
                {
                    // Keeps only the first failure and closes the form so the modal loop ends and
                    // the click returns; the failure is rethrown after that.
                    failure = failure ?? ex;
                    top.Close();
                }
                timer.Start();
            };
            timer.Start();
            try
            {
                click();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
            {
                throw new Exception("A step failed on a modal form", failure);
            }
            return said;
        }
    }
}
