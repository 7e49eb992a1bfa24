using System;
using System.Windows.Forms;

namespace Rendezesek
{
    static class Program
    {
        /// <summary>
        /// The program starts at the main menu.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Kezdo());
        }
    }
}
