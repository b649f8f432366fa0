/*
 * Gives a temperature at a wall point from one heat source placed at random: intensity over
 * relative distance, pulsing with ticks.
 */
using System;
using System.Drawing;

namespace PaintableSimulator.Engine.PaintableComputers.Sensors
{
	public class SimpleTemperatureDataFeeder : EnvironmentDataFeeder
	{
        private Point heatSource;
        private double itensity;

		public SimpleTemperatureDataFeeder( Size wallSize ) : base(wallSize)
		{
			Random rand = new Random();
			int x = rand.Next( wallSize.Width );
			int y = rand.Next( wallSize.Height );
            heatSource = new Point( x, y );
			itensity = 70;
		}

		public override double GetValue(System.Drawing.Point location, uint ticks)
		{
			double dx = (double) ( heatSource.X - location.X ) / 2;
			double dy = (double) ( heatSource.Y - location.Y ) / 2;
            
			// E.g. on a 100x100 wall, a point 100 units from the source gives part =
			// sqrt(2500/20000) ≈ 0.35, so a base of about 198.
			double part = Math.Sqrt( ( dx*dx + dy*dy ) / ( wallSize.Width*wallSize.Width + wallSize.Height*wallSize.Height ) );
			
			// Integer ticks / 4 makes the cosine step every four ticks; the factor stays between 0
			// and 2.
			return ( itensity / part )*( 1 + Math.Cos( (double) ( ticks / 4 ) ) );
		}
	}
}
