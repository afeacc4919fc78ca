/*
 * Starts the program by running Form1 as the main window until that window closes.
 */
using System;
using System.Windows.Forms;

namespace ConfigApp
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
