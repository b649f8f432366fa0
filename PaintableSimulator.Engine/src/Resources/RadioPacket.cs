/*
 * Pairs a network packet with the index of the computer that sent it and a tick after which it may
 * be sent. It also decides at random whether a transmission gets through.
 */
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Engine.Resources
{
	class RadioPacket
	{
		#region Properties
		public int OriginComputerIndex
		{
			get { return originComputerIndex; }
			set { originComputerIndex = value; }
		}
		private int originComputerIndex;
		
		public NetworkPacket Payload
		{
			get { return payload; }
			set { payload = value; }
		}
		private NetworkPacket payload;
		
		public uint SendAfterTick
		{
			get { return sendAfterTick; }
			set { sendAfterTick = value; }
		}
		private uint sendAfterTick;
		#endregion
		
		#region Construction
		public RadioPacket()
		{
		}
		#endregion
		
		#region Public utility methods
		
		/// <summary>
		/// Draws a random integer starting at 1 and reports success when the draw exceeds the
		/// failure percentage. With 2.0, draws of 1 and 2 fail and larger draws succeed.
		/// </summary>
		public static bool WillBeSent(double radioLinkFailurePercent)
		{
			int f = RandomNumberGenerator.GetRandomNumberRange(1, 100);
			return (f > radioLinkFailurePercent);
		}
		#endregion
	}
}
