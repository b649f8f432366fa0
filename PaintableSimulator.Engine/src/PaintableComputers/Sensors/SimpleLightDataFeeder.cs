/*
 * Models a fixed light at the wall's centre. Its value falls with the squared distance and
 * oscillates with the sine of the tick count.
 */
using System;
using System.Drawing;

namespace PaintableSimulator.Engine.PaintableComputers.Sensors
{
	public class SimpleLightDataFeeder : EnvironmentDataFeeder
	{
		#region instance variables
		private Point lightSource;
		#endregion
		public SimpleLightDataFeeder(Size wallSize)
			: base(wallSize)
		{
			// put the light source in the middle
			this.lightSource =
			    new Point((wallSize.Width / 2), (wallSize.Height / 2));
		}
		
		public override double GetValue(Point location, uint ticks)
		{
			// pythagoras
			double a = (double) lightSource.X - location.X;
			double b = (double) lightSource.Y - location.Y;
			// For example, a point 10 units from the source gives c = 100 and a light level of
			// 1000.
			double aa = a * a;
			double bb = b * b;
			double c = aa + bb;
			
			// kwadraatwet
			double light = 100000 / c;
			
			// Math.Sin takes ticks as radians, so the result swings between -light and +light.
			return light * Math.Sin(ticks);
		}
	}
}
