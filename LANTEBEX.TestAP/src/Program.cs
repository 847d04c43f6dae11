using System;
using System.Windows.Forms;

namespace LANTEBEX.TestAP
{
    static class Program
    {
        /// <summary>
        /// Opens the test window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
