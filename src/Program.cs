using System;
using System.Windows.Forms;

namespace PTtestDemo
{
    static class Program
    {
        /// <summary>
        /// The program's start: opens the main window.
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
