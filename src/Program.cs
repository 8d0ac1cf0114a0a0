using System;
using System.Windows.Forms;

namespace DL4c
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. The command line is handed to the form,
        /// which opens args[0] as a report.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new FormDL4c(args));
        }
    }
}
