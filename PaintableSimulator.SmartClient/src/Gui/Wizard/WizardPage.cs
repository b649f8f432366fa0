using System.ComponentModel;
using System.Windows.Forms;

namespace Gui.Wizard
{
	/// <summary>
	/// One page of a Wizard, filling it above its buttons. CloseFromNext is raised when Next
	/// leaves the page.
	/// </summary>
	[Designer(typeof(WizardPageDesigner))]
	public class WizardPage : Panel
	{
		public event PageEventHandler CloseFromNext;

		public WizardPage()
		{
			Dock = DockStyle.Fill;
		}

		internal void OnCloseFromNext(PageEventArgs e)
		{
			if (CloseFromNext != null)
			{
				CloseFromNext(this, e);
			}
		}
	}
}
