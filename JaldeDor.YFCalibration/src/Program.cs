/*
 * Configures WinForms styling and text rendering first, since both must precede any window, then
 * blocks while running a new frmMain.
 */
using System;
using System.Windows.Forms;

namespace JaldeDor
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
