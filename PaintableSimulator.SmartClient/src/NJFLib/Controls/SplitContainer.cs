/*
 * Two enums: visual style choices and four collapse or expand states.
 */
using System.Windows.Forms;

namespace NJFLib.Controls
{
	public enum VisualStyles
	{
		Mozilla,
		XP,
		Win9x,
		DoubleDots,
		Lines
	}

	public enum SplitterState
	{
		Collapsed,
		Expanding,
		Expanded,
		Collapsing
	}
}
