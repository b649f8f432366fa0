/*
 * Turns the three coordinate-tunnel gradients at a node into integer coordinates by trilateration.
 * Install scales each gradient's averaged hop distance by the ratio in tunnel slot 5, takes each
 * base's start point, and posts X and Y as entries 0 and 1. When no circle ordering yields a
 * point, it posts (-1, -1). Update only spreads the fragment to neighbours lacking it, and
 * CoordinateCalculatorColorizer colours nodes by the posted result.
 */
using System;
using System.Drawing;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
	/// <summary>
	/// Homepage colorizer.
	/// </summary>
	public class CoordinateCalculatorColorizer : HomepageColorizer
	{
		Color[] pallete = new Color[] {
			Color.LightGreen,
			Color.Red,
			Color.Magenta,
			Color.Yellow,
			Color.Cyan,
			Color.Gray,
			Color.BlueViolet
		};
		
		static System.Collections.Generic.List<double> maximumReachedDistances = new System.Collections.Generic.List<double>();
		
		public override Color Colorize(PaintableSimulator.Engine.PaintableComputers.OperatingSystem.Homepage homepage)
		{
			Color result=Color.WhiteSmoke;
			for(int i=0; i<homepage.Count; i++)
					if(homepage.KeyList[i]==CoordinateCalculator.GradientId)
					{
						// The colour shows how many values are posted: none, one, or both
						// coordinates. For example, (3, 5) gives (3 + 5) % 7 = 1, Red, and a
						// failed (-1, -1) shows White; other counts fall through to WhiteSmoke.
						switch(homepage.DataList[i].Count)
						{
							case 0:
								return Color.DarkBlue;
							case 1:
								return Color.LemonChiffon;
							case 2:
								int x=(int)homepage.DataList[i][0];
								int y=(int)homepage.DataList[i][1];
								if(x<0 || y<0) return Color.White;
								return pallete[Math.Abs((x+y)%pallete.Length)];
							
						}
					}
			return result;
		}
	}
	
	[Serializable]
	[FriendlyName("Coordinate Calculator")]
	[PaintableSimulator.Engine.PaintableComputers.DefaultHomepageColorizer(typeof(CoordinateCalculatorColorizer))]
	public sealed class CoordinateCalculator : ProcessFragmentBase
	{
		/// <summary>
		/// Id of this process fragment.
		/// </summary>
		public const uint GradientId=680590157;
		
		/// <summary>
		/// Process fragment id.
		/// </summary>
		public override uint ProcessFragmentId
		{
			get
			{
				return GradientId;
			}
		}
	
		/// <summary>
		/// Tries three circle orderings because CalculatePoint fails when its pair shares X or the
		/// result cannot convert to int; the first success wins.
		/// </summary>
		Point Trilaterate(Point p1, double d1, Point p2, double d2, Point p3, double d3)
		{
			Point result=new Point();
			if(CalculatePoint(p1, d1, p2, d2, p3, d3, ref result))
			{
				return result;
			}
			else
			if(CalculatePoint(p1, d1, p3, d3, p2, d2, ref result))
			{
				return result;
			}
			else
			if(CalculatePoint(p3, d3, p2, d2, p1, d1, ref result))
			{
				return result;
			}
			return new Point(-1, -1);
		}
		
		bool CalculatePoint(Point p1, double d1, Point p2, double d2, Point p3, double d3, ref Point point)
		{
			double x, x1, x2, y, y1, y2;
			double r, r1, r2;
			// b = 2(x − x1) divides below, so the pair must differ in X; if p1 and p2 share X, p3
			// and p2 form the pair and p1 becomes the deciding circle, and if all three share X
			// there is no usable pair.
			if((p1.X - p2.X)==0)
			{
				if((p1.X - p3.X)==0)
				{
					// failed calculation
					return false;
				}
				else
				{
					x=p3.X;
					x1=p2.X;
					x2=p1.X;
					
					y=p3.Y;
					y1=p2.Y;
					y2=p1.Y;

					r = d3; r1 = d2; r2 = d1;
				}
			}
			else
			{
				x=p1.X;
				x1=p2.X;
				x2=p3.X;

				y=p1.Y;
				y1=p2.Y;
				y2=p3.Y;

				r = d1; r1 = d2; r2 = d3;
			}

			// TempC, TempB and TempA form a quadratic whose roots ffx and fx are candidate values
			// of one coordinate; the other comes from the second circle with either sign of the
			// square root.
			double A = r * r - r1 * r1 + (x1 - x) * (x1 - x) + y1 * y1 - y * y;
			double a = 2 * (y - y1);
			double b = 2 * (x - x1);

			double TempA = r * r - y * y - (A / b) * (A / b);
			double TempB = 2 * y - 2 * A * a / (b * b);
			double TempC = -1 - a / b * (a / b);

			double ffx = (-TempB + Math.Sqrt(TempB * TempB - 4 * TempA * TempC)) / (2*TempC);
			double fx = (-TempB - Math.Sqrt(TempB * TempB - 4 * TempA * TempC)) / (2*TempC);

			double fy = x1 + Math.Sqrt(r1 * r1 - (ffx - y1) * (ffx - y1));
			double fy2 = x1 - Math.Sqrt(r1 * r1 - (ffx - y1) * (ffx - y1));

			double gy = x1 + Math.Sqrt(r1 * r1 - (fx - y1) * (fx - y1));
			double gy2 = x1 - Math.Sqrt(r1 * r1 - (fx - y1) * (fx - y1));

			double test1, test2;
			// Both candidates lie on the second circle, so the first circle decides between them.
			test1 = Math.Abs(Math.Pow(fy - x, 2) + Math.Pow((ffx - y), 2) - r * r);
			test2 = Math.Abs(Math.Pow(fy2 - x, 2) + Math.Pow((ffx - y), 2) - r * r);
			double fValue;
			if (test1 < test2)
				fValue = fy;
			else
				fValue = fy2;

			test1 = Math.Abs(Math.Pow(gy - x, 2) + Math.Pow((fx - y), 2) - r * r);
			test2 = Math.Abs(Math.Pow(gy2 - x, 2) + Math.Pow((fx - y), 2) - r * r);
			double gValue;
			if (test1 < test2)
				gValue = gy;
			else
				gValue = gy2;

			// The third circle picks between the two candidate points: the one nearer to lying on
			// it is returned.
			test1 = Math.Abs(Math.Pow(fValue - x2, 2) + Math.Pow((ffx - y2), 2) - r2 * r2);
			test2 = Math.Abs(Math.Pow(gValue - x2, 2) + Math.Pow((fx - y2), 2) - r2 * r2);

			double ResponseY, ResponseX;
			if (test1 < test2)
			{
				ResponseX = fValue;
				ResponseY = ffx;
			}
			else
			{
				ResponseX = gValue;
				ResponseY = fx;
			}

			// Convert.ToInt32 rounds to nearest with ties to even, and throws OverflowException
			// for NaN, which arises when circles do not meet, or for out-of-range values; this
			// ordering then fails.
			try
			{
				point.X=Convert.ToInt32(ResponseX);
				point.Y=Convert.ToInt32(ResponseY);
				return true;
			}
			catch
			{
				return false;
			}
			
		}
		
		/// <summary>
		/// Installation.
		/// </summary>
		public override void Install()
		{
			int count=Api.GetPostCount(ProcessFragmentId);
			
			// Requires the tunnel ratio in slot 5 and all three gradient posts at this node; each
			// averaged hop distance times the ratio becomes a circle radius in coordinate units.
			double ratio=(double)Api.GetPost(CoordinateTunnel.GradientId, 5);

			double d1 = ((double[])Api.GetPost(CoordinateTunnel.GradientId, 0))[3] * ratio;
			double d2 = ((double[])Api.GetPost(CoordinateTunnel.GradientId, 1))[3] * ratio;
			double d3 = ((double[])Api.GetPost(CoordinateTunnel.GradientId, 2))[3] * ratio;

			double x1 = ((double[])Api.GetPost(CoordinateTunnel.GradientId, 0))[4];
			double y1 = ((double[])Api.GetPost(CoordinateTunnel.GradientId, 0))[5];
            Point p1 = new Point(Convert.ToInt32(x1), Convert.ToInt32(y1));

			double x2 = ((double[])Api.GetPost(CoordinateTunnel.GradientId, 1))[4];
			double y2 = ((double[])Api.GetPost(CoordinateTunnel.GradientId, 1))[5];
			Point p2 = new Point(Convert.ToInt32(x2), Convert.ToInt32(y2));

			double x3 = ((double[])Api.GetPost(CoordinateTunnel.GradientId, 2))[4];
            double y3 = ((double[])Api.GetPost(CoordinateTunnel.GradientId, 2))[5];
			Point p3 = new Point(Convert.ToInt32(x3), Convert.ToInt32(y3));

			Point result = Trilaterate(p1, d1, p2, d2, p3, d3);
			// X and Y go out as two separate entries, which the colorizer and CoordinateSeeker
			// read as ints at indices 0 and 1.
			Api.PostEntry(ProcessFragmentId, 0, result.X);
			Api.PostEntry(ProcessFragmentId, 1, result.Y);
		}
		
		/// <summary>
		/// Uninstallation.
		/// </summary>
		public override void Uninstall(byte remainingTimeslots)
		{
		}
		
		/// <summary>
		/// Process-to-scheduler transfer notification.
		/// </summary>
		public override void TransferGranted(ref ProcessFragmentBase copy)
		{
			// The copy carries no state from this node.
			CoordinateCalculator clone=(CoordinateCalculator)copy;
		}
		
		public override void TransferRefused()
		{
		}
		
		/// <summary>
		/// Update logic.
		/// </summary>
		public override void Update(byte remainingTimeslots)
		{
			// Spreads the calculator to each neighbour that has no calculator post and is not
			// already queued.
			int ioCount=Api.GetIOSpaceCount();
			for(int i=0; i<ioCount; i++)
			{
				if(Api.GetIOPostCount(i, ProcessFragmentId)==0 && !Api.IsQueuedForTransfer(i))
					Api.QueueTransfer(i);
			}
		}
	}
	
}
