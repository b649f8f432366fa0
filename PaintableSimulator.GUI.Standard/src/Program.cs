using System;
using System.Windows.Forms;

namespace PaintableSimulator.GUI.Standard
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmGUI());
        }
    }
}
