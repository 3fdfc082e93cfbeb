/*
 * Entry point that runs the persons list window FIOForm on an STA UI thread.
 */
using System;
using System.Windows.Forms;

namespace FillForm
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FIOForm());
        }
    }
}
