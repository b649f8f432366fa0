/*
 * Holds a mirrored neighbour homepage with its sender's id and arrival tick;
 * GenericPaintableComputer.Cycle overwrites Homepage and ArrivedOnTick when the same sender sends
 * again.
 */
using System;

namespace PaintableSimulator.Engine.PaintableComputers.OperatingSystem
{
	public class ExtendedHomepageData
	{
		#region fields
		private uint arrivedOnTick;
		private Homepage homepage;
		private uint originComputerId;
		#endregion

		#region constructors
		public ExtendedHomepageData( uint originComputerId, Homepage homepage, uint arrivedOnTick )
		{
			this.originComputerId = originComputerId;
			this.homepage = homepage;
			this.arrivedOnTick = arrivedOnTick;
		}
		#endregion

		#region properties
		/// <summary>
		/// Cycle drops this entry once internalClock runs more than 1700 ticks (17 * 100) past this
		/// value.
		/// </summary>
		public uint ArrivedOnTick
		{
			get{ return arrivedOnTick; }
			set{ arrivedOnTick = value; }
		}

		public Homepage Homepage
		{
			get{ return homepage; }
			set{ homepage = value; }
		}

		public uint OriginComputerId
		{
			get{ return originComputerId; }
			set{ originComputerId = value; }
		}
		#endregion
	}
}
