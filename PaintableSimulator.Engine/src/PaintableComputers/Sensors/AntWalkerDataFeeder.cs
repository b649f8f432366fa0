/*
 * Simulates a pressure source that circles and spirals outward from the wall's centre over time.
 * Its value at a point falls off as the inverse of the point's distance from the source.
 */
using System;
using System.Drawing;

namespace PaintableSimulator.Engine.PaintableComputers.Sensors
{
	public class AntWalkerDataFeeder : EnvironmentDataFeeder
	{
		public const double MAXIMUMPRESSURE = 100.0;
		
		#region instance variables
		private Point centerPoint;
		
		private int minimalRadius;
		#endregion
		public AntWalkerDataFeeder(Size wallSize)
			: base(wallSize)
		{
			centerPoint =
			    new Point((wallSize.Width / 2), (wallSize.Height / 2));
			// The smaller of the wall's width and height, used as the modulus that wraps the
			// spiral's radius.
			minimalRadius = wallSize.Width;
			if (minimalRadius > wallSize.Height)
			{
				minimalRadius = wallSize.Height;
			}
		}
		
		public override double GetValue(Point location, uint ticks)
		{
			// ticks / 100 is unsigned integer division, done before the conversion to double. The
			// position therefore only changes every 100 ticks: for example, ticks 1050 gives
			// iticks 10, an angle of 10 degrees and a radius of 2.5.
			double iticks = ticks / 100;
			double angle = ((iticks % 360) * Math.PI) / 180.0;
			double radius = (iticks / 4) % minimalRadius;

			double lightSourceX = (radius * Math.Cos(angle)) + centerPoint.X;
			double lightSourceY = (radius * Math.Sin(angle)) + centerPoint.Y;

			// The added 0.1 keeps the divisor positive at the source itself, which caps the value
			// at 100 / 0.1 = 1000.
			double distance =
			    0.1 +
			    Math.Sqrt(Math.Pow(lightSourceX - location.X, 2) +
			              Math.Pow(lightSourceY - location.Y, 2));

			return MAXIMUMPRESSURE / distance;
		}
	}
}
