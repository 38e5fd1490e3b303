/*
 * Passes a process's main window handle and a show mode to the Win32 ShowWindow call.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace GenericoAlterar
{
    /// <summary>
    /// Mostra a janela principal de outro processo no modo pedido.
    /// </summary>
    public static class Processo
    {
        /// <summary>
        /// The values are the Win32 nCmdShow codes, passed through unchanged as integers.
        /// </summary>
        public enum SW_Modos
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_MINIMIZE = 6,
            SW_MAXIMIZE = 3,
            SW_RESTORE = 9
        }

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        public static void Mostrar(Process processo, SW_Modos modo)
        {
            ShowWindow(processo.MainWindowHandle, (int)modo);
        }
    }
}
