using System;
using PaintableSimulator.Engine.PaintableComputers.Sensors;

namespace PaintableSimulator.Engine.PaintableComputers.Sensors
{
    /// <summary>
    /// Describes a sensing device on the paintable computer.
    /// </summary>
    public interface ISensor
    {
        /// <summary>
        /// If a new sensor value is read, it assigns this value
        /// to the matching data feeder.
        /// </summary>
        /// <param name="dataFeederType">The data feeder type.</param>
        /// <param name="sensorValue">The sensor value.</param>
        void SetEnvironmentValue(Type dataFeederType, double sensorValue);
        /// <summary>
        /// The feeder types this sensor accepts in SetEnvironmentValue.
        /// </summary>
        Type[] DataFeeders
        {
            get;
        }
    }
}
