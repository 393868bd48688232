/*
 * Runs MainForm on the STA main thread; its message loop answers both simulators' ports.
 */
using System;
using System.Windows.Forms;

namespace NewtecAZ110Simulator
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
