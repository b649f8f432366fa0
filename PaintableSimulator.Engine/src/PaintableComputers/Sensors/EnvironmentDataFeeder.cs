using System.Drawing;

namespace PaintableSimulator.Engine.PaintableComputers.Sensors
{
	/// <summary>
	/// Base for synthetic sensor inputs sampled by location on the wall and by tick count.
	/// </summary>
	public abstract class EnvironmentDataFeeder
	{
		/// <summary>
		/// The size of the wall.
		/// </summary>
		protected Size wallSize;
		
		/// <summary>
		/// Returns the sensor reading at a wall point for the given tick.
		/// </summary>
		public abstract double GetValue(Point location, uint ticks);
		
		protected EnvironmentDataFeeder(Size wallSize)
		{
			this.wallSize = wallSize;
		}
	}
}
