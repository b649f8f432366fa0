/*
 * Simulates a sensor computer that keeps the latest value from the SimpleTemperatureDataFeeder and
 * posts it on its homepage under a fixed fragment id. A reading set with SetEnvironmentValue
 * appears on the homepage only when Cycle runs. The attribute points FriendlyType.DefaultColorizer
 * at TemperatureSensorHomepageColorizer, which reads that posted value.
 */
using System;

namespace PaintableSimulator.Engine.PaintableComputers.Sensors
{	
	/// <summary>
	/// Virtual temperature sensor computer
	/// </summary>
	[DefaultHomepageColorizer(typeof(TemperatureSensorHomepageColorizer))]
	public class TemperatureSensorPaintableComputer : GenericPaintableComputer, ISensor
	{
		/// <summary>
		/// TemperatureSensorHomepageColorizer searches the homepage for this key.
		/// </summary>
		public const UInt32 TemperatureSensorProcessFragmentId = 0x11111110;
		
		readonly Type[] usesDataFeeders = new Type[1] { typeof(SimpleTemperatureDataFeeder) };
		private double temperature;
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public TemperatureSensorPaintableComputer() : base(DEFAULT_MAXIMUMNEIGHBOURCOUNT)
		{
			// Both constructors add the empty entry themselves, because this one calls the base
			// constructor directly instead of chaining.
			localHomepage.Add(TemperatureSensorProcessFragmentId, new PaintableSimulator.Engine.PaintableComputers.OperatingSystem.HomepagePostCollection());
		}
		
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="maximumNeighbourCount">Maximum number of neighbours</param>
		public TemperatureSensorPaintableComputer(UInt32 maximumNeighbourCount) : base( maximumNeighbourCount )
		{
			localHomepage.Add(TemperatureSensorProcessFragmentId, new PaintableSimulator.Engine.PaintableComputers.OperatingSystem.HomepagePostCollection());
		}

		#region ISensor Members

		/// <summary>
		/// Only the SimpleTemperatureDataFeeder type updates the reading. Other feeders are
		/// ignored, and temperature stays 0 until it is set.
		/// </summary>
		public void SetEnvironmentValue(Type dataFeederType, double sensorValue)
		{
			if(dataFeederType == typeof(SimpleTemperatureDataFeeder)) {
				temperature = sensorValue;
			}	
		}

		public Type[] DataFeeders
		{
			get
			{
				// Returns the stored array itself, so a caller that changes it changes this
				// instance's list.
				return usesDataFeeders;
			}
		}

		#endregion
		
		public override void Cycle ()
		{
			// Posts the stored reading before the base cycle runs.
			UpdateSensorHomepage();
			
			base.Cycle ();
		}
		
		private void UpdateSensorHomepage()
		{
			// Writes to index 0, the slot the colorizer reads as the current temperature.
			base.PostEntry(TemperatureSensorProcessFragmentId, 0, temperature);
		}
	}
}
