/*
 * Holds the simulator's tunable settings, with defaults set in the constructor, as a serializable
 * object. The Category, Browsable, Description and DisplayName attributes group and label each
 * value when it is shown in a property grid. Most properties store whatever they are given.
 * SimulatorThreadPriority and WallSizeRatio are the exceptions: they clamp or reject values in
 * their setters, so an out-of-range assignment never reaches the field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;

using log4net;
using log4net.Config;

namespace PaintableSimulator.Engine
{
	[Serializable]
	public class EngineSettings
	{
		#region Properties
		/// <summary>
		/// The setter clamps the priority at Normal: assigning AboveNormal or Highest stores
		/// Normal, while Lowest, BelowNormal and Normal are stored unchanged.
		/// </summary>
		[Category("Misc"),
		Browsable(true),
		Description("The thread priority of the simulator. Do not set above Normal"),
		DisplayName("Simulator priority")]
		public ThreadPriority SimulatorThreadPriority
		{
			set
			{
				if (value > ThreadPriority.Normal)
				{
					simulatorThreadPriority = ThreadPriority.Normal;
				}
				else
				{
					simulatorThreadPriority = value;
				}
			}
			
			get { return simulatorThreadPriority; }
		}
		
		/// <summary>
		/// The initializer and the constructor both set BelowNormal, so a new instance starts below
		/// Normal.
		/// </summary>
		private ThreadPriority simulatorThreadPriority = ThreadPriority.BelowNormal;
		
		[Category("Misc"), Browsable(true)] 
		[Description("Gets or sets a value indicating whether to equalize simulator load.")] 
		[DisplayName("Load Equalization")] 
		public bool LoadEqualization 
		{
			get { return this.loadEqualization; }
			set { this.loadEqualization = value; }
		}
		private bool loadEqualization;
		
		[Category("Misc"), Browsable(true)] 
		[Description("Gets or sets the maximum computers to be created.")] 
		[DisplayName("Maximum computer count")] 
		public uint MaximumComputerCount 
		{
			get { return this.maximumComputerCount; }
			set { this.maximumComputerCount = value; }
		}
		/// <summary>
		/// The count is unsigned, so no negative count can be stored, but there is no upper bound
		/// check.
		/// </summary>
		private uint maximumComputerCount;
		
		[Category("Misc"), Browsable(true)] 
		[Description("Gets or sets the maximum neighbour count.")] 
		[DisplayName("Maximum Neighbour Count")] 
		public uint MaximumNeighbourCount 
		{
			get { return this.maximumNeighbourCount; }
			set { this.maximumNeighbourCount = value; }
		}
		private uint maximumNeighbourCount;
		
		/// <summary>
		/// Signed, unlike the other timing values, so a negative deviation is accepted as given.
		/// </summary>
		[Category("Simulation"), Browsable(true)] 
		[Description("Gets or sets the simulator cycle deviation.")] 
		[DisplayName("Simulator cycle deviation")] 
		public int SimulatorCycleDeviation 
		{
			get { return this.simulatorCycleDeviation; }
			set { this.simulatorCycleDeviation = value; }
		}
		private int simulatorCycleDeviation;
		
		[Category("Simulation"), Browsable(true)] 
		[Description("Gets or sets the paintable computer failure time.")] 
		[DisplayName("Mean time before failure")] 
		public uint PaintableComputerFailureTime 
		{
			get { return this.paintableComputerFailureTime; }
			set { this.paintableComputerFailureTime = value; }
		}
		private uint paintableComputerFailureTime;
		
		[Category("Transmission"), Browsable(true)] 
		[Description("Gets or sets the radio link delay.")] 
		[DisplayName("Radio link delay")] 
		public uint RadioLinkDelay 
		{
			get { return this.radioLinkDelay; }
			set { this.radioLinkDelay = value; }
		}
		private uint radioLinkDelay;
		
		/// <summary>
		/// RadioPacket.WillBeSent compares this value against a random integer that starts at 1.
		/// With the default 2.0, draws of 1 and 2 count as failed transmissions.
		/// </summary>
		[Category("Transmission"), Browsable(true)] 
		[Description("Gets or sets the radio link failure percent.")] 
		[DisplayName("Transmission failure percentage")] 
		public double RadioLinkFailurePercent 
		{
			get { return this.radioLinkFailurePercent; }
			set { this.radioLinkFailurePercent = value; }
		}
		private double radioLinkFailurePercent;
		
		[Category("Simulation"), Browsable(true)] 
		[Description("Gets or sets the simulator cycle.")] 
		[DisplayName("Simulator cycle")] 
		public uint SimulatorCycle 
		{
			get { return this.simulatorCycle; }
			set { this.simulatorCycle = value; }
		}
		private uint simulatorCycle;
		
		[Category("Misc"), Browsable(true)] 
		[Description("Gets or sets the space between paintable computers.")] 
		[DisplayName("Computer distance")]
		public uint SpaceBetweenPaintableComputers 
		{
			get { return this.spaceBetweenPaintableComputers; }
			set { this.spaceBetweenPaintableComputers = value; }
		}
		private uint spaceBetweenPaintableComputers;
		
		[Category("Transmission"), Browsable(true)] 
		[Description("Gets or sets the wireless radius.")] 
		[DisplayName("Wireless radius")] 
		public uint WirelessRadius 
		{
			get { return this.wirelessRadius; }
			set { this.wirelessRadius = value; }
		}
		private uint wirelessRadius;
		
		/// <summary>
		/// The setter silently ignores any size with a zero or negative width or height and keeps
		/// the previous ratio. For example, new Size(0, 3) leaves the default 5 by 3 in place.
		/// </summary>
		public Size WallSizeRatio 
		{
			get { return this.wallSizeRatio; }
			set
			{
				if ((value.Width > 0) && (value.Height > 0))
				{
					this.wallSizeRatio = value;
				}
			}
		}
		private Size wallSizeRatio;
		#endregion
		
		/// <summary>
		/// Sets the defaults: 2000 computers, 20 neighbours, a 500 cycle with a deviation of 10, a
		/// failure time of 1000, a radio delay of 50 with 2.0 percent loss, spacing 20, a radius of
		/// 50 and a 5 by 3 wall ratio.
		/// </summary>
		public EngineSettings()
		{
			simulatorThreadPriority = ThreadPriority.BelowNormal;
			maximumComputerCount = 2000;
			maximumNeighbourCount = 20;
			simulatorCycleDeviation = 10;
			paintableComputerFailureTime = 1000;
			radioLinkDelay = 50;
			radioLinkFailurePercent = 2.0;
			simulatorCycle = 500;
			spaceBetweenPaintableComputers = 20;
			wirelessRadius = 50;
			this.wallSizeRatio = new Size(5, 3);
		}
	}
}
