using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Gui.Wizard
{
	/// <summary>
	/// Shows its Pages one at a time above Back, Next and Cancel; Next on the last page finishes.
	/// Finishing closes the form the wizard is on with OK, Cancel closes it with Cancel.
	/// </summary>
	public class Wizard : UserControl
	{
		private List<WizardPage> pages = new List<WizardPage>();
		private int pageIndex = -1;
		private Button back = new Button();
		private Button next = new Button();
		private Button cancel = new Button();

		public Wizard()
		{
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 36;
			cancel.Text = "Cancel";
			next.Text = "Next >";
			back.Text = "< Back";
			buttons.Controls.AddRange(new Control[] { cancel, next, back });
			Controls.Add(buttons);

			back.Click += delegate { ShowPage(pageIndex - 1); };
			next.Click += delegate { Next(); };
			cancel.Click += delegate { Close(DialogResult.Cancel); };
		}

		public List<WizardPage> Pages
		{
			get { return pages; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ShowPage(0);
		}

		/// <summary>
		/// Leaves the current page for the one its CloseFromNext handlers choose, the next one
		/// unless they change it.
		/// </summary>
		public void Next()
		{
			PageEventArgs e = new PageEventArgs(pageIndex + 1);
			pages[pageIndex].OnCloseFromNext(e);
			if (e.PageIndex >= pages.Count)
			{
				Close(DialogResult.OK);
			}
			else
			{
				ShowPage(e.PageIndex);
			}
		}

		private void ShowPage(int index)
		{
			pageIndex = index;
			for (int i = 0; i < pages.Count; i++)
			{
				pages[i].Visible = i == index;
			}
			if (pages[index].Parent != this)
			{
				Controls.Add(pages[index]);
			}
			// A filling page is docked last, after the buttons.
			pages[index].BringToFront();
			back.Enabled = index > 0;
			next.Text = index == pages.Count - 1 ? "Finish" : "Next >";
		}

		private void Close(DialogResult result)
		{
			Form form = FindForm();
			form.DialogResult = result;
			form.Close();
		}
	}
}
