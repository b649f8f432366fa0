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
	public class CoordinateSeekerColorizer : HomepageColorizer
	{
		Color[] pallete = new Color[] {
			Color.LightGreen,
			Color.Red,
			Color.Magenta,
			Color.Yellow,
			Color.Cyan
		};
		
		static System.Collections.Generic.List<double> maximumReachedDistances = new System.Collections.Generic.List<double>();
		
		public override Color Colorize(PaintableSimulator.Engine.PaintableComputers.OperatingSystem.Homepage homepage)
		{
			Color result=Color.WhiteSmoke;
			for(int i=0; i<homepage.Count; i++)
					if(homepage.KeyList[i]==CoordinateSeeker.GradientId)
					{
						result=pallete[3];
					}
			return result;
		}
	}
	
	/// <summary>
	/// Process that moves towards the node whose calculated coordinates
	/// are closest to the destination coordinates.
	/// </summary>
	[Serializable]
	[PaintableSimulator.Engine.PaintableComputers.DefaultHomepageColorizer(typeof(CoordinateSeekerColorizer))]
	[FriendlyName("Coordinate Seeker")]
	public sealed class CoordinateSeeker : ProcessFragmentBase
	{
		/// <summary>
		/// Id of this process fragment.
		/// </summary>
		public const uint GradientId=680590158;
		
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
		/// Destination coordinate.
		/// </summary>
		int dest_1=100;
		
		/// <summary>
		/// First destination coordinate the coordinate seeker moves towards.
		/// </summary>
		[System.ComponentModel.Category("1. Coordinate")]
        [System.ComponentModel.Browsable(true)]
		public int Coordinate1
		{
			get
			{
				return dest_1;
			}
			set
			{
				dest_1=value;
			}
		}
		
		/// <summary>
		/// Destination coordinate.
		/// </summary>
		int dest_2=100;
		
		/// <summary>
		/// Second destination coordinate the coordinate seeker moves towards.
		/// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("2. Coordinate")]
		public int Coordinate2
		{
			get
			{
				return dest_2;
			}
			set
			{
				dest_2=value;
			}
		}
		
		/// <summary>
		/// Destination coordinate.
		/// </summary>
		int dest_3=100;
		
		/// <summary>
		/// Installation.
		/// </summary>
		public override void Install()
		{
			int count=Api.GetPostCount(ProcessFragmentId);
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
			CoordinateSeeker clone=(CoordinateSeeker)copy;
			clone.Coordinate1=this.Coordinate1;
			clone.Coordinate2=this.Coordinate2;
		}
		
		public override void TransferRefused()
		{
		}
		
		/// <summary>
		/// Update logic.
		/// </summary>
		public override void Update(byte remainingTimeslots)
		{
			// The neighbour to move to; it stays -1, and nothing is queued, unless a neighbour is
			// at least as close to the target as this node.
			int nearestNeighbour=-1;
			// Closeness is the Manhattan distance between this node's calculated X and Y and the
			// two target coordinates.
			int minimumDistance1=Math.Abs((int)Api.GetPost(CoordinateCalculator.GradientId, 0)-Coordinate1);
			int minimumDistance2=Math.Abs((int)Api.GetPost(CoordinateCalculator.GradientId, 1)-Coordinate2);
			int ioCount=Api.GetIOSpaceCount();
			for(int i=0; i<ioCount; i++)
			{
				// Only neighbours with both X and Y posted are compared.
				if(Api.GetIOPostCount(i, CoordinateCalculator.GradientId)==2)
				{
					int distance1=Math.Abs((int)Api.GetIOPost(i, CoordinateCalculator.GradientId, 0)-Coordinate1);
					int distance2=Math.Abs((int)Api.GetIOPost(i, CoordinateCalculator.GradientId, 1)-Coordinate2);
					// Ties count as closer, so the seeker can move onto an equally distant
					// neighbour. The minimum is updated even for a neighbour already queued,
					// though only one not yet queued is chosen.
					if(distance1+distance2<=minimumDistance1+minimumDistance2)
					{
						minimumDistance1=distance1;
						minimumDistance2=distance2;
						if(!Api.IsQueuedForTransfer(i))
							nearestNeighbour=i;
					}
				}
			}
			
			if(nearestNeighbour>-1)
				Api.QueueTransfer(nearestNeighbour);
		}
	}
}
