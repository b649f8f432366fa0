/*
 * Simulates a sensor computer that holds the latest pressure value from the AntWalkerDataFeeder.
 * It publishes that value on its own homepage under a fixed fragment id. SetEnvironmentValue only
 * stores the reading, and the reading reaches the homepage each time Cycle runs. The
 * DefaultHomepageColorizer attribute names PressureSensorColorizer, which
 * FriendlyType.DefaultColorizer reads to find the colorizer for this computer type.
 */
using System;

namespace PaintableSimulator.Engine.PaintableComputers.Sensors
{	
	/// <summary>
	/// Virtual pressure sensor computer
	/// </summary>
	[DefaultHomepageColorizer(typeof(PressureSensorColorizer))]
	public class PressureSensorComputer : GenericPaintableComputer, ISensor
	{
		/// <summary>
		/// PressureSensorColorizer looks up this key to find the reading.
		/// </summary>
		public const UInt32 ProcessFragmentId = 0x12121212;
		
		readonly Type[] usesDataFeeders = new Type[1] { typeof(AntWalkerDataFeeder) };
		private double pressure;
		
		/// <summary>
		/// Chains to the other constructor, so the homepage entry is added in one place only.
		/// </summary>
		public PressureSensorComputer() : this(DEFAULT_MAXIMUMNEIGHBOURCOUNT) {}

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="maximumNeighbourCount">Maximum number of neighbours</param>
		public PressureSensorComputer(UInt32 maximumNeighbourCount) : base( maximumNeighbourCount )
		{
			// Registers an empty post collection under the id. Until the first post, the colorizer
			// finds it empty and falls back to WhiteSmoke.
			localHomepage.Add(ProcessFragmentId, new PaintableSimulator.Engine.PaintableComputers.OperatingSystem.HomepagePostCollection());
		}

		#region ISensor Members

		/// <summary>
		/// Values from any other feeder type are ignored. pressure keeps its last value and stays 0
		/// until the first call.
		/// </summary>
		public void SetEnvironmentValue(Type dataFeederType, double sensorValue)
		{
			if(dataFeederType == typeof(AntWalkerDataFeeder)) {
				pressure = sensorValue;
			}	
		}

		public Type[] DataFeeders
		{
			get
			{
				// Returns a new array on every call, so callers cannot change the feeder list.
				return new Type[] {typeof(AntWalkerDataFeeder)};
			}
		}

		#endregion
		
		public override void Cycle ()
		{
			UpdateSensorHomepage();
			
			base.Cycle ();
		}
		
		private void UpdateSensorHomepage()
		{
			// Writes the reading at index 0, which is the slot the colorizer reads.
			base.PostEntry(ProcessFragmentId, 0, pressure);
		}
	}
}
