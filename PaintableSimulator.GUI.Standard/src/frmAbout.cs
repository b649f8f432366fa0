using System.Drawing;
using System.Windows.Forms;

namespace PaintableSimulator.GUI.Standard
{
    /// <summary>
    /// The program's name and purpose, with an OK button.
    /// </summary>
    public class frmAbout : Form
    {
        public frmAbout()
        {
            Text = "O programu";
            ClientSize = new Size(360, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            Label about = new Label();
            about.Text = "Paintable Computers Simulator\n\nSimulacija zida bojivih računala i programa koji putuju po njemu.";
            about.SetBounds(15, 15, 330, 90);

            Button ok = new Button();
            ok.Text = "U redu";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(270, 112, 75, 25);

            Controls.Add(about);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
