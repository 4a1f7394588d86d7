using System;
using System.Windows.Forms;

namespace Oblazo
{
    static class Program
    {
        /// <summary>The main window; every part of the program reaches the data through it.</summary>
        public static fMain AppMainForm;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new fMain());
        }
    }
}
