/*
 * Colorizer that ignores the homepage it is given and paints every computer WhiteSmoke.
 */
namespace PaintableSimulator.Engine
{
	/// <summary>
  /// The default colorizer
	/// </summary>
	public class DefaultColorizer : HomepageColorizer
	{
		public override System.Drawing.Color Colorize(PaintableSimulator.Engine.PaintableComputers.OperatingSystem.Homepage homepage)
		{
			return System.Drawing.Color.WhiteSmoke;
		}
	}
}
