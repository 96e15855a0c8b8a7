/*
 * Starts the Windows Forms application: it enables visual styles and then runs MainApp;
 * command-line arguments are ignored.
 */
using System;
using System.Windows.Forms;

namespace LORVILORComputeDistort
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainApp());
        }
    }
}
