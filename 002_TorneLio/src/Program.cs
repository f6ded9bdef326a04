/*
 * Entry point: turns on visual styles and GDI text rendering, then runs MenuPrincipal until that
 * window closes.
 */
using System;
using System.Windows.Forms;
using TorneLio.Forms;

namespace TorneLio
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MenuPrincipal());
        }
    }
}
