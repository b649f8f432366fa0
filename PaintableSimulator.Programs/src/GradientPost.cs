/*
 * Serializable record of one gradient field on a device, its id, hop count and averaged distance,
 * printed by ToString as (id-hops-distance) with six decimals.
 */
using System;

namespace PaintableSimulator.Programs
{
    [Serializable]
    public class GradientPost
    {
        public uint GradientId;
        public uint HopCount;
        public double Distance;

        public GradientPost(uint gradientId, uint hopCount, double distance)
        {
            GradientId = gradientId;
            HopCount = hopCount;
            Distance = distance;
        }

        public override string ToString()
        {
            return String.Format("({0}-{1}-{2:0.000000})", GradientId, HopCount, Distance);
        }
    }
}
