using System;
using System.Windows.Forms;

namespace TalviNor
{
    static class Program
    {
        /// <summary>
        /// The running main window; Functions shows its dialogs over it.
        /// </summary>
        public static Main MainForm { get; set; }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm = new Main();
            Application.Run(MainForm);
        }
    }
}
