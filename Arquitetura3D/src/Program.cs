using System;
using System.Windows.Forms;

namespace Arquitetura3d
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, hence before Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmArquitetura3D());
        }
    }
}
