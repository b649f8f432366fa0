/*
 * Places sensors at points on a wall and drives them: each Cycle asks one environment data feeder
 * for the value at every sensor's location and tick, hands it to the sensor, then runs that
 * sensor's computer cycle.
 */
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.Sensors;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PaintableSimulator.Engine
{
    public class SensorOnTheWall
    {
        public ISensor sensor;
        public Point location;

        public SensorOnTheWall(ISensor Sensor, Point Location)
        {
            sensor = Sensor;
            location = Location;
        }
    }

    public class SensorEnviroment
    {
        private EnvironmentDataFeeder envFeed;
        private List<SensorOnTheWall> senzors;

        public void Cycle(uint ticks)
        {
            for (int i = 0; i < senzors.Count; i++)
            {
                ISensor sensor = senzors[i].sensor;

                // The cast below requires every sensor to also be a GenericPaintableComputer,
                // otherwise Cycle throws InvalidCastException partway through the list.
                sensor.SetEnvironmentValue(envFeed.GetType(), envFeed.GetValue(senzors[i].location, ticks));
                ((GenericPaintableComputer)sensor).Cycle();
            }
        }

        public void AddSenzor(ISensor senzor, Point location)
        {
            senzors.Add(new SensorOnTheWall(senzor, location));
        }

        public SensorEnviroment(Type sensor, Size wallSize)
        {
            // The type passed in must derive from EnvironmentDataFeeder and have a constructor
            // taking a Size, or creation or the cast fails.
            envFeed = (EnvironmentDataFeeder)Activator.CreateInstance(sensor, new object[] { wallSize });
            senzors = new List<SensorOnTheWall>();
        }
    }
}
