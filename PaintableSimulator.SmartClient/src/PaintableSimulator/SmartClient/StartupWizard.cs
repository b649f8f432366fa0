using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Gui.Wizard;

namespace PaintableSimulator.SmartClient
{
    /// <summary>
    /// Opened by /remote: asks for the address, port and application name of the simulation
    /// server and sets Program.ServerIP, ServerPort and ServerApplicationName from them. Cancel
    /// stops the start.
    /// </summary>
    public class StartupWizard : Form
    {
        private Wizard wizard = new Wizard();
        private WizardPage serverPage = new WizardPage();
        private TextBox serverAddress;
        private TextBox serverPort;
        private TextBox applicationName;

        public StartupWizard()
        {
            Text = "Paintable Computer Simulator";
            ClientSize = new Size(420, 240);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            InfoPage welcome = new InfoPage();
            welcome.PageTitle = "Remote simulation";
            welcome.PageText = "The simulation will run on a simulation server. The next page asks where the server is.";

            serverAddress = AddField("Server address:", Program.ServerIP.ToString(), 20);
            serverPort = AddField("Port:", Program.ServerPort.ToString(), 60);
            applicationName = AddField("Application name:", Program.ServerApplicationName, 100);
            serverPage.CloseFromNext += new PageEventHandler(serverPage_CloseFromNext);

            wizard.Pages.Add(welcome);
            wizard.Pages.Add(serverPage);
            wizard.Dock = DockStyle.Fill;
            Controls.Add(wizard);
        }

        private TextBox AddField(string label, string value, int top)
        {
            Label caption = new Label();
            caption.Text = label;
            caption.SetBounds(20, top + 3, 130, 20);
            TextBox box = new TextBox();
            box.Name = label;
            box.Text = value;
            box.SetBounds(160, top, 220, 20);
            serverPage.Controls.Add(caption);
            serverPage.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Keeps the wizard on this page until the entries are an IP address, a port and a name.
        /// </summary>
        private void serverPage_CloseFromNext(object sender, PageEventArgs e)
        {
            IPAddress address;
            uint port;
            if (!IPAddress.TryParse(serverAddress.Text.Trim(), out address) ||
                !uint.TryParse(serverPort.Text.Trim(), out port) ||
                applicationName.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Please enter the server's IP address, its port and the application name.");
                e.PageIndex = wizard.Pages.IndexOf(serverPage);
                return;
            }
            Program.ServerIP = address;
            Program.ServerPort = port;
            Program.ServerApplicationName = applicationName.Text.Trim();
        }
    }
}
