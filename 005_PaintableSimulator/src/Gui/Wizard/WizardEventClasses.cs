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
}
