/*
 * Runs RegForm with visual styles on an STA thread until the form closes.
 */
using System;
using System.Windows.Forms;

namespace Registeration
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new RegForm());
        }
    }
}
