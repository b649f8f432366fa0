using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

namespace Gui.Wizard
{
	/// <summary>
	/// Delegate defining event handlers for wizard pages.
	/// </summary>
	public delegate void PageEventHandler(Object sender, PageEventArgs e);

	/// <summary>
	/// The index of the page the wizard is about to show; a handler sets it to another page, or
	/// back to the current one to stay there.
	/// </summary>
	public class PageEventArgs : EventArgs
	{
		private int pageIndex;

		public PageEventArgs(int pageIndex)
		{
			this.pageIndex = pageIndex;
		}

		public int PageIndex
		{
			get { return pageIndex; }
			set { pageIndex = value; }
		}
	}
}
