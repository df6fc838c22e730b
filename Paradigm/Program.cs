/*
 * Starts the editor: turns on visual styles and GDI text rendering, then runs MainForm's message
 * loop until that window closes.
 */
#region Using Statements
using System;
#endregion

namespace Paradigm
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new MainForm());
        }
    }
}
