/*
 * Design-time designer for a container control that hides the grid and removes BackgroundImage
 * from the properties shown in the designer.
 */
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Diagnostics;

namespace Gui.Wizard
{
	[DebuggerStepThrough()] 
    public class InfoPageDesigner : ParentControlDesigner
	{
		protected override bool DrawGrid
		{
			get
			{
				return false;
			}
		}
		
		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties (properties);
			// The Contains check skips the removal when the base pass left no such entry.
			if (properties.Contains("BackgroundImage")) 
				properties.Remove("BackgroundImage");
		}
	}
}
