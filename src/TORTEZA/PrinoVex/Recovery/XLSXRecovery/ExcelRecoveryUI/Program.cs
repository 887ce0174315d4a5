/*
 * Entry point: runs the main window's message loop on an STA thread until that window closes.
 */
using System;
using System.Windows.Forms;

namespace TORTEZA.PrinoVex.Recovery.XLSXRecovery.ExcelRecoveryUI
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FrmMain());
        }
    }
}
