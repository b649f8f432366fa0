using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace PaintableSimulator.SmartClient
{
    /// <summary>
    /// The program's name, version and purpose, with an OK button.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            Text = "About Paintable Computer Simulator";
            ClientSize = new Size(360, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            Label about = new Label();
            about.Text = "Paintable Computer Simulator\nVersion " + Assembly.GetExecutingAssembly().GetName().Version +
                "\n\nSimulates a wall of paintable computers and the process fragments that travel over it.";
            about.SetBounds(15, 15, 330, 90);

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(270, 112, 75, 25);

            Controls.Add(about);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
