using System;
using System.Windows.Forms;

namespace SPSiteStorageInformation
{
    /// <summary>
    /// Starts the program on its main form.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FormMain());
        }
    }
}
