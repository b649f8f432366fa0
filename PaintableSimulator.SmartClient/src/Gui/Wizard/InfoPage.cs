using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gui.Wizard
{
	/// <summary>
	/// A page that only shows a title and a text, such as a wizard's welcome.
	/// </summary>
	[Designer(typeof(InfoPageDesigner))]
	public class InfoPage : WizardPage
	{
		private Label title = new Label();
		private Label text = new Label();

		public InfoPage()
		{
			title.Dock = DockStyle.Top;
			title.Height = 40;
			title.Font = new Font(Font.FontFamily, 12, FontStyle.Bold);
			text.Dock = DockStyle.Fill;
			Controls.Add(text);
			Controls.Add(title);
		}

		public string PageTitle
		{
			get { return title.Text; }
			set { title.Text = value; }
		}

		public string PageText
		{
			get { return text.Text; }
			set { text.Text = value; }
		}
	}
}
