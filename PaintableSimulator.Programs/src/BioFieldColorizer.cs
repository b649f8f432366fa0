using System.Drawing;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
namespace PaintableSimulator.Programs
{
	public class BioFieldColorizer : HomepageColorizer
	{
		public override Color Colorize(Homepage homepage)
		{
			for (int i = 0; i < homepage.Count; i++)
				if (homepage.KeyList[i] == 515323198 && homepage.DataList[i].Count > 4)
					return (Color)(homepage.DataList[i])[4];
			// Used when no BioField entry is present or it holds no colour in slot 4 yet.
			return Color.WhiteSmoke;
		}
	}
}
