/*
 * Spreads hop-count gradients outward from up to three placed bases and turns them into node
 * coordinates. CoordinateTunnel copies itself to each neighbour that lacks its id pair. Each copy
 * takes the lowest neighbouring hop count plus one and publishes a double[] of ids, hop count,
 * averaged distance and start point in the slot its GradientType selects (0, 1 or 2). The Second
 * base records in slot 3 its hop count from the First base. The Third base uses that and the start
 * points to derive a hops-to-units ratio and place itself, and other nodes copy its slots 4 and 5
 * from neighbours. CoordinateTunnelColorizer shades a node by its nearest gradient.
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
	public class CoordinateTunnelColorizer : HomepageColorizer
	{
		/// <summary>
		/// Index k colours gradient slot k; only the first three are reachable because Colorize
		/// scans slots 0 to 2.
		/// </summary>
		Color[] pallete = new Color[] {
			Color.LightGreen,
			Color.Red,
			Color.Magenta,
			Color.Yellow,
			Color.Cyan
		};
		
		/// <summary>
		/// Largest distance seen so far per gradient slot, shared by all colorizer instances and
		/// never reset, so shading is relative to the farthest value observed.
		/// </summary>
		static System.Collections.Generic.List<double> maximumReachedDistances = new System.Collections.Generic.List<double>();
		
		/// <summary>
		/// Initializes the colorizer.
		/// </summary>
		public CoordinateTunnelColorizer()
		{
			// Each new instance appends one zero per palette colour to the shared list, so it
			// grows by five per construction; Colorize reads only indices 0 to 2.
			for(int i=0; i<pallete.Length; i++)
			{
				maximumReachedDistances.Add(0.0);
			}
		}
		
		public override Color Colorize(PaintableSimulator.Engine.PaintableComputers.OperatingSystem.Homepage homepage)
		{
			Color result=Color.WhiteSmoke;
			// Any exception, such as a cast or index failure on unexpected homepage data, lands in
			// the catch, which returns the colour found so far.
			try
			{
				for(int i=0; i<homepage.Count; i++)
					if(homepage.KeyList[i]==CoordinateTunnel.GradientId)
					{
						double minDistance=Double.MaxValue;
						int minPallete=0;
						int j;
						double distance;
						
						// Picks the slot with the smallest averaged distance (element 3) among
						// slots 0 to 2 and raises that slot's running maximum when exceeded.
						for(j=0; j<3 && j<homepage.DataList[i].Count; j++)
							if(homepage.DataList[i][j]!=null)
							{
								distance=((double[])homepage.DataList[i][j])[3];
								if(minDistance>distance)
								{
									minDistance=distance;
									minPallete=j;
								}
								
								if(maximumReachedDistances[j]<distance)
									maximumReachedDistances[j]=distance;
							}
						Color color=Color.Green;
						if(minPallete<pallete.Length)
							color=pallete[minPallete];
						
						// Nearer nodes are brighter: with minimum distance 2 and maximum 10, scale
						// is 1 − 2/10.001 ≈ 0.8, so LightGreen (144, 238, 144) becomes (115, 190,
						// 115); the 0.001 keeps the divisor non-zero.
						double scale=1.0-(minDistance)/(maximumReachedDistances[minPallete]+0.001);
						result=Color.FromArgb(255, (int)(color.R*scale), (int)(color.G*scale), (int)(color.B*scale));
					}
			}
			catch
			{
				return result;
			}
			return result;
		}
	}

	/// <summary>
	/// Gradient that describes a distance from some point to the base.
	/// </summary>
	[Serializable]
	[PaintableSimulator.Engine.PaintableComputers.DefaultHomepageColorizer(typeof(CoordinateTunnelColorizer))]	
	[PaintableSimulator.Engine.FriendlyName("Coordinate Tunnel")]
	public sealed class CoordinateTunnel : ProcessFragmentBase
	{
		/// <summary>
		/// Id of this process fragment.
		/// </summary>
		public const uint GradientId=680590156;
		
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
		/// Field storage.
		/// </summary>
		int _gradientId1=new Random().Next(0, 100);
		
		/// <summary>
		/// First ID.
		/// </summary>
		[System.ComponentModel.Category("Portal ID's")]
        [System.ComponentModel.Browsable(true)]
		public int GradientId1
		{
			get
			{
				return _gradientId1;
			}
			set
			{
				_gradientId1=value;
			}
		}
		
		/// <summary>
		/// Field storage.
		/// </summary>
		int _gradientId2=new Random().Next(0, 100);
		
		/// <summary>
		/// Second ID.
		/// </summary>
		[System.ComponentModel.Category("Portal ID's")]
        [System.ComponentModel.Browsable(true)]
		public int GradientId2
		{
			get
			{
				return _gradientId2;
			}
			set
			{
				_gradientId2=value;
			}
		}
		
		/// <summary>
		/// Field storage.
		/// </summary>
		int _hopCount;
		
		/// <summary>
		/// Hop count.
		/// </summary>
        [System.ComponentModel.Browsable(false)]
		public int HopCount
		{
			get
			{
				return _hopCount;
			}
			
			set
			{
				_hopCount=value;
			}
		}
		
		/// <summary>
		/// Field storage.
		/// </summary>
		double _distance;
		
		/// <summary>
		/// Average hop count distance.
		/// </summary>
        [System.ComponentModel.Browsable(false)]
		public double Distance
		{
			get
			{
				return _distance;
			}
			
			set
			{
				_distance=value;
			}
		}
		
		private GradientType tip;
		
		/// <summary>
		/// Type of this gradient.
		/// </summary>
        [System.ComponentModel.Browsable(true)]
		public GradientType Tip
		{
			get
			{
				return tip;
			}
			
			set
			{
				tip=value;
				// Changing Tip resets StartPoint, First and Third to (0, 0) and Second to (5, 1),
				// so a custom StartPoint must be set after Tip.
				switch(tip)
				{
					case GradientType.First:
					case GradientType.Third:
						startXY.X=0;
						startXY.Y=0;
						break;
					case GradientType.Second:
						startXY.X=5;
						startXY.Y=1;
						break;
				}
			}
		}
		
		/// <summary>
		/// Starting point
		/// </summary>
		Point startXY;
		
		/// <summary>
		/// Starting point.
		/// </summary>
        [System.ComponentModel.Browsable(true)]
		public Point StartPoint
		{
			get
			{
				return startXY;
			}
			set
			{
				startXY=value;
			}
		}
		
		/// <summary>
		/// Installation.
		/// </summary>
		public override void Install()
		{
			// A node that already holds a post with this id pair in slots 0 to 2 gets no second
			// copy: the arriving fragment queues its own uninstall.
			if(Api.GetPostCount(ProcessFragmentId)!=0)
			{
				for(int i=0; i<3 && i<Api.GetPostCount(ProcessFragmentId); i++)
				{
					double[] data=(double[])Api.GetPost(ProcessFragmentId, i);
					if(data!=null)
					{
						int id1=(int)data[0];
						int id2=(int)data[1];
						
						if(id1==GradientId1 && id2==GradientId2)
						{
							Api.QueueUninstall();
							return;
						}
					}
				}
			}
			// Layout read everywhere: [0] and [1] the id pair, [2] hop count, [3] averaged
			// distance, [4] and [5] start X and Y.
			double[] post={GradientId1, GradientId2, HopCount, Distance, startXY.X, startXY.Y};
			switch(tip)
			{
				case GradientType.First:
					Api.PostEntry(ProcessFragmentId, 0, post);
					break;
				case GradientType.Second:
					Api.PostEntry(ProcessFragmentId, 1, post);
					break;
				case GradientType.Third:
					Api.PostEntry(ProcessFragmentId, 2, post);
					break;
			}
		}
		
		/// <summary>
		/// Uninstallation.
		/// </summary>
		public override void Uninstall(byte remainingTimeslots)
		{
			// Removes only the slots 0 to 2 entries matching this id pair, leaving other
			// gradients' posts in place.
			for(int i=0; i<3 && i<Api.GetPostCount(ProcessFragmentId); i++)
			{
				double[] data=(double[])Api.GetPost(ProcessFragmentId, i);
				if(data!=null)
				{
					int id1=(int)data[0];
					int id2=(int)data[1];
					
					if(id1==GradientId1 && id2==GradientId2)
					{
						Api.RemoveEntry(ProcessFragmentId, i);
					}
				}
			}
		}
		
		/// <summary>
		/// Process-to-scheduler transfer notification.
		/// </summary>
		public override void TransferGranted(ref ProcessFragmentBase copy)
		{
			// The copy starts one hop farther with distance 0 until its first Update, and is not a
			// portal, so only the originally placed instance acts as a base.
			CoordinateTunnel clone=(CoordinateTunnel)copy;
			clone.tip=this.tip;
			clone.isPortal=false;
			clone.GradientId1=this.GradientId1;
			clone.GradientId2=this.GradientId2;
			clone.Distance=0;
			clone.HopCount=this.HopCount+1;
			clone.startXY=this.startXY;
		}
		
		public override void TransferRefused()
		{
		}
		
		/// <summary>
		/// Is this a portal?.
		/// </summary>
		private bool isPortal=true;
		
		/// <summary>
		/// Update logic.
		/// </summary>
		public override void Update(byte remainingTimeslots)
		{
			// Queues a transfer to each neighbour lacking this id pair, whether it has no posts
			// for this id or none of its first three match.
			int ioCount=Api.GetIOSpaceCount();
			for(int i=0; i<ioCount; i++)
			{
				if(Api.GetIOPostCount(i, ProcessFragmentId)==0 && !Api.IsQueuedForTransfer(i))
				{
					Api.QueueTransfer(i);
					continue;
				}
				bool transfer=true;
				for(int j=0; j<3 && j<Api.GetIOPostCount(i, ProcessFragmentId); j++)
				{
					double[] data=(double[])Api.GetIOPost(i, ProcessFragmentId, j);
					if(data!=null)
					{
						int id1=(int)data[0];
						int id2=(int)data[1];
						
						if(id1==GradientId1 && id2==GradientId2)
						{
							transfer=false;
							break;
						}
					}
				}
				if(transfer)
				{
					Api.QueueTransfer(i);
				}
			}
			
			// While any transfer is pending, the hop count and distance are not recomputed this
			// cycle.
			if(Api.IsQueuedForTransfer())
				return;
			// Starting at the own hop count means a node can only lower its count, never raise it.
			int minHopCount=HopCount;
			int totalHopCount=0;
			for(int i=0; i<ioCount; i++)
			{
				for(int j=0; j<3 && j<Api.GetIOPostCount(i, ProcessFragmentId); j++)
				{
					double[] data=(double[])Api.GetIOPost(i, ProcessFragmentId, j);
					if(data!=null)
					{
						int id1=(int)data[0];
						int id2=(int)data[1];
						
						if(id1==GradientId1 && id2==GradientId2)
						{
							int ioHopCount=(int)data[2];
							totalHopCount+=ioHopCount;
							if(ioHopCount<minHopCount)
								minHopCount=ioHopCount;
						}
					}
				}
			}
			// With own hop count 5 and three matching neighbours at 2, 3 and 4, HopCount becomes 3
			// and Distance (9 + 3) / 4 = 3.0; neighbours without a matching post add nothing to
			// the total but still count in the divisor.
			if(minHopCount<=HopCount)
			{
				if(HopCount>minHopCount)
					HopCount=minHopCount+1;
				totalHopCount+=HopCount;
				Distance=(double)totalHopCount/(double)(ioCount+1);

				// Rewrites the existing slot that holds this id pair with the new hop count and
				// distance.
				for(int i=0; i<3 && i<Api.GetPostCount(ProcessFragmentId); i++)
				{
					double[] data=(double[])Api.GetPost(ProcessFragmentId, i);
					if(data!=null)
					{
						int id1=(int)data[0];
						int id2=(int)data[1];
						
						if(id1==GradientId1 && id2==GradientId2)
						{
							double[] post={GradientId1, GradientId2, HopCount, Distance, startXY.X, startXY.Y};
							Api.PostEntry(ProcessFragmentId, i, post);
							break;
						}
					}
				}
			}
			else
			{
				Api.QueueUninstall();
			}
			switch(tip)
			{
				case GradientType.Second:
					// The Second base posts to slot 3 its own hop count from the First base (slot
					// 0, element 2), which is the base-to-base separation in hops.
					if(Api.GetPostCount()==2)
					{
						double closestPortalFrequency=Double.MaxValue;
						
						if(isPortal)
						{
							Api.PostEntry(ProcessFragmentId, 3,
								((double[])Api.GetPost(ProcessFragmentId, 0))[2]);
							break;
						}
						
						// Non-base nodes take the smallest slot 3 value among neighbours, so that
						// separation spreads through the network.
						ioCount=Api.GetIOSpaceCount();
						for(int i=0; i<ioCount; i++)
						{
							if(Api.GetIOPostCount(i, ProcessFragmentId)>=3)
							{
								object ioPortalFrequencyObject=Api.GetIOPost(i, ProcessFragmentId, 3);
								double ioPortalFrequency=
									(ioPortalFrequencyObject==null ? Double.MaxValue : (double)ioPortalFrequencyObject);
								
								if(ioPortalFrequency<closestPortalFrequency)
									closestPortalFrequency=ioPortalFrequency;
							}
						}
						if(closestPortalFrequency<Double.MaxValue)
						{
							Api.PostEntry(3, closestPortalFrequency);
						}
					}
					break;
				case GradientType.Third:
					if(Api.GetPostCount() == 4)
					{
						if (isPortal)
						{
							double[] firstData = ((double[])Api.GetPost(0));
							double[] secondData = ((double[])Api.GetPost(1));
							// Dividing the Euclidean separation of the first two start points by
							// this hop count gives units per hop; bases at (0, 0) and (5, 1) four
							// hops apart give √26 / 4 ≈ 1.27.
							double distance = (double)Api.GetPost(3);
							
							//cosinus teoreme ir prognozzeje skalei
							double ratio =
								Math.Sqrt(
									Math.Pow(firstData[4] - secondData[4], 2)
								            +
								            Math.Pow(firstData[5] - secondData[5], 2))
                           			/ distance;
							
							// Law of cosines on the triangle First base, Second base, this node,
							// with hop counts scaled by ratio, gives the cosine of the angle at
							// the First base; its arccosine goes to slot 4 and the ratio to slot
							// 5.
							double angle = (firstData[2] * ratio * firstData[2] * ratio + distance * ratio * distance * ratio - secondData[2] * ratio * secondData[2] * ratio) /
								(2.00 * firstData[2] * ratio * distance * ratio);
							Api.PostEntry(ProcessFragmentId, 4, Math.Acos(angle));
							Api.PostEntry(ProcessFragmentId, 5, ratio);

							double[] curPost = (double[])Api.GetPost(2);
							double x,x1,y,y1;
							double r,r1;
							
							// Circles sit at the First and Second bases with radii hop count ×
							// ratio; when the bases share X the coordinate roles swap, so the
							// divisor b = 2(x − x1) below is not zero.
							if ((firstData[4] - secondData[4]) == 0)
							{
								
								y = secondData[4];
								y1 = firstData[4];

								x = secondData[5];
								x1 = firstData[5];

								r = secondData[2] * ratio * 1.02; //+2%
								r1 = firstData[2] * ratio * 1.02;
							}
							else
							{
								x = firstData[4];
								x1 = secondData[4];

								y = firstData[5];
								y1 = secondData[5];

								r = firstData[2] * ratio * 1.02; //+2%
								r1 = secondData[2] * ratio * 1.02;
							}

							// TempC, TempB and TempA are the coefficients of a quadratic whose
							// roots ffx and fx are candidate values of the coordinate tested
							// against y and y1; the other coordinate comes from the second circle
							// with either sign of the square root.
							double A = r * r - r1 * r1 + (x1 - x) * (x1 - x) + y1 * y1 - y * y;
							double a = 2 * (y - y1);
							double b = 2 * (x - x1);

							double TempA = r * r - y * y - (A / b) * (A / b);
							double TempB = 2 * y - 2 * A * a / (b * b);
							double TempC = -1 - a / b * (a / b);

							double ffx = (-TempB + Math.Sqrt(TempB * TempB - 4 * TempA * TempC)) / (2 * TempC);
							double fx = (-TempB - Math.Sqrt(TempB * TempB - 4 * TempA * TempC)) / (2 * TempC);

							double fy = x1 + Math.Sqrt(r1 * r1 - (ffx - y1) * (ffx - y1));
							double fy2 = x1 - Math.Sqrt(r1 * r1 - (ffx - y1) * (ffx - y1));

							double gy = x1 + Math.Sqrt(r1 * r1 - (fx - y1) * (fx - y1));
							double gy2 = x1 - Math.Sqrt(r1 * r1 - (fx - y1) * (fx - y1));

							double test1, test2;
							// For each root, the sign whose point has the smaller summed error
							// against both circles is kept, giving fValue for ffx and gValue for
							// fx.
							test1 = Math.Abs(Math.Pow(fy - x1, 2) + Math.Pow((ffx - y1), 2) - r1 * r1) + Math.Abs(Math.Pow(fy - x, 2) + Math.Pow((ffx - y), 2) - r * r);
							test2 = Math.Abs(Math.Pow(fy2 - x1, 2) + Math.Pow((ffx - y1), 2) - r1 * r1) + Math.Abs(Math.Pow(fy2 - x, 2) + Math.Pow((ffx - y), 2) - r * r);
							double fValue;
							if (test1 <= test2)
								fValue = fy;
							else
								fValue = fy2;

							test1 = Math.Abs(Math.Pow(gy - x1, 2) + Math.Pow((fx - y1), 2) - r1 * r1) + Math.Abs(Math.Pow(gy - x, 2) + Math.Pow((fx - y), 2) - r * r);
							test2 = Math.Abs(Math.Pow(gy2 - x1, 2) + Math.Pow((fx - y1), 2) - r1 * r1) + Math.Abs(Math.Pow(gy2 - x, 2) + Math.Pow((fx - y), 2) - r * r);
							double gValue;
							if (test1 <= test2)
								gValue = gy;
							else
								gValue = gy2;

							test1 = Math.Abs(Math.Pow(fValue - x1, 2) + Math.Pow((ffx - y1), 2) - r1 * r1) + Math.Abs(Math.Pow(fValue - x, 2) + Math.Pow((ffx - y), 2) - r * r);
							test2 = Math.Abs(Math.Pow(gValue - x1, 2) + Math.Pow((fx - y1), 2) - r1 * r1) + Math.Abs(Math.Pow(gValue - x, 2) + Math.Pow((fx - y), 2) - r * r);

							// The ffx point is chosen only if it fits no worse and ffx is the
							// larger root; otherwise the fx point is used.
							if (test1 <= test2 && ffx > fx)
							{
								y1 = fValue;
								x1 = ffx;
							}
							else
							{
								y1 = gValue;
								x1 = fx;
							}

							// Circles that do not meet even widened give no point, and nothing is
							// posted.
							if (double.IsNaN(x1) || double.IsNaN(y1))
							{
								break;
							}

							// Undoes the earlier role swap so that curPost[4] and curPost[5] again
							// hold X and Y.
							if ((firstData[4] - secondData[4]) == 0)
							{
								curPost[5] = y1;
								curPost[4] = x1;
							}
							else
							{
								curPost[4] = y1;
								curPost[5] = x1;
							}

							// The computed position becomes this base's start point and is
							// republished in slot 2, where CoordinateCalculator reads it.
							startXY.X = System.Convert.ToInt32(curPost[4]);
							startXY.Y = System.Convert.ToInt32(curPost[5]);

							Api.PostEntry(ProcessFragmentId, 2, curPost);
							break;
						}
						
						// Non-base nodes copy angle and ratio from each neighbour holding more
						// than four posts; with several such neighbours, the last one read wins.
						ioCount=Api.GetIOSpaceCount();
						for(int i=0; i<ioCount; i++)
						{
							if(Api.GetIOPostCount(i, ProcessFragmentId)>4)
							{
								Api.PostEntry(4, Api.GetIOPost(i, ProcessFragmentId, 4));
								Api.PostEntry(5, Api.GetIOPost(i, ProcessFragmentId, 5));
							}
						}
					}
					break;
			}
		}
	}
}
