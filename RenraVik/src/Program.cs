using System;
using System.Windows.Forms;

namespace JaldeDor
{
    static class Program
    {
        /// <summary>
        /// RenraVik: the strategy script editor with the Modbus and CJ/T188 driver wizards.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmRenraVik());
        }
    }
}
